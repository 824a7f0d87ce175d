/*
 * Models an empty XPDL 1.0 Automatic element with no text, children or attributes, so an instance
 * carries nothing but its element name. Clone only recreates an instance with that name. The
 * static constructor builds a sequence descriptor with a null text property and empty element and
 * attribute arrays, which every instance shares.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    using System.Xml.Serialization;
    using LiquidTechnologies.LtXmlLib5;
    
    
    public class Automatic : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        private static ParentElementInfo ms_parentElementInfo;
        
        private static ElementInfo[] ms_elementInfo;
        
        private static AttributeInfo[] ms_attributeInfo;
        
        public Automatic()
        {
            Init();
        }
        
        public Automatic(string elementName)
        {
            Init();
            // Must follow Init, because Init resets the name to "Automatic".
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this._elementName = "Automatic";
        }
        
        public override object Clone()
        {
            // Copying the element name is enough, because the class holds no other per-instance
            // data.
            Automatic result = new Automatic(_elementName);
            return result;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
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
        
        static Automatic()
        {
            // The null argument means there is no text-content property, unlike the text elements
            // that pass GetProperty("Text").
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Automatic", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            // Empty arrays rather than null, so code that walks these tables sees zero entries.
            ElementInfo[] elementInfo = new ElementInfo[0];
            ms_elementInfo = elementInfo;
            AttributeInfo[] attributeInfo = new AttributeInfo[0];
            ms_attributeInfo = attributeInfo;
        }
    }
}
