namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    
    
    /// <summary>
    ///XPDLVersion class
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Liquid XML Data Binding Generator", "6.6.177.0")]
    public class XPDLVersion : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
        
        protected string _elementText;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;

        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;

        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public XPDLVersion()
        {
            Init();
        }

        public XPDLVersion(string elementName)
        {
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementText = "";
            this._elementName = "XPDLVersion";
        }

        public override object Clone()
        {
            XPDLVersion result = new XPDLVersion(this._elementName);
            result._anyAttributes = ((LiquidTechnologies.LtXmlLib5.AttributeCol)(this._anyAttributes.Clone()));
            result._elementText = this._elementText;
            return (result);
        }

        protected override string TargetNamespace
        {
            get
            {
                return ("http://www.wfmc.org/2004/XPDL2.0alpha");
            }
        }

        public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
        {
            get
            {
                return (this._anyAttributes);
            }
        }

        public string Text
        {
            get
            {
                return (this._elementText);
            }
            set
            {
                this._elementText = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return ("http://www.wfmc.org/2004/XPDL2.0alpha");
            }
        }

        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
        {
            return (this);
        }

        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get
            {
                return (ms_parentElementInfo);
            }
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get
            {
                return (ms_elementInfo);
            }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get
            {
                return (ms_attributeInfo);
            }
        }
        static XPDLVersion()
        {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "XPDLVersion", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(XPDLVersion).GetProperty("Text"), true, false);
            LiquidTechnologies.LtXmlLib5.ElementInfo[] tmp3 = new LiquidTechnologies.LtXmlLib5.ElementInfo[0];
            ms_elementInfo = tmp3;
            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
                        new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(XPDLVersion).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }
    }
}
