using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using System;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl 
{	// namespace
#region Activity_Choice

	///<remarks>
	///Class encapsulating the xsd element: Activity_Choice.
	///<para>The order number of the element is Activity_Choicearticle II, section 18.1 bullet 3a.</para> 
	///<para>Path: Package/WorkflowProcesses/WorkflowProcess/Activities.</para>
	///<para>Content: ( Route | Implementation | Activity_Choice_Choice | Event )</para>
	///</remarks>
	public class Activity_Choice : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase	// element minoccurs = 0 , maxoccurs = n
	{
		
		// inner choice fields
		protected Route m_Route; // Class -> choice-class
		protected Implementation m_Implementation; // Class -> choice-class
		protected Activity_Choice_Choice m_Activity_Choice_Choice; // Class -> choice-class
		protected event_ m_Event; // Class -> choice-class
		/// <summary>
		/// Property name of the selected option; "" when no option is set.
		/// </summary>
		protected string _validElement;

		public Activity_Choice()
			{Init();}

		/// <summary>
		/// Init must run first. It sets _elementName to the class default, and the given name then
		/// replaces it. The other classes here follow the same order.
		/// </summary>
		public Activity_Choice(string elementName) { Init(); _elementName = elementName; }

		/// <summary>
		/// Initializes child members. (Called by constructors.)
		/// </summary>
		protected override void Init()
		{			
			// Every construction of any class in this file writes 0 to this static. The static is
			// shared by all instances.
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// inner choice fields
			m_Route=null;
			m_Implementation=null;
			m_Activity_Choice_Choice=null;
			m_Event=null;
			_elementName = "Activity_Choice";
			_validElement = "";
		}

		/// <summary>
		/// Enforces the xsd choice: at most one of Route, Implementation, Activity_Choice_Choice
		/// and event_ is non-null. In this class it is called only from the setters, before the new
		/// value is stored.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Route=null;
			m_Implementation=null;
			m_Activity_Choice_Choice=null;
			m_Event=null;
			_validElement = selectedElement;
		}

		/// <summary>
		/// Fields are set directly, bypassing the setters and ClearChoice, so the copy holds the
		/// same option as the source. The chosen child is replaced by its own Clone rather than
		/// shared. _validElement is copied as is, not derived again.
		/// </summary>
		public override System.Object Clone()
		{
			Activity_Choice c = new Activity_Choice(_elementName);
			
			// inner choice clone
			c.m_Route=null; if (m_Route!=null) c.m_Route=(Route)(((XmlObjectBase)m_Route)).Clone();
			c.m_Implementation=null; if (m_Implementation!=null) c.m_Implementation=(Implementation)(((XmlObjectBase)m_Implementation)).Clone();
			c.m_Activity_Choice_Choice=null; if (m_Activity_Choice_Choice!=null) c.m_Activity_Choice_Choice=(Activity_Choice_Choice)(((XmlObjectBase)m_Activity_Choice_Choice)).Clone();
			c.m_Event=null; if (m_Event!=null) c.m_Event=(event_)(((XmlObjectBase)m_Event)).Clone();
			c._validElement = _validElement;
			return c;
		}

		#region Properties

#region Base Properties

		///<summary>
		/// Gets the Target Namespace of this XML schema class.
		///</summary>
		///<remarks>
		///This class instance is an element in a w3c xml schema.
		///<para>Element name: Activity_Choice</para>
		///<para>XML Path: /Activity_Choice</para>
		///<para>The Target Namespace of this element is: http://www.wfmc.org/2004/XPDL2.0alpha</para>
		///</remarks>
		[Browsable(false)]
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the base object that all derived xml objects have in common. This is used to access properties and methods that each member has in common.
		/// </summary>
		/// <returns>The base object.</returns>
	    public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase)this;
		}

#endregion
		
