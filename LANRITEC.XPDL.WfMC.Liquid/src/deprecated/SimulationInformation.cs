/*
 * Models the SimulationInformation element of the XPDL 1.0 namespace: an optional Instantiation
 * enumeration attribute, a Cost string and a nested TimeEstimation child, described to the base
 * class by static reflection metadata. Instantiation is stored beside a validity flag, so reading
 * it throws until it is set. Init puts every field in its starting state and runs in both
 * constructors before the element name is applied. Clone copies the fields and clones the child.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    #region "Classes"
    public class SimulationInformation : XmlCommonBase
    {
#region Global Variables

        /// <summary>
        /// Only meaningful while m_IsValidInstantiation is true; the flag lets the element carry no
        /// Instantiation attribute at all.
        /// </summary>
        protected Enumerations.SimulationInformation_InstantiationA m_Instantiation;
        protected bool m_IsValidInstantiation;

        protected System.String m_Cost;
        protected TimeEstimation m_TimeEstimation;

        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, 0, "SimulationInformation", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
        /// <summary>
        /// Element entries in document order, Cost then TimeEstimation; each reaches its property
        /// by name through reflection, so renaming a property without updating its string leaves
        /// GetProperty returning null.
        /// </summary>
        static ElementInfo[] ms_elementInfo = new ElementInfo[] 
            {
                new ElementInfoSeqPrimMnd("Cost", "http://www.wfmc.org/2002/XPDL1.0", typeof(SimulationInformation).GetProperty("Cost"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1)),
                new ElementInfoSeqClsMnd("TimeEstimation", "http://www.wfmc.org/2002/XPDL1.0", typeof(SimulationInformation).GetProperty("TimeEstimation"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(TimeEstimation), false)
            };
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
            {
                new AttributeInfoEnum("Instantiation","",typeof(SimulationInformation).GetProperty("Instantiation"),typeof(SimulationInformation).GetProperty("IsValidInstantiation"), typeof(Enumerations).GetMethod("SimulationInformation_InstantiationAFromString"), typeof(Enumerations).GetMethod("SimulationInformation_InstantiationAToString"),null)
            };

#endregion
#region Constructors

        public SimulationInformation() : base() { Init(); }
        public SimulationInformation(string elementName) : base()
        {
            Init();
            // Init resets _elementName to the default, so the supplied name must be assigned after
            // it.
            _elementName = elementName;
        }

        protected override void Init()
        {

            Registration.iRegistrationIndicator = 0;

            // ONCE is a placeholder; with the flag false the getter throws instead of returning
            // it.
            m_Instantiation = Enumerations.SimulationInformation_InstantiationA.ONCE;
            m_IsValidInstantiation = false;
            m_Cost = "";
            // The child starts as an empty TimeEstimation rather than null, so its members can be
            // read straight after construction.
            m_TimeEstimation = new TimeEstimation("TimeEstimation");
            _elementName = "SimulationInformation";
        }

#endregion
#region Cloning

        public override object Clone()
        {
            var c = new SimulationInformation(this._elementName);

            c.m_Instantiation = m_Instantiation;
            c.m_IsValidInstantiation = m_IsValidInstantiation;

            c.m_Cost = this.m_Cost;
            c.m_TimeEstimation = null;
            // The child is cloned through TimeEstimation.Clone, so edits to the copy's child do
            // not reach the original.
            if (this.m_TimeEstimation != null) c.m_TimeEstimation = (TimeEstimation)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)this.m_TimeEstimation).Clone();

            return c;
        }
#endregion
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public Enumerations.SimulationInformation_InstantiationA Instantiation
        {
            get
            {
                if (!m_IsValidInstantiation) throw new LtInvalidStateException("The Property " + "Instantiation" + " is not valid. Set " + "InstantiationValid" + " = true");
                return m_Instantiation;
            }
            set
            {
                m_Instantiation = value;
                m_IsValidInstantiation = true;
            }
        }

        /// <summary>
        /// A change of flag first writes ONCE through the Instantiation setter and then stores the
        /// requested flag, so switching it off and on yields ONCE rather than the old value; an
        /// unchanged flag is ignored.
        /// </summary>
        public bool IsValidInstantiation
        {
            get { return m_IsValidInstantiation; }
            set
            {
                if (value != m_IsValidInstantiation)
                {
                    this.Instantiation = Enumerations.SimulationInformation_InstantiationA.ONCE;
                    m_IsValidInstantiation = value;
                }
            }
        }

        public System.String Cost
        {
            get { return m_Cost; }
            set
            {
                // Whitespace in Cost is kept as given, matching the Preserve rule in its element
                // entry.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_Cost = value;
            }
        }
        public TimeEstimation TimeEstimation
        {
            get { return m_TimeEstimation; }
            set
            {
                Throw_IfPropertyIsNull(value, "TimeEstimation");
                m_TimeEstimation = value;
            }
        }

        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    }

    #endregion
}
