/*
 * Eight actions, one per trigger kind (Message, Timer, Terminate, Link, Compensation, Cancel,
 * Exception, Rule), each add a single trigger to the first selected item. Every Run follows the
 * same path: take the IStructuredSelection and keep its first item if it is a BPD_Base. It then
 * builds a BPD_CreateEventTriggerTransaction with a fixed trigger type and two expression strings,
 * executes it through ExecuteInEditor and selects the created trigger in the navigator. The
 * classes differ only in the trigger type and the two expression values passed to the transaction.
 */
#region Using directives

using System;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;

#endregion

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{

    #region Using directives

    using System.Collections;

    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
    #endregion

    /// <summary>
    /// Action for when user wants to add a new message trigger to a BPD Event object.
    /// </summary>
    public class NewMessageTrigger : NewBPObjectBase
    {
        /// <summary>
        /// Adds a Message trigger with both expression strings empty.
        /// </summary>
        public override void Run(IAction action)
        {
            // A missing or non-structured selection ends Run without effect.
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    // Only the first selected item is used even when several are selected; if it
                    // is not a BPObject, target stays null and nothing happens.
                    target = selections[0] as BPObject;
                }

                // This test admits any BPD_Base, not only events.
                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // target as BPD_Event yields null for a BPD_Base that is not a BPD_Event, and
                    // that null is what the transaction receives. "Trigger " with its trailing
                    // space is the fourth argument, followed by the trigger type and two empty
                    // expressions.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Message,
                        "",                        
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        // The transaction goes to ExecuteInEditor together with the target instead
                        // of being run through Do.
                        ExecuteInEditor( target, createPropertyTransaction );

                        // TargetObject is checked after execution, so no selection change happens
                        // when the transaction produced no object.
                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }

                    
                    
                }
            }
        }
    }

    /// <summary>
    /// Adds a Timer trigger whose first expression is the current local time and whose second
    /// expression is "1".
    /// </summary>
    public class NewTimerTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            // Same guard as the other trigger actions: no structured selection means no change.
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    target = selections[0] as BPObject;
                }

                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    // Every trigger action here uses the same resource key, so they all share one
                    // command name.
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // DateTime.Now is read on every Run and formatted by ToString with the current
                    // culture. For example, two runs a minute apart give two triggers whose first
                    // expressions differ by that minute.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Timer,
                        DateTime.Now.ToString(),                        
                        "1",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        // Executed in the editor with the target, as in the other trigger actions.
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Adds a Terminate trigger; apart from the trigger type it matches NewMessageTrigger, with
    /// both expressions empty.
    /// </summary>
    public class NewTerminateTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    // Items after the first are ignored.
                    target = selections[0] as BPObject;
                }

                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // The first argument to ParentDiagram's owner cast is already known to be a
                    // BPD_Base, but it must also be a BPD_Object for ParentDiagram to be read.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Terminate,
                        "",                        
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            // Selects the new trigger with its parent passed first, as in the
                            // other trigger actions.
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Adds a Link trigger with both expressions empty.
    /// </summary>
    public class NewLinkTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    target = selections[0] as BPObject;
                }

                // A first item that is not a BPD_Base is left unchanged.
                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // Only the trigger type differs from the Message and Terminate variants.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Link,
                        "",                        
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            // Runs only when the transaction reports a created object.
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Adds a Compensation trigger with both expressions empty.
    /// </summary>
    public class NewCompensationTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    // A non-BPObject first item makes the cast give null, so the check below stops
                    // the run.
                    target = selections[0] as BPObject;
                }

                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // Tree is cast with as, so a tree that is not a BPMNTree is passed as null.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Compensation,
                        "",                        
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        // Execution happens before the created object is looked up below.
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Adds a Cancel trigger with both expressions empty.
    /// </summary>
    public class NewCancelTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    target = selections[0] as BPObject;
                }

                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // Same argument order as the other trigger actions: name, tree, event,
                    // "Trigger ", type, two expressions, diagram.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Cancel,
                        "",                        
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        // The target is given to ExecuteInEditor along with the transaction.
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Adds an Exception trigger with the expressions "666" and "0", the same pair
    /// SetEventExceptionTrigger passes.
    /// </summary>
    public class NewExceptionTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    target = selections[0] as BPObject;
                }

                // Only BPD_Base targets reach the transaction; anything else leaves the model
                // unchanged.
                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // The two fixed strings are passed as given; only this action and the Timer
                    // action supply non-empty expressions.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Exception,
                        "666",                        
                        "0",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            // Selection follows only when TargetObject is set.
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }


                }
            }
        }
    }
    /// <summary>
    /// Adds a Rule trigger with both expressions empty.
    /// </summary>
    public class NewRuleTrigger : NewBPObjectBase
    {
        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selections = selection.ToArrayList();
                BPObject target = null;

                if (selections.Count > 0)
                {
                    target = selections[0] as BPObject;
                }

                // The check requires BPD_Base, while the transaction receives the target as a
                // BPD_Event.
                if (target != null &&
                    target is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base)
                {
                    string commandName = ViewsPlugin.Plugin.GetResourceString(
                        "Messages.NewEventTrigger");
                    // Only the trigger type distinguishes this from the Message action.
                    BPD_CreateEventTriggerTransaction createPropertyTransaction = new BPD_CreateEventTriggerTransaction(
                        commandName,
                        target.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree,
                        target as BPD_Event,                        
                        "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.Rule,
                        "",                        
                        "",
                        ((target as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object).ParentDiagram);

                    if( createPropertyTransaction != null )
                    {
                        // Executed through the editor, after which TargetObject is consulted.
                        ExecuteInEditor( target, createPropertyTransaction );

                        if (createPropertyTransaction.TargetObject!=null)
                        {
                            SelectInNavigator(createPropertyTransaction.TargetObject.Parent, createPropertyTransaction.TargetObject, true);
                        }
                    }
                }
            }
        }
    }
}