#region Inner Choice Properties

		///<summary>
		///Gets or sets the XML local element Route.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 0</para>
		///</summary>
		///<remarks>
		///Section 18.2.2 “Activity” defines the attributes and child elements of an Activity element.
		///</remarks>
		[XmlElement("Route", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=0, ElementName="Route", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Route Route
		{
			get { return m_Route; }
			// ClearChoice runs first and nulls all four options, so the value assigned after it is
			// the only one left set. Swapping these steps would wipe the new value. Setting null
			// leaves no option selected and records "".
			set { ClearChoice((value == null)?"":"Route"); if (value==null) m_Route=null; else m_Route=value; }
		}		
		///<summary>
		///Gets or sets the XML local element Implementation.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 1</para>
		///</summary>
		///<remarks>
		///Section 18.2.2 “Activity” defines the attributes and child elements of an Activity element.
		///</remarks>
		[XmlElement("Implementation", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=1, ElementName="Implementation", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Implementation Implementation
		{
			get { return m_Implementation; }
			set { ClearChoice((value == null)?"":"Implementation"); if (value==null) m_Implementation=null; else m_Implementation=value; }
		}		
		///<summary>
		///Gets or sets the XML local element BlockActivityB.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 2</para>
		///</summary>
		///<remarks>
		///Each BlockActivity contains one <ActivitySet> through its activitySetId attribute, which is used to describe the activities that are reigned by the BlockActivity.
		///</remarks>
		[XmlElement("BlockActivityB", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=2, ElementName="Activity_Choice_Choice", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Activity_Choice_Choice Activity_Choice_Choice
		{
			get { return m_Activity_Choice_Choice; }
			set { ClearChoice((value == null)?"":"Activity_Choice_Choice"); if (value==null) m_Activity_Choice_Choice=null; else m_Activity_Choice_Choice=value; }
		}		
		///<summary>
		///Gets or sets the XML local element Event.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 3</para>
		///</summary>
		///<remarks>
		///Section 18.2.2 “Activity” defines the attributes and child elements of an Activity element.
		///</remarks>
		[XmlElement("Event", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=3, ElementName="Event", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public event_ event_
		{
			get { return m_Event; }
			// The recorded name is the property name "event_", not the XML name Event.
			set { ClearChoice((value == null)?"":"event_"); if (value==null) m_Event=null; else m_Event=value; }
		}		
		/// <summary>
		/// Holds the property name of the set option, or "" when none is set. Only the setters and
		/// Clone change it.
		/// </summary>
		public string ChoiceSelectedElement { get { return _validElement; } }
		
#endregion

#region Attribute Properties


#endregion

#region Namespace
		/// <summary>
		/// Gets the Namespace of this WXS element.
		/// </summary>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 		public override string Namespace {
 			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

#endregion

#endregion

#region Convenience Methods


#region Convenience Get Simple Type Methods

#endregion

#region Convenience Set Simple Type Methods

#endregion

#endregion



	#region LiquidTechnologies.LtXmlLib5 Methods
#region ClassInfo
		#region Class/ElementInfo

		/// <summary>
		/// Declares a choice group of kind ClassOpt. This namespace string must stay the same as
		/// the one returned by TargetNamespace and Namespace.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "Activity_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

		/// <summary>
		/// Entry order follows the Order values on the properties, 0 to 3. The nested choice is
		/// registered as ClassOpt with an empty namespace, the same kind Activity_Choice_Choice
		/// declares for itself in its ms_parentElementInfo. The other three are Class elements in
		/// the 2.0alpha namespace. Each GetProperty string must match its property name.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
		// Element Route of choice Activity_Choice
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("Route", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice).GetProperty("Route"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Route)),
		// Element Implementation of choice Activity_Choice
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("Implementation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice).GetProperty("Implementation"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Implementation)),
		// Element Activity_Choice_Choice of choice Activity_Choice
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("Activity_Choice_Choice", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice).GetProperty("Activity_Choice_Choice"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice_Choice)),
		// Element Event of choice Activity_Choice
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("Event", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice).GetProperty("event_"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.event_))
		};

		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
		
		};
		
		/// <summary>
		/// Gets the XML class structure for this XmlObject.
		/// </summary>
		/// <returns>Liquid XML hierarchy for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		
		/// <summary>
		/// Gets the class element info for ourself (not base elements). 
		/// </summary>
		/// <returns>Element definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		/// <summary>
		/// Gets the class attribute info for ourself (not base attributes). 
		/// </summary>
		/// <returns>Attribute definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
		
		#endregion
#endregion
#endregion


	}	// class

#endregion

#region Activity_Choice_Choice

	///<remarks>
	///Class encapsulating the xsd element: BlockActivityB.
	///<para>The order number of the element is Activity_Choicearticle II, section 18.1 bullet 3a.</para> 
	///<para>Path: Package/WorkflowProcesses/WorkflowProcess/Activities.</para>
	///<para>Content: ( BlockActivityB | BlockActivity )</para>
	///</remarks>
	public class Activity_Choice_Choice : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		
		// inner choice fields
		protected LANRITEC.XPDL.WfMC.Liquid.deprecated.BlockActivity m_BlockActivity; // Class -> choice-class
		protected BlockActivity m_BlockActivityA; // Class -> choice-class
		protected string _validElement;

		public Activity_Choice_Choice()
			{Init();}

		public Activity_Choice_Choice(string elementName) { Init(); _elementName = elementName; }

		/// <summary>
		/// Initializes child members. (Called by constructors.)
		/// </summary>
		protected override void Init()
		{			
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// inner choice fields
			m_BlockActivity=null;
			m_BlockActivityA=null;
			_elementName = "Activity_Choice_Choice";
			_validElement = "";
		}

		/// <summary>
		/// Only one of the two block-activity versions may be set at a time. Passing "" leaves both
		/// unset.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_BlockActivity=null;
			m_BlockActivityA=null;
			_validElement = selectedElement;
		}

		/// <summary>
		/// Both children are copied through their own Clone, and the selection name is copied
		/// unchanged.
		/// </summary>
		public override System.Object Clone()
		{
			Activity_Choice_Choice c = new Activity_Choice_Choice(_elementName);
			
			// inner choice clone
			c.m_BlockActivity=null; if (m_BlockActivity!=null) c.m_BlockActivity=(LANRITEC.XPDL.WfMC.Liquid.deprecated.BlockActivity)(((XmlObjectBase)m_BlockActivity)).Clone();
			c.m_BlockActivityA=null; if (m_BlockActivityA!=null) c.m_BlockActivityA=(BlockActivity)(((XmlObjectBase)m_BlockActivityA)).Clone();
			c._validElement = _validElement;
			return c;
		}

		#region Properties

#region Base Properties

		///<summary>
		/// Gets the Target Namespace of this XML schema class.
		///</summary>
		///<remarks>
		///This class instance is an element in a w3c xml schema.
		///<para>Element name: Activity_Choice_Choice</para>
		///<para>XML Path: /Activity_Choice_Choice</para>
		///<para>The Target Namespace of this element is: http://www.wfmc.org/2004/XPDL2.0alpha</para>
		///</remarks>
		[Browsable(false)]
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the base object that all derived xml objects have in common. This is used to access properties and methods that each member has in common.
		/// </summary>
		/// <returns>The base object.</returns>
	    public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase)this;
		}

