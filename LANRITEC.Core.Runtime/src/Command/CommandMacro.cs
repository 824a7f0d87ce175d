using System.Collections.Generic;

namespace LANRITEC.Core.Runtime.Command
{
	/// <summary>
	/// A command made of commands, executed in order and undone in reverse order as one step.
	/// When a command fails, the ones already executed are undone and the macro fails.
	/// </summary>
	public class CommandMacro : CommandBase
	{
		protected readonly List<ICommand> commands = new List<ICommand>();

		public CommandMacro(string name) : base(name)
		{
		}

		/// <summary>The number of commands in the macro.</summary>
		public int Count
		{
			get { return commands.Count; }
		}

		public void AddCommand(ICommand command)
		{
			if (command != null)
				commands.Add(command);
		}

		public override bool Execute()
		{
			for (int i = 0; i < commands.Count; i++)
			{
				if (!commands[i].Execute())
				{
					for (int j = i - 1; j >= 0; j--)
						commands[j].Unexecute();
					return false;
				}
			}
			return base.Execute();
		}

		public override bool Unexecute()
		{
			for (int i = commands.Count - 1; i >= 0; i--)
				commands[i].Unexecute();
			return base.Unexecute();
		}

		/// <summary>The macro can be undone when all its commands can.</summary>
		public override bool IsUndoable
		{
			get
			{
				foreach (ICommand command in commands)
					if (!command.IsUndoable)
						return false;
				return base.IsUndoable;
			}
			set { base.IsUndoable = value; }
		}
	}
}
