/* Script.cs: the XPDL 1.0 element Script.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2002/XPDL1.0. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    /// <summary>
    /// The script language of an XPDL 1.0 package.
    /// </summary>
    public class Script : XmlCommonBase
    {
        /// <summary>
        /// Type is always present, while Version and Grammar each pair with a flag that marks
        /// whether that optional attribute is set.
        /// </summary>
        protected string m_Type;
        protected string m_Version;
        protected bool m_IsValidVersion;
        protected string m_Grammar;
        protected bool m_IsValidGrammar;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Script() { Init(); }
        /// <summary>
        /// Init runs first, so the given name replaces the default "Script" set there.
        /// </summary>
        public Script(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Init resets every value to an empty string and marks both optional attributes as
            // absent.
            m_Type = "";
            m_Version = "";
            m_IsValidVersion = false;
            m_Grammar = "";
            m_IsValidGrammar = false;
            _elementName = "Script";
        }

        public override Object Clone()
        {
            // The copy keeps this instance's element name, which may differ from the default,
            // along with all five fields.
            Script c = new Script(_elementName);
            c.m_Type = m_Type;
            c.m_Version = m_Version;
            c.m_IsValidVersion = m_IsValidVersion;
            c.m_Grammar = m_Grammar;
            c.m_IsValidGrammar = m_IsValidGrammar;
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// Whitespace is collapsed before the value is stored, matching the Collapse rule this
        /// attribute is registered with below.
        /// </summary>
        public string Type { get { return m_Type; }  set { value = WhitespaceUtils.Collapse(value); m_Type = value; } }
        /// <summary>
        /// Reading an absent Version throws LtInvalidStateException; setting any value, even an
        /// empty string, marks it present.
        /// </summary>
        public string Version { get { if (!m_IsValidVersion) throw new LtInvalidStateException("The Property Version is not valid. Set VersionValid = true"); return m_Version; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidVersion = true; m_Version = value; } }
        /// <summary>
        /// A change of flag first sets Version to "", which also marks it present, and then stores
        /// the new flag. For example, after Version = "1.0", setting IsValidVersion to false leaves
        /// an empty string marked absent, so reading Version throws; setting the flag it already
        /// has does nothing.
        /// </summary>
        public bool IsValidVersion { get { return m_IsValidVersion; }  set { if (value != m_IsValidVersion) { Version = ""; m_IsValidVersion = value; } } }
        public string Grammar { get { if (!m_IsValidGrammar) throw new LtInvalidStateException("The Property Grammar is not valid. Set GrammarValid = true"); return m_Grammar; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidGrammar = true; m_Grammar = value; } }
        /// <summary>
        /// Grammar's flag behaves exactly like IsValidVersion.
        /// </summary>
        public bool IsValidGrammar { get { return m_IsValidGrammar; }  set { if (value != m_IsValidGrammar) { Grammar = ""; m_IsValidGrammar = value; } } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Runs once per type and builds the metadata shared by all instances: no child elements
        /// and three attributes.
        /// </summary>
        static Script()
        {
            // Passes no property for element text, so Script carries only attributes.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Script", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            ms_elementInfo = new ElementInfo[] {
 };
            // Version and Grammar name their IsValid property as well, tying each attribute to its
            // presence flag; Type's entry has none. Properties are looked up by name, so renaming
            // one means changing the string here too.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Type", "", typeof(Script).GetProperty("Type"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Version", "", typeof(Script).GetProperty("Version"), typeof(Script).GetProperty("IsValidVersion"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Grammar", "", typeof(Script).GetProperty("Grammar"), typeof(Script).GetProperty("IsValidGrammar"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null) };
        }
    }
}