#endregion
		
#region Inner Choice Properties

		///<summary>
		///Gets or sets the XML local element BlockActivity.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 0</para>
		///</summary>
		///<remarks>
		///Each BlockActivity contains one <ActivitySet> through its activitySetId attribute, which is used to describe the activities that are reigned by the BlockActivity.
		///</remarks>
		[XmlElement("BlockActivity", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=0, ElementName="BlockActivity", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LANRITEC.XPDL.WfMC.Liquid.deprecated.BlockActivity BlockActivity
		{
			get { return m_BlockActivity; }
			// Records "BlockActivity" for the XPDL 1.0 type from the deprecated namespace.
			set { ClearChoice((value == null)?"":"BlockActivity"); if (value==null) m_BlockActivity=null; else m_BlockActivity=value; }
		}		
		///<summary>
		///Gets or sets the XML local element BlockActivityA.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 1</para>
		///</summary>
		///<remarks>
		///Each BlockActivity contains one <ActivitySet> through its activitySetId attribute, which is used to describe the activities that are reigned by the BlockActivity.
		///</remarks>
		[XmlElement("BlockActivity", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=1, ElementName="BlockActivity", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BlockActivity BlockActivityA
		{
			get { return m_BlockActivityA; }
			// Records the property name "BlockActivityA". Both options are written under the XML
			// name BlockActivity.
			set { ClearChoice((value == null)?"":"BlockActivityA"); if (value==null) m_BlockActivityA=null; else m_BlockActivityA=value; }
		}		
		public string ChoiceSelectedElement { get { return _validElement; } }
		
#endregion

#region Attribute Properties


#endregion

#region Namespace
		/// <summary>
		/// Gets the Namespace of this WXS element.
		/// </summary>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 		public override string Namespace {
 			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

#endregion

#endregion

#region Convenience Methods


#region Convenience Get Simple Type Methods

#endregion

#region Convenience Set Simple Type Methods

#endregion

#endregion



	#region LiquidTechnologies.LtXmlLib5 Methods
#region ClassInfo
		#region Class/ElementInfo

		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "Activity_Choice_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

		/// <summary>
		/// Both entries use the XML name BlockActivity. The namespace tells them apart: XPDL 1.0
		/// maps to the deprecated type, 2.0alpha to BlockActivityA. The GetProperty strings must
		/// match the property names exactly, or the lookup returns null.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
		// Element BlockActivity of choice Activity_Choice_Choice
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("BlockActivity", "http://www.wfmc.org/2002/XPDL1.0", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice_Choice).GetProperty("BlockActivity"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.BlockActivity)),
		// Element BlockActivityA of choice Activity_Choice_Choice
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("BlockActivity", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice_Choice).GetProperty("BlockActivityA"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.BlockActivity))
		};

		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
		
		};
		
		/// <summary>
		/// Gets the XML class structure for this XmlObject.
		/// </summary>
		/// <returns>Liquid XML hierarchy for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		
		/// <summary>
		/// Gets the class element info for ourself (not base elements). 
		/// </summary>
		/// <returns>Element definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		/// <summary>
		/// Gets the class attribute info for ourself (not base attributes). 
		/// </summary>
		/// <returns>Attribute definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
		
		#endregion
