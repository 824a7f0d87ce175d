/*
 * Models an XPDL 1.0 element that holds a repeating list of Application children and has no
 * attributes. Init creates an empty ApplicationCol, and the read-only Application property returns
 * that same collection, so callers change the list through it. The static constructor builds three
 * metadata tables: a sequence element, one collection child bound by name to the Application
 * property, and an empty attribute list. Every instance returns these shared tables through the
 * ClassInfo, ClassElementInfo and ClassAttributeInfo overrides.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    using System.Reflection;
    using System.Xml.Serialization;
    using LiquidTechnologies.LtXmlLib5;
    
    
    public class Applications : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        /// <summary>
        /// Filled in Init and exposed without a setter, so callers edit the collection's contents
        /// instead of replacing it.
        /// </summary>
        protected ApplicationCol m_Application;
        
        private static ParentElementInfo ms_parentElementInfo;
        
        private static ElementInfo[] ms_elementInfo;
        
        private static AttributeInfo[] ms_attributeInfo;
        
        public Applications()
        {
            Init();
        }
        
        public Applications(string elementName)
        {
            Init();
            // Init has already set the default name "Applications", so this assignment has to come
            // after Init or the caller's name would be lost.
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this.m_Application = new ApplicationCol("Application", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
            this._elementName = "Applications";
        }
        
        public override object Clone()
        {
            // The new instance gets its own empty collection from Init, so the loop only adds a
            // deep copy of each child, and the clone shares no Application objects with the
            // source.
            Applications result = new Applications(_elementName);
            foreach (Application oVar in m_Application)
            {
                result.m_Application.Add(((Application)(((XmlObjectBase)(oVar)).Clone())));
            }
            return result;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public ApplicationCol Application
        {
            get
            {
                return m_Application;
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
        
        static Applications()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Applications", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            // The collection entry finds its property through reflection by the string
            // "Application", so renaming that property would make GetProperty return null.
            ms_elementInfo = new ElementInfo[] {
                    new ElementInfoSeqClsCol("Application", "http://www.wfmc.org/2002/XPDL1.0", typeof(Applications).GetProperty("Application"), XmlObjectBase.XmlElementType.Element)};
            // The element has no attributes, so this is an empty array rather than null.
            AttributeInfo[] attributeInfo = new AttributeInfo[0];
            ms_attributeInfo = attributeInfo;
        }
    }
}
