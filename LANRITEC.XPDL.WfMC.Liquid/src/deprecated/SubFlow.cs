/*
 * Models the SubFlow element of the XPDL 1.0 namespace: an Id string attribute, an optional
 * Execution enumeration attribute and an optional ActualParameters child. The static metadata maps
 * each XML name to a property by reflection so the base class can read and write them. Id always
 * has a value, while Execution is paired with a validity flag and throws on read until set. Init,
 * run by both constructors, puts all fields in their empty state, and Clone copies them into a new
 * instance, cloning the child when present.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    #region "Classes"
    public class SubFlow : XmlCommonBase
    {
#region Global Variables

        /// <summary>
        /// Id has no validity flag, so an unset Id is simply the empty string assigned in Init.
        /// </summary>
        protected String m_Id;

        protected Enumerations.SubFlow_Execution m_Execution;
        protected bool m_IsValidExecution;

        protected ActualParameters m_ActualParameters = null;


        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, 0, "SubFlow", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
        static ElementInfo[] ms_elementInfo = new ElementInfo[] 
            {
                new ElementInfoSeqClsOpt("ActualParameters", "http://www.wfmc.org/2002/XPDL1.0", typeof(SubFlow).GetProperty("ActualParameters"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ActualParameters))
            };
        /// <summary>
        /// Two attribute entries: Id as a plain string with whitespace preserved, and Execution
        /// converted through the Enumerations methods named here; both reach their properties by
        /// name, so renaming a property breaks the lookup.
        /// </summary>
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
            {
                new AttributeInfoPrimitive("Id","",typeof(SubFlow).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
                new AttributeInfoEnum("Execution","",typeof(SubFlow).GetProperty("Execution"),typeof(SubFlow).GetProperty("IsValidExecution"), typeof(Enumerations).GetMethod("SubFlow_ExecutionFromString"), typeof(Enumerations).GetMethod("SubFlow_ExecutionToString"),null)
            };

#endregion
#region Constructors

        public SubFlow() : base() { Init(); }
        public SubFlow(string elementName) : base()
        {
            Init();
            // Must follow Init, which assigns the default name SubFlow.
            _elementName = elementName;
        }

        protected override void Init()
        {

            Registration.iRegistrationIndicator = 0;

            m_Id = "";
            // ASYNCHR is a placeholder that the getter never returns while m_IsValidExecution is
            // false.
            m_Execution = Enumerations.SubFlow_Execution.ASYNCHR;
            m_IsValidExecution = false;
            m_ActualParameters = null;
            _elementName = "SubFlow";
        }

#endregion
#region Cloning

        public override object Clone()
        {
            var c = new SubFlow(this._elementName);

            c.m_Id = this.m_Id;
            c.m_Execution = m_Execution;
            c.m_IsValidExecution = m_IsValidExecution;

            c.m_ActualParameters = null;
            // A null child stays null; otherwise the copy receives its own clone.
            if (this.m_ActualParameters != null) c.m_ActualParameters = (ActualParameters)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)this.m_ActualParameters).Clone();

            return c;
        }
#endregion
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public String Id
        {
            get { return m_Id; }
            set
            {
                // Whitespace is kept as given, in line with the Preserve rule on the Id attribute
                // entry.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_Id = value;
            }
        }
        public Enumerations.SubFlow_Execution Execution
        {
            get
            {
                if (!m_IsValidExecution) throw new LtInvalidStateException("The Property " + "Execution" + " is not valid. Set " + "ExecutionValid" + " = true");
                return m_Execution;
            }
            set
            {
                m_Execution = value;
                m_IsValidExecution = true;
            }
        }

        /// <summary>
        /// A change of flag first writes ASYNCHR via the Execution setter and then stores the flag,
        /// so switching it off and on again yields ASYNCHR; an unchanged flag is ignored.
        /// </summary>
        public bool IsValidExecution
        {
            get { return m_IsValidExecution; }
            set
            {
                if (value != m_IsValidExecution)
                {
                    this.Execution = Enumerations.SubFlow_Execution.ASYNCHR;
                    m_IsValidExecution = value;
                }
            }
        }

        public ActualParameters ActualParameters
        {
            get { return m_ActualParameters; }
            set
            {
                // Null removes the optional child.
                if (value == null) m_ActualParameters = null; else m_ActualParameters = value;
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
