/*
 * Represents one activity element of a process-definition schema as an object the XML library can
 * read and write. Attributes live in value fields paired with validity flags, and child elements
 * live in reference fields that are null when absent. Both constructors run Init, which resets
 * every instance field, and the string constructor then overrides the element name. Typed
 * properties throw on reads while a flag marks the value invalid. The static constructor builds
 * mapping tables that tie each XML name to a property by reflection, and ClassInfo,
 * ClassElementInfo and ClassAttributeInfo hand those tables to the base class, while Clone copies
 * the value fields and clones each child.
 */
using System;
using LiquidTechnologies.LtXmlLib5;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Overrides Init, Clone, GetBase, the namespace properties and the mapping-table properties of
	/// XmlCommonBase; within this class, only Init is called from its own code, by both
	/// constructors.
	/// </summary>
	public class Activity : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
{
	/// <summary>
	/// Id has no validity flag, unlike the other attributes, and its attribute map entry is the
	/// only primitive entry built without a validity property, so it can always be read without
	/// throwing.
	/// </summary>
	protected string m_Id;
	/// <summary>
	/// Each m_IsValid flag records whether the matching attribute value is set. The property getter
	/// throws LtInvalidStateException while the flag is false, so callers should test the IsValid
	/// property before reading.
	/// </summary>
	protected bool m_IsValidName;
	protected string m_Name;
	protected bool m_IsValidStartActivity;
	protected bool m_StartActivity;
	protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status m_Status;
	protected bool m_IsValidStatus;
	protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_StartMode m_StartMode;
	protected bool m_IsValidStartMode;
	protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_FinishMode m_FinishMode;
	protected bool m_IsValidFinishMode;
	protected bool m_IsValidStartQuantity;
	protected BigInteger m_StartQuantity;
	protected bool m_IsValidIsATransaction;
	protected bool m_IsATransaction;
	/// <summary>
	/// Child element fields start null in Init, and null means the child is absent. Each is filled
	/// through the public property of the matching name, which the element map binds by reflection.
	/// </summary>
	protected Description m_Description;
	protected Limit m_Limit;
	protected Activity_Choice m_Activity_Choice;
	protected Transaction m_Transaction;
	protected Performer m_Performer;
	protected Performers m_Performers;
	/// <summary>
	/// These hold the StartMode and FinishMode child elements from the older schema namespace,
	/// bound through StartModeA and FinishModeA. They are separate from the m_StartMode and
	/// m_FinishMode attribute enums above, so one instance can carry both forms at once.
	/// </summary>
	protected LANRITEC.XPDL.WfMC.Liquid.deprecated.StartMode m_StartModeA;
	protected LANRITEC.XPDL.WfMC.Liquid.deprecated.FinishMode m_FinishModeA;
	protected Priority m_Priority;
	protected Activity_ChoiceA m_Activity_ChoiceA;
	protected SimulationInformation m_SimulationInformation;
	protected Icon m_Icon;
	protected Documentation m_Documentation;
	protected TransitionRestrictions m_TransitionRestrictions;
	protected ExtendedAttributes m_ExtendedAttributes;
	protected DataFields m_DataFields;
	protected InputSets m_InputSets;
	protected OutputSets m_OutputSets;
	protected IORules m_IORules;
	protected Loop m_Loop;
	protected Assignments m_Assignments;
	/// <summary>
	/// Backs the property named object_, which the element map binds to the XML element called
	/// Object.
	/// </summary>
	protected object_ m_Object;
	protected NodeGraphicsInfos m_NodeGraphicsInfos;
	protected Activity_ChoiceB m_Activity_ChoiceB;
	
	/// <summary>
	/// Holds attributes matched by the any-attribute entry at the end of the attribute map, whose
	/// "##other" wildcard admits names from namespaces other than the target one.
	/// </summary>
	protected AttributeCol _anyAttributes;

	/// <summary>
	/// These tables are static and built once by the static constructor, so every instance shares
	/// them and none may change them per object.
	/// </summary>
	private static ParentElementInfo ms_parentElementInfo;
	private static ElementInfo[] ms_elementInfo;
	private static AttributeInfo[] ms_attributeInfo;
	
	/// Default constructor for class Activity
	public Activity()
	{
		Init();
	}

