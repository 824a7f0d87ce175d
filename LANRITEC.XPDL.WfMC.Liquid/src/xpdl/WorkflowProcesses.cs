namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    
    
    /// <summary>
    ///WorkflowProcesses class
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Liquid XML Data Binding Generator", "6.6.177.0")]
    public class WorkflowProcesses : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        protected WorkflowProcessCol m_WorkflowProcess;
        
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
        
        protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;

        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;

        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public WorkflowProcesses()
        {
            Init();
        }

        public WorkflowProcesses(string elementName)
        {
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this.m_WorkflowProcess = new WorkflowProcessCol("WorkflowProcess", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, ((int)(-1)));
            this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, ((int)(-1)));
            this._anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "WorkflowProcesses";
        }

        public override object Clone()
        {
            WorkflowProcesses result = new WorkflowProcesses(this._elementName);
            foreach (WorkflowProcess property in this.m_WorkflowProcess)
            {
                result.m_WorkflowProcess.Add(((WorkflowProcess)(property.Clone())));
            }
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

        public WorkflowProcessCol WorkflowProcess
        {
            get
            {
                return (this.m_WorkflowProcess);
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
        static WorkflowProcesses()
        {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "WorkflowProcesses", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
                        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("WorkflowProcess", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcesses).GetProperty("WorkflowProcess"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element),
                        new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(WorkflowProcesses).GetProperty("AnyElement"))};
            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
                        new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcesses).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }
    }
}
