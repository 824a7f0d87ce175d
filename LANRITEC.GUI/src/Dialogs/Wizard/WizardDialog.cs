using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Dialogs.Wizard
{
	/// <summary>
	/// Messages the wizard sends its current page.
	/// </summary>
	public enum DialogMessage
	{
		Activated,
		LoadContents,
		NextPressed,
		BackPressed,
		Finish,
		WizardNext,
		WizardFinished
	}

	/// <summary>
	/// A page of a wizard. The page keeps its data in the wizard's state object; the wizard asks
	/// it through <see cref="ProcessDialogMessage"/> before moving on (false stops the move).
	/// </summary>
	public class AbstractWizardPage : UserControl
	{
		private string title = string.Empty;
		private string description = string.Empty;
		private string pageId;
		private string nextPageId;
		private bool isNextEnabled = true;
		private bool isFinished;
		private WizardDialog wizard;

		public AbstractWizardPage()
		{
		}

		public virtual string Title
		{
			get { return title; }
			set { title = value; }
		}

		public virtual string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// The id of the page (its dialog id in the manifest).
		/// </summary>
		public virtual string PageId
		{
			get { return pageId; }
			set { pageId = value; }
		}

		/// <summary>
		/// The id of the page that Next leads to; null for the following page.
		/// </summary>
		public virtual string NextPageId
		{
			get { return nextPageId; }
			set { nextPageId = value; }
		}

		public virtual bool IsNextEnabled
		{
			get { return isNextEnabled; }
			set
			{
				isNextEnabled = value;
				if (wizard != null)
					wizard.UpdateButtons();
			}
		}

		/// <summary>
		/// Whether the page's work is complete, so the wizard may finish.
		/// </summary>
		public virtual bool IsFinished
		{
			get { return isFinished; }
			set
			{
				isFinished = value;
				if (wizard != null)
					wizard.UpdateButtons();
			}
		}

		public WizardDialog Wizard
		{
			get { return wizard; }
			internal set { wizard = value; }
		}

		/// <summary>
		/// The state shared by all pages of the wizard.
		/// </summary>
		public SessionPropertiesHolder StateObject
		{
			get { return wizard == null ? null : wizard.StateObject; }
		}

		/// <summary>
		/// Handles a message of the wizard; false keeps the wizard on this page.
		/// </summary>
		public virtual bool ProcessDialogMessage(DialogMessage message)
		{
			switch (message)
			{
				case DialogMessage.LoadContents:
					return LoadContents();
				case DialogMessage.NextPressed:
				case DialogMessage.Finish:
					return SaveContents();
				default:
					return true;
			}
		}

		/// <summary>
		/// Writes the page's input into the state object.
		/// </summary>
		public virtual bool SaveContents()
		{
			return true;
		}

		/// <summary>
		/// Fills the page from the state object.
		/// </summary>
		public virtual bool LoadContents()
		{
			return true;
		}
	}

	/// <summary>
	/// Leads the user through pages: header with the page's title and description, the page,
	/// and Back, Next, Finish and Cancel.
	/// </summary>
	public class WizardDialog : Form
	{
		private ArrayList pages = new ArrayList();
		private Stack history = new Stack();
		private int current = -1;
		private SessionPropertiesHolder stateObject;
		private WizardHeader header;
		private Panel pagePanel;
		private Button backButton, nextButton, finishButton, cancelButton;
		private Font headerFont = new Font(FontFamily.GenericSansSerif, 8.25f);
		private Font headerTitleFont = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold);

		public WizardDialog(ArrayList wizardPages, SessionPropertiesHolder stateObject)
		{
			this.stateObject = stateObject != null ? stateObject : new SessionPropertiesHolder();
			Text = "Wizard";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(520, 420);

			header = new WizardHeader();
			header.Dock = DockStyle.Top;
			header.Height = 64;
			pagePanel = new Panel();
			pagePanel.SetBounds(0, 64, 520, 310);
			pagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			backButton = MakeButton("< Back", 184, new EventHandler(Back_Click));
			nextButton = MakeButton("Next >", 268, new EventHandler(Next_Click));
			finishButton = MakeButton("Finish", 352, new EventHandler(Finish_Click));
			cancelButton = MakeButton("Cancel", 436, null);
			cancelButton.DialogResult = DialogResult.Cancel;
			CancelButton = cancelButton;
			Controls.Add(pagePanel);
			Controls.Add(header);

			foreach (AbstractWizardPage page in wizardPages)
			{
				page.Wizard = this;
				page.Dock = DockStyle.Fill;
				pages.Add(page);
			}
			if (pages.Count > 0)
				ShowPage(0);
		}

		private Button MakeButton(string text, int left, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(left, 386, 75, 24);
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			if (click != null)
				button.Click += click;
			Controls.Add(button);
			return button;
		}

		/// <summary>
		/// A wizard for the pages of the registered wizard.
		/// </summary>
		public static WizardDialog CreateWizard(IWizardDescriptor descriptor, SessionPropertiesHolder stateObject)
		{
			ArrayList pages = new ArrayList();
			foreach (IWizardPageDescriptor pageDesc in descriptor.WizardPages)
			{
				AbstractWizardPage page = pageDesc.CreateDialog() as AbstractWizardPage;
				if (page == null)
				{
					GUIPlugin.Log("Wizard page is not an AbstractWizardPage: " + pageDesc.Identifier);
					continue;
				}
				page.PageId = pageDesc.Identifier;
				pages.Add(page);
			}
			WizardDialog dialog = new WizardDialog(pages, stateObject);
			dialog.Text = descriptor.Name;
			return dialog;
		}

		/// <summary>
		/// A wizard for the registered wizard with the id.
		/// </summary>
		public static WizardDialog CreateWizard(string wizardId)
		{
			return CreateWizard(wizardId, null);
		}

		public static WizardDialog CreateWizard(string wizardId, SessionPropertiesHolder stateObject)
		{
			IWizardDescriptor descriptor = GUIPlugin.Instance.GetWizardRegistry().Find(wizardId);
			if (descriptor == null)
				throw new CoreException(new Status(StatusSeverities.Error, GUIPlugin.Identifier, 0, "No wizard with id: " + wizardId, null));
			return CreateWizard(descriptor, stateObject);
		}

		/// <summary>
		/// A wizard for the given pages.
		/// </summary>
		public static WizardDialog CreateWizard(ArrayList pages, SessionPropertiesHolder stateObject)
		{
			return new WizardDialog(pages, stateObject);
		}

		public static WizardDialog CreateWizard(IWizardDescriptor descriptor)
		{
			return CreateWizard(descriptor, null);
		}

		#region Properties

		public SessionPropertiesHolder StateObject
		{
			get { return stateObject; }
		}

		public AbstractWizardPage CurrentPage
		{
			get { return current < 0 ? null : (AbstractWizardPage)pages[current]; }
		}

		public AbstractWizardPage[] WizardPages
		{
			get { return (AbstractWizardPage[])pages.ToArray(typeof(AbstractWizardPage)); }
		}

		public Font HeaderFont
		{
			get { return headerFont; }
			set { headerFont = value; }
		}

		public Font HeaderTitleFont
		{
			get { return headerTitleFont; }
			set { headerTitleFont = value; }
		}

		#endregion

		#region Navigation

		private void ShowPage(int index)
		{
			pagePanel.Controls.Clear();
			current = index;
			AbstractWizardPage page = CurrentPage;
			pagePanel.Controls.Add(page);
			page.ProcessDialogMessage(DialogMessage.LoadContents);
			page.ProcessDialogMessage(DialogMessage.Activated);
			header.Invalidate();
			UpdateButtons();
		}

		private int IndexOf(string pageId)
		{
			for (int i = 0; i < pages.Count; i++)
			{
				if (((AbstractWizardPage)pages[i]).PageId == pageId)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Enables Back, Next and Finish for the current page.
		/// </summary>
		internal void UpdateButtons()
		{
			AbstractWizardPage page = CurrentPage;
			backButton.Enabled = history.Count > 0;
			bool hasNext = page != null && (page.NextPageId != null ? IndexOf(page.NextPageId) >= 0 : current < pages.Count - 1);
			nextButton.Enabled = page != null && page.IsNextEnabled && hasNext;
			finishButton.Enabled = page != null && page.IsFinished;
		}

		private void Next_Click(object sender, EventArgs e)
		{
			AbstractWizardPage page = CurrentPage;
			if (!page.ProcessDialogMessage(DialogMessage.NextPressed) || !page.ProcessDialogMessage(DialogMessage.WizardNext))
				return;
			int next = page.NextPageId != null ? IndexOf(page.NextPageId) : current + 1;
			if (next < 0 || next >= pages.Count)
				return;
			history.Push(current);
			ShowPage(next);
		}

		private void Back_Click(object sender, EventArgs e)
		{
			if (history.Count == 0 || !CurrentPage.ProcessDialogMessage(DialogMessage.BackPressed))
				return;
			ShowPage((int)history.Pop());
		}

		private void Finish_Click(object sender, EventArgs e)
		{
			AbstractWizardPage page = CurrentPage;
			if (!page.ProcessDialogMessage(DialogMessage.Finish))
				return;
			foreach (AbstractWizardPage p in pages)
				p.ProcessDialogMessage(DialogMessage.WizardFinished);
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion
	}
}
