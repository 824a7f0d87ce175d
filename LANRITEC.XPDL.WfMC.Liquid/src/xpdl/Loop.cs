/*
 * Models an XPDL loop element with a LoopType attribute and one optional child, which is either a
 * standard loop or a multi-instance loop. The two child setters share ClearChoice, so setting one
 * clears the other and updates ChoiceSelectedElement. LoopType lives outside that choice and keeps
 * its value whichever child is set. Clone copies the enum, deep-clones the chosen child and clones
 * the wildcard attributes. The static tables bind XML names to properties and enum conversion
 * methods by name.
 */
using LiquidTechnologies.LtXmlLib5;
using System.Reflection;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public  class Loop : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
   		/// <summary>
   		/// The attribute value defaults to Standard in Init, and it is never cleared when the child
   		/// choice changes.
   		/// </summary>
   		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType m_LoopType;
		protected LoopStandard  m_LoopStandard;
		protected LoopMultiInstance  m_LoopMultiInstance;
   		protected string _validElement;
		protected AttributeCol _anyAttributes;
        #region Constructors
		public Loop()
		{
			Init();
		}

        public Loop(string elementName)
        {
            Init();
			_elementName = elementName;
		}

		protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator =0;
			// A new Loop reports Standard even before any attribute has been read or set.
			m_LoopType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType.Standard;
			m_LoopStandard = null;
			m_LoopMultiInstance = null;
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "Loop";
			_validElement = "";
		}		

		// We need a method to clear the option selections when we are in a choice relationship and
		// we make a selection. We need to deselect any previous option groups.
		protected void ClearChoice(string selectedElement)
        {
			// Only the two child slots and the selection name are reset here. m_LoopType is left
			// unchanged.
			m_LoopStandard = null;
			m_LoopMultiInstance = null;
			_validElement = selectedElement;
		}
		#endregion
        
	public override object Clone()
    {
		Loop c = new Loop(_elementName);
		// As a value-type enum, LoopType is copied directly, while the children below are
		// deep-cloned.
		c.m_LoopType= m_LoopType;
		c.m_LoopStandard = null;
		if (m_LoopStandard!=null) c.m_LoopStandard =(LoopStandard) m_LoopStandard.Clone();
		c.m_LoopMultiInstance = null;
		if (m_LoopMultiInstance!=null) c.m_LoopMultiInstance =(LoopMultiInstance) m_LoopMultiInstance.Clone();
		c._validElement = _validElement;
		c._anyAttributes =(AttributeCol) _anyAttributes.Clone();
		return c;
	}

	protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha";  } }
 
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType LoopType
		{
			get {return m_LoopType;}
			// Setting this does not check whether it agrees with the child that is set. For
			// example, LoopType can be Standard while LoopMultiInstance holds a value.
			set { m_LoopType=value;  }
		}
		         
		public 	LoopStandard  LoopStandard
		{
			get { return m_LoopStandard; }
			set
            {
			    // For example, with LoopStandard already set, assigning a LoopMultiInstance nulls
			    // m_LoopStandard, sets the selection name to "LoopMultiInstance", and then stores
			    // the new value.
			    ClearChoice(value==null ? "" : "LoopStandard");
				if (value == null) m_LoopStandard = null; else m_LoopStandard = value;
			}
		}
		         
		public 	LoopMultiInstance  LoopMultiInstance
		{
			get { return m_LoopMultiInstance; }
			set
            {
			    ClearChoice(value==null ? "" : "LoopMultiInstance");
				if (value == null) m_LoopMultiInstance = null; else m_LoopMultiInstance = value;
			}
		}
         

        // Choice support property
        public string ChoiceSelectedElement
        {
            get { return _validElement; }
        }
		public AttributeCol AnyAttributes { get { return _anyAttributes; } }

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        
        public override XmlObjectBase GetBase() {   return this;    }

        #region class info
        // class information, element information and attribute information. This is all
        // static information and does not depend upon a particular instance of the class.
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "Loop", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		protected override ElementInfo [] ClassElementInfo { get { return  ms_elementInfo; } }
        private static ElementInfo [] ms_elementInfo = new ElementInfo[]{
			new ElementInfoChoiceClsOpt("LoopStandard", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Loop).GetProperty("LoopStandard"), XmlElementType.Element, typeof(LoopStandard)),
			new ElementInfoChoiceClsOpt("LoopMultiInstance", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Loop).GetProperty("LoopMultiInstance"), XmlElementType.Element, typeof(LoopMultiInstance)),
		};
		protected override AttributeInfo [] ClassAttributeInfo { get { return  ms_attributeInfo; } }
        private static AttributeInfo [] ms_attributeInfo = new AttributeInfo[]{
			new AttributeInfoEnum("LoopType","",typeof(Loop).GetProperty("LoopType"),typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Loop_LoopTypeFromString"),typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Loop_LoopTypeToString"), null),
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Loop).GetProperty("AnyAttributes"), true,"##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};
        #endregion
	}
		
}