#endregion
#endregion


	}	// class

#endregion

#region Activity_ChoiceA

	///<remarks>
	///Class encapsulating the xsd element: Activity_ChoiceA.
	///<para>The order number of the element is Activity_ChoiceAarticle II, section 18.1 bullet 3a.</para> 
	///<para>Path: Package/WorkflowProcesses/WorkflowProcess/Activities.</para>
	///<para>Content: ( Deadline | Deadline )</para>
	///<para>More Specific Content:</para>
	///<para>(1)"(Deadline)*"</para>
	///<para>(2)"(Deadline)*"</para>
	///</remarks>
	public class Activity_ChoiceA : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase	// element minoccurs = 0 , maxoccurs = n
	{
		
		// inner choice fields
		protected LANRITEC.XPDL.WfMC.Liquid.deprecated.DeadlineCol m_Deadline; // Class -> choice-class-col
		protected DeadlineCol m_DeadlineA; // Class -> choice-class-col
		protected string _validElement;

		public Activity_ChoiceA()
			{Init();}

		public Activity_ChoiceA(string elementName) { Init(); _elementName = elementName; }

		/// <summary>
		/// Initializes child members. (Called by constructors.)
		/// </summary>
		protected override void Init()
		{			
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// inner choice instantiate classes
			m_Deadline = new LANRITEC.XPDL.WfMC.Liquid.deprecated.DeadlineCol("Deadline", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);			
			// Changes the list reports through OnCollectionChange run Deadline_OnChange, which
			// keeps the two lists exclusive. The 2.0alpha list is wired the same way below.
			m_Deadline.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(Deadline_OnChange);
			// Both lists use the XML name "Deadline" and differ only in namespace: XPDL 1.0 for
			// the first list, 2.0alpha for this one. The bounds 0 and -1 are what the property
			// comments list as min 0, max unbounded.
			m_DeadlineA = new DeadlineCol("Deadline", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);			
			m_DeadlineA.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(DeadlineA_OnChange);
			
			// inner choice fields
			_elementName = "Activity_ChoiceA";
			_validElement = "";
		}

		/// <summary>
		/// Empties every deadline list except the one named, then records the name. The names
		/// compared are the property names "Deadline" and "DeadlineA", not the XML name, which is
		/// "Deadline" for both lists. Passing "" empties both. The null checks let it run even when
		/// a list has not been built.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			if (m_Deadline != null && selectedElement != "Deadline") m_Deadline.Clear();
			if (m_DeadlineA != null && selectedElement != "DeadlineA") m_DeadlineA.Clear();
			_validElement = selectedElement;
		}

		/// <summary>
		/// The copy's Init builds its own empty lists with their handlers attached, so the items
		/// below go into the copy's lists and not the source's. Each item is replaced by its own
		/// Clone rather than shared.
		/// </summary>
		public override System.Object Clone()
		{
			Activity_ChoiceA c = new Activity_ChoiceA(_elementName);
			
			// inner choice clone
			foreach(LANRITEC.XPDL.WfMC.Liquid.deprecated.Deadline cls in m_Deadline) c.m_Deadline.Add((LANRITEC.XPDL.WfMC.Liquid.deprecated.Deadline)((XmlObjectBase)cls).Clone());
			foreach(Deadline cls in m_DeadlineA) c.m_DeadlineA.Add((Deadline)((XmlObjectBase)cls).Clone());
			// Copied only after the lists are filled, so whatever the copy's change handlers
			// recorded during Add is replaced by the source's selection.
			c._validElement = _validElement;
			return c;
		}

		#region Properties

#region Base Properties

		///<summary>
		/// Gets the Target Namespace of this XML schema class.
		///</summary>
		///<remarks>
		///This class instance is an element in a w3c xml schema.
		///<para>Element name: Activity_ChoiceA</para>
		///<para>XML Path: /Activity_ChoiceA</para>
		///<para>The Target Namespace of this element is: http://www.wfmc.org/2004/XPDL2.0alpha</para>
		///</remarks>
		[Browsable(false)]
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the base object that all derived xml objects have in common. This is used to access properties and methods that each member has in common.
		/// </summary>
		/// <returns>The base object.</returns>
	    public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase)this;
		}

