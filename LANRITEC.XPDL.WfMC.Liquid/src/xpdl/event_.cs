/*
 * Represents an XML Schema choice among StartEvent, IntermediateEvent and EndEvent, with the
 * element named Event by default. Each setter first calls ClearChoice, which nulls all three
 * branches and records the chosen branch name in _validElement. At most one branch therefore holds
 * a value at a time, and ChoiceSelectedElement reports which one. The static metadata declares a
 * Choice group of three optional branches for the serializer.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class event_ : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		#region Base Class Members
		
		protected LANRITEC.XPDL.WfMC.Liquid.xpdl .StartEvent m_StartEvent;
		protected LANRITEC.XPDL.WfMC.Liquid.xpdl .IntermediateEvent m_IntermediateEvent;
		protected LANRITEC.XPDL.WfMC.Liquid.xpdl .EndEvent m_EndEvent;

		/// <summary>
		/// This can be "event_" or a single choice (i.e.  StartEvent , IntermediateEvent , EndEvent )
		/// </summary>
		protected string _validElement;
		protected AttributeCol			_anyAttributes;
		
		public event_()                                                               { Init();}
		public event_(string elementName)	{ Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_StartEvent = null;
			m_IntermediateEvent = null;
			m_EndEvent = null;
			 _anyAttributes = new	AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "Event";
			_validElement = "";
		}
		/// <summary>
		/// This runs before the setter assigns its branch. For example, setting EndEvent after
		/// StartEvent leaves StartEvent null and the selection "EndEvent". Passing an empty name
		/// clears every branch.
		/// </summary>
		protected void ClearChoice(string selectedElement) { m_StartEvent = null; m_IntermediateEvent = null; m_EndEvent = null; _validElement = selectedElement; }

		/// <summary>
		/// Each non-null branch is deep-cloned, and the selection name is copied so the clone
		/// reports the same choice.
		/// </summary>
		public override object Clone() 
		{
			event_ c = new event_(_elementName);
			c.m_StartEvent = null;
			if(m_StartEvent != null) c.m_StartEvent = (LANRITEC.XPDL.WfMC.Liquid.xpdl .StartEvent) m_StartEvent.Clone();
			c.m_IntermediateEvent = null;
			if(m_IntermediateEvent != null) c.m_IntermediateEvent = (LANRITEC.XPDL.WfMC.Liquid.xpdl .IntermediateEvent) m_IntermediateEvent.Clone();
			c.m_EndEvent = null;
			if(m_EndEvent != null) c.m_EndEvent = (LANRITEC.XPDL.WfMC.Liquid.xpdl .EndEvent) m_EndEvent.Clone();
			c._validElement = _validElement;
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return(c);
		}
		
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		#endregion
		#region Class Specific Code
		
public LANRITEC.XPDL.WfMC.Liquid.xpdl .StartEvent  StartEvent
{
	get { return m_StartEvent; } 
	// Assigning null here clears whichever branch was selected, not only StartEvent: with EndEvent
	// set, StartEvent = null leaves all three null and the selection "".
	set { ClearChoice(value == null ? "" : "StartEvent"); if(value == null) m_StartEvent = null; else m_StartEvent = value; }
}
public LANRITEC.XPDL.WfMC.Liquid.xpdl .IntermediateEvent  IntermediateEvent
{
	get { return m_IntermediateEvent; } 
	set { ClearChoice(value == null ? "" : "IntermediateEvent"); if(value == null) m_IntermediateEvent = null; else m_IntermediateEvent = value; }
}
public LANRITEC.XPDL.WfMC.Liquid.xpdl .EndEvent  EndEvent
{
	get { return m_EndEvent; } 
	set { ClearChoice(value == null ? "" : "EndEvent"); if(value == null) m_EndEvent = null; else m_EndEvent = value; }
}


		/// <summary>
		/// This is an empty string when no branch is set, after Init and after any setter is given
		/// null.
		/// </summary>
		public string ChoiceSelectedElement			{ get { return(_validElement); } }
		public AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		
		public override string Namespace			{ get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public override XmlObjectBase GetBase() { return this; }
		#endregion	
		#region Liquid Technologies internal Stuff
		protected override ParentElementInfo ClassInfo { get {return ms_parentElementInfo;} }
		protected override ElementInfo[] ClassElementInfo { get {return ms_elementInfo;} }
		protected override AttributeInfo[] ClassAttributeInfo { get {return ms_attributeInfo;} }
				
		/// <summary>
		/// The Choice group type, together with the ElementInfoChoiceClsOpt entries below, lets the
		/// serializer treat the three properties as alternatives.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "Event", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		
		/// <summary>
		/// The entries follow the same order as the three properties, and each binds its branch's
		/// element name to the property of the same name.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{ new ElementInfoChoiceClsOpt("StartEvent", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(event_).GetProperty("StartEvent"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl .StartEvent)),
	new ElementInfoChoiceClsOpt("IntermediateEvent", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(event_).GetProperty("IntermediateEvent"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl .IntermediateEvent)),
	new ElementInfoChoiceClsOpt("EndEvent", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(event_).GetProperty("EndEvent"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl .EndEvent)) };
		
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{ new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(event_).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
		#endregion
	}
}
