/*
 * Echoes every raw output line of the CVS client into a multiline, monospaced text box. It
 * subscribes to the static Cvs.RawLine event when its UI is set up and unsubscribes when the text
 * box is disposed. AppendText moves writes coming from other threads onto the control's thread.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;

using LANRITEC.Core.VersionControl;

using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Resources;
#endregion

namespace LANRITEC.GUI.VersionControl.Views {
    public class CvsHistoryView : View {
        /// <summary>
        /// Each construction overwrites this field, so TheView returns the view created last.
        /// </summary>
        public static CvsHistoryView instance;

        private TextBox textControl = null;
        
        public CvsHistoryView() : base() {
            textControl = new TextBox();
            textControl.Multiline = true;
            textControl.Font = new Font("Courier New", 10);
            textControl.ScrollBars = ScrollBars.Both;

            instance = this;
        }

        public static CvsHistoryView TheView {
            get { return instance; }
        }

        public override Control Control {
            get { return textControl; }
        }

        public override void Init(IViewSite viewSite, XmlElement memento) {
            base.Init(viewSite, memento);
        }
        public override void SaveState(XmlElement memento) {
            base.SaveState(memento);
        }

        public override void InitializeUIComponents() {
            // Subscribes before the base setup so raw output is captured from the start. The
            // handler is removed again when the text control is disposed.
            Cvs.RawLine += new RawLineEventHandler(Cvs_RawLine);
            textControl.Disposed += new EventHandler(textControl_Disposed);
            base.InitializeUIComponents();
        }

        private void textControl_Disposed(object sender, EventArgs e) {
            // Removing a freshly created delegate works because delegate equality compares target
            // and method.
            Cvs.RawLine -= new RawLineEventHandler(Cvs_RawLine);
        }

        private void Cvs_RawLine(string line) {
            AppendText(line + Environment.NewLine);
        }

        private void Cvs_Done(bool aborted) {
            AppendText(Environment.NewLine);
        }

        public delegate void AppendTextDelegate(string text);

        /// <summary>
        /// From another thread, BeginInvoke queues the append on the control's thread and returns
        /// without waiting for it.
        /// </summary>
        public void AppendText(string text) {
            if (textControl.InvokeRequired) {
                textControl.BeginInvoke(new AppendTextDelegate(textControl.AppendText), text);
            }
            else {
                textControl.AppendText(text);
            }
        }
    }
}
