/*
 * Binds one ExternalReference XML element to an object. The xref and namespace attributes each
 * pair a value with a validity flag, while location is a plain string. Extension elements and
 * attributes from other namespaces are kept in two collections. Init resets everything to the
 * absent state, and the constructors call it before any custom element name is set. The static
 * constructor builds metadata that maps XML attributes onto the public properties by name through
 * reflection. Clone builds a deep copy of all of this.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Data-binding class for ExternalReference: optional xref and namespace attributes with
    /// validity flags, an always-present location attribute, and retained extension content.
    /// </summary>
    public class ExternalReference : XmlCommonBase
    {
        /// <summary>
        /// A false flag means the xref attribute is absent, while true with an empty string means
        /// it is present but empty.
        /// </summary>
        protected bool m_IsValidXref;
        protected string m_Xref;
        /// <summary>
        /// Location has no validity flag; it is always treated as present and defaults to an empty
        /// string.
        /// </summary>
        protected string m_Location;
        protected bool m_IsValidNamespace;
        protected string m_Namespace;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;

        public ExternalReference()
        {
            Init();
        }
        
        /// <summary>
        /// Init runs first and sets the default element name, so the name passed here replaces it.
        /// </summary>
        public ExternalReference(string elementName)
        {
            Init();
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            // Every field is reset here, so an instance starts with xref and namespace absent,
            // location empty and no extension content.
            Registration.iRegistrationIndicator = 0;
            m_Xref = "";
            m_IsValidXref = false;
            m_Location = "";
            m_Namespace = "";
            m_IsValidNamespace = false;

            // Accepts elements only from namespaces other than the target namespace, from zero up
            // to unbounded (-1) occurrences.
            m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            // Holds attributes from other namespaces, which the AttributeInfoAny entry in the
            // static metadata fills.
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ExternalReference";
        }
        
        public override object Clone()
        {
            // The constructor runs Init, so the clone's collections start empty before the copies
            // below are added.
            ExternalReference clone = new ExternalReference( _elementName);

            clone.m_Xref = m_Xref;
            clone.m_IsValidXref = m_IsValidXref;
            clone.m_Location = m_Location;
            clone.m_Namespace = m_Namespace;
            clone.m_IsValidNamespace = m_IsValidNamespace;
            // Each extension element is cloned, so the clone shares no element nodes with this
            // instance.
            foreach( Element element in m_AnyElement)
            {
                clone.m_AnyElement.Add( (Element) element.Clone());
            }
            // Replaces the empty attribute collection created by Init with a copy of this one.
            clone._anyAttributes = (AttributeCol) _anyAttributes.Clone();
            return clone;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }
        /// <summary>
        /// Reading while IsValidXref is false throws; check the flag first.
        /// </summary>
        public string Xref
        {
            get
            {
                if( !m_IsValidXref)
                    throw new LtInvalidStateException( "The Property xref is not valid. Set xrefValid = true");
                return m_Xref;
            }
            set
            {
                // All three attributes collapse whitespace, so surrounding and repeated spaces in
                // a reference are normalised on assignment.
                value = WhitespaceUtils.Collapse( value);
                m_IsValidXref = true;
                m_Xref = value;
            }
        }
        public bool IsValidXref
        {
            get
            {
                return m_IsValidXref;
            }
            // Setting the flag clears the value first; the inner setter turns the flag on, so the
            // next line applies the requested state.
            set
            {
                if ( value != m_IsValidXref)
                {
                    Xref = "";
                    m_IsValidXref = value;
                }
            }
        }

        /// <summary>
        /// Unlike Xref and namespace_, reading never throws, because location has no absent state.
        /// </summary>
        public string Location
        {
            get
            {

                return m_Location;
            }
            set
            {
                // Collapse trims the ends and joins runs of whitespace, so "  a   b " is stored as
                // "a b".
                value = WhitespaceUtils.Collapse( value); 
                m_Location = value;
            }
        }

        /// <summary>
        /// The trailing underscore keeps this apart from the inherited Namespace property, which
        /// returns the schema namespace; this one holds the "namespace" attribute value.
        /// </summary>
        public string namespace_
        {
            get
            {
                if( !m_IsValidNamespace)
                    throw new LtInvalidStateException( "The Property namespace_ is not valid. Set namespace_Valid = true");
                return m_Namespace;
            }
            set
            {
                value = WhitespaceUtils.Collapse( value); 
                m_IsValidNamespace = true;
                m_Namespace = value;
            }
        }
        public bool IsValidNamespace
        {
            get
            {
                return m_IsValidNamespace;
            }
            set
            {
                // Turning the flag on while it is off yields a present but empty attribute.
                // Turning it off discards the old value through the same empty assignment.
                if ( value != m_IsValidNamespace)
                {
                    namespace_ = "";
                    m_IsValidNamespace = value;
                }
            }
        }

        public ElementCol AnyElement
        {
            get {return m_AnyElement;}
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        /// <summary>
        /// Returns the schema namespace of the element, not the namespace attribute, which is held
        /// in namespace_.
        /// </summary>
        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }
		
        /// <summary>
        /// The three metadata getters return static arrays, so every instance shares one
        /// description of the element.
        /// </summary>
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo;}
        }
		
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo;}
        }
		
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo;}
        }
		
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
		
        static ExternalReference()
        {
            // No text property is bound (null), so character content directly inside the element
            // is not kept.
            ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            // The only child entry is the untyped collection of extension elements, because this
            // element has no typed children.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(ExternalReference).GetProperty("AnyElement"))
            };
            // Location is bound without a validity property, unlike xref and namespace, so it is
            // always handled as present.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive( "xref", "", typeof(ExternalReference).GetProperty("Xref"), typeof(ExternalReference).GetProperty("IsValidXref"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoPrimitive( "location", "", typeof(ExternalReference).GetProperty("Location"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoPrimitive( "namespace", "", typeof(ExternalReference).GetProperty("namespace_"), typeof(ExternalReference).GetProperty("IsValidNamespace"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExternalReference).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
            };
        }
    }
	
}
