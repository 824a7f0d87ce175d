/*
 * Models the Split element of the XPDL 1.0 namespace with an optional Type enumeration attribute
 * and an optional TransitionRefs child, which the base class reaches through the static reflection
 * metadata. Type is stored beside a validity flag, so its getter throws until a value has been
 * set. Init, run by both constructors, puts every field in that unset state before the element
 * name is applied. Clone copies the flag and value and clones the child when present.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    #region "Classes"
    public class Split : XmlCommonBase
    {
#region Global Variables

        /// <summary>
        /// AND here is only the reset value; whether Type is present is decided by m_IsValidType.
        /// </summary>
        protected Enumerations.Split_TypeA m_Type;
        protected bool m_IsValidType;

        protected TransitionRefs m_TransitionRefs = null;


        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, 0, "Split", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
        /// <summary>
        /// The single element entry binds TransitionRefs by property name through reflection, so
        /// the name string must track the property.
        /// </summary>
        static ElementInfo[] ms_elementInfo = new ElementInfo[] 
            {
                new ElementInfoSeqClsOpt("TransitionRefs", "http://www.wfmc.org/2002/XPDL1.0", typeof(Split).GetProperty("TransitionRefs"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(TransitionRefs))
            };
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
            {
                new AttributeInfoEnum("Type","",typeof(Split).GetProperty("Type"),typeof(Split).GetProperty("IsValidType"), typeof(Enumerations).GetMethod("Split_TypeAFromString"), typeof(Enumerations).GetMethod("Split_TypeAToString"),null)
            };

#endregion
#region Constructors

        public Split() : base() { Init(); }
        public Split(string elementName) : base()
        {
            Init();
            // Assigned after Init, which would otherwise overwrite it with the default name Split.
            _elementName = elementName;
        }

        protected override void Init()
        {

            Registration.iRegistrationIndicator = 0;

            m_Type = Enumerations.Split_TypeA.AND;
            m_IsValidType = false;
            m_TransitionRefs = null;
            _elementName = "Split";
        }

#endregion
#region Cloning

        public override object Clone()
        {
            var c = new Split(this._elementName);

            c.m_Type = m_Type;
            c.m_IsValidType = m_IsValidType;

            c.m_TransitionRefs = null;
            // The child is copied through its own Clone when present; a null child stays null on
            // the copy.
            if (this.m_TransitionRefs != null) c.m_TransitionRefs = (TransitionRefs)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)this.m_TransitionRefs).Clone();

            return c;
        }
#endregion
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public Enumerations.Split_TypeA Type
        {
            get
            {
                if (!m_IsValidType) throw new LtInvalidStateException("The Property " + "Type" + " is not valid. Set " + "TypeValid" + " = true");
                return m_Type;
            }
            set
            {
                m_Type = value;
                m_IsValidType = true;
            }
        }

        /// <summary>
        /// Changing the flag resets Type to AND through the Type setter before storing the new
        /// flag, so re-enabling it yields AND; setting the current value is a no-op.
        /// </summary>
        public bool IsValidType
        {
            get { return m_IsValidType; }
            set
            {
                if (value != m_IsValidType)
                {
                    this.Type = Enumerations.Split_TypeA.AND;
                    m_IsValidType = value;
                }
            }
        }

        public TransitionRefs TransitionRefs
        {
            get { return m_TransitionRefs; }
            set
            {
                // Null is accepted and simply removes the optional child.
                if (value == null) m_TransitionRefs = null; else m_TransitionRefs = value;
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
