/*
 * Models the TimeEstimation element of the XPDL 1.0 namespace, holding three optional string
 * children, WaitingTime, WorkingTime and Duration, and no attributes. Each string sits beside its
 * own validity flag: the getter throws while the flag is false, the setter keeps whitespace and
 * raises the flag, and the flag setter resets the string when the flag changes. The static element
 * entries link each child to both its value and flag properties by reflection, so the base class
 * can tell a present child from an absent one. Init clears all three, and Clone copies values and
 * flags pairwise.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    #region "Classes"
    public class TimeEstimation : XmlCommonBase
    {
#region Global Variables

        /// <summary>
        /// Flag and value are kept as a pair; an empty string with the flag true is a present but
        /// empty child, distinct from an absent one.
        /// </summary>
        protected bool m_IsValidWaitingTime;
        protected System.String m_WaitingTime;

        protected bool m_IsValidWorkingTime;
        protected System.String m_WorkingTime;

        protected bool m_IsValidDuration;
        protected System.String m_Duration;


        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, 0, "TimeEstimation", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
        /// <summary>
        /// Entries run in document order; each names the value property and the IsValid property,
        /// and both names must match the properties below or the reflection lookup returns null.
        /// </summary>
        static ElementInfo[] ms_elementInfo = new ElementInfo[] 
            {
                new ElementInfoSeqPrimOpt("WaitingTime", "http://www.wfmc.org/2002/XPDL1.0", typeof(TimeEstimation).GetProperty("WaitingTime"),typeof(TimeEstimation).GetProperty("IsValidWaitingTime"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1)),
                new ElementInfoSeqPrimOpt("WorkingTime", "http://www.wfmc.org/2002/XPDL1.0", typeof(TimeEstimation).GetProperty("WorkingTime"),typeof(TimeEstimation).GetProperty("IsValidWorkingTime"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1)),
                new ElementInfoSeqPrimOpt("Duration", "http://www.wfmc.org/2002/XPDL1.0", typeof(TimeEstimation).GetProperty("Duration"),typeof(TimeEstimation).GetProperty("IsValidDuration"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1))
            };
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] { };

#endregion
#region Constructors

        public TimeEstimation() : base() { Init(); }
        public TimeEstimation(string elementName) : base()
        {
            Init();
            // Set after Init, since Init writes the default name TimeEstimation.
            _elementName = elementName;
        }

        protected override void Init()
        {

            Registration.iRegistrationIndicator = 0;

            // All three start absent: empty strings with flags false, so every getter throws until
            // its value is assigned.
            m_WaitingTime = "";
            m_IsValidWaitingTime = false;
            m_WorkingTime = "";
            m_IsValidWorkingTime = false;
            m_Duration = "";
            m_IsValidDuration = false;
            _elementName = "TimeEstimation";
        }

#endregion
#region Cloning

        public override object Clone()
        {
            var c = new TimeEstimation(this._elementName);

            // Strings are immutable, so copying the references gives the copy independent values;
            // each flag travels with its value.
            c.m_WaitingTime = this.m_WaitingTime;
            c.m_IsValidWaitingTime = m_IsValidWaitingTime;

            c.m_WorkingTime = this.m_WorkingTime;
            c.m_IsValidWorkingTime = m_IsValidWorkingTime;

            c.m_Duration = this.m_Duration;
            c.m_IsValidDuration = m_IsValidDuration;

            return c;
        }
#endregion
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public System.String WaitingTime
        {
            get
            {
                if (!m_IsValidWaitingTime) throw new LtInvalidStateException("The Property " + "WaitingTime" + " is not valid. Set " + "WaitingTimeValid" + " = true");
                return m_WaitingTime;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                // The flag is raised on every assignment, including an empty string, so setting ""
                // marks the child present.
                m_IsValidWaitingTime = true;
                m_WaitingTime = value;
            }
        }
        public bool IsValidWaitingTime
        {
            get { return m_IsValidWaitingTime; }
            // When the flag changes, the WaitingTime setter stores an empty string and raises the
            // flag, then the requested flag overwrites it; turning the flag off thus also discards
            // the old text, and turning it on leaves an empty value. An unchanged flag does
            // nothing.
            set { if (value != m_IsValidWaitingTime) { this.WaitingTime = ""; m_IsValidWaitingTime = value; } }
        }

        public System.String WorkingTime
        {
            get
            {
                if (!m_IsValidWorkingTime) throw new LtInvalidStateException("The Property " + "WorkingTime" + " is not valid. Set " + "WorkingTimeValid" + " = true");
                return m_WorkingTime;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_IsValidWorkingTime = true;
                m_WorkingTime = value;
            }
        }
        public bool IsValidWorkingTime
        {
            get { return m_IsValidWorkingTime; }
            // Same reset sequence as IsValidWaitingTime, applied to WorkingTime.
            set { if (value != m_IsValidWorkingTime) { this.WorkingTime = ""; m_IsValidWorkingTime = value; } }
        }

        public System.String Duration
        {
            get
            {
                if (!m_IsValidDuration) throw new LtInvalidStateException("The Property " + "Duration" + " is not valid. Set " + "DurationValid" + " = true");
                return m_Duration;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_IsValidDuration = true;
                m_Duration = value;
            }
        }
        public bool IsValidDuration
        {
            get { return m_IsValidDuration; }
            // Same reset sequence, applied to Duration; the value becomes an empty string whenever
            // the flag changes.
            set { if (value != m_IsValidDuration) { this.Duration = ""; m_IsValidDuration = value; } }
        }


        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    }

    #endregion
}
