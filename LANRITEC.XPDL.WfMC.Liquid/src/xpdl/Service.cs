/* Service.cs: the elements Service and Pojo.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// A web service of a web service operation: its name, port and end point.
    /// </summary>
    public class Service : XmlCommonBase
    {
        /// <summary>
        /// ServiceName and PortName attribute values; Init starts both as empty strings, and their
        /// setters collapse whitespace, so "  a   b " is stored as "a b".
        /// </summary>
        protected string m_ServiceName;
        protected string m_PortName;
        /// <summary>
        /// Child EndPoint element; Init always creates one and the EndPoint setter refuses null, so
        /// through the public members it never reads as null.
        /// </summary>
        protected EndPoint m_EndPoint;
        /// <summary>
        /// Holds extra child elements matched by the ##other wildcard; the sequence metadata lists
        /// them after EndPoint.
        /// </summary>
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        /// <summary>
        /// Metadata built once in the static constructor and shared by every instance; the base
        /// class reaches it through ClassInfo, ClassElementInfo and ClassAttributeInfo.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Service() { Init(); }
        /// <summary>
        /// Init runs first and sets _elementName to "Service", so the given name must be assigned
        /// after it to take effect.
        /// </summary>
        public Service(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Puts every field back to its starting value; both constructors call it before anything
        /// else.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_ServiceName = "";
            m_PortName = "";
            m_EndPoint = new EndPoint("EndPoint");
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Service";
        }

        /// <summary>
        /// Builds the copy through the name-taking constructor so the copy keeps a custom element
        /// name; that constructor's Init has already made a fresh EndPoint and an empty AnyElement,
        /// which the lines below replace or fill.
        /// </summary>
        public override Object Clone()
        {
            Service c = new Service(_elementName);
            // Strings are immutable, so sharing the two attribute values is enough.
            c.m_ServiceName = m_ServiceName;
            c.m_PortName = m_PortName;
            c.m_EndPoint = null;
            if (m_EndPoint != null) c.m_EndPoint = (EndPoint)m_EndPoint.Clone();
            // Each wildcard element is cloned and appended to the copy's empty collection, so
            // later edits to either object's elements stay separate.
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public string ServiceName { get { return m_ServiceName; }  set { value = WhitespaceUtils.Collapse(value); m_ServiceName = value; } }
        public string PortName { get { return m_PortName; }  set { value = WhitespaceUtils.Collapse(value); m_PortName = value; } }
        /// <summary>
        /// Null is rejected here, which keeps EndPoint always holding an element.
        /// </summary>
        public EndPoint EndPoint { get { return m_EndPoint; }  set { Throw_IfPropertyIsNull(value, "EndPoint"); m_EndPoint = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Each entry binds an XML name to a property found by reflection; GetProperty returns null
        /// for a missing name, so renaming a property without changing its string here breaks the
        /// binding. Entry order is the sequence order: EndPoint first, then the wildcard elements.
        /// </summary>
        static Service()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Service", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsMnd("EndPoint", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Service).GetProperty("EndPoint"), XmlElementType.Element, typeof(EndPoint), false),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Service).GetProperty("AnyElement")) };
            // ServiceName and PortName are bound with an empty namespace, so they are unqualified
            // attributes, and use the same Collapse rule as their setters; the last entry gathers
            // ##other attributes into AnyAttributes.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("ServiceName", "", typeof(Service).GetProperty("ServiceName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("PortName", "", typeof(Service).GetProperty("PortName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Service).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }

    /// <summary>
    /// The Pojo application type: a plain Java class and method.
    /// </summary>
    public class Pojo : XmlCommonBase
    {
        /// <summary>
        /// Child element named Class in the metadata; like m_Method it is created by Init, and its
        /// setter refuses null.
        /// </summary>
        protected class_ m_class_;
        protected Method m_Method;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Pojo() { Init(); }
        public Pojo(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Both children exist from construction on, so a new Pojo already holds an empty Class
            // and Method element.
            m_class_ = new class_("Class");
            m_Method = new Method("Method");
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Pojo";
        }

        /// <summary>
        /// Same scheme as Service.Clone: the copy comes from the name-taking constructor, its
        /// children are replaced with clones, and the wildcard elements are cloned into its empty
        /// collection.
        /// </summary>
        public override Object Clone()
        {
            Pojo c = new Pojo(_elementName);
            c.m_class_ = null;
            if (m_class_ != null) c.m_class_ = (class_)m_class_.Clone();
            c.m_Method = null;
            if (m_Method != null) c.m_Method = (Method)m_Method.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// The static constructor looks this property up by the string "class_", so the property
        /// name and that string must change together.
        /// </summary>
        public class_ class_ { get { return m_class_; }  set { Throw_IfPropertyIsNull(value, "class_"); m_class_ = value; } }
        public Method Method { get { return m_Method; }  set { Throw_IfPropertyIsNull(value, "Method"); m_Method = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Element order Class, Method, then wildcard elements fixes the sequence; Pojo has no
        /// named attributes, only the wildcard entry in ms_attributeInfo.
        /// </summary>
        static Pojo()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Pojo", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsMnd("Class", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pojo).GetProperty("class_"), XmlElementType.Element, typeof(class_), false),
                new ElementInfoSeqClsMnd("Method", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pojo).GetProperty("Method"), XmlElementType.Element, typeof(Method), false),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Pojo).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pojo).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
