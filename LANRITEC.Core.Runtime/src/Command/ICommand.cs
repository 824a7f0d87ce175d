namespace LANRITEC.Core.Runtime.Command
{
	/// <summary>
	/// An undoable command. <see cref="Do"/> executes it and, when it worked and can be undone,
	/// puts it on the undo stack (<see cref="UndoStackUtility"/>).
	/// </summary>
	public interface ICommand
	{
		string Name { get; }
		bool IsUndone { get; }
		bool IsUndoable { get; }
		bool Do();
		bool Execute();
		bool Unexecute();
	}

	/// <summary>
	/// Chooses the commands of the undo stack an undo, redo or clear applies to (for example
	/// those of the active editor).
	/// </summary>
	public interface ICommandFilter
	{
		bool Accept(ICommand command);
	}
}
