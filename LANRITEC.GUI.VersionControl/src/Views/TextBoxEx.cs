/*
 * A text box that passes only Control-key combinations to command-key processing; other keys
 * return false and stay ordinary input.
 */
using System.Windows.Forms;

using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.VersionControl.Views
{
	internal class TextBoxEx : System.Windows.Forms.TextBox
	{
		public TextBoxEx() : base()
		{}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if ((keyData & Keys.Control) > 0)
				return base.ProcessCmdKey(ref msg, keyData);
			else
				return false;
		}
	}

	
}
