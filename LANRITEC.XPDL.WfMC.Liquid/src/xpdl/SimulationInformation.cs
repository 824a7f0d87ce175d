/* SimulationInformation.cs: the element SimulationInformation.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Simulation data of an activity: cost and time estimation.
    /// </summary>
    public class SimulationInformation : XmlCommonBase
    {
        /// <summary>
        /// This attribute has no default text in the attribute table, so Init leaves it invalid and
        /// the getter throws until a value is assigned.
        /// </summary>
        protected Enumerations.SimulationInformation_Instantiation m_Instantiation;
        protected bool m_IsValidInstantiation;
        /// <summary>
        /// Init builds this object and TimeEstimation, and their setters pass each new value to
        /// Throw_IfPropertyIsNull before assigning it. Clone still checks both children for null
        /// before copying them.
        /// </summary>
        protected Cost m_Cost;
        protected TimeEstimation m_TimeEstimation;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        /// <summary>
        /// The static constructor fills these three tables once, and all instances share them.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public SimulationInformation() { Init(); }
        public SimulationInformation(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // default(...) is the enum's zero value. It is only a placeholder while
            // m_IsValidInstantiation is false.
            m_Instantiation = default(Enumerations.SimulationInformation_Instantiation);
            m_IsValidInstantiation = false;
            // Both children are created here rather than left null, and each gets its element
            // name, so a new instance already holds a Cost and a TimeEstimation.
            m_Cost = new Cost("Cost");
            m_TimeEstimation = new TimeEstimation("TimeEstimation");
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "SimulationInformation";
        }

        /// <summary>
        /// Deep copy: both children, each wildcard element and the attribute collection are cloned,
        /// so the copy and the source share none of these objects.
        /// </summary>
        public override Object Clone()
        {
            SimulationInformation c = new SimulationInformation(_elementName);
            c.m_Instantiation = m_Instantiation;
            c.m_IsValidInstantiation = m_IsValidInstantiation;
            // Set to null first, so a null child in the source gives null in the copy and not the
            // fresh Cost that Init built.
            c.m_Cost = null;
            if (m_Cost != null) c.m_Cost = (Cost)m_Cost.Clone();
            c.m_TimeEstimation = null;
            if (m_TimeEstimation != null) c.m_TimeEstimation = (TimeEstimation)m_TimeEstimation.Clone();
            // Each wildcard element is cloned before it is added to the copy's collection, which
            // Init created empty.
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public Enumerations.SimulationInformation_Instantiation Instantiation { get { if (!m_IsValidInstantiation) throw new LtInvalidStateException("The Property Instantiation is not valid. Set InstantiationValid = true"); return m_Instantiation; }  set { m_IsValidInstantiation = true; m_Instantiation = value; } }
        /// <summary>
        /// On a change of state, the Instantiation setter runs first and marks the flag true, and
        /// then the flag takes the requested value. Either way, the stored value becomes the enum's
        /// zero value.
        /// </summary>
        public bool IsValidInstantiation { get { return m_IsValidInstantiation; }  set { if (value != m_IsValidInstantiation) { Instantiation = default(Enumerations.SimulationInformation_Instantiation); m_IsValidInstantiation = value; } } }
        public Cost Cost { get { return m_Cost; }  set { Throw_IfPropertyIsNull(value, "Cost"); m_Cost = value; } }
        public TimeEstimation TimeEstimation { get { return m_TimeEstimation; }  set { Throw_IfPropertyIsNull(value, "TimeEstimation"); m_TimeEstimation = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Runs once before the type is first used and fills the three tables that ClassInfo,
        /// ClassElementInfo and ClassAttributeInfo return.
        /// </summary>
        static SimulationInformation()
        {
            // Sequence group: children follow the element table's order, which is Cost, then
            // TimeEstimation, then the wildcard elements.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "SimulationInformation", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsMnd("Cost", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(SimulationInformation).GetProperty("Cost"), XmlElementType.Element, typeof(Cost), false),
                new ElementInfoSeqClsMnd("TimeEstimation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(SimulationInformation).GetProperty("TimeEstimation"), XmlElementType.Element, typeof(TimeEstimation), false),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(SimulationInformation).GetProperty("AnyElement")) };
            // Instantiation's entry passes null as its last argument, where Route passes a default
            // text. This matches Init leaving Instantiation unset, and the wildcard entry keeps
            // attributes from other namespaces.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoEnum("Instantiation", "", typeof(SimulationInformation).GetProperty("Instantiation"), typeof(SimulationInformation).GetProperty("IsValidInstantiation"), typeof(Enumerations).GetMethod("SimulationInformation_InstantiationFromString"), typeof(Enumerations).GetMethod("SimulationInformation_InstantiationToString"), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(SimulationInformation).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
