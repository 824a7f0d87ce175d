using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Categories;
using LANRITEC.GUI;
using LANRITEC.GUI.Editors;
using LANRITEC.Metrics;
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LiquidTechnologies.LtXmlLib5;


namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Summary description for XPDLtransitionsHelper.
	/// </summary>
	public class TransitionsHelper
	{
		public TransitionsHelper()
		{
		}

		#region to XPDL

		#endregion

		#region To BP

		/// <summary>
		/// Gets the type of the flow condition.
		/// </summary>
		/// <param name="transition">The transition.</param>
		/// <param name="IsExceptionFlow"> </param>
		/// <returns></returns>
		protected static BPD_SequenceFlow.FlowCondition GetFlowCondition(Transition transition, ref bool IsExceptionFlow)
		{
			// Reset first so a caller's stale true never leaks through when the transition has no
			// condition.
			IsExceptionFlow = false;
			BPD_SequenceFlow.FlowCondition retCondition = BPD_SequenceFlow.FlowCondition.None;
			// A transition without a Condition element maps to NONE and is never an exception
			// flow.
			if (transition.Condition != null) // handle default transition flows...
			{
				switch (transition.Condition.Type)
				{
				// OTHERWISE and DEFAULTEXCEPTION both become CONDITIONAL; on export CONDITIONAL
				// turns back into OTHERWISE or DEFAULTEXCEPTION depending on the exception flag.
				case Condition_Type.OTHERWISE:
					retCondition = BPD_SequenceFlow.FlowCondition.Default;
					break;
				case Condition_Type.CONDITION:
					retCondition = BPD_SequenceFlow.FlowCondition.Expression;
					break;
				// A plain EXCEPTION becomes an Expression exception flow, as CONDITION becomes an
				// Expression flow; export writes it back as EXCEPTION.
				case Condition_Type.EXCEPTION:
					retCondition = BPD_SequenceFlow.FlowCondition.Expression;
					IsExceptionFlow = true;
					break;
				case Condition_Type.DEFAULTEXCEPTION:
					retCondition = BPD_SequenceFlow.FlowCondition.Default;
					IsExceptionFlow = true;
					break;
				default: retCondition = BPD_SequenceFlow.FlowCondition.None;
					break;
				}
			}
			return retCondition;
		}

		/// <summary>
		/// To BPs the specified transition.
		/// </summary>
		/// <param name="transition">The transition.</param>
		public static void ToBPMN(Transition transition)
		{
			// Both ends must resolve to model objects already imported; if either is missing or
			// not a BPD_Base, the transition is silently dropped and no flow or id entry is made.
			BPD_Base bpFrom = IDHelper.ReverseCanon(transition.From) as BPD_Base;
			BPD_Base bpTo = IDHelper.ReverseCanon(transition.To_) as BPD_Base;

			if (bpFrom != null && bpTo != null) // one-to-one connection. No splits, etc.
			{
				{
					BPD_SequenceFlow seqFlow = null;
					BPTreeTransactionBase createFlowCommand = null;

					bool IsExceptionFlow = false;
					BPD_SequenceFlow.FlowCondition conditionType = GetFlowCondition(transition, ref IsExceptionFlow);

					{
						// now do it
						if (Preferences.ImportExternalIDs == true)
						{
							// With external ids on, the transition's own id is passed to the
							// create command; otherwise the command picks its own id.
							createFlowCommand = IsExceptionFlow ?
								(BPTreeTransactionBase)new BPD_CreateExceptionFlowTransaction("XPDL exception flow",
								bpFrom.Tree as BPMNTree, bpFrom, "",
								bpTo, bpFrom.ParentDiagram, transition.Id)
								:
								new BPD_CreateSequenceFlowTransaction("XPDL sequence flow",
								bpFrom.Tree as BPMNTree, bpFrom, "",
								bpFrom, bpTo,
								bpFrom.ParentDiagram, transition.Id);
						}
						else
						{
							createFlowCommand = IsExceptionFlow ?
								(BPTreeTransactionBase)new BPD_CreateExceptionFlowTransaction("XPDL exception flow",
								bpFrom.Tree as BPMNTree, bpFrom, "",
								bpTo, bpFrom.ParentDiagram)
								:
								new BPD_CreateSequenceFlowTransaction("XPDL sequence flow",
								bpFrom.Tree as BPMNTree, bpFrom, "",
								bpFrom, bpTo,
								bpFrom.ParentDiagram);
						}
						// The command runs before any property is set, so name, condition and
						// quantity are applied to the created flow afterwards.
						createFlowCommand.Do();

						// If creation failed no id is stored, so later lookups of this transition
						// id will not resolve.
						if (createFlowCommand.TargetObject != null)
						{
							// get seq flow
							if (IsExceptionFlow)
								seqFlow = (createFlowCommand as BPD_CreateExceptionFlowTransaction).
									SequenceFlow; // exception flows contain their own(different) sequence flows
							else
								seqFlow = createFlowCommand.TargetObject as BPD_SequenceFlow;

							// Falls back to the transition id so the flow always gets a non-empty
							// name.
							if (transition.IsValidName)
								seqFlow.Name = transition.Name;
							else
								seqFlow.Name = transition.Id;

							// get/build condition expression/condition
							seqFlow.ConditionType = conditionType;
							// Only CONDITIONAL flows keep imported expression text; EXPRESSION
							// flows keep none, matching export which writes empty text for them.
							if (seqFlow.ConditionType == BPD_SequenceFlow.FlowCondition.Default) 
							{
								// Condition is known non-null here because CONDITIONAL only comes
								// from a present Condition element.
								if (transition.Condition.Expression != null) 
								{
									seqFlow.ConditionExpression.Expression = transition.Condition.Expression.Text;							
								}
							}

							// description
							if (transition.Description != null)
							{
								seqFlow.Description = transition.Description.Text;
							}

							// how many
							if (transition.IsValidQuantity)
							{
								seqFlow.Quantity = transition.Quantity;
							}

							// store id of transition
							IDHelper.Add(transition.Id, seqFlow);
						}
					}
				}
			}
		}

		/// <summary>
		/// To BPs the compensation association.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="assoc">The assoc.</param>
		public static void ToBPMNCompensationAssociation(BPD_Diagram diagram, Associations_Group assoc)
		{
			foreach (DictionaryEntry de in DoLater.ToDo)
			{
				// resolve activity passed due to compensating activity
				if (de.Value is Activity)
				{
					Activity activ = de.Value as Activity;
					// must have associated relationship
					if (activ.Activity_Choice != null
						&& activ.Activity_Choice.event_ != null
						&& activ.Activity_Choice.event_.IntermediateEvent != null
						&& activ.Activity_Choice.event_.IntermediateEvent.ResultCompensation != null)
					{
						// cast source/target objects in association
						BPD_Activity compensatedActivity =
							IDHelper.ReverseCanon(activ.Activity_Choice.event_.IntermediateEvent.ResultCompensation.ActivityId)
							as BPD_Activity;
						// Either cast may yield null if the id resolves to something other than an
						// activity.
						BPD_Activity compensationActivity = 
							IDHelper.ReverseCanon(assoc.Association.Target)
							as BPD_Activity;			
			
						// Only the pending activity whose id matches the association source is
						// consumed; others stay queued for later associations.
						if (assoc.Association.Source == activ.Id)
						{
							BPD_CreateCompensationAssociationTransaction createAssocCommand;

							if (Preferences.ImportExternalIDs == true)
							{
								createAssocCommand = new BPD_CreateCompensationAssociationTransaction(
									"Compensation association",
									diagram.Tree as BPMNTree, compensatedActivity, activ.Name,
									compensationActivity,
									diagram, assoc.Association.Id);				                        					        
							}
							else
							{
								createAssocCommand = new BPD_CreateCompensationAssociationTransaction(
									"Compensation association",
									diagram.Tree as BPMNTree, compensatedActivity, activ.Name,
									compensationActivity,
									diagram);
							}
							createAssocCommand.Do();

							if (createAssocCommand.TargetObject is BPD_Association)
							{
								// track in the diagram
								BPD_Association newAssoc = createAssocCommand.TargetObject as BPD_Association;

								if (assoc.Association.IsValidName)
									newAssoc.Name = assoc.Association.Name;
								else
									newAssoc.Name = assoc.Association.Id;

								// store the id
								IDHelper.Add(assoc.Association.Id, newAssoc);

								// direction
								switch (assoc.Association.AssociationDirection)
								{
								case Association_AssociationDirection.None:			
									newAssoc.Direction = BPD_Association.AssociationDirection.None;
									break;
								case Association_AssociationDirection.Both:			
									newAssoc.Direction = BPD_Association.AssociationDirection.Both;
									break;
								case Association_AssociationDirection.From:			
									// From and To are swapped between the two models; keep this
									// crossing in step with the other association mapping.
									newAssoc.Direction = BPD_Association.AssociationDirection.To;
									break;
								case Association_AssociationDirection.To_:			
									newAssoc.Direction = BPD_Association.AssociationDirection.From;
									break;
								}
							}

							// The activity was added as both key and value, so removing by the
							// activity removes its entry.
							DoLater.ToDo.Remove(activ);

							break;

						}// end of if (assoc.Association.Source == activ.Id)
					}// end of if (activ.Activity_Choice != null ...
				}
			}
		}

		/// <summary>
		/// To BP associations.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="package">The package.</param>
		public static void ToBPMNAssociations(BPD_Diagram diagram,  Package package)
		{
			// A package without an Associations element has nothing to import.
			if (package.Associations == null)
				return;

			foreach (Associations_Group assoc in package.Associations.Associations_Group)
			{
				if (assoc.Association != null)
				{
					BPD_Base tobp = IDHelper.ReverseCanon(assoc.Association.Target) as BPD_Base;
					BPD_Base frombp = IDHelper.ReverseCanon(assoc.Association.Source) as BPD_Base;

					// An unresolved source is taken to be a compensation association whose source
					// is a queued activity; the target may still be null on the normal path.
					if (frombp != null)
					{
						BPD_CreateAssociationTransaction createAssocCommand; 

						if (Preferences.ImportExternalIDs == true)
						{
							createAssocCommand = new BPD_CreateAssociationTransaction(
								"create association",
								diagram.Tree as BPMNTree, frombp, "",
								frombp, tobp,
								diagram, assoc.Association.Id);				                        					        
						}
						else
						{
							createAssocCommand = new BPD_CreateAssociationTransaction(
								"create association",
								diagram.Tree as BPMNTree, frombp, "",
								frombp, tobp,
								diagram);
						}
						createAssocCommand.Do();

						if (createAssocCommand.TargetObject is BPD_Association)
						{
							// track in the diagram
							BPD_Association newAssoc = createAssocCommand.TargetObject as BPD_Association;

							if (assoc.Association.IsValidName)
								newAssoc.Name = assoc.Association.Name;
							else
								newAssoc.Name = assoc.Association.Id;

							// store the id
							IDHelper.Add(assoc.Association.Id, newAssoc);

							// direction
							switch (assoc.Association.AssociationDirection)
							{
							case Association_AssociationDirection.None:			
								newAssoc.Direction = BPD_Association.AssociationDirection.None;
								break;
							case Association_AssociationDirection.Both:			
								newAssoc.Direction = BPD_Association.AssociationDirection.Both;
								break;
							case Association_AssociationDirection.From:			
								// Same From/To swap as in ToBPMNCompensationAssociation.
								newAssoc.Direction = BPD_Association.AssociationDirection.To;
								break;
							case Association_AssociationDirection.To_:			
								newAssoc.Direction = BPD_Association.AssociationDirection.From;
								break;
							}
						}

					}
					else
						ToBPMNCompensationAssociation(diagram, assoc);
				}
			}
		}

		#endregion

        #region enumerate state

        /// <summary>
        /// Collects the children.
        /// </summary>
        /// <param name="theParent">The parent.</param>
        /// <param name="children">The children.</param>
        /// <param name="recursive">if set to <c>true</c> [recursive].</param>
        private static void CollectChildren ( BPObject theParent, ArrayList children, bool recursive )
        {
            // Children are visited depth first and each parent is added after its descendants, so
            // the list is post-order and ends with the root.
            foreach ( DictionaryEntry de in theParent.Children )
            {
                BPObject o = (BPObject)de.Value;

                if ( o == null )
                {
                    continue;
                }

                if ( recursive )
                    CollectChildren ( o, children, recursive );
            }
            // collect the parent only after we've done all the children
            children.Add ( theParent );
        }

        /// <summary>
        /// Enumerates the specified proc set.
        /// </summary>
        /// <param name="proc">The proc set.</param>
        /// <param name="bp">The subprocess to enumerate.</param>
        static public void Enumerate ( ActivitySet proc, BPD_SubProcess bp )
        {
            // enumerate all sequence flows for the subprocess

            if ( bp.EnclosingPool != null )
            {
                ArrayList children = new ArrayList ();
                CollectChildren ( bp, children, true );

                // CollectChildren always adds the root, so the count is at least one here.
                if ( children.Count == 0 ) // nothing in the subprocess yet - nothing to do
                    return;

                if ( proc.Transitions == null )
                    proc.Transitions = new Transitions ();

                // go through objects within the pool looking for 'transitions'
                foreach ( BPObject o in children )
                {
                    if ( o is BPD_SequenceFlow )
                    {
                        // DoneThis is shared across the whole export, so a flow already written
                        // for one process or subprocess is skipped everywhere else.
                        if ( DoneThis.Thing ( o ) ) continue;

                        DoneThis.Add ( o );

                        BPD_SequenceFlow flow = o as BPD_SequenceFlow;
                        Transition trans = proc.Transitions.Transition.Add ();
                        // new xpdl element with the relevant info.

                        // start setting up the transition
                        trans.Name = flow.Name;
                        trans.Id = IDHelper.Id ( flow );

                        // figure out conditions / exceptions etc.
                        switch ( flow.ConditionType )
                        {
                            case BPD_SequenceFlow.FlowCondition.None:
                                // Errors without conditions = Default Exception flows - no conditions
                                if ( flow.IsExceptionFlow )
                                {
                                    trans.Condition = new XPDL.WfMC.Liquid.xpdl.Condition();
                                    trans.Condition.Type = Condition_Type.DEFAULTEXCEPTION;
                                    trans.Condition.Expression = new ExpressionType ();
                                    // Default exception flows still get an empty Expression
                                    // element.
                                    trans.Condition.Expression.Text = "";
                                }

                                // default flows are no conditions?
                                break;

                            case BPD_SequenceFlow.FlowCondition.Default:
                                //BPMN conditional is our 'otherwise'
                                trans.Condition = new XPDL.WfMC.Liquid.xpdl.Condition();
                                if ( flow.IsExceptionFlow )
                                    trans.Condition.Type = Condition_Type.DEFAULTEXCEPTION;
                                else
                                    trans.Condition.Type = Condition_Type.OTHERWISE;
								trans.Condition.Expression = new ExpressionType();
								// Null expression leaves the element with no text rather than
								// failing.
								if ( flow.ConditionExpression.Expression != null )
									trans.Condition.Expression.Text = flow.ConditionExpression.Expression;
                                break;

                            case BPD_SequenceFlow.FlowCondition.Expression:
                                // non error cases without expressions(type we have) = ??? (probaly data from the old expression editor)
                                trans.Condition = new XPDL.WfMC.Liquid.xpdl.Condition();
                                if ( flow.IsExceptionFlow )
                                    trans.Condition.Type = Condition_Type.EXCEPTION;
                                else
                                    trans.Condition.Type = Condition_Type.CONDITION;
                                trans.Condition.Expression = new ExpressionType ();
                                trans.Condition.Expression.Text = "";
                                break;
                        }

                        // Exception flows start from their trigger, not from the source object.
                        if ( flow.IsExceptionFlow )
                            trans.From = IDHelper.Id ( flow.TriggerSource );
                        else
                            trans.From = IDHelper.Id ( flow.SourceObject );
                        trans.To_ = IDHelper.Id ( flow.TargetObject );

                        // Unlike the process overload, description and quantity are not written
                        // for subprocess transitions.
                        NodeGraphicsHelper.Graphics ( trans, flow );
                    }
                }
            }
        }

        /// <summary>
        /// Enumerates the specified proc.
        /// </summary>
        /// <param name="proc">The proc.</param>
        /// <param name="bp">The process to enumerate.</param>
        static public void Enumerate ( WorkflowProcess proc, BPD_Process bp )
        {
            // enumerate all sequence flows for the process

            if ( bp.EnclosingPool != null )
            {
                ArrayList children = new ArrayList ();
                // Collects from the pool, so every flow drawn in the pool is seen, including those
                // nested in subprocesses.
                CollectChildren ( bp.EnclosingPool, children, true );

                if ( children.Count == 0 ) // nothing in the process yet - nothing to do
                    return;

                if ( proc.Transitions == null )
                    proc.Transitions = new Transitions ();

                // go through objects within the pool looking for 'transitions'
                foreach ( BPObject o in children )
                {
                    if ( o is BPD_SequenceFlow )
                    {
                        // BPMN uses the same Sequenceflow for process and sub-process. Stop it being enumerated twice (we'll do it when we get to the subproc)
                        if ( ( o as BPD_SequenceFlow ).GrandParent is BPD_SubProcess )
                            continue;
                        if ( DoneThis.Thing ( o ) ) continue;

                        DoneThis.Add ( o );

                        BPD_SequenceFlow flow = o as BPD_SequenceFlow;
                        Transition trans = proc.Transitions.Transition.Add ();
                        // new xpdl element with the relevant info.

                        // start setting up the transition
                        trans.Name = flow.Name;
                        trans.Id = IDHelper.Id ( flow );

                        // figure out conditions / exceptions etc.
                        switch ( flow.ConditionType )
                        {
                            case BPD_SequenceFlow.FlowCondition.None:
                                // Errors without conditions = Default Exception flows - no conditions
                                if ( flow.IsExceptionFlow )
                                {
                                    trans.Condition = new XPDL.WfMC.Liquid.xpdl.Condition();
                                    trans.Condition.Type = Condition_Type.DEFAULTEXCEPTION;
                                    trans.Condition.Expression = new ExpressionType ();
                                    trans.Condition.Expression.Text = "";
                                }

                                // default flows are no conditions?
                                break;

                            case BPD_SequenceFlow.FlowCondition.Default:
                                //BPMN conditional is our 'otherwise'. May be 'default exception flow as well
                                trans.Condition = new XPDL.WfMC.Liquid.xpdl.Condition();
                                if ( flow.IsExceptionFlow )
                                    trans.Condition.Type = Condition_Type.DEFAULTEXCEPTION;
                                else
                                    trans.Condition.Type = Condition_Type.OTHERWISE;
								trans.Condition.Expression = new ExpressionType();
								if ( flow.ConditionExpression.Expression != null )
									trans.Condition.Expression.Text = flow.ConditionExpression.Expression;
                                break;

                            case BPD_SequenceFlow.FlowCondition.Expression:
                                // non error cases without expressions(type we have) = ??? (probaly data from the old expression editor)
                                trans.Condition = new XPDL.WfMC.Liquid.xpdl.Condition();
                                if ( flow.IsExceptionFlow )
                                    trans.Condition.Type = Condition_Type.EXCEPTION;
                                else
                                    trans.Condition.Type = Condition_Type.CONDITION;
                                trans.Condition.Expression = new ExpressionType ();
                                trans.Condition.Expression.Text = "";
                                break;
                        }

                        if ( flow.IsExceptionFlow )
                            trans.From = IDHelper.Id ( flow.TriggerSource );
                        else
                            trans.From = IDHelper.Id ( flow.SourceObject );
                        trans.To_ = IDHelper.Id ( flow.TargetObject );

						// see if there is a description
						if (flow.Description != null && flow.Description.Length > 0)
						{
							trans.Description = new Description();
							trans.Description.Text = flow.Description;
						}

						// Quantity
						trans.Quantity = flow.Quantity;

					}
                }
            }
        }
        #endregion enumerate state
    }
}
