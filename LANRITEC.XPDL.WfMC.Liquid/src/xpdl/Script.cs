/* Script.cs: the elements Script of a package and ScriptA of an application type.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// The script (expression) language of a package: Type is its MIME type, e.g. text/javascript.
    /// </summary>
    public class Script : XmlCommonBase
    {
        /// <summary>
        /// Type has no validity flag: it is always present as a string, collapsed on set and empty
        /// until assigned.
        /// </summary>
        protected string m_Type;
        protected string m_Version;
        /// <summary>
        /// While false, the Version getter throws LtInvalidStateException instead of returning the
        /// empty string.
        /// </summary>
        protected bool m_IsValidVersion;
        protected string m_Grammar;
        /// <summary>
        /// Grammar's value, whose validity flag m_IsValidGrammar works the same way as Version's.
        /// </summary>
        protected bool m_IsValidGrammar;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Script() { Init(); }
        public Script(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Type = "";
            m_Version = "";
            m_IsValidVersion = false;
            m_Grammar = "";
            m_IsValidGrammar = false;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Script";
        }

        public override Object Clone()
        {
            // The copy's Init runs first, then its strings and validity flags are copied and
            // foreign elements and attributes deep-cloned.
            Script c = new Script(_elementName);
            c.m_Type = m_Type;
            c.m_Version = m_Version;
            c.m_IsValidVersion = m_IsValidVersion;
            c.m_Grammar = m_Grammar;
            c.m_IsValidGrammar = m_IsValidGrammar;
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public string Type { get { return m_Type; }  set { value = WhitespaceUtils.Collapse(value); m_Type = value; } }
        /// <summary>
        /// Setting Version collapses its whitespace and marks it valid, so "  1.0 " is stored as
        /// "1.0".
        /// </summary>
        public string Version { get { if (!m_IsValidVersion) throw new LtInvalidStateException("The Property Version is not valid. Set VersionValid = true"); return m_Version; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidVersion = true; m_Version = value; } }
        /// <summary>
        /// A change of flag goes through Version = "", clearing the old value, and then stores the
        /// requested flag; setting the current value does nothing.
        /// </summary>
        public bool IsValidVersion { get { return m_IsValidVersion; }  set { if (value != m_IsValidVersion) { Version = ""; m_IsValidVersion = value; } } }
        public string Grammar { get { if (!m_IsValidGrammar) throw new LtInvalidStateException("The Property Grammar is not valid. Set GrammarValid = true"); return m_Grammar; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidGrammar = true; m_Grammar = value; } }
        /// <summary>
        /// Same rule as IsValidVersion, applied to Grammar.
        /// </summary>
        public bool IsValidGrammar { get { return m_IsValidGrammar; }  set { if (value != m_IsValidGrammar) { Grammar = ""; m_IsValidGrammar = value; } } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Script carries only the three attributes and foreign content; its only child entry is
        /// the element wildcard.
        /// </summary>
        static Script()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Script", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Script).GetProperty("AnyElement")) };
            // Version and Grammar pass their IsValid property so they are optional; Type passes
            // none.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Type", "", typeof(Script).GetProperty("Type"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Version", "", typeof(Script).GetProperty("Version"), typeof(Script).GetProperty("IsValidVersion"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Grammar", "", typeof(Script).GetProperty("Grammar"), typeof(Script).GetProperty("IsValidGrammar"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Script).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }

    /// <summary>
    /// The Script application type: an expression to evaluate.
    /// </summary>
    public class ScriptA : XmlCommonBase
    {
        /// <summary>
        /// Optional Expression child; null means the element is absent, and Clone copies it only
        /// when present.
        /// </summary>
        protected ExpressionType m_Expression;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public ScriptA() { Init(); }
        public ScriptA(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Expression = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            // The element name is "Script", the same as the Script class, in the same namespace:
            // the tag alone does not tell the two apart, so the parent's element info decides
            // which class reads it.
            _elementName = "Script";
        }

        public override Object Clone()
        {
            // Constructed with the source's element name so a copy written out keeps the same tag.
            ScriptA c = new ScriptA(_elementName);
            c.m_Expression = null;
            if (m_Expression != null) c.m_Expression = (ExpressionType)m_Expression.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// No validity flag: a null Expression is the only way to mark the child as missing.
        /// </summary>
        public ExpressionType Expression { get { return m_Expression; }  set { m_Expression = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Shares the element name and namespace with Script but describes different content: an
        /// Expression child instead of Type, Version and Grammar attributes.
        /// </summary>
        static ScriptA()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Script", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // Sequence order is Expression first, then elements from other namespaces.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("Expression", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ScriptA).GetProperty("Expression"), XmlElementType.Element, typeof(ExpressionType)),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ScriptA).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ScriptA).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
