/*
 * Provides a default command whose Do runs Execute, logs any exception instead of throwing it, and
 * pushes the command onto the shared undo stack when Execute succeeded and the command is
 * undoable. Execute and Unexecute keep the IsUndone flag in step, so overrides take over that
 * flag.
 */
using System;

namespace LANRITEC.Core.Runtime.Command
{

/// <summary>
/// A base class for commands that are not necessarily undoable.
/// </summary>
	public class CommandBase : ICommand
	{
        private string name = "";
        private bool isUndone = false;
        /// <summary>
        /// Undoable by default, so Do pushes every successful command unless this is cleared.
        /// </summary>
        private bool isUndoable = true;

        public CommandBase(string name)
        {
            this.name = name;
        }

        public virtual bool IsUndone
        {
            get { return isUndone; }
            set { isUndone = value; }
        }

        public virtual bool Do()
        {
            // Stays false if Execute throws, so a failed command returns false and is never
            // pushed.
            bool hasExecuted = false;
            try
            {
                hasExecuted = Execute();
            }
            catch (Exception e)
            {
                Platform.Log(new Status(
                    StatusSeverities.OK, "LANRITEC.Core.Runtime",
                    1,
                    RuntimePlugin.Message.Format("Command.DoError", Name), e));
            }
            if (hasExecuted && IsUndoable)
            {
                UndoStackUtility.Instance.Push(this);
            }
            return hasExecuted;
        }

        public virtual bool Execute()
        {
            IsUndone = false;
            return true;
        }

        public virtual bool Unexecute()
        {
            // The base only flips the flag and reports success; subclasses supply the actual
            // reversal.
            IsUndone = true;
            return true;
        }

        public virtual bool IsUndoable
        {
            get { return isUndoable; }
            set { isUndoable = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        public override string ToString()
        {
            return Name;
        }
	}
}
