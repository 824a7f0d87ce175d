using System;
using System.Windows.Forms;
using System.Xml;
using LANRITEC.GUI;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Runtime;
using MenuItem = System.Windows.Forms.MenuItem;
using View = LANRITEC.GUI.View;

namespace LANRITEC.Lua.Views
{
    /// <summary>
    /// Console View specifically for Lua.
    /// </summary>
    class TextBoxEx : TextBox
    {

        public TextBoxEx()
            : base()
        {
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Only Control combinations go through normal command-key handling.
            // Every other key returns false, so the text box receives it as input instead of it
            // being taken as a shortcut.
            if((((int)keyData) & (int)Keys.Control) > 0)
                return base.ProcessCmdKey(ref msg, keyData);
            return false;// Do not stop the character from being entered into the control.
        }
    }


    /// <summary>
    /// Output view for scripts. The last constructed console is reachable through the static
    /// TheView.
    /// </summary>
    public class LuaConsole : View
	{

        public delegate void AppendTextDelegate(string text);

        public static LuaConsole instance = null;

		private TextBoxEx textControl=null;


		public LuaConsole()
		{
			textControl = new TextBoxEx();
			textControl.Multiline = true;
			textControl.Font = new System.Drawing.Font("Courier New", 9, System.Drawing.GraphicsUnit.Point);
			textControl.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			textControl.BackColor = System.Drawing.Color.Black;
			textControl.ForeColor = System.Drawing.Color.White;

            // Each new console replaces the static instance, so TheView returns the most recent
            // one, or null before any is created.
            instance = this;
		}

        public static LuaConsole TheView => instance;

        public override Control Control => textControl;

        public override void Init(IViewSite viewSite, XmlElement memento)
		{
			base.Init(viewSite, memento);
		}

		public override void SaveState(XmlElement memento)
		{
			base.SaveState(memento);
		}

        public override void InitializeUIComponents()
        {
            base.InitializeUIComponents();
        }

        public void WriteLine(string text)
        {
            AppendText(text + Environment.NewLine);
        }

        public void Write(string text)
        {
            AppendText(text);
        }

        private void AppendText(string text)
        {
            // Output may come from a non-UI thread. BeginInvoke queues the append on the control's
            // thread without blocking the caller.
            if (textControl.InvokeRequired)
            {
                textControl.BeginInvoke(new AppendTextDelegate(textControl.AppendText), new object[] {text});                
            }
            else
            {
                textControl.AppendText(text);
            }
        }

	}
}
