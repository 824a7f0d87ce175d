/* OutputSets.cs: the element OutputSets.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// The output sets of an activity.
    /// </summary>
    public class OutputSets : XmlCommonBase
    {
        /// <summary>
        /// m_OutputSet is created with a lower bound of 1, yet a new instance holds no OutputSet.
        /// At least one must be added before the element meets that bound.
        /// </summary>
        protected OutputSetCol m_OutputSet;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public OutputSets() { Init(); }
        public OutputSets(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_OutputSet = new OutputSetCol("OutputSet", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "OutputSets";
        }

        /// <summary>
        /// Deep-clones each OutputSet and then each wildcard element, in order, into the new
        /// instance's empty collections, then clones the attributes.
        /// </summary>
        public override Object Clone()
        {
            OutputSets c = new OutputSets(_elementName);
            foreach (OutputSet obj in m_OutputSet)
                c.m_OutputSet.Add((OutputSet)obj.Clone());
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Read-only collection properties: callers add and remove items through them but cannot
        /// swap the collections themselves.
        /// </summary>
        public OutputSetCol OutputSet { get { return m_OutputSet; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// The element table puts the OutputSet items first and foreign elements after them, which
        /// is the order they are expected inside the element. Foreign attributes go to
        /// AnyAttributes.
        /// </summary>
        static OutputSets()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "OutputSets", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("OutputSet", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(OutputSets).GetProperty("OutputSet"), XmlElementType.Element),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(OutputSets).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(OutputSets).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