	/// Constructor for class Activity setting the schema element name to elementName
	/// <param name="elementName">The schema element name to use</param>
	public Activity(string elementName)
	{
		Init();
		
		// Assigned after Init because Init resets _elementName to Activity; reversing the two
		// steps would discard the caller's name. Clone relies on this constructor to carry the
		// element name over to the copy.
		_elementName = elementName;
	}
	
	/// Initialise the class setting all values to their schema default value or invalid if none exists
	protected override void Init()
	{
		// This writes a static field of the Registration class, so each new instance or reset
		// changes a value shared by the whole process, not by this object alone.
		LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
	
		// Id starts as an empty string rather than invalid, because it has no flag that could mark
		// it unset.
		m_Id = ("");
		m_Name = ("");
		m_IsValidName = false;
		m_StartActivity = false;
		m_IsValidStartActivity = false;
		// Status is the one enumerated attribute that starts valid, holding None, and its map
		// entry carries the same "None" default. StartMode and FinishMode start as Automatic but
		// flagged invalid, and their map entries have no default.
		m_Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.None;
		m_IsValidStatus = true;
		m_StartMode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_StartMode.Automatic;
		m_IsValidStartMode = false;
		m_FinishMode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_FinishMode.Automatic;
		m_IsValidFinishMode = false;
		// StartQuantity and IsATransaction are parsed from the same default strings, "1" and
		// "false", that their attribute map entries carry. Both start valid, and their IsValid
		// setters refuse to clear them.
		m_StartQuantity = Conversions.integerFromString(("1"), WhitespaceUtils.WhitespaceRule.Collapse);
		m_IsValidStartQuantity = true;
		m_IsATransaction = Conversions.booleanFromString(("false"), WhitespaceUtils.WhitespaceRule.Collapse);
		m_IsValidIsATransaction = true;
		m_Description = null;
		m_Limit = null;
		m_Activity_Choice = null;
		m_Transaction = null;
		m_Performer = null;
		m_Performers = null;
		m_StartModeA = null;
		m_FinishModeA = null;
		m_Priority = null;
		m_Activity_ChoiceA = null;
		m_SimulationInformation = null;
		m_Icon = null;
		m_Documentation = null;
		m_TransitionRestrictions = null;
		m_ExtendedAttributes = null;
		m_DataFields = null;
		m_InputSets = null;
		m_OutputSets = null;
		m_IORules = null;
		m_Loop = null;
		m_Assignments = null;
		m_Object = null;
		m_NodeGraphicsInfos = null;
		m_Activity_ChoiceB = null;
		// A new wildcard collection is made on each Init, so two instances never share one. Clone
		// later replaces it with a copy of the source's collection.
		_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
		// Restores the default element name; the string constructor depends on this running before
		// its own assignment.
		_elementName = ("Activity");
	}

