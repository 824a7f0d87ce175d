/*
 * Two classes map elements of the XPDL 2.0alpha namespace onto objects for the LtXmlLib5
 * serializer. SubFlow holds string and enum attributes, an optional choice child and wildcard
 * children. Task holds at most one of eight alternative task children. Each class hands static
 * metadata tables to the base class through ClassInfo, ClassElementInfo and ClassAttributeInfo,
 * and those tables find the public properties by name through reflection. SubFlow pairs most
 * optional attributes with an IsValid flag that the getter checks and the setter raises, while
 * Task routes every child setter through ClearChoice so ChoiceSelectedElement names the one child
 * kept.
 */
using System.Reflection;
using System.ComponentModel.Design;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class SubFlow : XmlCommonBase
	{
		// Class Variables
		protected string m_Id;
		/// <summary>
		/// Each m_IsValid* flag records whether its optional attribute holds a value; a false flag
		/// makes the matching getter throw, and Init leaves every flag false except Execution's.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		/// <summary>
		/// Unlike the string attributes, Execution starts valid with SYNCHR, so it can be read
		/// without being set first.
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_ExecutionA m_Execution;
		protected bool m_IsValidExecution;
		protected bool m_IsValidPackageRef;
		protected string m_PackageRef;
		protected bool m_IsValidInstanceDataField;
		protected string m_InstanceDataField;
		protected bool m_IsValidStartActivitySetId;
		protected string m_StartActivitySetId;
		protected bool m_IsValidStartActivityId;
		protected string m_StartActivityId;
		/// <summary>
		/// Null until assigned; both Init and Clone start it at null.
		/// </summary>
		protected SubFlow_Choice m_SubFlow_Choice;
		/// <summary>
		/// Holds wildcard child elements; Init builds it with "##other", which in XML Schema
		/// wildcards means namespaces other than the target one.
		/// </summary>
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;
		/// <summary>
		/// SubFlow's children form a Sequence group in the XPDL namespace, whereas Task below uses
		/// a Choice group.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "SubFlow", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
		/// <summary>
		/// Each entry finds its property through GetProperty with a literal name, which returns
		/// null if the property is renamed, so these strings must track the property names.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[]
		{
			new ElementInfoSeqClsOpt("SubFlow_Choice", "", typeof(SubFlow).GetProperty("SubFlow_Choice"), XmlElementType.PseudoElement, typeof(SubFlow_Choice)),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(SubFlow).GetProperty("AnyElement"))
		};
		/// <summary>
		/// Id is the only entry given no validity property, matching the absence of an IsValidId
		/// flag. The whitespace rule in each entry (Preserve or Collapse) matches the call its
		/// property setter makes.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]
		{
			new AttributeInfoPrimitive("Id", "", typeof(SubFlow).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoPrimitive("Name", "", typeof(SubFlow).GetProperty("Name"), typeof(SubFlow).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoEnum("Execution", "", typeof(SubFlow).GetProperty("Execution"), typeof(SubFlow).GetProperty("IsValidExecution"), typeof( LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations ).GetMethod("SubFlow_ExecutionAFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations ).GetMethod("SubFlow_ExecutionAToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "SYNCHR")),
			new AttributeInfoPrimitive("PackageRef", "", typeof(SubFlow).GetProperty("PackageRef"), typeof(SubFlow).GetProperty("IsValidPackageRef"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoPrimitive("InstanceDataField", "", typeof(SubFlow).GetProperty("InstanceDataField"), typeof(SubFlow).GetProperty("IsValidInstanceDataField"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoPrimitive("StartActivitySetId", "", typeof(SubFlow).GetProperty("StartActivitySetId"), typeof(SubFlow).GetProperty("IsValidStartActivitySetId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoPrimitive("StartActivityId", "", typeof(SubFlow).GetProperty("StartActivityId"), typeof(SubFlow).GetProperty("IsValidStartActivityId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(SubFlow).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		// Methods
		public SubFlow()
		{
			Init();
		}
		public SubFlow(string elementName)
		{
			// Init sets _elementName to "SubFlow", so the caller's name must be assigned after it
			// to take effect.
			Init();
			this._elementName = elementName;
		}
		/// <summary>
		/// Resets every field to its default; both constructors call it before anything else.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_Execution = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_ExecutionA.SYNCHR;
			m_IsValidExecution = true;
			m_PackageRef = "";
			m_IsValidPackageRef = false;
			m_InstanceDataField = "";
			m_IsValidInstanceDataField = false;
			m_StartActivitySetId = "";
			m_IsValidStartActivitySetId = false;
			m_StartActivityId = "";
			m_IsValidStartActivityId = false;
			m_SubFlow_Choice = null;
			// Each instance gets its own wildcard collection, so instances never share children.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
			this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			this._elementName = "SubFlow";
		}
		public override object Clone()
		{
			// The constructor runs Init, so the copy starts with empty wildcard collections; the
			// lines below then overwrite each field. Strings are shared as references, which is
			// harmless because they are immutable.
			SubFlow newI = new SubFlow(this._elementName);
			newI.m_Id = this.m_Id;
			newI.m_Name = this.m_Name;
			newI.m_IsValidName = this.m_IsValidName;
			newI.m_Execution = this.m_Execution;
			newI.m_IsValidExecution = this.m_IsValidExecution;
			newI.m_PackageRef = this.m_PackageRef;
			newI.m_IsValidPackageRef = this.m_IsValidPackageRef;
			newI.m_InstanceDataField = this.m_InstanceDataField;
			newI.m_IsValidInstanceDataField = this.m_IsValidInstanceDataField;
			newI.m_StartActivitySetId = this.m_StartActivitySetId;
			newI.m_IsValidStartActivitySetId = this.m_IsValidStartActivitySetId;
			newI.m_StartActivityId = this.m_StartActivityId;
			newI.m_IsValidStartActivityId = this.m_IsValidStartActivityId;
			newI.m_SubFlow_Choice = null;
			// Deep-copies the choice child, so later edits to the copy leave the original's child
			// alone; a null child stays null.
			if ( this.m_SubFlow_Choice != null ) newI.m_SubFlow_Choice = (SubFlow_Choice) this.m_SubFlow_Choice.Clone();
			// Clones each wildcard child into the copy's fresh collection instead of sharing the
			// element objects.
			foreach ( Element xa in this.m_AnyElement )
			{
				newI.m_AnyElement.Add( (Element) xa.Clone() );
			}
			// Replaces the empty attribute collection that Init created with a clone of this one.
			newI._anyAttributes = (AttributeCol) this._anyAttributes.Clone();
			return newI;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		// Properties
		public string Id
		{
			// Id has no validity check, so it reads "" after Init rather than throwing.
			get { return m_Id; }
			set 
			{
				// Modify the value according to the whitespace rules
				value = WhitespaceUtils.Preserve(value);
				m_Id = value; 
			}
		}
		public string Name
		{
			get 
			{ 
				// Throws until Name has been assigned or IsValidName has been set to true.
				if ( !m_IsValidName ) throw new LtInvalidStateException( "The Property Name is not valid. Set NameValid = true" );
				return m_Name; 
			}
			set 
			{
				// Modify the value according to the whitespace rules
				value = WhitespaceUtils.Preserve(value);
				// Any assignment, even "", marks the attribute valid.
				this.m_IsValidName = true;
				m_Name = value; 
			}
		}
		public bool IsValidName
		{
			get { return this.m_IsValidName; }
			set
			{
				// Setting the current value does nothing. A change first assigns "" through the
				// Name setter, which raises the flag, and then stores the requested flag. For
				// example, after Name = "A", setting IsValidName = false leaves m_Name "" and the
				// flag false; setting it back to true leaves Name reading "".
				if ( value != this.m_IsValidName )
				{
					this.Name = "";
					this.m_IsValidName = value;
				}
			}
		}
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_ExecutionA Execution
		{
			get 
			{ 
				if ( !m_IsValidExecution ) throw new LtInvalidStateException( "The Property Execution is not valid. Set ExecutionValid = true" );
				return m_Execution; 
			}
			set 
			{
				m_Execution = value; 
				this.m_IsValidExecution = true;
			}
		}
		public bool IsValidExecution
		{
			get { return this.m_IsValidExecution; }
			set
			{
				if ( value != this.m_IsValidExecution )
				{
					// Resetting goes back to SYNCHR, the Init default, so re-enabling Execution
					// after disabling it yields SYNCHR rather than the earlier value.
					this.Execution = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_ExecutionA.SYNCHR;
					this.m_IsValidExecution = value;
				}
			}
		}
		public string PackageRef
		{
			get 
			{ 
				if ( !m_IsValidPackageRef ) throw new LtInvalidStateException( "The Property PackageRef is not valid. Set PackageRefValid = true" );
				return m_PackageRef; 
			}
			set 
			{
				// Modify the value according to the whitespace rules
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidPackageRef = true;
				m_PackageRef = value; 
			}
		}
		public bool IsValidPackageRef
		{
			get { return this.m_IsValidPackageRef; }
			set
			{
				if ( value != this.m_IsValidPackageRef )
				{
					this.PackageRef = "";
					this.m_IsValidPackageRef = value;
				}
			}
		}
		public string InstanceDataField
		{
			get 
			{ 
				// Like the other flagged getters, this throws while the flag is false, so check
				// IsValidInstanceDataField before reading.
				if ( !m_IsValidInstanceDataField ) throw new LtInvalidStateException( "The Property InstanceDataField is not valid. Set InstanceDataFieldValid = true" );
				return m_InstanceDataField; 
			}
			set 
			{
				// Modify the value according to the whitespace rules
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidInstanceDataField = true;
				m_InstanceDataField = value; 
			}
		}
		public bool IsValidInstanceDataField
		{
			get { return this.m_IsValidInstanceDataField; }
			set
			{
				if ( value != this.m_IsValidInstanceDataField )
				{
					this.InstanceDataField = "";
					this.m_IsValidInstanceDataField = value;
				}
			}
		}
		public string StartActivitySetId
		{
			get 
			{ 
				if ( !m_IsValidStartActivitySetId ) throw new LtInvalidStateException( "The Property StartActivitySetId is not valid. Set StartActivitySetIdValid = true" );
				return m_StartActivitySetId; 
			}
			set 
			{
				// Modify the value according to the whitespace rules
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidStartActivitySetId = true;
				m_StartActivitySetId = value; 
			}
		}
		public bool IsValidStartActivitySetId
		{
			get { return this.m_IsValidStartActivitySetId; }
			set
			{
				// Same reset pattern as IsValidName: any change of the flag first empties
				// StartActivitySetId.
				if ( value != this.m_IsValidStartActivitySetId )
				{
					this.StartActivitySetId = "";
					this.m_IsValidStartActivitySetId = value;
				}
			}
		}
		public string StartActivityId
		{
			get 
			{ 
				if ( !m_IsValidStartActivityId ) throw new LtInvalidStateException( "The Property StartActivityId is not valid. Set StartActivityIdValid = true" );
				return m_StartActivityId; 
			}
			set 
			{
				// Modify the value according to the whitespace rules
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidStartActivityId = true;
				m_StartActivityId = value; 
			}
		}
		public bool IsValidStartActivityId
		{
			get { return this.m_IsValidStartActivityId; }
			set
			{
				// Toggling either way leaves StartActivityId as "", with the flag set to the new
				// value.
				if ( value != this.m_IsValidStartActivityId )
				{
					this.StartActivityId = "";
					this.m_IsValidStartActivityId = value;
				}
			}
		}
		public SubFlow_Choice SubFlow_Choice
		{
			get { return this.m_SubFlow_Choice; }
			set
			{
				// Both branches store the given reference without copying it, so a null assignment
				// removes the choice child.
				if ( value == null ) this.m_SubFlow_Choice = null;
				else this.m_SubFlow_Choice = value;
			}
		}
		/// <summary>
		/// Read-only property; callers add or remove wildcard children on the returned collection
		/// itself.
		/// </summary>
		public ElementCol AnyElement
		{
			get { return this.m_AnyElement; } 
		}
		public AttributeCol AnyAttributes
		{
			get { return this._anyAttributes; } 
		}
		/// <summary>
		/// Namespace and TargetNamespace both return the same XPDL URI.
		/// </summary>
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Returns the object itself as its serializer base.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

        /// <summary>
        /// This and the two overrides below hand the shared static tables to the base class, so
        /// every instance uses the same metadata.
        /// </summary>
        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}
        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}
        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
	}
}
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class Task : XmlCommonBase
	{
		// Class Variables
		protected TaskService m_TaskService;
		protected TaskReceive m_TaskReceive;
		protected TaskManual m_TaskManual;
		protected TaskReference m_TaskReference;
		protected TaskScript m_TaskScript;
		protected TaskSend m_TaskSend;
		protected TaskUser m_TaskUser;
		protected TaskApplication m_TaskApplication;
		/// <summary>
		/// Name of the selected child, or "" when none is selected; ClearChoice sets it and Clone
		/// copies it.
		/// </summary>
		protected string _validElement;
		protected AttributeCol _anyAttributes;
		/// <summary>
		/// A Choice group: the eight children below are alternatives, not a sequence.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "Task", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		/// <summary>
		/// Eight optional choice children, each bound to its property by a literal name that must
		/// match the property.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[]
		{
			new ElementInfoChoiceClsOpt("TaskService", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskService"), XmlElementType.Element, typeof(TaskService)),
			new ElementInfoChoiceClsOpt("TaskReceive", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskReceive"), XmlElementType.Element, typeof(TaskReceive)),
			new ElementInfoChoiceClsOpt("TaskManual", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskManual"), XmlElementType.Element, typeof(TaskManual)),
			new ElementInfoChoiceClsOpt("TaskReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskReference"), XmlElementType.Element, typeof(TaskReference)),
			new ElementInfoChoiceClsOpt("TaskScript", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskScript"), XmlElementType.Element, typeof(TaskScript)),
			new ElementInfoChoiceClsOpt("TaskSend", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskSend"), XmlElementType.Element, typeof(TaskSend)),
			new ElementInfoChoiceClsOpt("TaskUser", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskUser"), XmlElementType.Element, typeof(TaskUser)),
			new ElementInfoChoiceClsOpt("TaskApplication", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("TaskApplication"), XmlElementType.Element, typeof(TaskApplication))
		};
		/// <summary>
		/// Task's only attribute entry is the wildcard for attributes from other namespaces.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]
		{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Task).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		// Methods
		public Task()
		{
			Init();
		}
		public Task(string elementName)
		{
			Init();
			// As in SubFlow, this assignment must follow Init, which sets "Task".
			this._elementName = elementName;
		}
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_TaskService = null;
			m_TaskReceive = null;
			m_TaskManual = null;
			m_TaskReference = null;
			m_TaskScript = null;
			m_TaskSend = null;
			m_TaskUser = null;
			m_TaskApplication = null;
			this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			this._elementName = "Task";
			// After Init, no child is selected and ChoiceSelectedElement reads "".
			this._validElement = "";
		}
        /// <summary>
        /// Nulls all eight children and records selectedElement. Each setter calls it before
        /// storing its own value; storing first would let this call wipe the value just stored.
        /// </summary>
        protected void ClearChoice(string selectedElement)
		{
			m_TaskService = null;
			m_TaskReceive = null;
			m_TaskManual = null;
			m_TaskReference = null;
			m_TaskScript = null;
			m_TaskSend = null;
			m_TaskUser = null;
			m_TaskApplication = null;
			_validElement = selectedElement;
		}
		public override object Clone()
		{
			// Copies every slot with a null check, so a Task built through the setters yields a
			// copy with the same single child deep-cloned and the same selected name.
			Task newI = new Task(this._elementName);
			newI.m_TaskService = null;
			if ( this.m_TaskService != null ) newI.m_TaskService = (TaskService) this.m_TaskService.Clone();
			newI.m_TaskReceive = null;
			if ( this.m_TaskReceive != null ) newI.m_TaskReceive = (TaskReceive) this.m_TaskReceive.Clone();
			newI.m_TaskManual = null;
			if ( this.m_TaskManual != null ) newI.m_TaskManual = (TaskManual) this.m_TaskManual.Clone();
			newI.m_TaskReference = null;
			if ( this.m_TaskReference != null ) newI.m_TaskReference = (TaskReference) this.m_TaskReference.Clone();
			newI.m_TaskScript = null;
			if ( this.m_TaskScript != null ) newI.m_TaskScript = (TaskScript) this.m_TaskScript.Clone();
			newI.m_TaskSend = null;
			if ( this.m_TaskSend != null ) newI.m_TaskSend = (TaskSend) this.m_TaskSend.Clone();
			newI.m_TaskUser = null;
			if ( this.m_TaskUser != null ) newI.m_TaskUser = (TaskUser) this.m_TaskUser.Clone();
			newI.m_TaskApplication = null;
			if ( this.m_TaskApplication != null ) newI.m_TaskApplication = (TaskApplication) this.m_TaskApplication.Clone();
			newI._validElement = this._validElement;
			newI._anyAttributes = (AttributeCol) this._anyAttributes.Clone();
			return newI;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		// Properties
		public TaskService TaskService
		{
			get { return this.m_TaskService; }
			set
			{
				// Assigning null clears every child, not only this one. For example, after
				// TaskUser = u, setting TaskService = null leaves TaskUser null and
				// ChoiceSelectedElement "". Setting TaskService = s instead gives "TaskService".
				ClearChoice(value == null ? "" : "TaskService");
				if ( value == null ) m_TaskService = null;
				else m_TaskService = value;
			}
		}
		public TaskReceive TaskReceive
		{
			get { return this.m_TaskReceive; }
			set
			{
				ClearChoice(value == null ? "" : "TaskReceive");
				if ( value == null ) m_TaskReceive = null;
				else m_TaskReceive = value;
			}
		}
		public TaskManual TaskManual
		{
			get { return this.m_TaskManual; }
			set
			{
				// Same pattern: a non-null TaskManual replaces whatever child was selected before.
				ClearChoice(value == null ? "" : "TaskManual");
				if ( value == null ) m_TaskManual = null;
				else m_TaskManual = value;
			}
		}
		public TaskReference TaskReference
		{
			get { return this.m_TaskReference; }
			set
			{
				ClearChoice(value == null ? "" : "TaskReference");
				if ( value == null ) m_TaskReference = null;
				else m_TaskReference = value;
			}
		}
		public TaskScript TaskScript
		{
			get { return this.m_TaskScript; }
			set
			{
				ClearChoice(value == null ? "" : "TaskScript");
				if ( value == null ) m_TaskScript = null;
				else m_TaskScript = value;
			}
		}
		public TaskSend TaskSend
		{
			get { return this.m_TaskSend; }
			set
			{
				// Selecting TaskSend drops any other task child already held.
				ClearChoice(value == null ? "" : "TaskSend");
				if ( value == null ) m_TaskSend = null;
				else m_TaskSend = value;
			}
		}
		public TaskUser TaskUser
		{
			get { return this.m_TaskUser; }
			set
			{
				ClearChoice(value == null ? "" : "TaskUser");
				if ( value == null ) m_TaskUser = null;
				else m_TaskUser = value;
			}
		}
		public TaskApplication TaskApplication
		{
			get { return this.m_TaskApplication; }
			set
			{
				// As with the other children, this setter stores the given reference rather than a
				// copy.
				ClearChoice(value == null ? "" : "TaskApplication");
				if ( value == null ) m_TaskApplication = null;
				else m_TaskApplication = value;
			}
		}
		/// <summary>
		/// Read-only; it changes only through the child setters and ClearChoice.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get { return this._validElement; }
		}
		public AttributeCol AnyAttributes
		{
			get { return this._anyAttributes; } 
		}
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		
		/// <summary>
		/// Returns the Choice-group description, which the base class uses in place of SubFlow's
		/// Sequence one.
		/// </summary>
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
	}
	// End of class Task
}
