/*
 * Binds one XPDL 1.0 Activity element. It carries an Id attribute and an optional Name attribute,
 * a sequence of optional text children, a required choice group, optional child objects and a
 * Deadline list. Each optional text value is stored with a validity flag: its getter throws
 * LtInvalidStateException while the flag is false, its setter raises the flag, and the matching
 * IsValid property lets callers clear or restore it. Init sets every default, Clone copies the
 * whole tree, and the static constructor records the element order and property bindings that the
 * base class uses for reading and writing XML.
 */
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class Activity : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_Id;
		/// <summary>
		/// m_IsValidName and the other m_IsValid fields record whether the paired string holds a
		/// value; while a flag is false, the matching getter refuses to return its string, whatever
		/// that string contains.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidDescription;
		protected string m_Description;
		protected bool m_IsValidLimit;
		protected string m_Limit;
		/// <summary>
		/// Init fills this field with an empty choice and the setter checks value first, so the
		/// mandatory choice group has an object to read into and to write from.
		/// </summary>
		protected Activity_Choice m_Activity_Choice;
		protected bool m_IsValidPerformer;
		protected string m_Performer;
		protected StartMode m_StartMode;
		protected FinishMode m_FinishMode;
		protected bool m_IsValidPriority;
		protected string m_Priority;
		protected DeadlineCol m_Deadline;
		protected SimulationInformation m_SimulationInformation;
		protected bool m_IsValidIcon;
		protected string m_Icon;
		protected bool m_IsValidDocumentation;
		protected string m_Documentation;
		protected TransitionRestrictions m_TransitionRestrictions;
		protected ExtendedAttributes m_ExtendedAttributes;
		/// <summary>
		/// These tables are declared with new, so this class keeps its own metadata separate from
		/// the base class's; the class-info properties below return them.
		/// </summary>
		private static new ParentElementInfo ms_parentElementInfo;
		private static new ElementInfo[] ms_elementInfo;
		private static new AttributeInfo[] ms_attributeInfo;
		public Activity()
		{
			Init();
		}
		public Activity(string elementName) : this()
		{
			_elementName = elementName;
		}
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_Description = "";
			m_IsValidDescription = false;
			m_Limit = "";
			m_IsValidLimit = false;
			// A fresh, empty choice object is created here, so Activity_Choice is set before the
			// caller picks Route, Implementation or BlockActivity.
			m_Activity_Choice = new Activity_Choice("Activity_Choice");
			m_Performer = "";
			m_IsValidPerformer = false;
			m_StartMode = null;
			m_FinishMode = null;
			m_Priority = "";
			m_IsValidPriority = false;
			m_Deadline = new DeadlineCol("Deadline", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			m_SimulationInformation = null;
			m_Icon = "";
			m_IsValidIcon = false;
			m_Documentation = "";
			m_IsValidDocumentation = false;
			m_TransitionRestrictions = null;
			m_ExtendedAttributes = null;
			
			// Parent Element Defaults
			_elementName = "Activity";
		}
		/// <summary>
		/// Deep copy: strings are shared because .NET strings are immutable, flags are copied, and
		/// each child object and each Deadline entry is cloned rather than shared.
		/// </summary>
		public override object Clone()
		{
			Activity c = new Activity(_elementName);
			c.m_Id = m_Id;
			c.m_Name = m_Name;
			c.m_IsValidName = m_IsValidName;
			c.m_Description = m_Description;
			c.m_IsValidDescription = m_IsValidDescription;
			c.m_Limit = m_Limit;
			c.m_IsValidLimit = m_IsValidLimit;
			// Each optional child is first reset to null and is replaced by a clone only when the
			// source has one, so null children stay null in the copy.
			c.m_Activity_Choice = null;
			if (m_Activity_Choice != null)
				c.m_Activity_Choice = (Activity_Choice) ((XmlObjectBase)m_Activity_Choice).Clone();
			c.m_Performer = m_Performer;
			c.m_IsValidPerformer = m_IsValidPerformer;
			c.m_StartMode = null;
			if (m_StartMode != null)
				c.m_StartMode = (StartMode) ((XmlObjectBase)m_StartMode).Clone();
			c.m_FinishMode = null;
			if (m_FinishMode != null)
				c.m_FinishMode = (FinishMode) ((XmlObjectBase)m_FinishMode).Clone();
			c.m_Priority = m_Priority;
			c.m_IsValidPriority = m_IsValidPriority;
			// The copy's Deadline list is already empty from its own Init, so the cloned entries
			// are appended without clearing it first.
			var tempEnumerator = m_Deadline.GetEnumerator();
			while (tempEnumerator.MoveNext())
			{
				Deadline ele;
				ele = ((Deadline) (tempEnumerator.Current));
				c.m_Deadline.Add((Deadline) ((XmlObjectBase)(ele)).Clone());
			}
			
			c.m_SimulationInformation = null;
			if (m_SimulationInformation != null)
				c.m_SimulationInformation = (SimulationInformation) ((XmlObjectBase)m_SimulationInformation).Clone();
			c.m_Icon = m_Icon;
			c.m_IsValidIcon = m_IsValidIcon;
			c.m_Documentation = m_Documentation;
			c.m_IsValidDocumentation = m_IsValidDocumentation;
			c.m_TransitionRestrictions = null;
			if (m_TransitionRestrictions != null)
				c.m_TransitionRestrictions = (TransitionRestrictions) ((XmlObjectBase)m_TransitionRestrictions).Clone();
			c.m_ExtendedAttributes = null;
			if (m_ExtendedAttributes != null)
				c.m_ExtendedAttributes = (ExtendedAttributes) ((XmlObjectBase)m_ExtendedAttributes).Clone();
			return c;
		}
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		/// <summary>
		/// Id has no validity flag, so it is always readable and starts as an empty string after
		/// Init.
		/// </summary>
		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				// Id goes through WhitespaceUtils.Collapse, which matches the Collapse rule
				// declared for its attribute entry; the text values below use Preserve instead.
				value = WhitespaceUtils.Collapse(value);
				m_Id = value;
			}
		}
		public string Name
		{
			get
			{
				// Reading before any value has been set throws rather than returning the empty
				// default from Init.
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				// Any assignment, even of an empty string, marks Name as present.
				m_IsValidName = true;
				m_Name = value;
			}
		}
		public bool IsValidName
		{
			get
			{
				return m_IsValidName;
			}
			set
			{
				// Nothing happens unless the flag actually changes. The Name assignment resets the
				// text to empty and briefly raises the flag before the flag takes the requested
				// value. Example: Name = "A" followed by IsValidName = false leaves the flag false
				// and the text ""; setting IsValidName = true afterwards makes Name readable as
				// "".
				if (value != m_IsValidName)
				{
					this.Name = "";
					m_IsValidName = value;
				}
			}
		}
		public string Description
		{
			get
			{
				if (!m_IsValidDescription)
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return m_Description;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				m_Description = value;
			}
		}
		public bool IsValidDescription
		{
			get
			{
				return m_IsValidDescription;
			}
			set
			{
				// This follows the same reset-then-set pattern as IsValidName, so turning the flag
				// on or off always leaves Description empty.
				if (value != m_IsValidDescription)
				{
					this.Description = "";
					m_IsValidDescription = value;
				}
			}
		}
		public string Limit
		{
			get
			{
				if (!m_IsValidLimit)
					throw new LtInvalidStateException("The Property Limit is not valid. Set LimitValid = true");
				return m_Limit;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidLimit = true;
				m_Limit = value;
			}
		}
		public bool IsValidLimit
		{
			get
			{
				return m_IsValidLimit;
			}
			set
			{
				if (value != m_IsValidLimit)
				{
					this.Limit = "";
					m_IsValidLimit = value;
				}
			}
		}
		public Activity_Choice Activity_Choice
		{
			get
			{
				return m_Activity_Choice;
			}
			set
			{
				// Unlike the optional child setters, this setter passes value to
				// Throw_IfPropertyIsNull before storing it, because the choice group is registered
				// as mandatory (ElementInfoSeqClsMnd).
				Throw_IfPropertyIsNull(value, "Activity_Choice");
				m_Activity_Choice = value;
			}
		}
		public string Performer
		{
			get
			{
				if (!m_IsValidPerformer)
					throw new LtInvalidStateException("The Property Performer is not valid. Set PerformerValid = true");
				return m_Performer;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidPerformer = true;
				m_Performer = value;
			}
		}
		public bool IsValidPerformer
		{
			get
			{
				return m_IsValidPerformer;
			}
			set
			{
				if (value != m_IsValidPerformer)
				{
					this.Performer = "";
					m_IsValidPerformer = value;
				}
			}
		}
		public StartMode StartMode
		{
			get
			{
				return m_StartMode;
			}
			set
			{
				// Both branches store value; null is accepted because StartMode is registered as
				// an optional element (ElementInfoSeqClsOpt).
				if ((value == null))
				{
					m_StartMode = null;
				}
				else
				{
					m_StartMode = value;
				}
				
			}
		}
		public FinishMode FinishMode
		{
			get
			{
				return m_FinishMode;
			}
			set
			{
				if ((value == null))
				{
					m_FinishMode = null;
				}
				else
				{
					m_FinishMode = value;
				}
				
			}
		}
		public string Priority
		{
			get
			{
				if (!m_IsValidPriority)
					throw new LtInvalidStateException("The Property Priority is not valid. Set PriorityValid = true");
				return m_Priority;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidPriority = true;
				m_Priority = value;
			}
		}
		public bool IsValidPriority
		{
			get
			{
				return m_IsValidPriority;
			}
			set
			{
				if (value != m_IsValidPriority)
				{
					this.Priority = "";
					m_IsValidPriority = value;
				}
			}
		}
		/// <summary>
		/// There is no setter, so callers add or remove entries through the list itself; the only
		/// instance is the one created in Init.
		/// </summary>
		public DeadlineCol Deadline
		{
			get
			{
				return m_Deadline;
			}
		}
		public SimulationInformation SimulationInformation
		{
			get
			{
				return m_SimulationInformation;
			}
			set
			{
				if ((value == null))
				{
					m_SimulationInformation = null;
				}
				else
				{
					m_SimulationInformation = value;
				}
				
			}
		}
		public string Icon
		{
			get
			{
				if (!m_IsValidIcon)
					throw new LtInvalidStateException("The Property Icon is not valid. Set IconValid = true");
				return m_Icon;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidIcon = true;
				m_Icon = value;
			}
		}
		public bool IsValidIcon
		{
			get
			{
				return m_IsValidIcon;
			}
			set
			{
				if (value != m_IsValidIcon)
				{
					this.Icon = "";
					m_IsValidIcon = value;
				}
			}
		}
		public string Documentation
		{
			get
			{
				if (!m_IsValidDocumentation)
					throw new LtInvalidStateException("The Property Documentation is not valid. Set DocumentationValid = true");
				return m_Documentation;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDocumentation = true;
				m_Documentation = value;
			}
		}
		public bool IsValidDocumentation
		{
			get
			{
				return m_IsValidDocumentation;
			}
			set
			{
				if (value != m_IsValidDocumentation)
				{
					this.Documentation = "";
					m_IsValidDocumentation = value;
				}
			}
		}
		public TransitionRestrictions TransitionRestrictions
		{
			get
			{
				return m_TransitionRestrictions;
			}
			set
			{
				if ((value == null))
				{
					m_TransitionRestrictions = null;
				}
				else
				{
					m_TransitionRestrictions = value;
				}
				
			}
		}
		public ExtendedAttributes ExtendedAttributes
		{
			get
			{
				return m_ExtendedAttributes;
			}
			set
			{
				if ((value == null))
				{
					m_ExtendedAttributes = null;
				}
				else
				{
					m_ExtendedAttributes = value;
				}
				
			}
		}
		public override string Namespace
		{
			get
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		protected override ParentElementInfo ClassInfo
		{
			get
			{
				return ms_parentElementInfo;
			}
		}
		protected override ElementInfo[] ClassElementInfo
		{
			get
			{
				return ms_elementInfo;
			}
		}
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get
			{
				return ms_attributeInfo;
			}
		}
		/// <summary>
		/// The order of entries in ms_elementInfo sets the child element order used for reading and
		/// writing, so reordering them changes the sequence the document must follow.
		/// Activity_Choice is given an empty namespace and is bound as a group, so its chosen
		/// child element appears directly inside Activity.
		/// </summary>
		static Activity()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Activity", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
			// Each optional text entry is bound to both its value property and its IsValid
			// property and uses the Preserve whitespace rule, the same rule its setter applies.
			// Deadline is bound as a collection, and the optional class entries pass their child
			// type as the last argument.
			ms_elementInfo = new ElementInfo[] {new ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Description"), typeof(Activity).GetProperty("IsValidDescription"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1)), new ElementInfoSeqPrimOpt("Limit", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Limit"), typeof(Activity).GetProperty("IsValidLimit"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1)), new ElementInfoSeqClsMnd("Activity_Choice", "", typeof(Activity).GetProperty("Activity_Choice"), XmlElementType.Group, typeof(Activity_Choice), false), new ElementInfoSeqPrimOpt("Performer", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Performer"), typeof(Activity).GetProperty("IsValidPerformer"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1)), new ElementInfoSeqClsOpt("StartMode", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("StartMode"), XmlElementType.Element, typeof(StartMode)), new ElementInfoSeqClsOpt("FinishMode", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("FinishMode"), XmlElementType.Element, typeof(FinishMode)), new ElementInfoSeqPrimOpt("Priority", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Priority"), typeof(Activity).GetProperty("IsValidPriority"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1)), new ElementInfoSeqClsCol("Deadline", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Deadline"), XmlElementType.Element), new ElementInfoSeqClsOpt("SimulationInformation", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("SimulationInformation"), XmlElementType.Element, typeof(SimulationInformation)), new ElementInfoSeqPrimOpt("Icon", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Icon"), typeof(Activity).GetProperty("IsValidIcon"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1)), new ElementInfoSeqPrimOpt("Documentation", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("Documentation"), typeof(Activity).GetProperty("IsValidDocumentation"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1)), new ElementInfoSeqClsOpt("TransitionRestrictions", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("TransitionRestrictions"), XmlElementType.Element, typeof(TransitionRestrictions)), new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes))};
			// Id is bound without a validity property and with the Collapse rule, while Name is
			// bound with IsValidName and Preserve, matching what their setters do; both attributes
			// take an empty namespace.
			ms_attributeInfo = new AttributeInfo[] {new AttributeInfoPrimitive("Id", "", typeof(Activity).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1), null), new AttributeInfoPrimitive("Name", "", typeof(Activity).GetProperty("Name"), typeof(Activity).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",  - 1,  - 1, "", "", "", "",  - 1), null)};
		}
	}
}
