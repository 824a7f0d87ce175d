/* Route.cs: the XPDL 1.0 element Route.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2002/XPDL1.0. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    /// <summary>
    /// Marks a routing activity (no work, only splits and joins).
    /// </summary>
    public class Route : XmlCommonBase
    {
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Route() { Init(); }
        public Route(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            _elementName = "Route";
        }

        public override Object Clone()
        {
            Route c = new Route(_elementName);
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static Route()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Route", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            ms_elementInfo = new ElementInfo[] {
 };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }
}
