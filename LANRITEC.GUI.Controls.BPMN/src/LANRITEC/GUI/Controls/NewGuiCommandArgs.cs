/*
 * Carries a command's type, numeric id and selection array as event data; all three are set once
 * by the constructor and exposed through virtual read-only properties.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
namespace LANRITEC.GUI.Controls
{	
	public class NewGuiCommandArgs : System.EventArgs
	{
		private GuiCommandType commandType;
		private int commandId;
		private int[] commandSelection;
		public NewGuiCommandArgs(GuiCommandType cmdType, int cmdId, int[] commandSelection)
		{
			commandType = cmdType;
			commandId = cmdId;
			// Only the array reference is stored, so later changes the caller makes to its
			// elements show through CommandSelection.
			this.commandSelection = commandSelection;
		}
		public virtual GuiCommandType CommandType
		{
			get
			{
				return commandType;
			}
		}
		public virtual int CommandId
		{
			get
			{
				return commandId;
			}
		}
		public virtual int[] CommandSelection
		{
			get{ return commandSelection;}
		}
	}
}
