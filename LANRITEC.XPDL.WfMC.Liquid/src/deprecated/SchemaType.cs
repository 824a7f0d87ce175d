/* SchemaType.cs: the XPDL 1.0 element SchemaType.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2002/XPDL1.0. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    /// <summary>
    /// A data type given as an embedded schema; its content is kept as untyped elements.
    /// </summary>
    public class SchemaType : XmlCommonBase
    {
        /// <summary>
        /// Holds the embedded schema as untyped elements. It is created in Init, so it is never
        /// null, and an empty collection means no content.
        /// </summary>
        protected ElementCol m_AnyElement;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public SchemaType() { Init(); }
        public SchemaType(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // "##other" is the XML Schema wildcard for elements from any namespace except the
            // target one, so content in the XPDL 1.0 namespace itself does not fit this
            // collection; the bounds are a minimum of 0 and a maximum of -1.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
            _elementName = "SchemaType";
        }

        public override Object Clone()
        {
            SchemaType c = new SchemaType(_elementName);
            // Each element is cloned into the copy's own collection, so the copy shares no
            // elements with the source.
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static SchemaType()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "SchemaType", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            // A single untyped collection entry bound to AnyElement by reflection; renaming that
            // property makes GetProperty return null here.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(SchemaType).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }
}