#endregion
		
#region Inner Choice Properties

		///<summary>
		///Gets or sets the XML local element Deadline.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 0</para>
		///</summary>
		///<remarks>
		///Section 18.2.26 “Deadline” defines the attributes and child elements for expected duration. The deadlineCondition attribute may contain either a formal condition or an expression which evaluates to a Boolean value.
		///</remarks>
		[XmlElement("Deadline", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=0, ElementName="Deadline", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LANRITEC.XPDL.WfMC.Liquid.deprecated.DeadlineCol Deadline
		{
			// Get-only, so the list object is fixed for the life of the instance. Callers fill or
			// empty it in place, and the selection follows through the change handler.
			get { return m_Deadline; }
		}
		/// <summary>
		/// Keeps the two deadline lists exclusive. The first change to this list while it is not
		/// the selected one selects it, or selects nothing if it is now empty. ClearChoice then
		/// empties DeadlineA. While this list is already selected its changes are ignored, so
		/// ChoiceSelectedElement keeps "Deadline" even after the list is emptied again.
		/// </summary>
		private void Deadline_OnChange(Object o, EventArgs args)
		{
			if (_validElement != "Deadline") ClearChoice(m_Deadline.Count == 0 ? "" : "Deadline");
		}
		///<summary>
		///Gets or sets the XML local element DeadlineA.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 1</para>
		///</summary>
		///<remarks>
		///Section 18.2.26 “Deadline” defines the attributes and child elements for expected duration. The deadlineCondition attribute may contain either a formal condition or an expression which evaluates to a Boolean value.
		///</remarks>
		[XmlElement("Deadline", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=1, ElementName="Deadline", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeadlineCol DeadlineA
		{
			get { return m_DeadlineA; }
		}
		/// <summary>
		/// The same rule seen from the 2.0alpha list. A change while DeadlineA is not selected
		/// selects it, or nothing if it is empty, and empties the XPDL 1.0 list. Once DeadlineA is
		/// selected, further changes to it leave the selection name as it is.
		/// </summary>
		private void DeadlineA_OnChange(Object o, EventArgs args)
		{
			if (_validElement != "DeadlineA") ClearChoice(m_DeadlineA.Count == 0 ? "" : "DeadlineA");
		}
		/// <summary>
		/// Reports "Deadline", "DeadlineA" or "". These are property names, not XML names.
		/// </summary>
		public string ChoiceSelectedElement { get { return _validElement; } }
		
#endregion

#region Attribute Properties


#endregion

#region Namespace
		/// <summary>
		/// Gets the Namespace of this WXS element.
		/// </summary>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 		public override string Namespace {
 			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

#endregion

#endregion

#region Convenience Methods


#region Convenience Get Simple Type Methods

#endregion

#region Convenience Set Simple Type Methods

#endregion

#endregion



	#region LiquidTechnologies.LtXmlLib5 Methods
#region ClassInfo
		#region Class/ElementInfo

		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "Activity_ChoiceA", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

		/// <summary>
		/// Both entries read and write an element named Deadline, and only the namespace decides
		/// which list an element belongs to. The strings passed to GetProperty must stay equal to
		/// the property names, because Type.GetProperty returns null for a name it cannot find.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
		// Element Deadline of choice Activity_ChoiceA
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsCol("Deadline", "http://www.wfmc.org/2002/XPDL1.0", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceA).GetProperty("Deadline"), XmlObjectBase.XmlElementType.Element),
		// Element Deadline of choice Activity_ChoiceA
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsCol("Deadline", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceA).GetProperty("DeadlineA"), XmlObjectBase.XmlElementType.Element)
		};

		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
		
		};
		
		/// <summary>
		/// Gets the XML class structure for this XmlObject.
		/// </summary>
		/// <returns>Liquid XML hierarchy for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		
		/// <summary>
		/// Gets the class element info for ourself (not base elements). 
		/// </summary>
		/// <returns>Element definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		/// <summary>
		/// Gets the class attribute info for ourself (not base attributes). 
		/// </summary>
		/// <returns>Attribute definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
		
		#endregion
#endregion
#endregion


	}	// class

#endregion

