namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    
    
    /// <summary>
    ///Xslt class
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Liquid XML Data Binding Generator", "6.6.177.0")]
    public class Xslt : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        protected bool m_IsValidLocation;
        
        protected string m_Location;
        
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
        
        protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;

        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;

        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public Xslt()
        {
            Init();
        }

        public Xslt(string elementName)
        {
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this.m_Location = "";
            this.m_IsValidLocation = false;
            this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, ((int)(-1)));
            this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "Xslt";
        }

        public override object Clone()
        {
            Xslt result = new Xslt(this._elementName);
            result.m_Location = this.m_Location;
            result.m_IsValidLocation = this.m_IsValidLocation;
            foreach (LiquidTechnologies.LtXmlLib5.Element property in this.m_AnyElement)
            {
                result.m_AnyElement.Add(((LiquidTechnologies.LtXmlLib5.Element)(property.Clone())));
            }
            result._anyAttributes = ((LiquidTechnologies.LtXmlLib5.AttributeCol)(this._anyAttributes.Clone()));
            return (result);
        }

        protected override string TargetNamespace
        {
            get
            {
                return ("http://www.wfmc.org/2004/XPDL2.0alpha");
            }
        }

        public string Location
        {
            get
            {
                if ((this.m_IsValidLocation == false))
                {
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property location is not valid. Set locationValid = true");
                }
                return (this.m_Location);
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                this.m_IsValidLocation = true;
                this.m_Location = value;
            }
        }

        public bool IsValidLocation
        {
            get
            {
                return (this.m_IsValidLocation);
            }
            set
            {
                if ((value != this.m_IsValidLocation))
                {
                    this.Location = "";
                    this.m_IsValidLocation = value;
                }
            }
        }

        public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
        {
            get
            {
                return (this.m_AnyElement);
            }
        }

        public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
        {
            get
            {
                return (this._anyAttributes);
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
        static Xslt()
        {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Xslt", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
                        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(Xslt).GetProperty("AnyElement"))};
            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
                        new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("location", "", typeof(Xslt).GetProperty("Location"), typeof(Xslt).GetProperty("IsValidLocation"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_anyURI, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                        new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Xslt).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }
    }
}
