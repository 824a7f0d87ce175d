/* TextElements.cs: the XPDL 1.0 text elements XPDLVersion, WorkingTime and WaitingTime.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2002/XPDL1.0. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    /// <summary>
    /// The XPDL version of a package header.
    /// </summary>
    public class XPDLVersion : XmlCommonBase
    {
        /// <summary>
        /// The element's text content; Init sets it to an empty string, and Text reads and writes
        /// it.
        /// </summary>
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public XPDLVersion() { Init(); }
        /// <summary>
        /// Init runs first, so the given name replaces the default "XPDLVersion" while the text
        /// stays empty.
        /// </summary>
        public XPDLVersion(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            _elementText = "";
            _elementName = "XPDLVersion";
        }

        public override Object Clone()
        {
            // The copy keeps the element name, which may not be the default, and the text; there
            // are no children or attributes to copy.
            XPDLVersion c = new XPDLVersion(_elementName);
            c._elementText = _elementText;
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// The value is stored exactly as given, with no whitespace rule, unlike the attribute
        /// setters of Script.
        /// </summary>
        public string Text { get { return _elementText; }  set { _elementText = value; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static XPDLVersion()
        {
            // The Text property is handed over as the element's content, and the empty element and
            // attribute arrays below mean the element has neither children nor attributes.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "XPDLVersion", "http://www.wfmc.org/2002/XPDL1.0", typeof(XPDLVersion).GetProperty("Text"), true, false);
            ms_elementInfo = new ElementInfo[] {
 };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }

    /// <summary>
    /// The estimated working time of an activity.
    /// </summary>
    public class WorkingTime : XmlCommonBase
    {
        /// <summary>
        /// WorkingTime repeats XPDLVersion's layout; only the class name and the default element
        /// name differ, so a change to one of these three classes usually belongs in all of them.
        /// </summary>
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkingTime() { Init(); }
        /// <summary>
        /// A given name overrides "WorkingTime" after Init has run.
        /// </summary>
        public WorkingTime(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            _elementText = "";
            _elementName = "WorkingTime";
        }

        public override Object Clone()
        {
            // Name and text are the only state, so copying both gives a complete copy.
            WorkingTime c = new WorkingTime(_elementName);
            c._elementText = _elementText;
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// No whitespace handling is applied; the text is kept as written.
        /// </summary>
        public string Text { get { return _elementText; }  set { _elementText = value; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static WorkingTime()
        {
            // Registers Text by name through reflection, so renaming that property means changing
            // the string here.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "WorkingTime", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkingTime).GetProperty("Text"), true, false);
            ms_elementInfo = new ElementInfo[] {
 };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }

    /// <summary>
    /// The estimated waiting time of an activity.
    /// </summary>
    public class WaitingTime : XmlCommonBase
    {
        /// <summary>
        /// Same layout as WorkingTime, with the default element name "WaitingTime".
        /// </summary>
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WaitingTime() { Init(); }
        public WaitingTime(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // A new instance holds empty text rather than null.
            _elementText = "";
            _elementName = "WaitingTime";
        }

        public override Object Clone()
        {
            // Created with this instance's element name, so a renamed element stays renamed in the
            // copy.
            WaitingTime c = new WaitingTime(_elementName);
            c._elementText = _elementText;
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// Stored as given, without collapsing or trimming.
        /// </summary>
        public string Text { get { return _elementText; }  set { _elementText = value; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static WaitingTime()
        {
            // Text is the element's content property, found by name; the arrays below stay empty
            // because the element has no children or attributes.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "WaitingTime", "http://www.wfmc.org/2002/XPDL1.0", typeof(WaitingTime).GetProperty("Text"), true, false);
            ms_elementInfo = new ElementInfo[] {
 };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }
}
