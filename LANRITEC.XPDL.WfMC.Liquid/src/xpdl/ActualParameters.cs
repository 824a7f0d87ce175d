/* ActualParameters.cs: the element ActualParameters.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// The actual parameters (expressions) passed to an application or subflow.
    /// </summary>
    public class ActualParameters : XmlCommonBase
    {
        /// <summary>
        /// Ordered ActualParameter children, each an ExpressionType, created in Init with no lower
        /// or upper limit, so a call with no parameters is valid.
        /// </summary>
        protected ExpressionTypeCol m_ActualParameter;
        /// <summary>
        /// Extension elements from other namespaces; the static metadata places them after all
        /// ActualParameter elements.
        /// </summary>
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public ActualParameters() { Init(); }
        /// <summary>
        /// Init resets _elementName to ActualParameters, so the caller's name is assigned after it
        /// in order to survive.
        /// </summary>
        public ActualParameters(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_ActualParameter = new ExpressionTypeCol("ActualParameter", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ActualParameters";
        }

        /// <summary>
        /// Deep copy: every expression and extension element is cloned into the clone's empty
        /// collections, and a copy of the attribute collection replaces the clone's own.
        /// </summary>
        public override Object Clone()
        {
            ActualParameters c = new ActualParameters(_elementName);
            foreach (ExpressionType obj in m_ActualParameter)
                c.m_ActualParameter.Add((ExpressionType)obj.Clone());
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public ExpressionTypeCol ActualParameter { get { return m_ActualParameter; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static ActualParameters()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "ActualParameters", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // XML child order: all ActualParameter elements, then extension elements. Properties
            // are found by name through reflection, so renaming ActualParameter or AnyElement
            // needs these strings changed as well.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("ActualParameter", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActualParameters).GetProperty("ActualParameter"), XmlElementType.Element),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ActualParameters).GetProperty("AnyElement")) };
            // Attributes from other namespaces are kept in AnyAttributes, which the metadata also
            // finds by its name.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActualParameters).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
