/*
 * Represents an XPDL 1.0 ActualParameters element holding an ordered list of ActualParameter text
 * values. The values are plain strings in a library string collection rather than ActualParameter
 * objects, and the static table maps them to repeated ActualParameter child elements.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    public class ActualParameters : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// Created in Init and exposed read-only, so it is never null; the order of the strings is
        /// the order of the child elements.
        /// </summary>
        protected LiquidTechnologies.LtXmlLib5.stringCol m_ActualParameter;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public ActualParameters()
        {
            Init();
        }

        public ActualParameters(string elementName)
        {
            Init();
            _elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // The collection reads and writes ActualParameter elements in the XPDL 1.0 namespace,
            // with a minimum of 0, and preserves the whitespace in each value as written.
            m_ActualParameter = new LiquidTechnologies.LtXmlLib5.stringCol("ActualParameter", "http://www.wfmc.org/2002/XPDL1.0", 0, -1, "", -1, -1, "", "", "", "", -1, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, null);

            _elementName = "ActualParameters";
        }

        public override object Clone()
        {
            ActualParameters result = new ActualParameters(this._elementName);
            // Strings are immutable, so adding the same references gives an independent copy of
            // the list.
            foreach (string e in this.m_ActualParameter)
                result.m_ActualParameter.Add(e);
            return result;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public LiquidTechnologies.LtXmlLib5.stringCol ActualParameter
        {
            get
            {
                return m_ActualParameter;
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

        static ActualParameters()
        {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "ActualParameters", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[1];
            // ElementInfoSeqPrimCol marks the child as a repeated primitive value rather than a
            // class, bound by reflection to the ActualParameter property name.
            ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqPrimCol("ActualParameter", "http://www.wfmc.org/2002/XPDL1.0", typeof(ActualParameters).GetProperty("ActualParameter"));

            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[0];
        }
    }
}