	/// <summary>
	/// Perform a deep copy of this object
	/// </summary>
	/// <returns>The copy of the object</returns>
	public override Object Clone()
	{
		// Building the copy through the string constructor runs Init on it first and keeps this
		// instance's element name.
		Activity c = new Activity(this._elementName);
		c.m_Id = m_Id;
		c.m_Name = m_Name;
		c.m_IsValidName = m_IsValidName;
		c.m_StartActivity = m_StartActivity;
		c.m_IsValidStartActivity = m_IsValidStartActivity;
		c.m_Status = m_Status;
		c.m_IsValidStatus = m_IsValidStatus;
		c.m_StartMode = m_StartMode;
		c.m_IsValidStartMode = m_IsValidStartMode;
		c.m_FinishMode = m_FinishMode;
		c.m_IsValidFinishMode = m_IsValidFinishMode;
		c.m_StartQuantity = m_StartQuantity;
		c.m_IsValidStartQuantity = m_IsValidStartQuantity;
		c.m_IsATransaction = m_IsATransaction;
		c.m_IsValidIsATransaction = m_IsValidIsATransaction;
		// Each child is reset to null and then cloned only when present. The copy therefore gets
		// new objects from each child's Clone rather than references to this instance's children.
		c.m_Description = null;
		if (m_Description != null) c.m_Description = (Description)m_Description.Clone();
		c.m_Limit = null;
		if (m_Limit != null) c.m_Limit = (Limit)m_Limit.Clone();
		c.m_Activity_Choice = null;
		if (m_Activity_Choice != null) c.m_Activity_Choice = (Activity_Choice)m_Activity_Choice.Clone();
		c.m_Transaction = null;
		if (m_Transaction != null) c.m_Transaction = (Transaction)m_Transaction.Clone();
		c.m_Performer = null;
		if (m_Performer != null) c.m_Performer = (Performer)m_Performer.Clone();
		c.m_Performers = null;
		if (m_Performers != null) c.m_Performers = (Performers)m_Performers.Clone();
		c.m_StartModeA = null;
		if (m_StartModeA != null) c.m_StartModeA = (LANRITEC.XPDL.WfMC.Liquid.deprecated.StartMode)m_StartModeA.Clone();
		c.m_FinishModeA = null;
		if (m_FinishModeA != null) c.m_FinishModeA = (LANRITEC.XPDL.WfMC.Liquid.deprecated.FinishMode)m_FinishModeA.Clone();
		c.m_Priority = null;
		if (m_Priority != null) c.m_Priority = (Priority)m_Priority.Clone();
		c.m_Activity_ChoiceA = null;
		if (m_Activity_ChoiceA != null) c.m_Activity_ChoiceA = (Activity_ChoiceA)m_Activity_ChoiceA.Clone();
		c.m_SimulationInformation = null;
		if (m_SimulationInformation != null) c.m_SimulationInformation = (SimulationInformation)m_SimulationInformation.Clone();
		c.m_Icon = null;
		if (m_Icon != null) c.m_Icon = (Icon)m_Icon.Clone();
		c.m_Documentation = null;
		if (m_Documentation != null) c.m_Documentation = (Documentation)m_Documentation.Clone();
		c.m_TransitionRestrictions = null;
		if (m_TransitionRestrictions != null) c.m_TransitionRestrictions = (TransitionRestrictions)m_TransitionRestrictions.Clone();
		c.m_ExtendedAttributes = null;
		if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
		c.m_DataFields = null;
		if (m_DataFields != null) c.m_DataFields = (DataFields)m_DataFields.Clone();
		c.m_InputSets = null;
		if (m_InputSets != null) c.m_InputSets = (InputSets)m_InputSets.Clone();
		c.m_OutputSets = null;
		if (m_OutputSets != null) c.m_OutputSets = (OutputSets)m_OutputSets.Clone();
		c.m_IORules = null;
		if (m_IORules != null) c.m_IORules = (IORules)m_IORules.Clone();
		c.m_Loop = null;
		if (m_Loop != null) c.m_Loop = (Loop)m_Loop.Clone();
		c.m_Assignments = null;
		if (m_Assignments != null) c.m_Assignments = (Assignments)m_Assignments.Clone();
		c.m_Object = null;
		if (m_Object != null) c.m_Object = (object_)m_Object.Clone();
		c.m_NodeGraphicsInfos = null;
		if (m_NodeGraphicsInfos != null) c.m_NodeGraphicsInfos = (NodeGraphicsInfos)m_NodeGraphicsInfos.Clone();
		c.m_Activity_ChoiceB = null;
		if (m_Activity_ChoiceB != null) c.m_Activity_ChoiceB = (Activity_ChoiceB)m_Activity_ChoiceB.Clone();
		// No null check is needed here because Init always creates this collection; the clone
		// replaces the empty one the copy's Init made.
		c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
		return c;
	}
	
	/// <value>The schema namespace for the class Activity</value>
	protected override string TargetNamespace
	{
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}

