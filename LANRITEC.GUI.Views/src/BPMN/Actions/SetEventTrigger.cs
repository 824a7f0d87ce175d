/*
 * Replaces the triggers of each selected BPD event with one new trigger of a fixed kind.
 * SetEventTriggerBase stores a trigger type and two expression strings when constructed, and Run
 * uses them for every event. For each one, it queues deletion of the existing triggers in a
 * CommandMacro, appends the creation, executes the result in the editor and selects the new
 * trigger. The nine subclasses only pick the type and, for Timer and Exception, the two
 * expressions.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;

#endregion

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Action for when user wants to set the trigger of the selected BPD events.
    /// </summary>
    public class SetEventTriggerBase : NewBPObjectBase
    {
        #region Constructors & Destructor

        /// <summary>
        /// Chains to the three-argument constructor with both expressions empty.
        /// </summary>
        public SetEventTriggerBase(BPD_EventTrigger.BPD_Triggers type):
            this(type, "","")
        {
        }

        public SetEventTriggerBase(BPD_EventTrigger.BPD_Triggers type, string expression1, string expression2)
            :base()
        {
            this.type = type;
            this.expression1 = expression1;
            this.expression2 = expression2;
        }

        /// <summary>
        /// The trigger kind and the two expressions below are fixed for the action instance and
        /// passed unchanged to every create transaction Run builds.
        /// </summary>
        protected LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger.BPD_Triggers type;
        protected string expression1;
        protected string expression2;

        #endregion

        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;
            // No structured selection means no change.
            if( selection == null )
                return;

            string commandName = ViewsPlugin.Plugin.GetResourceString(
                "Messages.NewEventTrigger");

            //Run over all the selected events ..
            IEnumerator selectionEnumerator = selection.Enumerator;
            // Unlike the New*Trigger actions, this walks the whole selection, not just the first
            // item.
            while (selectionEnumerator.MoveNext())
            {
                BPD_Event target = selectionEnumerator.Current as BPD_Event;
                // Items that are not BPD_Event are skipped, so a mixed selection only changes its
                // events.
                if (target == null)
                    continue;

                //Delete current triggers ..
                CommandMacro macro = null;
                // With no existing triggers, macro stays null and the create transaction runs
                // alone.
                if (target.Triggers.Count > 0)
                {
                    macro = new CommandMacro(commandName);
                    foreach (BPD_EventTrigger trigger in target.Triggers)
                    {
                        // Each existing trigger gets its own delete transaction, added in
                        // collection order ahead of the create. An event with two triggers yields
                        // a macro of delete, delete, create.
                        macro.AddCommand(new BPD_DeleteEventTriggerTransaction(
                        commandName,
                        trigger.Tree as BPMNTree,
                        trigger,
                        ((trigger as BPD_Object)).ParentDiagram));
                    }
                }

                BPD_CreateEventTriggerTransaction createEventTriggerTransaction =
                    new BPD_CreateEventTriggerTransaction(
                    commandName,
                    target.Tree as BPMNTree,
                    target,
                    "Trigger ",
                    type, 
                    expression1, 
                    expression2,
                    (target as BPD_Object).ParentDiagram);

                if( macro != null )
                    macro.AddCommand(createEventTriggerTransaction);

                // Chooses the macro when one was built and otherwise the bare create transaction;
                // the cast gives both branches of the conditional the same type.
                LANRITEC.Core.Runtime.Command.CommandBase done =
                    (macro != null) ? macro : (LANRITEC.Core.Runtime.Command.CommandBase)createEventTriggerTransaction;

                // Each event is executed as its own command, so selecting three events issues
                // three separate commands.
                ExecuteInEditor(target,done);

                if (createEventTriggerTransaction.TargetObject != null)
                {
                    // Called once for each event whose create transaction reports a created
                    // object.
                    SelectInNavigator(createEventTriggerTransaction.TargetObject.Parent, createEventTriggerTransaction.TargetObject, true);
                }
            }
        }
    }

    public class SetEventMessageTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        public SetEventMessageTrigger()
            :base(BPD_EventTrigger.BPD_Triggers.Message)
        {
        }

        #endregion
    }

    public class SetEventTimerTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        /// <summary>
        /// DateTime.Now is evaluated when this action object is constructed, not when Run is
        /// called, so every run of the same instance uses that one timestamp.
        /// </summary>
        public SetEventTimerTrigger() :
            base(BPD_EventTrigger.BPD_Triggers.Timer, DateTime.Now.ToString(), "1")
        {
        }

        #endregion
    }

    public class SetEventTerminateTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        public SetEventTerminateTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Terminate)
        {
        }

        #endregion
    }

    public class SetEventLinkTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        public SetEventLinkTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Link)
        {
        }

        #endregion
    }

    public class SetEventCompensationTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        public SetEventCompensationTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Compensation)
        {
        }

        #endregion
    }

    public class SetEventCancelTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        public SetEventCancelTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Cancel)
        {
        }

        #endregion
    }

    public class SetEventExceptionTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        /// <summary>
        /// Passes the same expression pair as NewExceptionTrigger.
        /// </summary>
        public SetEventExceptionTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Exception, "666", "0")
        {
        }

        #endregion
    }

    public class SetEventRuleTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        public SetEventRuleTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Rule)
        {
        }

        #endregion
    }

    public class SetEventSignalTrigger : SetEventTriggerBase
    {
        #region Constructors & Destructor

        /// <summary>
        /// Uses the empty-expression constructor, like the Message, Terminate, Link, Compensation,
        /// Cancel and Rule actions.
        /// </summary>
        public SetEventSignalTrigger() : 
            base(BPD_EventTrigger.BPD_Triggers.Signal)
        {
        }

        #endregion
    }
}
