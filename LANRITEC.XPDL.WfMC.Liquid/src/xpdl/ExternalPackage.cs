/*
 * Maps one ExternalPackage XML element of the XPDL 2.0 alpha namespace to an object and back, and
 * provides a typed collection for repeated occurrences. The element class stores three optional
 * string attributes, each paired with a flag recording whether it is present. It also holds an
 * optional ExtendedAttributes child and open-ended collections for foreign elements and
 * attributes. The static tables built in the static constructor tie XML names to these properties
 * through reflection, and the base class reads and writes XML by walking those tables.
 * ExternalPackageCol creates, clones, writes and parses runs of sibling elements that share one
 * element name and namespace.
 */
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    public class ExternalPackage : XmlCommonBase
    {
        /// <summary>
        /// Each string attribute is paired with a flag; while the flag is false the attribute
        /// counts as absent and its string holds "".
        /// </summary>
        protected bool m_IsValidHref;
        protected string m_Href;
        protected bool m_IsValidId;
        protected string m_Id;
        protected bool m_IsValidName;
        protected string m_Name;
        protected ExtendedAttributes m_ExtendedAttributes;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;

        public ExternalPackage()
        {
            Init();
        }
        
        /// <summary>
        /// Init sets _elementName to "ExternalPackage", so the custom name must be assigned after
        /// Init or it would be overwritten.
        /// </summary>
        public ExternalPackage(string elementName)
        {
            Init();
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Href = "";
            m_IsValidHref = false;
            m_Id = "";
            m_IsValidId = false;
            m_Name = "";
            m_IsValidName = false;
            m_ExtendedAttributes = null;

            // Both wildcard collections use the XML Schema "##other" namespace constraint, so they
            // take content from namespaces other than the XPDL target namespace.
            m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ExternalPackage";
        }
        
        /// <summary>
        /// Produces a deep copy with the same element name, attribute values and validity flags,
        /// and with cloned child content.
        /// </summary>
        public override object Clone()
        {
            ExternalPackage clone = new ExternalPackage( _elementName);

            clone.m_Href = m_Href;
            clone.m_IsValidHref = m_IsValidHref;
            clone.m_Id = m_Id;
            clone.m_IsValidId = m_IsValidId;
            clone.m_Name = m_Name;
            clone.m_IsValidName = m_IsValidName;
            clone.m_ExtendedAttributes = null;
            // The child is cloned only when present, so an absent ExtendedAttributes stays null in
            // the copy.
            if (m_ExtendedAttributes != null) clone.m_ExtendedAttributes = (ExtendedAttributes) m_ExtendedAttributes.Clone();
            // The clone's AnyElement was created empty by Init in its constructor, so each element
            // is cloned and appended one by one.
            foreach( Element element in m_AnyElement)
            {
                clone.m_AnyElement.Add( (Element) element.Clone());
            }
            clone._anyAttributes = (AttributeCol) _anyAttributes.Clone();
            return clone;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }
        public string Href
        {
            get
            {
                // Reading an absent attribute throws rather than returning "", so callers should
                // check IsValidHref first.
                if( !m_IsValidHref)
                    throw new LtInvalidStateException( "The Property href is not valid. Set hrefValid = true");
                return m_Href;
            }
            set
            {
                // Any assignment, including "", marks the attribute present; the Preserve rule
                // matches the rule given for "href" in the attribute table.
                value = WhitespaceUtils.Preserve( value); 
                m_IsValidHref = true;
                m_Href = value;
            }
        }
        public bool IsValidHref
        {
            get
            {
                return m_IsValidHref;
            }
            set
            {
                // Acts only when the flag changes: the Href setter resets the string to "" and
                // marks it valid, then the requested flag is stored. For example, with Href
                // "a.xpdl", setting false leaves "" and false, and setting true again gives "" and
                // true.
                if ( value != m_IsValidHref)
                {
                    Href = "";
                    m_IsValidHref = value;
                }
            }
        }

        public string Id
        {
            get
            {
                if( !m_IsValidId)
                    throw new LtInvalidStateException( "The Property Id is not valid. Set IdValid = true");
                return m_Id;
            }
            set
            {
                // Unlike Href and Name, Id uses the Collapse rule, matching its entry in the
                // attribute table.
                value = WhitespaceUtils.Collapse( value); 
                m_IsValidId = true;
                m_Id = value;
            }
        }
        public bool IsValidId
        {
            get
            {
                return m_IsValidId;
            }
            set
            {
                // Same pattern as IsValidHref: a change resets Id to "" before the new flag is
                // stored.
                if ( value != m_IsValidId)
                {
                    Id = "";
                    m_IsValidId = value;
                }
            }
        }

        public string Name
        {
            get
            {
                if( !m_IsValidName)
                    throw new LtInvalidStateException( "The Property Name is not valid. Set NameValid = true");
                return m_Name;
            }
            set
            {
                value = WhitespaceUtils.Preserve( value); 
                m_IsValidName = true;
                m_Name = value;
            }
        }
        public bool IsValidName
        {
            get
            {
                return m_IsValidName;
            }
            set
            {
                // Same pattern as IsValidHref: a change resets Name to "" before the new flag is
                // stored.
                if ( value != m_IsValidName)
                {
                    Name = "";
                    m_IsValidName = value;
                }
            }
        }
        public ExtendedAttributes ExtendedAttributes
        {
            get
            {
                return m_ExtendedAttributes;
            }
            // Null means the optional child is omitted; otherwise the given object itself is
            // stored, with no element name applied to it.
            set
            {
                if( value == null) m_ExtendedAttributes = null;
                else m_ExtendedAttributes = value; 
            }
        }

        /// <summary>
        /// Read-only reference; callers add or remove foreign elements on the returned collection
        /// itself.
        /// </summary>
        public ElementCol AnyElement
        {
            get {return m_AnyElement;}
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }
		
        /// <summary>
        /// These three properties hand the base class the static tables that drive XML reading and
        /// writing for this type.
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
		
        /// <summary>
        /// Built once per type. The element array fixes the child sequence: optional
        /// ExtendedAttributes first, then foreign elements. GetProperty looks properties up by name
        /// string, so renaming a property without updating these strings makes the lookup return
        /// null.
        /// </summary>
        static ExternalPackage()
        {
            ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "ExternalPackage", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt( "ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExternalPackage).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes)),
                new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(ExternalPackage).GetProperty("AnyElement"))
            };
            // Each primitive attribute binds its value property and its validity flag, so absent
            // attributes can be skipped on write and flagged on read.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive( "href", "", typeof(ExternalPackage).GetProperty("Href"), typeof(ExternalPackage).GetProperty("IsValidHref"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoPrimitive( "Id", "", typeof(ExternalPackage).GetProperty("Id"), typeof(ExternalPackage).GetProperty("IsValidId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoPrimitive( "Name", "", typeof(ExternalPackage).GetProperty("Name"), typeof(ExternalPackage).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExternalPackage).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
            };
        }
    }
	
    /// <summary>
    /// Holds a run of ExternalPackage elements that share one element name and target namespace,
    /// with minimum and maximum occurrence counts set at construction.
    /// </summary>
    public class ExternalPackageCol : XmlCollectionCommonBase
    {
        protected string _targetNamespace;
        internal ExternalPackageCol( string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }

        /// <summary>
        /// Returns the same instance it was given, so a caller can add and then configure it in one
        /// expression.
        /// </summary>
        public ExternalPackage Add( ExternalPackage newCls)
        {
            base.Add( newCls);
            return newCls;
        }
		
        public ExternalPackage Add()
        {
            // The new item takes the collection's element name, so it serialises under the same
            // tag as its siblings.
            ExternalPackage newClass = new ExternalPackage( _elementName);
            base.Add(newClass);
            return newClass;
        }

        public void Insert( int index, ExternalPackage obj)
        {
            // Places the object directly into the underlying list at index, without going through
            // base.Add.
            _coll.Insert(index, obj);
        }

        public ExternalPackage this[ int index]
        {
            get { return (ExternalPackage) _coll[ index];}
        }
			
        public override object Clone()
        {
            ExternalPackageCol collClone = new ExternalPackageCol( _elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach ( ExternalPackage cls in _coll)
            {
                collClone.Add( cls.Clone());
            }
            return collClone;
        }
        protected override void ToXml( LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            // The occurrence count is validated before any item is written.
            ValidateCount( context);

            foreach ( ExternalPackage cls in _coll)
            {
                base.ToXml( cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
            }
        }

        protected override XmlElement FromXml( XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            // Walks forward through the siblings, skipping non-element nodes, and stops at the
            // first element whose name or namespace does not match. For siblings ExternalPackage,
            // ExternalPackage, Activity, two items are added and the Activity element is returned
            // so the caller can continue from it; null is returned when the siblings run out.
            for (; xmlChild != null; xmlChild = XmlObjectBase.MoveNextSiblingElement( xmlChild))
            {
                if ( xmlChild.NodeType == XmlNodeType.Element)
                {
                    if ( XmlObjectBase.DoesElementNameMatch( context, xmlChild, _elementName, _targetNamespace) == false)
                    {
                        break;
                    }

                    ExternalPackage newClass = new ExternalPackage( _elementName);
                    // Each item is parsed starting from the first element among its own children.
                    XmlObjectBase.FromXml( newClass.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement( xmlChild.FirstChild), context);
                    base.Add( newClass);
                }
            }
            return xmlChild;
        }
        protected override string TargetNamespace
        {
            get { return _targetNamespace;}
        }

        public override string Namespace
        {
            get { return _targetNamespace;}
        }
    }
}
