/*
 * Models an XML element in the XPDL 2.0 alpha namespace with Trigger and Implementation
 * attributes, a collection for attributes from other namespaces, and at most one of five trigger
 * child elements. The static constructor builds reflection-based tables that tie each element and
 * attribute name to a property of this class, and the ClassInfo, ClassElementInfo and
 * ClassAttributeInfo overrides hand those tables to the base class. Both constructors run Init to
 * set defaults. Each trigger setter goes through ClearChoice, which keeps the five trigger fields
 * and the selected-element name in step. Clone copies that whole state, including the chosen
 * trigger.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
	/// <summary>
	/// class for element StartEvent
	/// </summary>
	public class StartEvent : XmlCommonBase
	{
		// Fields
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Trigger m_Trigger;

		/// <summary>
		/// Paired with m_IsValidImplementation: while that flag is false, the Implementation getter
		/// throws instead of returning this value.
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Implementation m_Implementation;

		protected bool m_IsValidImplementation;

		/// <summary>
		/// When these are set through the properties, at most one of the five trigger fields is
		/// non-null, because every setter calls ClearChoice first.
		/// </summary>
		protected TriggerResultMessage m_TriggerResultMessage;

		protected TriggerTimer m_TriggerTimer;

		protected TriggerRule m_TriggerRule;

		protected TriggerResultLink m_TriggerResultLink;

		protected TriggerMultiple m_TriggerMultiple;

		/// <summary>
		/// Holds the name of the trigger child that was last set through a property, or "" when
		/// none is set.
		/// </summary>
		protected string _validElement;

		/// <summary>
		/// Receives attributes matched by the "##other" wildcard, meaning attributes from
		/// namespaces other than the target one.
		/// </summary>
		protected AttributeCol _anyAttributes;

		/// <summary>
		/// These static tables are built once and shared by every instance.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo;

		private static ElementInfo[] ms_elementInfo;

		private static AttributeInfo[] ms_attributeInfo;

		static StartEvent() 
		{
			// Choice group: at most one trigger child is expected, and the ClearChoice calls in
			// the setters enforce that.
			ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "StartEvent", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			// Each of the five entries binds an element name to a property by name through
			// reflection. Type.GetProperty returns null for a name it cannot find, so renaming a
			// property without updating the string here breaks the binding.
			ElementInfo[] ai = new ElementInfo[5];
			ai[0] =  new ElementInfoChoiceClsOpt("TriggerResultMessage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(StartEvent).GetProperty("TriggerResultMessage"), XmlObjectBase.XmlElementType.Element, typeof(TriggerResultMessage));
			ai[1] =  new ElementInfoChoiceClsOpt("TriggerTimer", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(StartEvent).GetProperty("TriggerTimer"), XmlObjectBase.XmlElementType.Element, typeof(TriggerTimer));
			ai[2] =  new ElementInfoChoiceClsOpt("TriggerRule", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(StartEvent).GetProperty("TriggerRule"), XmlObjectBase.XmlElementType.Element, typeof(TriggerRule));
			ai[3] =  new ElementInfoChoiceClsOpt("TriggerResultLink", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(StartEvent).GetProperty("TriggerResultLink"), XmlObjectBase.XmlElementType.Element, typeof(TriggerResultLink));
			ai[4] =  new ElementInfoChoiceClsOpt("TriggerMultiple", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(StartEvent).GetProperty("TriggerMultiple"), XmlObjectBase.XmlElementType.Element, typeof(TriggerMultiple));
			ms_elementInfo = ai;
			// There are three attribute entries: the two enum attributes and the wildcard.
			AttributeInfo[] d = new AttributeInfo[3];
			// Trigger has no validity flag, so it is always present and defaults to None.
			d[0] = new AttributeInfoEnum("Trigger", "", typeof(StartEvent).GetProperty("Trigger"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("StartEvent_TriggerFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("StartEvent_TriggerToString"), null);
			// The default for Implementation is WebService after Collapse whitespace handling.
			d[1] = new AttributeInfoEnum("Implementation", "", typeof(StartEvent).GetProperty("Implementation"), typeof(StartEvent).GetProperty("IsValidImplementation"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("StartEvent_ImplementationFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("StartEvent_ImplementationToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "WebService"));
			// Unlike the Trigger entry, this one maps to AnyAttributes instead of a single value.
			d[2] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(StartEvent).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
			ms_attributeInfo = d;
		}

		public StartEvent()
		{
			Init();
		}

		public StartEvent(string elementName)
		{
			Init();
			// Init has already set _elementName to "StartEvent", so this assignment must come
			// after Init for the caller's name to survive.
			this._elementName = elementName;
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Trigger = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Trigger.None;
			this.m_Implementation = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Implementation.WebService;
			// Implementation starts valid because it has a default value, unlike Split.Type.
			this.m_IsValidImplementation = true;
			this.m_TriggerResultMessage = null;
			this.m_TriggerTimer = null;
			this.m_TriggerRule = null;
			this.m_TriggerResultLink = null;
			this.m_TriggerMultiple = null;
			// Each instance gets its own collection, so instances never share foreign attributes.
			this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			this._elementName = "StartEvent";
			this._validElement = "";
		}

		/// <summary>
		/// Nulls every trigger child and records which one is selected; an empty name means none is
		/// selected.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			this.m_TriggerResultMessage = null;
			this.m_TriggerTimer = null;
			this.m_TriggerRule = null;
			this.m_TriggerResultLink = null;
			this.m_TriggerMultiple = null;
			// Nulling all five fields first and then storing one is what keeps at most one trigger
			// set.
			this._validElement = selectedElement;
		}

		/// <summary>
		/// Deep copy: each trigger child that is set is cloned, and the selected-element name and
		/// attributes are copied, so the copy keeps the same choice.
		/// </summary>
		public override object Clone()
		{
			// Passing _elementName preserves a custom element name. The initializer then
			// overwrites the defaults that Init set.
			StartEvent startEvent = new StartEvent(this._elementName)
			{
				m_Trigger = this.m_Trigger,
				m_Implementation = this.m_Implementation,
				m_IsValidImplementation = this.m_IsValidImplementation,
				m_TriggerResultMessage = null,
				m_TriggerTimer = null,
				m_TriggerRule = null,
				m_TriggerResultLink = null,
				m_TriggerMultiple = null,
				_validElement = this._validElement,
				_anyAttributes = (AttributeCol)this._anyAttributes.Clone()
			};
			// Each trigger that is set is replaced in the copy by the result of its own Clone
			// instead of sharing the same reference. In practice only one branch runs, because
			// only one trigger is set.
			if (this.m_TriggerResultMessage != null)
			{
				startEvent.m_TriggerResultMessage = (TriggerResultMessage)this.m_TriggerResultMessage.Clone();
			}
			if (this.m_TriggerTimer != null)
			{
				startEvent.m_TriggerTimer = (TriggerTimer)this.m_TriggerTimer.Clone();
			}
			if (this.m_TriggerRule != null)
			{
				startEvent.m_TriggerRule = (TriggerRule)this.m_TriggerRule.Clone();
			}
			if (this.m_TriggerResultLink != null)
			{
				startEvent.m_TriggerResultLink = (TriggerResultLink)this.m_TriggerResultLink.Clone();
			}
			if (this.m_TriggerMultiple != null)
			{
				startEvent.m_TriggerMultiple = (TriggerMultiple)this.m_TriggerMultiple.Clone();
			}
			return startEvent;
		}

		// Properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Trigger Trigger
		{
			get
			{
				return this.m_Trigger;
			}
			set
			{
				// The setter does no checking and has no validity flag, so any enum value is
				// stored as given.
				this.m_Trigger = value;
			}
		}

		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Implementation Implementation
		{
			get
			{
				// For example, after IsValidImplementation is set to false, reading Implementation
				// throws LtInvalidStateException until a value is assigned or the flag is set back
				// to true.
				if (!this.m_IsValidImplementation)
				{
					throw new LtInvalidStateException("The Property Implementation is not valid. Set ImplementationValid = true");
				}
				return this.m_Implementation;
			}
			set
			{
				this.m_Implementation = value;
				// Assigning a value always makes the property valid again.
				this.m_IsValidImplementation = true;
			}
		}

		public bool IsValidImplementation
		{
			get
			{
				return this.m_IsValidImplementation;
			}
			set
			{
				// Setting the flag to its current value does nothing. For example, setting true
				// while it is already true keeps the stored Implementation.
				if (value != this.m_IsValidImplementation)
				{
					// Any change resets to WebService; turning validity back on yields WebService,
					// not the earlier value.
					this.Implementation = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Implementation.WebService;
					// This must come after the assignment above, because the Implementation setter
					// forces the flag to true. Trace for setting false: the flag starts true,
					// Implementation becomes WebService and the flag is true, then this line makes
					// the flag false.
					this.m_IsValidImplementation = value;
				}
			}
		}

		public TriggerResultMessage TriggerResultMessage
		{
			get
			{
				return this.m_TriggerResultMessage;
			}
			set
			{
				// Setting one trigger discards every other trigger; setting null clears all of
				// them, not only this one.
				this.ClearChoice(value == null ? "" : "TriggerResultMessage");
				if (value != null)
				{
					this.m_TriggerResultMessage = value;
					return;
				}
				this.m_TriggerResultMessage = null;
			}
		}

		public TriggerTimer TriggerTimer
		{
			get
			{
				return this.m_TriggerTimer;
			}
			set
			{
				// This follows the same pattern as TriggerResultMessage. Setting TriggerTimer
				// while TriggerRule is set leaves TriggerRule null and ChoiceSelectedElement equal
				// to "TriggerTimer".
				this.ClearChoice(value == null ? "" : "TriggerTimer");
				if (value != null)
				{
					this.m_TriggerTimer = value;
					return;
				}
				this.m_TriggerTimer = null;
			}
		}

		public TriggerRule TriggerRule
		{
			get
			{
				return this.m_TriggerRule;
			}
			set
			{
				// Setting this trigger clears any other trigger, and setting null clears all five.
				this.ClearChoice(value == null ? "" : "TriggerRule");
				if (value != null)
				{
					this.m_TriggerRule = value;
					return;
				}
				this.m_TriggerRule = null;
			}
		}

		public TriggerResultLink TriggerResultLink
		{
			get
			{
				return this.m_TriggerResultLink;
			}
			set
			{
				// Setting this trigger clears any other trigger, and setting null clears all five.
				this.ClearChoice(value == null ? "" : "TriggerResultLink");
				if (value != null)
				{
					this.m_TriggerResultLink = value;
					return;
				}
				this.m_TriggerResultLink = null;
			}
		}

		public TriggerMultiple TriggerMultiple
		{
			get
			{
				return this.m_TriggerMultiple;
			}
			set
			{
				// TriggerMultiple is just one of the five alternatives, so setting it also
				// discards any other trigger.
				this.ClearChoice(value == null ? "" : "TriggerMultiple");
				if (value != null)
				{
					this.m_TriggerMultiple = value;
					return;
				}
				this.m_TriggerMultiple = null;
			}
		}

		/// <summary>
		/// Name of the trigger child last set, or empty when none is set.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return this._validElement;
			}
		}

		public AttributeCol AnyAttributes
		{
			get
			{
				// There is no setter, so callers change foreign attributes by editing the returned
				// collection, which Init created.
				return this._anyAttributes;
			}
		}

		public override string Namespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		/// <summary>
		/// Returns the static table, which is the same object for every instance.
		/// </summary>
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Methods
		public override XmlObjectBase GetBase() 
		{
			return this;
		}
	}
}
