/*
 * Maps one Form element of the XPDL 2.0 alpha namespace to an object holding an optional
 * FormLayout child, plus collections for foreign elements and attributes. The static tables tie
 * the XML names to these properties through reflection for the base class's reading and writing,
 * and Clone produces a deep copy.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    public class Form : XmlCommonBase
    {
        protected FormLayout m_FormLayout;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;

        public Form()
        {
            Init();
        }
        
        public Form(string elementName)
        {
            Init();
            // Init sets _elementName to "Form", so the custom name must be assigned after Init or
            // it would be overwritten.
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_FormLayout = null;

            // The "##other" wildcard admits elements and attributes from namespaces other than the
            // XPDL target namespace.
            m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Form";
        }
        
        public override object Clone()
        {
            Form clone = new Form( _elementName);

            clone.m_FormLayout = null;
            // The layout is cloned only when present; each foreign element is appended as a clone
            // into the empty collection that the clone's constructor created.
            if( m_FormLayout != null) clone.m_FormLayout = (FormLayout) m_FormLayout.Clone();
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

        public FormLayout FormLayout
        {
            get
            {
                return m_FormLayout;
            }
            set
            {
                // Null removes the optional child; otherwise SetElementName is called with
                // "FormLayout" on the value before it is stored, so the object is tied to that tag
                // even if it was built under another name.
                if( value == null) m_FormLayout = null;
                else
                {
                    SetElementName( value, "FormLayout");
                    m_FormLayout = value;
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

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }
		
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
		
        static Form()
        {
            // The element array fixes the child order, optional FormLayout and then foreign
            // elements. Form has no attributes of its own, only the wildcard entry.
            ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "Form", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt( "FormLayout", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Form).GetProperty("FormLayout"), XmlElementType.Element, typeof(FormLayout)),
                new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(Form).GetProperty("AnyElement"))
            };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Form).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
            };
        }
    }
	
}
