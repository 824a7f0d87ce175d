/*
 * Models an XPDL 1.0 Codepage element that carries only text content, with no child elements or
 * attributes. The content is held in _elementText and exposed through Text, and the static
 * metadata names that property by reflection as the element's text holder. Clone copies the
 * element name and the text into a new instance.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    using System.Reflection;
    using System.Xml.Serialization;
    using LiquidTechnologies.LtXmlLib5;
    
    
    public class Codepage : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        /// <summary>
        /// Holds the element's text content; it is "" after Init and is stored without any
        /// whitespace processing.
        /// </summary>
        protected string _elementText;
        
        private static ParentElementInfo ms_parentElementInfo;
        
        private static ElementInfo[] ms_elementInfo;
        
        private static AttributeInfo[] ms_attributeInfo;
        
        public Codepage()
        {
            Init();
        }
        
        public Codepage(string elementName)
        {
            Init();
            // Init has just set the name to "Codepage", so this line has to follow it for the
            // caller's name to take effect.
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this._elementText = "";
            this._elementName = "Codepage";
        }
        
        public override object Clone()
        {
            Codepage result = new Codepage(_elementName);
            // No children or attributes exist, so copying the string reference completes the
            // clone.
            result._elementText = _elementText;
            return result;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public string Text
        {
            get
            {
                return _elementText;
            }
            // Unlike the attribute setters in these classes, this setter does not collapse
            // whitespace, so the text is kept exactly as assigned, including null.
            set
            {
                this._elementText = value;
            }
        }
        
        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        
        protected override ParentElementInfo ClassInfo
        {
            get
            {
                return ms_parentElementInfo;
            }
        }
        
        protected override ElementInfo[] ClassElementInfo
        {
            get
            {
                return ms_elementInfo;
            }
        }
        
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get
            {
                return ms_attributeInfo;
            }
        }
        
        static Codepage()
        {
            // Passing GetProperty("Text") binds the element's text content to the Text property,
            // so renaming that property would leave the text unbound.
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Codepage", "http://www.wfmc.org/2002/XPDL1.0", typeof(Codepage).GetProperty("Text"), true, false);
            ElementInfo[] elementInfo = new ElementInfo[0];
            ms_elementInfo = elementInfo;
            AttributeInfo[] attributeInfo = new AttributeInfo[0];
            ms_attributeInfo = attributeInfo;
        }
    }
}
