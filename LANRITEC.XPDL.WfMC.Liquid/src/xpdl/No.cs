/* No.cs: the element No (an activity with no implementation).
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Marks an activity with no implementation.
    /// </summary>
    public class No : XmlCommonBase
    {
        /// <summary>
        /// No holds only wildcard content: child elements and attributes from other namespaces.
        /// Both collections are empty on a new instance, so a plain No carries no content.
        /// </summary>
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public No() { Init(); }
        /// <summary>
        /// Init runs before the name is stored, so the name given here replaces the default "No".
        /// </summary>
        public No(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "No";
        }

        /// <summary>
        /// Clones each wildcard element into the new instance's empty collection and clones the
        /// attribute collection, so the copy shares nothing with the source.
        /// </summary>
        public override Object Clone()
        {
            No c = new No(_elementName);
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// AnyElement and AnyAttributes have no setters. Callers edit the collections Init created
        /// in place and never replace them.
        /// </summary>
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Declares a sequence whose only entry is the untyped element collection, plus one
        /// wildcard attribute entry.
        /// </summary>
        static No()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "No", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(No).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(No).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