#region Activity_ChoiceB

	///<remarks>
	///Class encapsulating the xsd element: Activity_ChoiceB.
	///<para>The order number of the element is Activity_ChoiceBarticle II, section 18.1 bullet 3a.</para> 
	///<para>Path: Package/WorkflowProcesses/WorkflowProcess/Activities.</para>
	///<para>Content: ( Activity_ChoiceB_Seq )</para>
	///</remarks>
	public class Activity_ChoiceB : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		
		// inner choice fields
		protected Activity_ChoiceB_Seq m_Activity_ChoiceB_Seq; // Class -> choice-class
		protected string _validElement;

		public Activity_ChoiceB()
			{Init();}

		public Activity_ChoiceB(string elementName) { Init(); _elementName = elementName; }

		/// <summary>
		/// Initializes child members. (Called by constructors.)
		/// </summary>
		protected override void Init()
		{			
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// inner choice fields
			m_Activity_ChoiceB_Seq=null;
			_elementName = "Activity_ChoiceB";
			_validElement = "";
		}

		/// <summary>
		/// With a single option, clearing means nulling the one field and recording the name.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Activity_ChoiceB_Seq=null;
			_validElement = selectedElement;
		}

		public override System.Object Clone()
		{
			Activity_ChoiceB c = new Activity_ChoiceB(_elementName);
			
			// inner choice clone
			c.m_Activity_ChoiceB_Seq=null; if (m_Activity_ChoiceB_Seq!=null) c.m_Activity_ChoiceB_Seq=(Activity_ChoiceB_Seq)(((XmlObjectBase)m_Activity_ChoiceB_Seq)).Clone();
			c._validElement = _validElement;
			return c;
		}

		#region Properties

#region Base Properties

		///<summary>
		/// Gets the Target Namespace of this XML schema class.
		///</summary>
		///<remarks>
		///This class instance is an element in a w3c xml schema.
		///<para>Element name: Activity_ChoiceB</para>
		///<para>XML Path: /Activity_ChoiceB</para>
		///<para>The Target Namespace of this element is: http://www.wfmc.org/2004/XPDL2.0alpha</para>
		///</remarks>
		[Browsable(false)]
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the base object that all derived xml objects have in common. This is used to access properties and methods that each member has in common.
		/// </summary>
		/// <returns>The base object.</returns>
	    public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase)this;
		}

#endregion
		
#region Inner Choice Properties

		///<summary>
		///Gets or sets the XML local element Activity_ChoiceB_Seq.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 0</para>
		///</summary>
		///<remarks>
		///Section 18.2.2 “Activity” defines the attributes and child elements of an Activity element.
		///</remarks>
		[XmlElement("Activity_ChoiceB_Seq", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=0, ElementName="Activity_ChoiceB_Seq", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Activity_ChoiceB_Seq Activity_ChoiceB_Seq
		{
			get { return m_Activity_ChoiceB_Seq; }
			set { ClearChoice((value == null)?"":"Activity_ChoiceB_Seq"); if (value==null) m_Activity_ChoiceB_Seq=null; else m_Activity_ChoiceB_Seq=value; }
		}		
		public string ChoiceSelectedElement { get { return _validElement; } }
		
#endregion

#region Attribute Properties


#endregion

#region Namespace
		/// <summary>
		/// Gets the Namespace of this WXS element.
		/// </summary>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 		public override string Namespace {
 			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

#endregion

#endregion

#region Convenience Methods


#region Convenience Get Simple Type Methods

#endregion

#region Convenience Set Simple Type Methods

#endregion

#endregion



	#region LiquidTechnologies.LtXmlLib5 Methods
#region ClassInfo
		#region Class/ElementInfo

		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "Activity_ChoiceB", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
		// Element Activity_ChoiceB_Seq of choice Activity_ChoiceB
		new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("Activity_ChoiceB_Seq", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceB).GetProperty("Activity_ChoiceB_Seq"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceB_Seq))
		};

		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
		
		};
		
		/// <summary>
		/// Gets the XML class structure for this XmlObject.
		/// </summary>
		/// <returns>Liquid XML hierarchy for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		
		/// <summary>
		/// Gets the class element info for ourself (not base elements). 
		/// </summary>
		/// <returns>Element definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		/// <summary>
		/// Gets the class attribute info for ourself (not base attributes). 
		/// </summary>
		/// <returns>Attribute definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
		
		#endregion
#endregion
#endregion


	}	// class

#endregion

