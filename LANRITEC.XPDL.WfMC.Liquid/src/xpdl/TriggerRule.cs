/*
 * Binds the TriggerRule XML element to an object with one string attribute, RuleName, plus
 * open-ended collections for child elements and attributes from other namespaces. The instance
 * fields hold the data. The static constructor builds three metadata tables that the base class
 * reads through the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides. Each table entry
 * reaches a public property by reflection, so property names must stay in step with the strings
 * passed to GetProperty. Both constructors run Init first, and Clone builds a fresh instance the
 * same way before copying state across.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Element TriggerRule.
    /// </summary>
    /// <remarks>
    /// <para>The TriggerRule element describes a rule to stimulate the Process.</para>
    /// </remarks>
    /// <seealso cref="TriggerTimer" />
    public class TriggerRule : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        /// <summary>
        /// Starts as an empty string in Init and has no validity flag, so unlike the attributes of
        /// TriggerTimer this value can be read at any time without throwing.
        /// </summary>
        protected string m_RuleName;
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
        protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
        static private LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        static private LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        static private LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public TriggerRule() { Init(); }

        public TriggerRule(string elementName) {
            Init();
            // Runs after Init because Init resets the element name to TriggerRule; swapping the
            // two lines would discard the caller's name.
            _elementName = elementName;
        }

        protected override void Init() {
            // Writes a static field on Registration, so every construction or clone of this class
            // touches state shared beyond this instance.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_RuleName = "";
            // The "##other" wildcard, as in XML Schema, admits children from any namespace except
            // the target one.
            m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "TriggerRule";
        }

        public override object Clone() {
            // Passing the current element name keeps a renamed element's name on the copy; the
            // constructor has already created empty collections, which the lines below then fill.
            TriggerRule c = new TriggerRule(_elementName);
            c.m_RuleName = m_RuleName;
            // Each element is cloned individually, so the copy and the original share no child
            // elements.
            foreach (LiquidTechnologies.LtXmlLib5.Element ltTempElementCol in m_AnyElement)
                c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) ltTempElementCol.Clone());

            c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
            return c;
        }

        override protected string TargetNamespace{
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }
        /// <summary>
        /// Attribute RuleName.
        /// </summary>
        public string RuleName {
            get {
                return m_RuleName;
            }
            set {
                // Applies the library's Preserve whitespace rule, matching WhitespaceRule.Preserve
                // in the attribute metadata below.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_RuleName = value;
            }

        }

        /// <summary>
        /// Repeating element AnyElement.
        /// </summary>
        /// <remarks>
        /// <para>This is used for extensibility of element TriggerRule.</para>
        /// </remarks>
        public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement {
            get {return m_AnyElement;}
        }

        /// <summary>
        /// Attribute AnyAttributes.
        /// </summary>
        /// <remarks>
        /// This is used for extensibility of element TriggerRule
        /// </remarks>
        public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes {
            get { return _anyAttributes; }
        }

        override public string Namespace {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
         }

        override public LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() {
            return this;
        }

        override protected LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo {
            get {
                return ms_parentElementInfo;
            }
        }

        override protected LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo {
            get {
                return ms_elementInfo;
            }
        }

        override protected LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo {
            get {
                return ms_attributeInfo;
            }
        }

        static TriggerRule() {
            // Declares TriggerRule as a sequence-model element in the same namespace string
            // returned by Namespace and TargetNamespace; these strings have to agree.
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "TriggerRule", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
            new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(TriggerRule).GetProperty("AnyElement"))};
            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
            new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("RuleName", "", typeof(TriggerRule).GetProperty("RuleName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
            new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TriggerRule).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }

    } // End of Class TriggerRule

} // End of Namespace
