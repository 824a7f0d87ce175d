/*
 * Base for action handlers that keeps the action and selection last handed in by Init or
 * SelectionChanged, leaves Run to subclasses, and drops both references on Dispose.
 */
using System;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Actions
{
	public abstract class ActionDelegate : IActionDelegate, IDisposable
	{
	    private IAction action = null;
	    private ISelection selection = null;
      
        protected ActionDelegate()
        {
        }
        
        public virtual IAction Action
        {
            get { return action; }
            set { action = value; }
        }

        public virtual ISelection Selection
        {
            get { return selection; }
            set { selection = value; }
        }

        #region IActionDelegate Members

        /// <summary>
        /// Both values go through the virtual properties, so subclass overrides of Action or
        /// Selection see each update.
        /// </summary>
        public virtual void SelectionChanged(IAction action, ISelection selection)
        {
            this.Action = action;
            
            Selection = selection;
           
        }

        public virtual void Init(IAction action)
        {
            this.Action = action;
        }

        public abstract void Run(IAction action);

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Writes the fields directly, bypassing property overrides; a second call does nothing
        /// further.
        /// </summary>
        public virtual void Dispose()
        {
            action = null;
            selection = null;
        }

        #endregion
    }
}