	public string Id
	{
		get {
			return m_Id;
		}

		set {
			// The value is collapsed before storing, so "  a   b " becomes "a b", matching the
			// Collapse rule on the Id map entry. Setting Id never touches a validity flag.
			value = WhitespaceUtils.Collapse(value);
			m_Id = value;
		}
	}
	public string Name
	{
		get {
			// A fresh Activity has no Name, so this throws until a value is assigned or
			// IsValidName is set to true.
			if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
			return m_Name;
		}

		set {
			// Preserve keeps whitespace exactly as given, unlike Id. Assigning any value, even an
			// empty string, marks Name valid.
			value = WhitespaceUtils.Preserve(value);
			m_IsValidName = true;
			m_Name = value;
		}
	}
	public bool IsValidName
	{
		get {
			return m_IsValidName;
		}

		set {
			if (value != m_IsValidName)
			{
				// Assigning through the Name setter sets the flag to true and empties the text,
				// and the next line then stores the requested flag. Turning validity on therefore
				// yields an empty valid Name, and turning it off drops the old text. Setting the
				// flag to its current value does nothing.
				Name = "";
				m_IsValidName = value;
			}

		}
	}
	public bool StartActivity
	{
		get {
			if (!m_IsValidStartActivity) throw new LtInvalidStateException("The Property StartActivity is not valid. Set StartActivityValid = true");
			return m_StartActivity;
		}

		set {
			m_IsValidStartActivity = true;
			m_StartActivity = value;
		}
	}
	public bool IsValidStartActivity
	{
		get {
			return m_IsValidStartActivity;
		}

		set {
			if (value != m_IsValidStartActivity)
			{
				// Same pattern as IsValidName: the value is reset to false before the flag is
				// stored, so re-enabling gives false rather than the earlier value.
				StartActivity = false;
				m_IsValidStartActivity = value;
			}

		}
	}
	public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status Status
	{
		get {
			if (!m_IsValidStatus) throw new LtInvalidStateException("The Property Status is not valid. Set StatusValid = true");
			return m_Status;
		}

		set {
			m_Status = value;
			m_IsValidStatus = true;
		}
	}
	public bool IsValidStatus
	{
		get {
			return m_IsValidStatus;
		}

		set {
			if (value != m_IsValidStatus)
			{
				// The reset goes through the Status setter, which marks the flag valid, and the
				// next line overwrites the flag. Clearing it on a fresh instance takes Status from
				// valid None to invalid.
				Status = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status.None;
				m_IsValidStatus = value;
			}

		}
	}
	public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_StartMode StartMode
	{
		get {
			if (!m_IsValidStartMode) throw new LtInvalidStateException("The Property StartMode is not valid. Set StartModeValid = true");
			return m_StartMode;
		}

		set {
			m_StartMode = value;
			m_IsValidStartMode = true;
		}
	}
	public bool IsValidStartMode
	{
		get {
			return m_IsValidStartMode;
		}

		set {
			if (value != m_IsValidStartMode)
			{
				// The setter resets StartMode to Automatic, Init's value, before the requested
				// flag is stored.
				StartMode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_StartMode.Automatic;
				m_IsValidStartMode = value;
			}

		}
	}
	public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_FinishMode FinishMode
	{
		get {
			if (!m_IsValidFinishMode) throw new LtInvalidStateException("The Property FinishMode is not valid. Set FinishModeValid = true");
			return m_FinishMode;
		}

		set {
			m_FinishMode = value;
			m_IsValidFinishMode = true;
		}
	}
	public bool IsValidFinishMode
	{
		get {
			return m_IsValidFinishMode;
		}

		set {
			if (value != m_IsValidFinishMode)
			{
				FinishMode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_FinishMode.Automatic;
				m_IsValidFinishMode = value;
			}

		}
	}
	public BigInteger StartQuantity
	{
		get {
			if (!m_IsValidStartQuantity) throw new LtInvalidStateException("The Property StartQuantity is not valid. Set StartQuantityValid = true");
			return m_StartQuantity;
		}

		set {
			m_IsValidStartQuantity = true;
			m_StartQuantity = value;
		}
	}
	public bool IsValidStartQuantity
	{
		get {
			return m_IsValidStartQuantity;
		}

		set {
			// Only false is rejected. True is accepted but changes nothing, because Init and the
			// StartQuantity setter are the only code here that writes the flag, and both set it to
			// true.
			if (!value) throw new LtInvalidStateException("The Property StartQuantity has a a default value, and is an attribute, because of this it can not be removed from the schema");

		}
	}
	public bool IsATransaction
	{
		get {
			if (!m_IsValidIsATransaction) throw new LtInvalidStateException("The Property IsATransaction is not valid. Set IsATransactionValid = true");
			return m_IsATransaction;
		}

		set {
			m_IsValidIsATransaction = true;
			m_IsATransaction = value;
		}
	}
	public bool IsValidIsATransaction
	{
		get {
			return m_IsValidIsATransaction;
		}

		set {
			// Same guard as IsValidStartQuantity, tied to the "false" default that the
			// IsATransaction map entry carries.
			if (!value) throw new LtInvalidStateException("The Property IsATransaction has a a default value, and is an attribute, because of this it can not be removed from the schema");

		}
	}
	public Description Description
	{
		get {
			return m_Description;
		}

		set {
			// Null clears the optional child. Any other value is stored by reference and not
			// copied, so later changes to that object show through this Activity.
			if (value == null) m_Description = null;
			else m_Description = value;
		}
	}
	public Limit Limit
	{
		get {
			return m_Limit;
		}

		set {
			if (value == null) m_Limit = null;
			else m_Limit = value;
		}
	}
	public Activity_Choice Activity_Choice
	{
		get {
			return m_Activity_Choice;
		}

		set {
			if (value == null) m_Activity_Choice = null;
			else m_Activity_Choice = value;
		}
	}
	public Transaction Transaction
	{
		get {
			return m_Transaction;
		}

		set {
			if (value == null) m_Transaction = null;
			else m_Transaction = value;
		}
	}
	public Performer Performer
	{
		get {
			return m_Performer;
		}

		set {
			if (value == null) m_Performer = null;
			else m_Performer = value;
		}
	}
	public Performers Performers
	{
		get {
			return m_Performers;
		}

		set {
			if (value == null) m_Performers = null;
			else m_Performers = value;
		}
	}
	public LANRITEC.XPDL.WfMC.Liquid.deprecated.StartMode StartModeA
	{
		get {
			return m_StartModeA;
		}

		set {
			if (value == null) m_StartModeA = null;
			else m_StartModeA = value;
		}
	}
	public LANRITEC.XPDL.WfMC.Liquid.deprecated.FinishMode FinishModeA
	{
		get {
			return m_FinishModeA;
		}

		set {
			if (value == null) m_FinishModeA = null;
			else m_FinishModeA = value;
		}
	}
	public Priority Priority
	{
		get {
			return m_Priority;
		}

		set {
			if (value == null) m_Priority = null;
			else m_Priority = value;
		}
	}
	public Activity_ChoiceA Activity_ChoiceA
	{
		get {
			return m_Activity_ChoiceA;
		}

		set {
			if (value == null) m_Activity_ChoiceA = null;
			else m_Activity_ChoiceA = value;
		}
	}
	public SimulationInformation SimulationInformation
	{
		get {
			return m_SimulationInformation;
		}

		set {
			if (value == null) m_SimulationInformation = null;
			else m_SimulationInformation = value;
		}
	}
	public Icon Icon
	{
		get {
			return m_Icon;
		}

		set {
			if (value == null) m_Icon = null;
			else m_Icon = value;
		}
	}
	public Documentation Documentation
	{
		get {
			return m_Documentation;
		}

		set {
			if (value == null) m_Documentation = null;
			else m_Documentation = value;
		}
	}
	public TransitionRestrictions TransitionRestrictions
	{
		get {
			return m_TransitionRestrictions;
		}

		set {
			if (value == null) m_TransitionRestrictions = null;
			else m_TransitionRestrictions = value;
		}
	}
	public ExtendedAttributes ExtendedAttributes
	{
		get {
			return m_ExtendedAttributes;
		}

		set {
			if (value == null) m_ExtendedAttributes = null;
			else m_ExtendedAttributes = value;
		}
	}
	public DataFields DataFields
	{
		get {
			return m_DataFields;
		}

		set {
			if (value == null) m_DataFields = null;
			else m_DataFields = value;
		}
	}
	public InputSets InputSets
	{
		get {
			return m_InputSets;
		}

		set {
			if (value == null) m_InputSets = null;
			else m_InputSets = value;
		}
	}
	public OutputSets OutputSets
	{
		get {
			return m_OutputSets;
		}

		set {
			if (value == null) m_OutputSets = null;
			else m_OutputSets = value;
		}
	}
	public IORules IORules
	{
		get {
			return m_IORules;
		}

		set {
			if (value == null) m_IORules = null;
			else m_IORules = value;
		}
	}
	public Loop Loop
	{
		get {
			return m_Loop;
		}

		set {
			if (value == null) m_Loop = null;
			else m_Loop = value;
		}
	}
	public Assignments Assignments
	{
		get {
			return m_Assignments;
		}

		set {
			if (value == null) m_Assignments = null;
			else m_Assignments = value;
		}
	}
	/// <summary>
	/// The element map looks this property up by the exact string "object_". If it were renamed
	/// without changing that string, GetProperty would return null for the Object element.
	/// </summary>
	public object_ object_
	{
		get {
			return m_Object;
		}

		set {
			if (value == null) m_Object = null;
			else m_Object = value;
		}
	}
	public NodeGraphicsInfos NodeGraphicsInfos
	{
		get {
			return m_NodeGraphicsInfos;
		}

		set {
			if (value == null) m_NodeGraphicsInfos = null;
			else m_NodeGraphicsInfos = value;
		}
	}
	public Activity_ChoiceB Activity_ChoiceB
	{
		get {
			return m_Activity_ChoiceB;
		}

		set {
			if (value == null) m_Activity_ChoiceB = null;
			else m_Activity_ChoiceB = value;
		}
	}

