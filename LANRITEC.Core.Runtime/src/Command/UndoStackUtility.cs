using System;
using System.Collections.Generic;

namespace LANRITEC.Core.Runtime.Command
{
	/// <summary>
	/// The undo and redo stacks of the program. Undo and redo take the most recent command the
	/// filter accepts; a new command clears the redo stack.
	/// </summary>
	public sealed class UndoStackUtility
	{
		private static readonly UndoStackUtility instance = new UndoStackUtility();

		private readonly List<ICommand> undoStack = new List<ICommand>();
		private readonly List<ICommand> redoStack = new List<ICommand>();

		public event EventHandler ActionUndone;
		public event EventHandler ActionRedone;
		public event EventHandler CanUndoChanged;
		public event EventHandler CanRedoChanged;

		private UndoStackUtility()
		{
		}

		public static UndoStackUtility Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Puts an executed command on the undo stack and clears the redo stack.
		/// </summary>
		public void Push(ICommand command)
		{
			if (command == null)
				return;
			lock (this)
			{
				undoStack.Add(command);
				redoStack.Clear();
			}
			Raise(CanUndoChanged);
			Raise(CanRedoChanged);
		}

		private static int FindLast(List<ICommand> stack, ICommandFilter filter)
		{
			for (int i = stack.Count - 1; i >= 0; i--)
				if (filter == null || filter.Accept(stack[i]))
					return i;
			return -1;
		}

		public bool CanUndo(ICommandFilter filter)
		{
			lock (this)
				return FindLast(undoStack, filter) >= 0;
		}

		public bool CanRedo(ICommandFilter filter)
		{
			lock (this)
				return FindLast(redoStack, filter) >= 0;
		}

		/// <summary>
		/// Undoes the most recent command the filter accepts and moves it to the redo stack.
		/// </summary>
		public void Undo(ICommandFilter filter)
		{
			if (Move(undoStack, redoStack, filter, false))
				Raise(ActionUndone);
		}

		/// <summary>
		/// Executes again the most recent undone command the filter accepts.
		/// </summary>
		public void Redo(ICommandFilter filter)
		{
			if (Move(redoStack, undoStack, filter, true))
				Raise(ActionRedone);
		}

		private bool Move(List<ICommand> from, List<ICommand> to, ICommandFilter filter, bool redo)
		{
			ICommand command;
			lock (this)
			{
				int index = FindLast(from, filter);
				if (index < 0)
					return false;
				command = from[index];
				from.RemoveAt(index);
			}
			bool done = redo ? command.Execute() : command.Unexecute();
			if (done)
				lock (this)
					to.Add(command);
			Raise(CanUndoChanged);
			Raise(CanRedoChanged);
			return done;
		}

		/// <summary>
		/// Removes the commands the filter accepts from both stacks.
		/// </summary>
		public void ClearAll(ICommandFilter filter)
		{
			lock (this)
			{
				undoStack.RemoveAll(delegate(ICommand c) { return filter == null || filter.Accept(c); });
				redoStack.RemoveAll(delegate(ICommand c) { return filter == null || filter.Accept(c); });
			}
			Raise(CanUndoChanged);
			Raise(CanRedoChanged);
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