#region Activity_ChoiceB_Seq

	///<remarks>
	///Class encapsulating the xsd element: Activity_ChoiceB_Seq.
	///<para>The order number of the element is Activity_ChoiceB_Seqarticle II, section 18.1 bullet 3a.</para> 
	///<para>Path: Package/WorkflowProcesses/WorkflowProcess/Activities.</para>
	///<para>Content: ( Extensions? , { &lt;{##other}| &lt;pkg:xx&gt;| &lt;pkg:yy&gt;*&gt;} )</para>
	///</remarks>
	public class Activity_ChoiceB_Seq : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		
		/// <summary>
		/// Optional; null means no Extensions element.
		/// </summary>
		protected LiquidTechnologies.LtXmlLib5.Element m_Extensions;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;

		public Activity_ChoiceB_Seq()
			{Init();}

		public Activity_ChoiceB_Seq(string elementName) { Init(); _elementName = elementName; }

		/// <summary>
		/// Initializes child members. (Called by constructors.)
		/// </summary>
		protected override void Init()
		{			
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			m_Extensions = null;
			// An unbounded list, 0 to -1, of elements matched by the "##other" wildcard. In xsd
			// that means any namespace other than the target namespace given next. The element
			// name is left empty because the wildcard does the matching.
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_elementName = "Activity_ChoiceB_Seq";
		}

		public override System.Object Clone()
		{
			Activity_ChoiceB_Seq c = new Activity_ChoiceB_Seq(_elementName);
			c.m_Extensions = null; if (m_Extensions!=null) c.m_Extensions=(LiquidTechnologies.LtXmlLib5.Element)(((XmlObjectBase)m_Extensions)).Clone();
			// Each wildcard element is cloned into the copy's own list, which its Init created
			// empty.
			foreach(LiquidTechnologies.LtXmlLib5.Element cls in m_AnyElement) c.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)((XmlObjectBase)cls).Clone());
			return c;
		}
		#region Properties

#region Base Properties

		///<summary>
		/// Gets the Target Namespace of this XML schema class.
		///</summary>
		///<remarks>
		///This class instance is an element in a w3c xml schema.
		///<para>Element name: Activity_ChoiceB_Seq</para>
		///<para>XML Path: /Activity_ChoiceB_Seq</para>
		///<para>The Target Namespace of this element is: http://www.wfmc.org/2004/XPDL2.0alpha</para>
		///</remarks>
		[Browsable(false)]
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the base object that all derived xml objects have in common. This is used to access properties and methods that each member has in common.
		/// </summary>
		/// <returns>The base object.</returns>
	    public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase)this;
		}

#endregion
		///<summary>
		///Gets or sets the XML local element Extensions.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: 1</para>
		///<para>Order Number: 0</para>
		///</summary>
		///<remarks>
		///An extensibility element that can contain an unconstrained list of XML elements. Section 5.2 “The structure of XPDL Documents” discusses how extensions can be used within XPDL.
		///</remarks>
		[XmlElement("Extensions", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=0, ElementName="Extensions", DataType="")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LiquidTechnologies.LtXmlLib5.Element Extensions
		{
			get { return m_Extensions; }
			// The namespace test runs only for a non-null value, so setting null always removes
			// the element. In xsd, "##any" admits an element from any namespace.
			set { if (value != null) TestNamespace(value.Namespace, "##any", "http://www.wfmc.org/2004/XPDL2.0alpha"); m_Extensions=value; }
		}
		///<summary>
		///Gets or sets the XML local element AnyElement.
		///<para>Min Occurance: 0</para>
		///<para>Max Occurance: unbounded</para>
		///<para>Order Number: 1</para>
		///</summary>
		[XmlElement("AnyElement", Form=XmlSchemaForm.Qualified, IsNullable=false, Order=1, ElementName="AnyElement", DataType="")]
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			// Get-only. The list is created once in Init and filled in place.
			get { return m_AnyElement; }
		}
		
#region Attribute Properties

#endregion

#region Namespace
		/// <summary>
		/// Gets the Namespace of this WXS element.
		/// </summary>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 		public override string Namespace {
 			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

#endregion

#endregion

#region Convenience Methods


#region Convenience Get Simple Type Methods

#endregion

#region Convenience Set Simple Type Methods

#endregion

#endregion



	#region LiquidTechnologies.LtXmlLib5 Methods
#region ClassInfo
		#region Class/ElementInfo

		/// <summary>
		/// A sequence, not a choice. Extensions and the wildcard elements may both be present, and
		/// neither setter clears the other.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Activity_ChoiceB_Seq", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

		/// <summary>
		/// This order, Extensions before the other elements, is the order a sequence expects and
		/// writes its children in. Reordering the entries changes it.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = {
		// Element Extensions of sequence Activity_ChoiceB_Seq
		new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdOpt("Extensions", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceB_Seq).GetProperty("Extensions"), "##any", "http://www.wfmc.org/2004/XPDL2.0alpha"),
		// Element AnyElement of sequence Activity_ChoiceB_Seq
		new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceB_Seq).GetProperty("AnyElement"))
		};

		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = {
		
		};
		
		/// <summary>
		/// Gets the XML class structure for this XmlObject.
		/// </summary>
		/// <returns>Liquid XML hierarchy for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		
		/// <summary>
		/// Gets the class element info for ourself (not base elements). 
		/// </summary>
		/// <returns>Element definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		/// <summary>
		/// Gets the class attribute info for ourself (not base attributes). 
		/// </summary>
		/// <returns>Attribute definitions for this class.</returns>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
		
		#endregion
