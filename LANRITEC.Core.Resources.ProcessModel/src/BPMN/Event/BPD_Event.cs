namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
	using System.Xml.Serialization;

	/*
	 * BPD_Objects.BPD_Event.cs
	 * 
	 * BPD_Class {BPD_Event}.
	 * 
	*/ 

	[Serializable()]
	public class BPD_Event : BPD_Base, IFlowObjectAttr
	{
		#region inner types, constants , etc.

		public enum EventKind{Start, Intermediate, End};


		/// <summary>
		/// Bit flags combined in Action; 3 means both catch and throw.
		/// </summary>
		public const int CAN_THROW = 1;
		public const int CAN_CATCH = 2;


		#endregion



		#region Attributes

		// instance variables

		private BPD_AssignmentCollection fAssignments = null;

		private BPD_GroupingCollection fLanes = null;

		/// <summary>
		/// Starts as catcher, matching the rule the Action setter enforces.
		/// </summary>
		private int eventActionMask = BPD_Event.CAN_CATCH;

        private bool isboundaryEvent = false;

		// associations

		#region BPD_Collection

		/// <summary>
		/// Decription: Reference to all Event Triggers
		/// </summary>
		protected ArrayList fTriggerArray = null;

		protected BPD_EventTrigger.BPD_Triggers fTrigger = BPD_EventTrigger.BPD_Triggers.None;



		#endregion



		#endregion

		#region Properties

		[Browsable(false)]
		public int Action
		{
			get{return this.eventActionMask;}

			set
			{
				// An event must keep at least one of catch or throw; a value with neither bit set,
				// such as 0, is stored as CAN_CATCH.
				this.eventActionMask = value;

				// catcher OR thrower - default is catcher
				if ( ((this.Action & BPD_Event.CAN_CATCH) == 0) && 
					 ((this.Action & BPD_Event.CAN_THROW) == 0))
					this.eventActionMask |= BPD_Event.CAN_CATCH;
			}
		}

		/// <summary>
		/// Decription: Attribute to turn catch on and off
		/// </summary>
		[XmlIgnore]
		public bool IsCatcher
		{
			get
			{
				return ((this.Action & BPD_Event.CAN_CATCH) > 0);
			}

			set
			{
				if (value == true)
                    this.Action |= BPD_Event.CAN_CATCH;
				else
					this.Action &= ~BPD_Event.CAN_CATCH;
			}
		}

		/// <summary>
		/// Decription: Attribute to turn throw on and off
		/// </summary>
		[XmlIgnore]
		public bool IsThrower
		{
			get
			{
				return ((this.Action & BPD_Event.CAN_THROW) > 0);
			}

			set
			{
				if (value == true)
					this.Action |= BPD_Event.CAN_THROW;
				else
					this.Action &= ~BPD_Event.CAN_THROW;
			}
		}

        /// <summary>
		/// Decription: Attribute marking the event as a boundary event
		/// </summary>
		[Browsable(false)]
		public bool IsBoundaryEvent
		{
			get
			{
                return this.isboundaryEvent;
			}

			set
			{
                isboundaryEvent = value;
			}
		}


	
		[Category("IFlowObjectAttr")]
		[Description("Assignments list")]
        [XmlIgnore]
		public BPD_AssignmentCollection Assignments
		{
			get
			{
				if (fAssignments == null)
					fAssignments = new BPD_AssignmentCollection();

				return fAssignments;
			}
		}

		[Category("IFlowObjectAttr")]
		[Browsable(false)]
		[Description("Pool")]
		
		[XmlIgnore]
		public BPD_Pool Pool
		{
			get
			{
				return this.EnclosingPool;
			}
		}


		[Category("IFlowObjectAttr")]
		[Description("Lanes collection")]
		
		[XmlIgnore]
		public BPD_GroupingCollection Lanes
		{
			get
			{
				if (fLanes == null)
					fLanes = new BPD_GroupingCollection();

				return fLanes;
			}
		}


		/// <summary>
		/// Decription: Event Triggers
		/// </summary>
		[Category("IEventObjectAttr")]
		[Description("Event triggers")]
		[Browsable(false)]
		[XmlIgnore]
		public ArrayList Triggers
		{
			get
			{
				if (fTriggerArray == null)
					fTriggerArray = new ArrayList();

				return fTriggerArray;
			}
		}


		/// <summary>
		/// Decription: Event Trigger
		/// </summary>
		[ReadOnly(true)]
		public BPD_EventTrigger.BPD_Triggers Trigger
		{
			get
			{
				// Worked out from Triggers on every read: none gives None, two or more give
				// Multiple, one gives that trigger's own kind.
				if (this.Triggers.Count < 1)
					this.fTrigger = BPD_EventTrigger.BPD_Triggers.None;
				else if (this.Triggers.Count > 1)
					this.fTrigger = BPD_EventTrigger.BPD_Triggers.Multiple;
				else
					this.fTrigger = ((BPD_EventTrigger) this.Triggers[0]).Trigger;


				return this.fTrigger;
			}

			// The setter does nothing because the value is always derived from Triggers; it exists
			// so the property can still be written back by XML serialization.
			set
			{;}

		}
		#endregion


		#region Operations	
			
		public BPD_Event() : base()
		{
		}

		/// <summary>
		/// Returns a new trigger that is not added to Triggers. TriggerExpression is read by
		/// trigger kind; Exception and Timer convert it and throw on a bad format. EtAl is read
		/// only for Timer, as the timer kind number.
		/// </summary>
		public BPD_EventTrigger CreateTrigger(BPD_EventTrigger.BPD_Triggers theTrigger,string TriggerExpression,string EtAl)
		{
			BPD_EventTrigger eventTrigger = new BPD_EventTrigger();
			eventTrigger.Trigger = theTrigger;

			switch(theTrigger)
			{
				case BPD_EventTrigger.BPD_Triggers.None:
					break;

				case BPD_EventTrigger.BPD_Triggers.Cancel:
					break;

				case BPD_EventTrigger.BPD_Triggers.Compensation:
					eventTrigger.Compensation = TriggerExpression;
					break;

				case BPD_EventTrigger.BPD_Triggers.Exception:
					eventTrigger.Exception = Convert.ToInt32(TriggerExpression);
					break;

				case BPD_EventTrigger.BPD_Triggers.Link:
					eventTrigger.Link = TriggerExpression;
					break;

				case BPD_EventTrigger.BPD_Triggers.Message:
					eventTrigger.Message = new BPD_Message();
					break;

				case BPD_EventTrigger.BPD_Triggers.Rule:
					eventTrigger.Rule = new BPD_Rule();
					break;

				case BPD_EventTrigger.BPD_Triggers.Terminate:
					break;

				case BPD_EventTrigger.BPD_Triggers.Timer:
					eventTrigger.TimeDate = Convert.ToDateTime(TriggerExpression);
					eventTrigger.EventTimer = (BPD_EventTrigger.BPD_EventTimer) Convert.ToInt32(EtAl);
					break;

				case BPD_EventTrigger.BPD_Triggers.Signal:
					eventTrigger.SignalRef = TriggerExpression;
					break;

				default:
					// A kind not listed here gives null, so callers must check the result.
					eventTrigger = null;
					break;
					
			}

			return eventTrigger;
		} // end CreateTrigger

		public override void OnClone(BPObject source, BPObject clone)
		{
			base.OnClone(source, clone);

			((BPD_Event) clone).fTriggerArray = new ArrayList();
			((BPD_Event) clone).fAssignments = new BPD_AssignmentCollection();    
		}


		/// <summary>
		/// AcceptMe(visitor)
		/// </summary>
		public override void Accept(BP_BaseVisitor visitor)
		{
			Accept(this, visitor);
		}

		/// <summary>
		/// Allowable parents
		/// </summary>
		public override System.Type[] AllowableParentTypes()
		{
			System.Type[] retTypes = {
								   typeof(BPD_SubProcess), 
								   typeof(BPD_Process),
								   typeof(BPD_Pool),
								   typeof(BPD_Swimlane)
							   };

			// A boundary event may also sit on a task; the other parent types are the same in both
			// lists.
			System.Type[] boundaryTypes = { typeof(BPD_Task), 
												typeof(BPD_SubProcess),
												typeof(BPD_Process),
												typeof(BPD_Pool),
												typeof(BPD_Swimlane)
											};

            return (this.IsBoundaryEvent ? boundaryTypes : retTypes); 
		} // end AllowableParentTypes


		/// <summary>
		/// Override {GetTargetLlst} to get a list target objects
		/// </summary>
		/// <returns></returns>
		public override ArrayList GetTargetList()
		{
			return (this.Tree as BPMNTree).GetTargetsOf(this);
		}


		/// <summary>
		/// Is moveable
		/// </summary>
		/// <returns></returns>
		public override bool IsMoveable()
		{
			return false;
		}


		public virtual void Copy(BPD_Event x, BPD_Event y)
		{
			base.Copy(x, y);
		}


		/// <summary>
		/// Is copyable
		/// </summary>
		/// <returns></returns>
		public override bool IsCopyable()
		{
			return false;
		}


		/// <summary>
		/// True if object accepts an object as a drop target
		/// </summary>
		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			// Could allow dragging Events from Task (but not at all user friendly)
			// only want to drag from Tree or Model
			return false;
		}//end OnCheckIsDropDestination

		/// <summary>
		/// OnCollect.
		/// </summary>
		public override void OnCollect()
		{
			// Adds only when the ID is not yet registered, so collecting twice is harmless.
			if ((this.Tree as BPMNTree).BPMN_Events[ID] == null)
				(this.Tree as BPMNTree).BPMN_Events.Add(ID, this);
		}


		/// <summary>
		/// OnUnCollect.
		/// </summary>
		public override void OnUnCollect()
		{
			(this.Tree as BPMNTree).BPMN_Events.Remove(ID);
		}



		/// <summary>
		///Move
		/// </summary>
		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{

			return base.Move(FromParentObject, ToParentObject);
			}

		/// <summary>
		/// Assigns an index to the node to retrieve the correct image from the image list
		/// </summary>
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.StartEvent;
		}

		#endregion

	} // end class BPD_Event
} // end namespace
