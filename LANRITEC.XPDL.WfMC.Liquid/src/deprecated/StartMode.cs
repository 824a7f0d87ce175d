/*
 * Models the StartMode choice element of the XPDL 1.0 namespace, which holds at most one of two
 * children, Automatic or Manual, and has no attributes. Each child setter first calls ClearChoice,
 * which nulls both children and records the chosen element name in _validElement, then stores the
 * new value, so assigning one child drops the other. ChoiceSelectedElement reports that recorded
 * name, and Clone copies it together with clones of whichever child is set.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    #region "Classes"
    public class StartMode : XmlCommonBase
    {
#region Global Variables

        /// <summary>
        /// The Choice group type tells the base class that only one of the element entries below
        /// may appear.
        /// </summary>
        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, 0, "StartMode", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
        static ElementInfo[] ms_elementInfo = new ElementInfo[] 
            {
                new ElementInfoChoiceClsOpt("Automatic", "http://www.wfmc.org/2002/XPDL1.0", typeof(StartMode).GetProperty("Automatic"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(Automatic)),
                new ElementInfoChoiceClsOpt("Manual", "http://www.wfmc.org/2002/XPDL1.0", typeof(StartMode).GetProperty("Manual"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(Manual))
            };
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {  };

        protected Automatic m_Automatic = null;
        protected Manual m_Manual = null;
        /// <summary>
        /// Name of the child currently chosen: Automatic, Manual, or empty when neither is set.
        /// </summary>
        protected String _validElement;

#endregion
#region Constructors

        public StartMode() : base() { Init(); }
        public StartMode(string elementName) : base()
        {
            Init();
            _elementName = elementName;
        }

        protected override void Init()
        {

            Registration.iRegistrationIndicator = 0;

            m_Automatic = null;
            m_Manual = null;
            _elementName = "StartMode";
            _validElement = "";
        }

        /// <summary>
        /// Clears both children, not just the other one, so callers must assign the selected child
        /// after this call.
        /// </summary>
        protected void ClearChoice(String selectedElement)
        {
            m_Automatic = null;
            m_Manual = null;
            _validElement = selectedElement;
        }
#endregion
#region Cloning

        public override object Clone()
        {
            var c = new StartMode(this._elementName);

            c.m_Automatic = null;
            if (this.m_Automatic != null) c.m_Automatic = (Automatic)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)this.m_Automatic).Clone();
            c.m_Manual = null;
            if (this.m_Manual != null) c.m_Manual = (Manual)((LiquidTechnologies.LtXmlLib5.XmlObjectBase)this.m_Manual).Clone();
            // The selection name is copied as well, keeping it consistent with the cloned child.
            c._validElement = this._validElement;

            return c;
        }
#endregion
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public Automatic Automatic
        {
            get { return m_Automatic; }
            set
            {
                // Assigning null clears the choice entirely: both children become null and the
                // selection becomes empty, even if Manual was set before.
                ClearChoice(value == null ? "" : "Automatic");
                if (value == null) m_Automatic = null; else m_Automatic = value;
            }
        }

        public Manual Manual
        {
            get { return m_Manual; }
            set
            {
                ClearChoice(value == null ? "" : "Manual");
                if (value == null) m_Manual = null; else m_Manual = value;
            }
        }

        public string ChoiceSelectedElement
        {
            get {  return _validElement; }
        }


        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    }

    #endregion
}