#endregion
#endregion
		
	}	// class

#endregion

#region ActivityCol

	///<remarks>
	///Subclass encapsulating the xsd element: Activity.
	///<para>Element Summary</para>
	///<para>Order Number: 16.0</para>
	///<para>Class Name: ActivityCol</para> 
	///<para>Path: Package/WorkflowProcesses/WorkflowProcess/Activities</para>
	///<para>WXS Repeatability: more than once</para> 
	///<para>Is Choice: No</para>
	///</remarks>
	public class ActivityCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{

		protected string _targetNamespace;

		/// <summary>
		/// Initializes child members. (Called by constructors.)
		/// </summary>	
		internal ActivityCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) 
		{
			// The namespace and bounds are kept so that Clone can rebuild a collection with the
			// same settings. TargetNamespace and Namespace both return _targetNamespace.
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs; 
			_maxOccurs = maxOccurs; 
		}

		/// <summary>
		/// Adds a Activity object to the collection.
		/// </summary>
		public Activity Add(Activity newCls)
		{
			// Returns the instance it was given, so the caller can keep using it.
			base.Add(newCls);
			return newCls;
		}
		/// <summary>
		/// Adds an empty Activity object to the collection.
		/// </summary>
		/// <returns> the empty ActivityCls that has been added</returns>
		public Activity Add()
		{
			// The new Activity takes the collection's element name, so it is written under the
			// same name the collection reads.
			Activity newCls = new Activity(_elementName);
			base.Add(newCls);
			return newCls;
		}
		/// <summary>
		/// Inserts an Activity object into the collection.
		/// </summary>
		public void Insert(int index, Activity obj)
		{ 
		    _coll.Insert( index, obj );
 		}
 		/// <summary>
		/// Gets or sets the Activity object at a particular index.
		/// </summary>
		public Activity this[int index]
		{ 
			get
			{
			    return (Activity)(_coll[index]);
			}        
		}	
		public override System.Object Clone()
		{
			// Keeps the element name, namespace and bounds. Each Activity is cloned and added
			// through the typed Add.
			ActivityCol clone = new ActivityCol(_elementName, _targetNamespace, _minOccurs,_maxOccurs);

			foreach(Activity n in _coll) clone.Add((Activity)((XmlObjectBase)n).Clone());
			return clone;
		}	
		
		/// <summary>
		/// ValidateCount runs before anything is written, so when it throws, no Activity of this
		/// collection reaches the output. An empty collection writes no element. Each child is
		/// written in _targetNamespace with false for bRegisterNamespaces.
		/// </summary>
		protected override void ToXml(XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);

			foreach (Activity child in _coll)
				base.ToXml(((XmlObjectBase)child).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}
 		
		/// <summary>
		/// Reads a run of consecutive Activity siblings. Non-element nodes are skipped. The first
		/// element whose name or namespace differs ends the run and is returned, so the caller can
		/// go on from it. Returns null when the siblings run out. If the starting element is
		/// already not an Activity, it is returned unchanged and the collection stays empty.
		/// </summary>
		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			for (;xmlChild != null;xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild))
			{
				// continue still runs the loop step, so the node is stepped over rather than read
				// again.
				if (xmlChild.NodeType != System.Xml.XmlNodeType.Element)
					continue;

				if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
				{
                    return xmlChild;		// Not our element expected element, return 
				}

				Activity r = new Activity(_elementName);
				// Each Activity is read from inside the matched element, starting from its first
				// child.
				XmlObjectBase.FromXml(r.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
				base.Add(r);
			}
			return xmlChild;
		}

#region Base Properties

		///<summary> 
		/// Gets the Target Namespace of this XML schema class.
		///</summary>
		///<remarks>
		///This class instance is an actual xsd element.
		///<para>Element name: Activity</para>
		///<para>XML Path: Package/WorkflowProcesses/WorkflowProcess/Activities/Activity</para>
		///<para>The Target Namespace of this element is: http://www.wfmc.org/2004/XPDL2.0alpha.</para>
		///</remarks> 
		protected override string TargetNamespace
		{
			// Per-instance, unlike the element classes in this file, which return a fixed
			// namespace string.
			get { return _targetNamespace; }
		}

		///<summary>
		/// Gets the Namespace of this WXS element.
		///</summary>
		[Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 		public override string Namespace {
 			get { return _targetNamespace; }
		}
#endregion

	}	// class	
#endregion

}	// namespace
