/*
 * Displays every raw line the CVS layer reports in a scrolling monospaced text box. The
 * constructor publishes the latest instance through TheView, InitializeUIComponents subscribes to
 * Cvs.RawLine, and the subscription is removed when the text box is disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.CvsCore;

namespace LANRITEC.GUI.VersionControl.Views {
	/// <summary>
	/// Summary description for CvsRawOutputView.
	/// </summary>
	public class CvsRawOutputView : View {
		public static CvsRawOutputView instance;
		private TextBoxEx textControl;

		public CvsRawOutputView() {
			textControl = new TextBoxEx();
			textControl.Multiline = true;
			textControl.Font = new Font("Courier New", 10, GraphicsUnit.Point);
			textControl.ScrollBars = ScrollBars.Both;
			instance = this;
		}

		public static CvsRawOutputView TheView {
			get {
				return instance;
			}
		}

		public override Control Control {
			get {
				return textControl;
			}
		}

		public override void Init(IViewSite viewSite, XmlElement memento) {
			base.Init(viewSite, memento);
		}

		public override void SaveState(XmlElement memento) {
			base.SaveState(memento);
		}

		public override void InitializeUIComponents() {
			Cvs.RawLine += new RawLineEventHandler(Cvs_RawLine);
			textControl.Disposed += new EventHandler(textControl_Disposed);
			base.InitializeUIComponents();
		}

		private void textControl_Disposed(object sender, EventArgs e) {
			// A newly created delegate still unsubscribes the handler, because delegates compare
			// equal when they share target and method.
			Cvs.RawLine -= new RawLineEventHandler(Cvs_RawLine);
		}

		private void Cvs_RawLine(string line) {
			AppendText(line + Environment.NewLine);
		}

		private void Cvs_Done(bool aborted) {
			AppendText(Environment.NewLine);
		}

		public delegate void AppendTextDelegate(string text);
		public void AppendText(string text) {
			// Calls from another thread are queued onto the control's thread with BeginInvoke,
			// which returns without waiting; calls on the UI thread append directly.
			if (textControl.InvokeRequired) {
				textControl.BeginInvoke(new AppendTextDelegate(textControl.AppendText), new object[] { text });
			} else {
				textControl.AppendText(text);
			}
		}
	}
}