	/// <value>The collection of anonymous and any-attributes.</value>
	public AttributeCol AnyAttributes
	{
		// There is no setter, so callers work on the returned collection itself. Clone and Init
		// are the only code here that replace it.
		get
		{
		    return _anyAttributes;
		}
	}
	
	/// <value>The schema namepace for this instance of the class.</value>
	public override string Namespace
	{
		// The same fixed namespace string as TargetNamespace, for every instance.
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}
		/// <summary>
		/// Returns a reference to this class so that it can be inherited
		/// </summary>
		/// <returns>XmlObjectBase for this class</returns>
		public override XmlObjectBase GetBase()
		{
			// Returns this instance itself, not a copy.
			return this;
		}
		
		/// <value>The mapping table that defines all aspects of serialisation and deserialisation to the schema.</value>
		protected override ParentElementInfo ClassInfo
		{
			// This is the static table from the static constructor, so every instance returns the
			// same object.
			get { return ms_parentElementInfo; }
		}
		/// <value>The array of ChildInfo objects used to serialise and deserialise the child objects of the class.</value>
		protected override ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}
		/// <value>The array of AttributeInfo objects used to serialise and deserialise the attributes of the class.</value>
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
		/// <summary>
		/// Runs once before the type is first used, so all three tables exist before any instance
		/// reads them through the Class properties.
		/// </summary>
		static Activity()
		{
			// Declares the element as a sequence named Activity in the target namespace.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Activity", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
			// Entry order follows the child sequence. Each entry binds an XML name to a property
			// through GetProperty with a string, so renaming a property without updating its
			// string leaves a null PropertyInfo. The three choice entries use an empty namespace
			// and the Group element type. StartMode and FinishMode bind to StartModeA and
			// FinishModeA under the older schema namespace, and Object binds to object_.
			ms_elementInfo = new ElementInfo[] {
					new ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Description"), XmlObjectBase.XmlElementType.Element, typeof(Description)),
					new ElementInfoSeqClsOpt("Limit", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Limit"), XmlObjectBase.XmlElementType.Element, typeof(Limit)),
					new ElementInfoSeqClsOpt("Activity_Choice", "", typeof(Activity).GetProperty("Activity_Choice"), XmlObjectBase.XmlElementType.Group, typeof(Activity_Choice)),
					new ElementInfoSeqClsOpt("Transaction", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Transaction"), XmlObjectBase.XmlElementType.Element, typeof(Transaction)),
					new ElementInfoSeqClsOpt("Performer", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Performer"), XmlObjectBase.XmlElementType.Element, typeof(Performer)),
					new ElementInfoSeqClsOpt("Performers", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Performers"), XmlObjectBase.XmlElementType.Element, typeof(Performers)),
					new ElementInfoSeqClsOpt("StartMode", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("StartModeA"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.StartMode)),
					new ElementInfoSeqClsOpt("FinishMode", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("FinishModeA"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.FinishMode)),
					new ElementInfoSeqClsOpt("Priority", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Priority"), XmlObjectBase.XmlElementType.Element, typeof(Priority)),
					new ElementInfoSeqClsOpt("Activity_ChoiceA", "", typeof(Activity).GetProperty("Activity_ChoiceA"), XmlObjectBase.XmlElementType.Group, typeof(Activity_ChoiceA)),
					new ElementInfoSeqClsOpt("SimulationInformation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("SimulationInformation"), XmlObjectBase.XmlElementType.Element, typeof(SimulationInformation)),
					new ElementInfoSeqClsOpt("Icon", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Icon"), XmlObjectBase.XmlElementType.Element, typeof(Icon)),
					new ElementInfoSeqClsOpt("Documentation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Documentation"), XmlObjectBase.XmlElementType.Element, typeof(Documentation)),
					new ElementInfoSeqClsOpt("TransitionRestrictions", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("TransitionRestrictions"), XmlObjectBase.XmlElementType.Element, typeof(TransitionRestrictions)),
					new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("ExtendedAttributes"), XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes)),
					new ElementInfoSeqClsOpt("DataFields", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("DataFields"), XmlObjectBase.XmlElementType.Element, typeof(DataFields)),
					new ElementInfoSeqClsOpt("InputSets", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("InputSets"), XmlObjectBase.XmlElementType.Element, typeof(InputSets)),
					new ElementInfoSeqClsOpt("OutputSets", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("OutputSets"), XmlObjectBase.XmlElementType.Element, typeof(OutputSets)),
					new ElementInfoSeqClsOpt("IORules", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("IORules"), XmlObjectBase.XmlElementType.Element, typeof(IORules)),
					new ElementInfoSeqClsOpt("Loop", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Loop"), XmlObjectBase.XmlElementType.Element, typeof(Loop)),
					new ElementInfoSeqClsOpt("Assignments", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("Assignments"), XmlObjectBase.XmlElementType.Element, typeof(Assignments)),
					new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("object_"), XmlObjectBase.XmlElementType.Element, typeof(object_)),
					new ElementInfoSeqClsOpt("NodeGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("NodeGraphicsInfos"), XmlObjectBase.XmlElementType.Element, typeof(NodeGraphicsInfos)),
					new ElementInfoSeqClsOpt("Activity_ChoiceB", "", typeof(Activity).GetProperty("Activity_ChoiceB"), XmlObjectBase.XmlElementType.Group, typeof(Activity_ChoiceB)),	};

			// Each entry gives a conversion type, a whitespace rule and an optional default
			// string. Name preserves whitespace while the other primitives collapse it. Status,
			// StartQuantity and IsATransaction carry the defaults "None", "1" and "false";
			// StartMode and FinishMode carry none. Id is passed without a validity property, and
			// the final entry binds AnyAttributes with the "##other" wildcard.
			ms_attributeInfo = new AttributeInfo[] {
				new AttributeInfoPrimitive("Id", "", typeof(Activity).GetProperty("Id"), Conversions.ConversionType.type_string, null,
									WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				new AttributeInfoPrimitive("Name", "", typeof(Activity).GetProperty("Name"), typeof(Activity).GetProperty("IsValidName"), 
									Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, 
									new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				new AttributeInfoPrimitive("StartActivity", "", typeof(Activity).GetProperty("StartActivity"), typeof(Activity).GetProperty("IsValidStartActivity"), 
									Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, 
									new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				new AttributeInfoEnum("Status", "", typeof(Activity).GetProperty("Status"), typeof(Activity).GetProperty("IsValidStatus"), 
									typeof(XPDL2.Enumerations).GetMethod("Activity_StatusFromString"), typeof(XPDL2.Enumerations).GetMethod("Activity_StatusToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,("None"))),
				new AttributeInfoEnum("StartMode", "", typeof(Activity).GetProperty("StartMode"), typeof(Activity).GetProperty("IsValidStartMode"), 
									typeof(XPDL2.Enumerations).GetMethod("Activity_StartModeFromString"), typeof(XPDL2.Enumerations).GetMethod("Activity_StartModeToString"), null),
				new AttributeInfoEnum("FinishMode", "", typeof(Activity).GetProperty("FinishMode"), typeof(Activity).GetProperty("IsValidFinishMode"), 
									typeof(XPDL2.Enumerations).GetMethod("Activity_FinishModeFromString"), typeof(XPDL2.Enumerations).GetMethod("Activity_FinishModeToString"), null),
				new AttributeInfoPrimitive("StartQuantity", "", typeof(Activity).GetProperty("StartQuantity"), typeof(Activity).GetProperty("IsValidStartQuantity"), 
									Conversions.ConversionType.type_integer, null, WhitespaceUtils.WhitespaceRule.Collapse, 
									new PrimitiveRestrictions("",-1,-1,"","","","",-1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,("1"))),
				new AttributeInfoPrimitive("IsATransaction", "", typeof(Activity).GetProperty("IsATransaction"), typeof(Activity).GetProperty("IsValidIsATransaction"), 
									Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, 
									new PrimitiveRestrictions("",-1,-1,"","","","",-1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,("false"))),
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activity).GetProperty("AnyAttributes"), true,
									"##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),   };
		}

	}
}
