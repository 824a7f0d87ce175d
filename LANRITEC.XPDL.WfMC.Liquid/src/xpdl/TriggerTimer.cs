/*
 * Binds the TriggerTimer XML element, which holds two optional string attributes, TimeDate and
 * TimeCycle, plus wildcard collections for elements and attributes from other namespaces. Each
 * attribute is paired with a boolean flag that records whether it is set. Reading an attribute
 * whose flag is false throws LtInvalidStateException, assigning a value sets the flag, and the
 * IsValid properties switch the flag while resetting the text. The static constructor registers
 * each flag property alongside its attribute in the metadata. Clone copies fields directly instead
 * of using the setters, so the flags carry over unchanged.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Element TriggerTimer.
    /// </summary>
    /// <remarks>
    /// <para>The TriggerTimer element describes a timer trigger to stimulate the Process.</para>
    /// </remarks>
    /// <seealso cref="TriggerRule" />
    public class TriggerTimer : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        /// <summary>
        /// False until TimeDate is assigned or IsValidTimeDate is set to true; while it is false,
        /// the TimeDate getter throws.
        /// </summary>
        protected bool m_IsValidTimeDate;
        protected string m_TimeDate;

        /// <summary>
        /// Works like m_IsValidTimeDate, but guards TimeCycle.
        /// </summary>
        protected bool m_IsValidTimeCycle;
        protected string m_TimeCycle;
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
        protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
        static private LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        static private LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        static private LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public TriggerTimer() { Init(); }

        public TriggerTimer(string elementName) {
            Init();
            // Overrides the default name that Init has just set; it must come after Init for that
            // reason.
            _elementName = elementName;
        }

        protected override void Init() {
            // Writes a static field on Registration shared beyond this instance, on every
            // construction and clone.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_TimeDate = "";
            // Both attributes start absent, with empty text and flags false, so reading either one
            // before setting it throws.
            m_IsValidTimeDate = false;
            m_TimeCycle = "";
            m_IsValidTimeCycle = false;
            m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "TriggerTimer";
        }

        public override object Clone() {
            TriggerTimer c = new TriggerTimer(_elementName);
            // Fields are copied directly because the setters would force each flag to true; an
            // attribute that is absent on the original must stay absent on the copy.
            c.m_TimeDate = m_TimeDate;
            c.m_IsValidTimeDate = m_IsValidTimeDate;
            c.m_TimeCycle = m_TimeCycle;
            c.m_IsValidTimeCycle = m_IsValidTimeCycle;
            foreach (LiquidTechnologies.LtXmlLib5.Element ltTempElementCol in m_AnyElement)
                c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) ltTempElementCol.Clone());

            c._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
            return c;
        }

        override protected string TargetNamespace{
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }
        /// <summary>
        /// Attribute TimeDate.
        /// </summary>
        public string TimeDate {
            get {
                // Rejects a read of an attribute that was never set or was switched off through
                // IsValidTimeDate.
                if (!m_IsValidTimeDate)
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property TimeDate is not valid. Set TimeDateValid = true");

                return m_TimeDate;
            }
            set {
                // Applies the Preserve whitespace rule, in line with the metadata entry for this
                // attribute.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                // Any assignment, even an empty string, marks the attribute present.
                m_IsValidTimeDate = true;
                m_TimeDate = value;
            }

        }
        public bool IsValidTimeDate {
            get { return m_IsValidTimeDate; }
            set {
                // Only a real change does anything. Example: with the flag false, setting it true
                // runs TimeDate = "", which stores empty text and sets the flag true, and the flag
                // is then assigned true. With the flag true, setting it false empties the text and
                // then sets the flag false, so no stale text remains.
                if (value != m_IsValidTimeDate) {
                    TimeDate = "";
                    // Has to follow the TimeDate assignment, because that setter forces the flag
                    // to true and would otherwise override a request for false.
                    m_IsValidTimeDate = value;
                }
            }
        }

        /// <summary>
        /// Attribute TimeCycle.
        /// </summary>
        public string TimeCycle {
            get {
                // Same guard as TimeDate: the read fails until TimeCycle has been assigned or its
                // flag turned on.
                if (!m_IsValidTimeCycle)
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property TimeCycle is not valid. Set TimeCycleValid = true");

                return m_TimeCycle;
            }
            set {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                // As with TimeDate, any assignment, including an empty string, marks TimeCycle
                // present.
                m_IsValidTimeCycle = true;
                m_TimeCycle = value;
            }

        }
        public bool IsValidTimeCycle {
            get { return m_IsValidTimeCycle; }
            set {
                // Same toggle as IsValidTimeDate: the text is reset to empty first, then the flag
                // takes the requested value.
                if (value != m_IsValidTimeCycle) {
                    TimeCycle = "";
                    m_IsValidTimeCycle = value;
                }
            }
        }

        /// <summary>
        /// Repeating element AnyElement.
        /// </summary>
        /// <remarks>
        /// <para>This is used for extensibility of element TriggerTimer.</para>
        /// </remarks>
        public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement {
            get {return m_AnyElement;}
        }

        /// <summary>
        /// Attribute AnyAttributes.
        /// </summary>
        /// <remarks>
        /// This is used for extensibility of element TriggerTimer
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

        static TriggerTimer() {
            // Sequence-model element named TriggerTimer, in the namespace string also returned by
            // Namespace and TargetNamespace.
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "TriggerTimer", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
            new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(TriggerTimer).GetProperty("AnyElement"))};
            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
            new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("TimeDate", "", typeof(TriggerTimer).GetProperty("TimeDate"), typeof(TriggerTimer).GetProperty("IsValidTimeDate"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
            new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("TimeCycle", "", typeof(TriggerTimer).GetProperty("TimeCycle"), typeof(TriggerTimer).GetProperty("IsValidTimeCycle"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
            new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TriggerTimer).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }

    } // End of Class TriggerTimer

} // End of Namespace
