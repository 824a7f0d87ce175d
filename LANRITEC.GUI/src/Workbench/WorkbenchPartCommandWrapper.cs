using System;

using LANRITEC.Util;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// A command wrapper class that is part specific.
	/// If a command is wrapped in this manner, that part
	/// will be activated when "Do," "Undo," or "Redo" are triggered.
	/// </summary>
	public class WorkbenchPartCommandWrapper : CommandBase
	{
		CommandBase command;
		IWorkbenchPart part;

		/// <summary>
		/// Both arguments are asserted non-null at construction; members later use them without
		/// null checks.
		/// </summary>
		public WorkbenchPartCommandWrapper(IWorkbenchPart part, CommandBase command) 
			: base("")
		{
			this.part = part;
			Assert.IsNotNull(this.part);
			this.command = command;
			Assert.IsNotNull(command);
		}
		
		/// <summary>
		/// Gets the wrapped command.
		/// </summary>
		public virtual ICommand WrappedCommand
		{
			get { return command; }
		}

		/// <summary>
		/// Gets the part which owns this command.
		/// </summary>
		public virtual IWorkbenchPart OwnerPart
		{
			get { return part; }
		}

		/// <summary>
		/// Invoke the command.
		/// </summary>
		/// <returns>True if the command succeeded.</returns>
		public override bool Do()
		{
			bool ret = false;
			try
			{
				ret = Execute();
			}
			catch (Exception e)
			{
				GUIPlugin.Log(
					new Status(
				        StatusSeverities.ERROR,//severity 
				        "LANRITEC.GUI", //plugin id
				        0, //error code  
				        String.Format("Error while trying to execute command: {0}",
					        command.Name),//error message  
				        e //exception object  
				    ));
			}
			// Only a successful, undoable run is pushed, so a failed or thrown Execute leaves the
			// undo stack unchanged; an exception is logged and reported as false.
			if (ret && IsUndoable)
				UndoStackUtility.Instance.Push(this);
			return ret;
		}

		/// <summary>
		/// True if this command object has been undone.
		/// </summary>
		public override bool IsUndone
		{
			get
			{
				return command.IsUndone;
			}
			// Writes only the base flag, while the getter reads the wrapped command, so setting
			// this does not change what IsUndone returns.
			set
			{
				base.IsUndone = value;
			}
		}

		/// <summary>
		/// Return true if a command object is equal to this command.
		/// </summary>
		/// <param name="obj">The object to test against</param>
		/// <returns>True if the objects are equal</returns>
		public override bool Equals(object obj)
		{
			// Any other object is unequal unless it is a wrapper for the same part; an identical
			// reference still defers to the wrapped command's Equals.
			if (obj != this)
			{
				WorkbenchPartCommandWrapper wpc = obj as WorkbenchPartCommandWrapper;
				if (wpc == null || wpc.part != part)
					return false;
			}
			return command.Equals(((WorkbenchPartCommandWrapper)obj).command);
		}

		/// <summary>
		/// Returns the hashcode of the command.
		/// </summary>
		/// <returns>The hash code for the command</returns>
		public override int GetHashCode()
		{
			// Hashes the wrapped command alone, so wrappers of one command around different parts
			// share a hash code.
			return command.GetHashCode();
		}

		/// <summary>
		/// Get the command's name.
		/// </summary>
		/// <returns>Return the command's name</returns>
		public override string ToString()
		{
			return command.ToString();
		}

		#region ICommand Members

		/// <summary>
		/// Invoke the command's "undo" method.
		/// </summary>
		/// <returns></returns>
		public override bool Unexecute()
		{
			bool makeActive = true;

			// Editors are activated only when they are not already the active editor; any other
			// part is always activated before undoing.
			if (part is IEditor && part != null) 
			{
				IEditor activeEditor = DefaultWorkbench.Instance.WorkbenchLayout.ActiveEditor;
				if (activeEditor != null)
					makeActive = !activeEditor.Equals(part);
			}
			if (makeActive)
				DefaultWorkbench.Instance.WorkbenchLayout.Activate(part);

			return command.Unexecute();
		}

		/// <summary>
		/// Invoke the command's "do" method.
		/// </summary>
		/// <returns></returns>
		public override bool Execute()
		{
			bool makeActive = true;

			// Same activation rule as Unexecute, so the part is brought to the front before the
			// wrapped command changes anything.
			if (part is IEditor && part != null) 
			{
				IEditor activeEditor = DefaultWorkbench.Instance.WorkbenchLayout.ActiveEditor;
				if (activeEditor != null)
					makeActive = !activeEditor.Equals(part);
			}
			if (makeActive)
				DefaultWorkbench.Instance.WorkbenchLayout.Activate(part);

			return command.Execute();
		}

		/// <summary>
		/// Is this command undoable?
		/// </summary>
		/// <value>True if the command is undoable</value>
		public override bool IsUndoable
		{
			get
			{
				return command.IsUndoable;
			}
			set
			{
				command.IsUndoable = value;
			}
		}

		#endregion

		#region INameable Members

		/// <summary>
		/// Get/set the CommandWrapper's name.
		/// </summary>
		public override string Name
		{
			get
			{
				return command.Name;
			}
			set
			{
				command.Name = value;
			}
		}

		#endregion
	}
}
