/* Performers.cs: the element Performers.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// The performers of an activity or task.
    /// </summary>
    public class Performers : XmlCommonBase
    {
        /// <summary>
        /// Performer children in document order; Clone deep-copies each one, so a copy never shares
        /// Performer objects with its source.
        /// </summary>
        protected PerformerCol m_Performer;
        /// <summary>
        /// Wildcard for child elements whose namespace is other than the target namespace
        /// ("##other" in XML Schema terms), kept so they survive a read and a write.
        /// </summary>
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        /// <summary>
        /// Schema metadata shared by every instance, filled once by the static constructor and
        /// handed to the base class through ClassInfo, ClassElementInfo and ClassAttributeInfo.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Performers() { Init(); }
        /// <summary>
        /// Init sets the element name to "Performers" first, so the name passed here must be
        /// assigned after it or it would be overwritten.
        /// </summary>
        public Performers(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Performer = new PerformerCol("Performer", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Performers";
        }

        public override Object Clone()
        {
            Performers c = new Performers(_elementName);
            foreach (Performer obj in m_Performer)
                c.m_Performer.Add((Performer)obj.Clone());
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            // Replaces the empty attribute collection that the clone's own Init created, rather
            // than adding to it.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public PerformerCol Performer { get { return m_Performer; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Each GetProperty string must match a public property name exactly; after a rename the
        /// lookup returns null and the binding breaks.
        /// </summary>
        static Performers()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Performers", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // Lists the children of the sequence: Performer elements first, then any foreign
            // elements.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("Performer", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Performers).GetProperty("Performer"), XmlElementType.Element),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Performers).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Performers).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
