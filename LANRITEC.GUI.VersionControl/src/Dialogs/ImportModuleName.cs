/*
 * Wizard page for choosing a CVS module. Each time the page is activated, it lists the repository
 * named by the wizard's state object, running a ListCommand inside a progress dialog, and shows
 * only the directory entries. Picking one fills the text box, and a non-empty typed name enables
 * Next. SaveContents writes the trimmed name, and its last path segment as the alias, into the
 * state object's connection. The repository listed last is remembered, so moving back and forth
 * lists again only when the connection changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Progress;

namespace LANRITEC.GUI.VersionControl.Dialogs
{
	/// <summary>
	/// Wizard page for the module to check out: the modules of the repository (listed when the
	/// page is shown) or a typed name. The module's name is also the alias the next page offers.
	/// </summary>
	public class ImportModuleName : AbstractWizardPage
	{
		private Label labelModules = new Label();
		private ListBox listModules = new ListBox();
		private Label labelModule = new Label();
		private TextBox textModule = new TextBox();
		/// <summary>
		/// CVS string of the repository whose modules are shown. Null means nothing has been listed
		/// yet or the last listing failed, so the next activation tries again.
		/// </summary>
		private string listedRepository = null;
		/// <summary>
		/// Filled by DoList; it starts empty, so the loop in ListModules never meets null.
		/// </summary>
		private ICvsEntry[] modules = new ICvsEntry[0];
		/// <summary>
		/// Result of the last listing, read once the progress dialog returns.
		/// </summary>
		private IStatus listStatus = Status.OK;

		public ImportModuleName()
		{
			// The size the controls are laid out for (the wizard stretches the page, anchored controls follow).
			Size = new Size(500, 300);
			Title = CvsGuiPlugin.Message.GetString("Dialogs.ImportModuleName.Title");
			Description = CvsGuiPlugin.Message.GetString("Dialogs.ImportModuleName.Description");
			labelModules.Text = CvsGuiPlugin.Message.GetString("Dialogs.ImportModuleName.Modules");
			labelModules.SetBounds(12, 12, 476, 16);
			listModules.SetBounds(12, 32, 476, 180);
			listModules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			labelModule.Text = CvsGuiPlugin.Message.GetString("Dialogs.ImportModuleName.Module");
			labelModule.SetBounds(12, 227, 110, 16);
			labelModule.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			textModule.SetBounds(128, 224, 360, 21);
			textModule.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.AddRange(new Control[] { labelModules, listModules, labelModule, textModule });
			listModules.SelectedIndexChanged += new EventHandler(Modules_SelectedIndexChanged);
			textModule.TextChanged += new EventHandler(Module_TextChanged);
			// Next stays off until a non-empty module name is typed or picked.
			IsNextEnabled = false;
		}

		public override bool ProcessDialogMessage(DialogMessage message)
		{
			// Every activation, including a return from a later page, checks the repository again.
			if (message == DialogMessage.Activated)
				ListModules();
			return base.ProcessDialogMessage(message);
		}

		/// <summary>
		/// Lists the modules of the wizard's repository, again only when it is another one.
		/// </summary>
		private void ListModules()
		{
			CvsConnectionString connection = CvsConnectionString.Create(StateObject);
			// Same repository as before: the current list is kept.
			if (connection.ToCvsString() == listedRepository)
				return;
			listedRepository = connection.ToCvsString();
			listModules.Items.Clear();
			ProgressMonitorDialog dialog = new CvsProgressDialog();
			dialog.Text = Title;
			// DoList runs under the progress dialog and stores its results in fields, which are
			// read once Run returns.
			dialog.Run(true, false, new RunnableWithProgressAdapter(new RunnableWithProgressDelegate(DoList)));
			if (!listStatus.IsOK)
			{
				// Forgetting the repository makes the next activation retry, instead of treating
				// the empty list as current.
				listedRepository = null;
				MessageBox.Show(this, CvsGuiPlugin.Message.Format("Message.Actions.All.ConnectionError", listStatus.Message), Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Only directory entries are offered as modules; plain files at the repository root
			// are skipped.
			foreach (ICvsEntry entry in modules)
				if (entry.IsDirectory)
					listModules.Items.Add(entry.Name);
		}

		private void DoList(IProgressMonitor monitor)
		{
			// A fresh connection is built from the state object, just as ListModules does.
			ListCommand command = new ListCommand(CvsConnectionString.Create(StateObject));
			listStatus = command.Execute(monitor);
			modules = command.Entries;
		}

		public override bool SaveContents()
		{
			CvsConnectionString connection = CvsConnectionString.FromSessionPropertiesHolder(StateObject);
			// Spaces and outer slashes are removed, so " /src/app/ " becomes "src/app".
			string module = textModule.Text.Trim().Trim('/');
			connection.ModuleName = module;
			// The alias is the last path segment: "src/app" gives "app". With no slash,
			// LastIndexOf returns -1 and the whole name stays.
			connection.ModuleAlias = module.Substring(module.LastIndexOf('/') + 1);
			return base.SaveContents();
		}

		private void Modules_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Copying the choice into the text box raises Module_TextChanged, which enables Next.
			if (listModules.SelectedItem != null)
				textModule.Text = listModules.SelectedItem.ToString();
		}

		private void Module_TextChanged(object sender, EventArgs e)
		{
			// Same trimming as SaveContents, so a name of only slashes or spaces, such as "//",
			// keeps Next disabled.
			IsNextEnabled = textModule.Text.Trim().Trim('/').Length > 0;
		}
	}
}
