/*
 * Holds an XPDL 1.0 ActivitySets element, a container whose only content is a sequence of
 * ActivitySet children kept in an ActivitySetCol. The static tables map the ActivitySet property
 * to those child elements for the LtXmlLib5 base classes, and the element declares no attributes.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    public class ActivitySets : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// Created in Init and never replaced, so the read-only ActivitySet property never returns
        /// null; callers add and remove items through it.
        /// </summary>
        protected ActivitySetCol m_ActivitySet;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public ActivitySets()
        {
            Init();
        }

        public ActivitySets(string elementName)
        {
            Init();
            _elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // The collection is named "ActivitySet" in the XPDL 1.0 namespace with a minimum of 0,
            // so an empty container is allowed.
            m_ActivitySet = new ActivitySetCol("ActivitySet", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);

            _elementName = "ActivitySets";
        }

        public override object Clone()
        {
            // The new instance's Init has already built an empty collection; each source item is
            // cloned into it in order, so no ActivitySet is shared.
            ActivitySets result = new ActivitySets(this._elementName);
            foreach (ActivitySet e in this.m_ActivitySet)
                result.m_ActivitySet.Add((ActivitySet)e.Clone());
            return result;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public ActivitySetCol ActivitySet
        {
            get
            {
                return m_ActivitySet;
            }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
        {
            return this;
        }

        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        static ActivitySets()
        {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "ActivitySets", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[1];
            // Binds the ActivitySet collection property by name through reflection, so renaming
            // the property breaks this lookup.
            ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("ActivitySet", "http://www.wfmc.org/2002/XPDL1.0", typeof(ActivitySets).GetProperty("ActivitySet"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element);

            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[0];
        }
    }
}
