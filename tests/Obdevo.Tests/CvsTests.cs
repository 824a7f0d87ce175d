/*
 * Runs the version-control tests against a CVS pserver on the loopback address. Each public fact
 * creates a disposable CvsScenario and calls the body of the same name. Disposal deletes the
 * projects the scenario registered, disposes its server and removes its temporary root folder.
 * Most bodies start from ShareAndCheckOut, which imports a project as module Alpha and checks it
 * out again as Beta, so each side of a commit, update or merge can play against the other. GUI
 * cases open the workbench and answer modal forms through a callback. The parser cases feed canned
 * client lines through an in-memory reader and use no server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.VersionControl.CvsCore;
using LANRITEC.Core.VersionControl.Diff;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.GUI.Descriptors;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.VersionControl;
using LANRITEC.GUI.VersionControl.Dialogs;
using LANRITEC.GUI.VersionControl.Dialogs.Diff;
using LANRITEC.GUI.VersionControl.Util;
using LANRITEC.GUI.VersionControl.Views;
using System.Windows.Forms;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// Version control (LANRITEC.Core.VersionControl, LANRITEC.GUI.VersionControl) with Debian's cvs client against a pserver the test serves on
	/// 127.0.0.1 (CvsServer): share, check out, commit, update with its conflicts, log, the model
	/// merge, the repository view, the decorator and the trial; the parser on the client's lines.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class CvsTests
	{
		// The bodies are in CvsScenario: xunit reflects this public class before the plug-in
		// assemblies can be resolved, so it names no plug-in type.
		[Fact]
		public void ShareThenCheckOutGivesTheProjectsFiles() { using (CvsScenario s = new CvsScenario()) s.ShareThenCheckOutGivesTheProjectsFiles(); }

		[Fact]
		public void CommitThenUpdateBringsTheChangeAndLogListsRevisions() { using (CvsScenario s = new CvsScenario()) s.CommitThenUpdateBringsTheChangeAndLogListsRevisions(); }

		[Fact]
		public void UpdateOfATextChangedOnBothSidesReportsTheConflict() { using (CvsScenario s = new CvsScenario()) s.UpdateOfATextChangedOnBothSidesReportsTheConflict(); }

		[Fact]
		public void MergeWritesTheItemsTakenFromTheRepository() { using (CvsScenario s = new CvsScenario()) s.MergeWritesTheItemsTakenFromTheRepository(); }

		/// <summary>
		/// Static body with no scenario: the wizard needs neither a server nor a project, so
		/// nothing has to be disposed.
		/// </summary>
		[Fact]
		public void ShareWizardFinishesOnlyWithAModuleName() { CvsScenario.ShareWizardFinishesOnlyWithAModuleName(); }

		[Fact]
		public void UpdateOfAFileWithAModelMergeShowsTheMergedModel() { using (CvsScenario s = new CvsScenario()) s.UpdateOfAFileWithAModelMergeShowsTheMergedModel(); }

		[Fact]
		public void RepositoryViewListsTheModuleFoldersFirstWithoutItsProjectFile() { using (CvsScenario s = new CvsScenario()) s.RepositoryViewListsTheModuleFoldersFirstWithoutItsProjectFile(); }

		[Fact]
		public void DecoratorShowsTheRevisionAndTheState() { using (CvsScenario s = new CvsScenario()) s.DecoratorShowsTheRevisionAndTheState(); }

		[Fact]
		public void TreeShowsTheStateOverlayOnTheSelectedProject() { using (CvsScenario s = new CvsScenario()) s.TreeShowsTheStateOverlayOnTheSelectedProject(); }

		[Fact]
		public void ActionsOnAProjectNotSharedSaySo() { using (CvsScenario s = new CvsScenario()) s.ActionsOnAProjectNotSharedSaySo(); }

		[Fact]
		public void MainMenuShareIsOnForASelectedProjectOnly() { using (CvsScenario s = new CvsScenario()) s.MainMenuShareIsOnForASelectedProjectOnly(); }

		[Fact]
		public void TrialLetsTheActionsRunForSmallProjectsOnly() { using (CvsScenario s = new CvsScenario()) s.TrialLetsTheActionsRunForSmallProjectsOnly(); }

		[Fact]
		public void WrongPasswordGivesAnErrorStatus() { using (CvsScenario s = new CvsScenario()) s.WrongPasswordGivesAnErrorStatus(); }

		/// <summary>
		/// The parser cases run on fixed text only, so they call static bodies without creating a
		/// scenario.
		/// </summary>
		[Fact]
		public void ParserReadsUpdateAndCommitLines() { CvsScenario.ParserReadsUpdateAndCommitLines(); }

		[Fact]
		public void ParserReadsListingsAndLogs() { CvsScenario.ParserReadsListingsAndLogs(); }
	}

	/// <summary>
	/// Holds one test's state: a unique temporary root, its own CvsServer instance, and the
	/// projects to remove from the workspace afterwards.
	/// </summary>
	internal sealed class CvsScenario : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits without dashes, so each scenario gets a fresh folder
		/// and leftovers from other runs cannot collide with it.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-cvs-" + Guid.NewGuid().ToString("N"));
		readonly CvsServer server = new CvsServer();
		/// <summary>
		/// Filled by Project; a test that deletes a project itself must take it out of this list,
		/// or Dispose would try to delete it a second time.
		/// </summary>
		readonly List<IProject> projects = new List<IProject>();

		public CvsScenario()
		{
			// Failing here stops a test early when either plug-in did not load, before any server
			// or workspace work starts.
			Assert.IsType<CvsCorePlugin>(Platform.GetPlugin(CvsCorePlugin.Identifier));
			Assert.IsType<CvsGuiPlugin>(Platform.GetPlugin(CvsGuiPlugin.Identifier));
		}

		public void Dispose()
		{
			// Projects leave the workspace before the server goes away and before their files
			// under root are deleted.
			foreach (IProject project in projects)
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
			server.Dispose();
			// Guarded because a test such as WrongPasswordGivesAnErrorStatus never writes under
			// root, so the folder may not exist.
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		/// <summary>
		/// Builds a connection to this scenario's server; the password parameter lets
		/// WrongPasswordGivesAnErrorStatus pass a bad one, and module name and alias are both
		/// Alpha.
		/// </summary>
		CvsConnectionString Connection(string password)
		{
			CvsConnectionString cs = new CvsConnectionString();
			cs.Host = "127.0.0.1";
			cs.User = CvsServer.User;
			cs.Password = password;
			cs.RepositoryPath = server.Repository;
			// With the default port off, the connection uses the port this scenario's server
			// reports.
			cs.UseDefaultPort = false;
			cs.Port = server.Port;
			cs.ModuleName = "Alpha";
			cs.ModuleAlias = "Alpha";
			return cs;
		}

		/// <summary>
		/// Creates the project at dir, asserts the add transaction succeeded, and registers the
		/// project so Dispose removes it.
		/// </summary>
		IProject Project(string dir)
		{
			IProject project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			projects.Add(project);
			return project;
		}

		/// <summary>
		/// A null text writes nothing and only registers a file already on disk, such as a model
		/// saved just before; the result is the node the transaction created.
		/// </summary>
		static IFile AddFile(IProject project, string name, string text)
		{
			string path = Path.Combine(project.RootFolder.URI, name);
			if (text != null)
				File.WriteAllText(path, text);
			AddWorkspaceNodeTransaction t = new AddWorkspaceNodeTransaction("Add", path, typeof(IFile).FullName, project.RootFolder);
			Assert.True(t.Do());
			return (IFile)t.WorkspaceNode;
		}

		/// <summary>
		/// Shares project Alpha (a model and a text file) as module Alpha and checks it out as Beta.
		/// </summary>
		IProject ShareAndCheckOut(CvsConnectionString cs, out IProject alpha)
		{
			alpha = Project(Path.Combine(root, "a", "Alpha"));
			ModelTests.Sample model = new ModelTests.Sample();
			// The model is saved straight into the project folder, and AddFile with null text then
			// registers it without overwriting the saved content.
			model.Tree.URI = Path.Combine(alpha.RootFolder.URI, "process.model");
			Assert.True(model.Tree.Save());
			AddFile(alpha, "process.model", null);
			AddFile(alpha, "notes.txt", "first line\n");
			// The content is only a placeholder; what the test checks is that the .png name gets
			// the binary option in CVS/Entries.
			AddFile(alpha, "logo.png", "PNG");
			// The message is filled before the import runs, and "shared" shows up later as the log
			// text of revision 1.1.
			CvsDefaults.FillLogMessage("shared");
			IStatus status = new ImportCommand(cs, alpha).Execute(null);
			Assert.True(status.IsOK, status.Message);

			string parent = Path.Combine(root, "b");
			Directory.CreateDirectory(parent);
			// The copy keeps the caller's connection on alias Alpha; the alias Beta names the
			// folder the checkout creates under parent, which the returned project then opens.
			CvsConnectionString checkout = cs.Copy();
			checkout.ModuleAlias = "Beta";
			status = new CheckOutCommand(checkout, parent).Execute(null);
			Assert.True(status.IsOK, status.Message);
			return Project(Path.Combine(parent, "Beta"));
		}

		public void ShareThenCheckOutGivesTheProjectsFiles()
		{
			IProject alpha;
			IProject beta = ShareAndCheckOut(Connection(CvsServer.Password), out alpha);
			string betaFolder = beta.RootFolder.URI;
			// The project file coming back in Beta shows that the import carried it into the
			// module.
			Assert.True(File.Exists(Path.Combine(betaFolder, ".amproject")));
			Assert.Equal("first line\n", File.ReadAllText(Path.Combine(betaFolder, "notes.txt")));
			Assert.Equal(File.ReadAllText(Path.Combine(alpha.RootFolder.URI, "process.model")), File.ReadAllText(Path.Combine(betaFolder, "process.model")));
			// the shared folder is a working folder of the module, with the connection in CVS/Root
			Assert.True(CvsManager.GetCvsString(alpha).IsValid);
			Assert.Equal("Alpha", CvsManager.GetCvsName(beta.RootFolder));
			// A freshly imported file is at revision 1.1 in the checked-out copy.
			Assert.Equal("1.1", CvsManager.ForceIsInCvs(beta.RootFolder.FindFile("notes.txt")).Version);
			// kinds of the FileTypes extension point are text, others binary (no keyword expansion)
			string[] entries = File.ReadAllLines(Path.Combine(betaFolder, "CVS", "Entries"));
			// Entries lines read /name/revision/timestamp/options/tag, so "-kb" in the options
			// field marks the image binary, while the model ends in "//" with no options and is
			// kept as text.
			Assert.EndsWith("/-kb/", entries.Single(e => e.StartsWith("/logo.png/")));
			Assert.EndsWith("//", entries.Single(e => e.StartsWith("/process.model/")));
		}

		public void CommitThenUpdateBringsTheChangeAndLogListsRevisions()
		{
			CvsConnectionString cs = Connection(CvsServer.Password);
			IProject alpha;
			IProject beta = ShareAndCheckOut(cs, out alpha);
			// The change is made in Alpha, whose folder became a working folder of the module when
			// it was imported.
			File.AppendAllText(Path.Combine(alpha.RootFolder.URI, "notes.txt"), "second line\n");
			CvsDefaults.FillLogMessage("more notes");
			CommitCommand commit = new CommitCommand(cs, alpha, false, true);
			IStatus status = commit.Execute(null);
			Assert.True(status.IsOK, status.Message);
			// Only notes.txt changed, so the commit reports exactly one entry, taking the file
			// from 1.1 to 1.2.
			CvsCommitAction action = Assert.Single(commit.Entries);
			Assert.Equal("notes.txt", action.FileName);
			Assert.Equal(CvsCommitActionType.Modified, action.ActionType);
			Assert.Equal("1.2", action.NewRevision);

			UpdateCommand update = new UpdateCommand(cs, beta, false, null, null, false, null);
			status = update.Execute(null);
			Assert.True(status.IsOK, status.Message);
			Assert.Equal("first line\nsecond line\n", File.ReadAllText(Path.Combine(beta.RootFolder.URI, "notes.txt")));
			// The server may send either a patch or the whole file, so both the Patched and the
			// Updated action are accepted.
			Assert.Contains(update.Entries, a => a.FileName == "notes.txt" && (a.Action == CvsActionType.Patched || a.Action == CvsActionType.Updated));

			beta.Open(null);
			LogCommand log = new LogCommand(cs, beta.RootFolder.FindFile("notes.txt"));
			status = log.Execute(null);
			Assert.True(status.IsOK, status.Message);
			// Revisions are listed newest first, with the messages of the two FillLogMessage calls
			// in the same order; Trim drops the line ending that the log text carries.
			Assert.Equal(new[] { "1.2", "1.1" }, log.Entries.Select(e => e.Revision));
			Assert.All(log.Entries, e => Assert.Equal(CvsServer.User, e.Author));
			Assert.Equal(new[] { "more notes", "shared" }, log.Entries.Select(e => e.LogText.Trim()));
		}

		public void UpdateOfATextChangedOnBothSidesReportsTheConflict()
		{
			CvsConnectionString cs = Connection(CvsServer.Password);
			IProject alpha;
			IProject beta = ShareAndCheckOut(cs, out alpha);
			// Both sides rewrite the same single line, so the update cannot merge them cleanly.
			File.WriteAllText(Path.Combine(alpha.RootFolder.URI, "notes.txt"), "first line from Alpha\n");
			File.WriteAllText(Path.Combine(beta.RootFolder.URI, "notes.txt"), "first line from Beta\n");
			CvsDefaults.FillLogMessage("Alpha's line");
			Assert.True(new CommitCommand(cs, alpha, false, true).Execute(null).IsOK);

			UpdateCommand update = new UpdateCommand(cs, beta, false, null, null, false, null);
			IStatus status = update.Execute(null);
			Assert.True(status.IsOK, status.Message);
			// The parsed status line reports an Update action, while the conflict itself appears
			// in Results as a FileMerge on the full path of the file.
			Assert.Contains(update.Entries, a => a.FileName == "notes.txt" && a.Action == CvsActionType.Update);
			Assert.Contains(update.Results, r => r.File == Path.Combine(beta.RootFolder.URI, "notes.txt") && r.ResultType == CvsUpdateResultType.FileMerge);
			// The client leaves its conflict markers in the working file, with the file name after
			// the opening marker.
			Assert.Contains("<<<<<<< notes.txt", File.ReadAllText(Path.Combine(beta.RootFolder.URI, "notes.txt")));
		}

		/// <summary>
		/// Two versions of a model with the same objects: the repository's renamed a task, the own
		/// one added a task.
		/// </summary>
		public void MergeWritesTheItemsTakenFromTheRepository()
		{
			// Runs without the server: both versions are written locally and the merge works on
			// the two files.
			IProject project = Project(Path.Combine(root, "m", "Merge"));
			ModelTests.Sample model = new ModelTests.Sample();
			string repositoryVersion = Path.Combine(root, "repository.model");
			string own = Path.Combine(project.RootFolder.URI, "process.model");
			// One sample is saved twice: first with Check named "Check the order" as the
			// repository version, then renamed with an added task Pack as the own version. Check
			// therefore differs, Pack exists only in the own file, and Ship is the same in both.
			model.Check.Name = "Check the order";
			model.Tree.URI = repositoryVersion;
			Assert.True(model.Tree.Save());
			model.Check.Name = "Check order";
			BPD_Task pack = (BPD_Task)model.Do(new BPD_CreateTaskTransaction("task", model.Tree, model.Lane2, "Pack", model.Diagram));
			model.Tree.URI = own;
			Assert.True(model.Tree.Save());
			IFile file = AddFile(project, "process.model", null);

			// The repository version is the source and the project's own file the destination,
			// which is also where ExecuteMerge writes.
			MergeOperation merge = new MergeOperation(file, repositoryVersion, "process.model", own, "process.model");
			Assert.False(merge.CanBeAutomated);
			// The merge's ids end with the object's ID, so each object is found by suffix; Single
			// fails if the suffix matches no id or several.
			string checkId = merge.GetAllIds().Single(id => id.EndsWith(model.Check.ID));
			string packId = merge.GetAllIds().Single(id => id.EndsWith(pack.ID));
			Assert.Equal(DiffResultSpanStatus.Replace, merge.GetIdStatus(checkId));
			Assert.Equal(DiffResultSpanStatus.AddDestination, merge.GetIdStatus(packId));
			Assert.Equal(DiffResultSpanStatus.Unchanged, merge.GetIdStatus(merge.GetAllIds().Single(id => id.EndsWith(model.Ship.ID))));
			// Only Check is switched to the repository's version; Pack has no change to take and
			// stays in the result.
			merge.SetKeepDestination(checkId, false);
			merge.ExecuteMerge();

			// A new tree is opened from disk, so the assertions read what the merge wrote rather
			// than the sample still in memory.
			BPMNTree merged = new BPMNTree();
			merged.URI = own;
			Assert.True(merged.Open(null));
			Assert.Equal("Check the order", merged.FindOneByID(model.Check.ID).Name);
			Assert.Equal("Pack", merged.FindOneByID(pack.ID).Name);
		}

		/// <summary>
		/// The Share wizard's module name page as the last page: "Use this name" keeps Finish off
		/// while the name is empty (the wizard turned Finish on for any last page), a name turns it on.
		/// </summary>
		public static void ShareWizardFinishesOnlyWithAModuleName()
		{
			SessionPropertiesHolder state = new SessionPropertiesHolder();
			// With the project name in the session state, the page's default choice has a name to
			// use, which is why Finish starts out on.
			state.SetSessionProperty("ProjectName", "Alpha");
			// The wizard has this single page, so it is also the last page.
			using (WizardDialog wizard = WizardDialog.CreateWizard(new System.Collections.ArrayList { new ShareModuleName() }, state))
			{
				Button finish = wizard.Controls.OfType<Button>().Single(b => b.Text == "Finish");
				Assert.True(finish.Enabled);
				((RadioButton)wizard.CurrentPage.Controls.Find("radioUseSpecified", true).Single()).Checked = true;
				// Choosing a specified name while its text box is empty turns Finish off; typing a
				// name turns it back on.
				Assert.False(finish.Enabled);
				wizard.CurrentPage.Controls.Find("textModuleName", true).Single().Text = "orders";
				Assert.True(finish.Enabled);
			}
		}

		/// <summary>
		/// Renames the task through the model the program opens for the file, and saves the file.
		/// </summary>
		static string Rename(IFile file, string name, string newName)
		{
			// The file is opened through its structured-file manager, so ModelFileManager.GetTree
			// returns the model the program itself holds for it.
			IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
			manager.Open(file, null);
			// Single fails unless exactly one object has the name; the ID it returns lets callers
			// find the object again after its name changes.
			BPObject task = (BPObject)Assert.Single(ModelFileManager.GetTree(file).FindByName(name));
			Assert.True(new BPObjectPropertyCommand(task, "Name", newName).Do());
			manager.Save(file, null);
			return task.ID;
		}

		/// <summary>
		/// A renamed Check order and saved, B committed a rename of Ship; A updates the model file
		/// (selected in the navigator) and takes Ship from the repository in the merge dialog: the
		/// navigator shows the project's file again, with the merged model (it kept the file of
		/// before the project's reopening, whose model was closed).
		/// </summary>
		public void UpdateOfAFileWithAModelMergeShowsTheMergedModel()
		{
			CvsConnectionString cs = Connection(CvsServer.Password);
			IProject alpha;
			IProject beta = ShareAndCheckOut(cs, out alpha);
			// Beta renames Ship and commits it; Alpha then renames Check without committing, so
			// the update has changes on both sides to merge.
			string shipId = Rename(beta.RootFolder.FindFile("process.model"), "Ship", "Ship parcel");
			CvsDefaults.FillLogMessage("ship parcel");
			Assert.True(new CommitCommand(cs, beta, false, true).Execute(null).IsOK);
			IFile file = alpha.RootFolder.FindFile("process.model");
			Rename(file, "Check order", "Check the order");
			// The navigator and the update action both need the workbench to be open.
			GuiWorkbench.EnsureOpen();
			LANRITEC.GUI.Views.Navigator.ResourceNavigator navigator = NavigatorCase.Navigator;
			try
			{
				navigator.Viewer.SetExpandedElement(file, true);
				// The callback answers the merge dialog: for each GenericMerge it takes the
				// repository's Ship, then closes the form with OK. Returning true marks the form
				// as answered.
				using (ModalAnswer answer = new ModalAnswer(delegate(Form form)
				{
					foreach (GenericMerge merge in form.Controls.OfType<GenericMerge>())
						merge.MergeOperation.SetKeepDestination(merge.MergeOperation.GetAllIds().Single(id => id.EndsWith(shipId)), false);
					form.DialogResult = DialogResult.OK;
					return true;
				}))
					LANRITEC.GUI.VersionControl.Actions.UpdateAction.PerformUpdate(file);
				// The file is looked up again and expanded, so the assertions read the model of
				// the node the navigator holds after the update.
				file = alpha.RootFolder.FindFile("process.model");
				navigator.Viewer.SetExpandedElement(file, true);
				BPMNTree shown = ModelFileManager.GetTree(file);
				Assert.NotNull(shown);
				// The merged model has Beta's committed Ship rename and keeps Alpha's local Check
				// rename.
				Assert.Equal("Ship parcel", shown.FindOneByID(shipId).Name);
				Assert.Single(shown.FindByName("Check the order"));
			}
			finally
			{
				// Closing the navigator in finally means a failed assertion does not leave it open
				// for the next test.
				NavigatorCase.Close();
			}
		}

		public void RepositoryViewListsTheModuleFoldersFirstWithoutItsProjectFile()
		{
			CvsConnectionString cs = Connection(CvsServer.Password);
			IProject alpha = Project(Path.Combine(root, "a", "Alpha"));
			AddFile(alpha, "notes.txt", "notes\n");
			// The module gets a folder holding a file next to a top-level file, so the view has to
			// list both kinds of node.
			Directory.CreateDirectory(Path.Combine(alpha.RootFolder.URI, "docs"));
			AddWorkspaceNodeTransaction folder = new AddWorkspaceNodeTransaction("Add", Path.Combine(alpha.RootFolder.URI, "docs"), typeof(IFolder).FullName, alpha.RootFolder);
			Assert.True(folder.Do());
			File.WriteAllText(Path.Combine(alpha.RootFolder.URI, "docs", "readme.txt"), "readme\n");
			Assert.True(new AddWorkspaceNodeTransaction("Add", Path.Combine(alpha.RootFolder.URI, "docs", "readme.txt"), typeof(IFile).FullName, (IFolder)folder.WorkspaceNode).Do());
			CvsDefaults.FillLogMessage("");
			Assert.True(new ImportCommand(cs, alpha).Execute(null).IsOK);

			GuiWorkbench.EnsureOpen();
			GuiWorkbench.Layout.ShowView("LANRITEC.GUI.VersionControl.Views.CvsRepositoryView");
			CvsRepositoryView view = CvsRepositoryView.TheView;
			// AddNew stores the connection under knownRepositories in the plug-in's
			// RepositorySettings.xml, using cs.ToString() as the key.
			view.AddNew(cs);
			string settings = Path.Combine(Platform.GetPluginStateLocation(CvsGuiPlugin.Plugin).ToOSString(), "RepositorySettings.xml");
			Assert.Contains(cs.ToString(), new XMLPreferences(settings).GetEntryNames("knownRepositories"));
			TreeView tree = (TreeView)view.Viewer.Control;
			// The tree labels the repository with DisplayString, which is a different string from
			// the ToString key used in the settings.
			TreeNode repository = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == cs.DisplayString());
			repository.Expand();
			// Only the imported module appears under the repository node.
			TreeNode module = Assert.Single(repository.Nodes.Cast<TreeNode>());
			Assert.Equal("Alpha", module.Text);
			module.Expand();
			// The folder docs comes before notes.txt, and the project file is not listed.
			Assert.Equal(new[] { "docs", "notes.txt" }, module.Nodes.Cast<TreeNode>().Select(n => n.Text));

			// The repository node is selected first, because UpdateState sets Enabled from the
			// current selection.
			tree.SelectedNode = repository;
			DeleteActionHandler delete = new DeleteActionHandler();
			delete.UpdateState();
			Assert.True(delete.Enabled);
			delete.Run();
			Assert.DoesNotContain(tree.Nodes.Cast<TreeNode>(), n => n.Text == cs.DisplayString());
			// GetEntryNames may give null once the last entry is gone, hence the empty-array
			// fallback.
			Assert.DoesNotContain(cs.ToString(), new XMLPreferences(settings).GetEntryNames("knownRepositories") ?? new string[0]);
		}

		/// <summary>
		/// Records what a decorator adds.
		/// </summary>
		sealed class Decoration : IDecoration
		{
			/// <summary>
			/// The suffix accumulates across AddSuffix calls, while Overlay keeps only the last
			/// overlay added; the other decorations are ignored.
			/// </summary>
			public string Suffix = string.Empty;
			public ImageDescriptor Overlay;
			public void AddPrefix(string prefix) { }
			public void AddSuffix(string suffix) { Suffix += suffix; }
			public void AddOverlay(ImageDescriptor overlay, DecoratorLocation location) { Overlay = overlay; }
			public void AddBackgroundColor(System.Drawing.Color color) { }
			public void AddForegroundColor(System.Drawing.Color color) { }
		}

		/// <summary>
		/// Runs a fresh CvsDecorator on the node and returns what it added.
		/// </summary>
		static Decoration Decorate(object node)
		{
			Decoration decoration = new Decoration();
			new CvsDecorator().Decorate(node, decoration);
			return decoration;
		}

		public void DecoratorShowsTheRevisionAndTheState()
		{
			CvsConnectionString cs = Connection(CvsServer.Password);
			IProject alpha;
			ShareAndCheckOut(cs, out alpha);
			IFile notes = alpha.RootFolder.FindFile("notes.txt");
			// The CVS state is refreshed before decorating, so the decorator reads current
			// information.
			CvsManager.ForceIsInCvs(alpha);
			CvsManager.ForceIsInCvs(notes);
			// The project gets the UpToDate overlay; the unchanged file gets its revision as the
			// suffix " 1.1", with a leading space, and no overlay.
			Assert.Equal("UpToDate", ((ImageRegistryImageDescriptor)Decorate(alpha).Overlay).Key);
			Decoration unchanged = Decorate(notes);
			Assert.Equal(" 1.1", unchanged.Suffix);
			Assert.Null(unchanged.Overlay);

			File.AppendAllText(notes.URI, "more\n");
			// The write time is pushed a minute ahead, so the file's time no longer matches the
			// one recorded at checkout and the file counts as modified.
			File.SetLastWriteTimeUtc(notes.URI, DateTime.UtcNow.AddMinutes(1));
			CvsManager.ForceIsInCvs(notes);
			Assert.Equal("Modified", ((ImageRegistryImageDescriptor)Decorate(notes).Overlay).Key);
		}

		/// <summary>
		/// The image the tree shows for a node while it is selected.
		/// </summary>
		static System.Drawing.Bitmap SelectedImage(TreeView tree, TreeNode node)
		{
			// A node carries its selected image either as an index or as a key; a negative index
			// means the key is looked up, and a missing key fails the assertion.
			int index = node.SelectedImageIndex >= 0 ? node.SelectedImageIndex : tree.ImageList.Images.IndexOfKey(node.SelectedImageKey);
			Assert.True(index >= 0);
			return (System.Drawing.Bitmap)tree.ImageList.Images[index];
		}

		/// <summary>
		/// The project is in a tree labelled as the navigator's (the workbench's decorators over
		/// the workbench images) and selected before it is shared: once shared, the state change
		/// the CVS manager raises redraws it with the up-to-date overlay (a green corner at the
		/// top left), the image shown while selected included.
		/// </summary>
		public void TreeShowsTheStateOverlayOnTheSelectedProject()
		{
			GuiWorkbench.EnsureOpen();
			IProject alpha = Project(Path.Combine(root, "a", "Alpha"));
			AddFile(alpha, "notes.txt", "first line\n");
			TreeViewer viewer = new TreeViewer();
			TreeView tree = (TreeView)viewer.Control;
			try
			{
				viewer.ContentProvider = new LANRITEC.GUI.Model.BaseWorkbenchContentProvider();
				// The viewer is built the way the navigator is, with workbench images under the
				// workbench's decorators.
				viewer.LabelProvider = new DecoratingLabelProvider(new WorkbenchImageListLabelProvider(), LANRITEC.GUI.Plugin.GUIPlugin.Workbench.DecoratorManager as ILabelDecorator);
				viewer.Input = ResourcesPlugin.Workspace;
				TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag == alpha);
				tree.SelectedNode = node;
				// Pixel (2, 2) lies in the top-left corner, where the up-to-date overlay is drawn.
				System.Drawing.Color before = SelectedImage(tree, node).GetPixel(2, 2);

				CvsDefaults.FillLogMessage("shared");
				IStatus status = new ImportCommand(Connection(CvsServer.Password), alpha).Execute(null);
				Assert.True(status.IsOK, status.Message);
				// Forcing the state makes the manager raise its change; DoEvents then runs the
				// pending redraw before the assertions read the tree.
				CvsManager.ForceIsInCvs(alpha);
				Application.DoEvents();

				Assert.Same(node, tree.SelectedNode);
				// The redrawn label carries the revision suffix added by the decorator.
				Assert.Equal("Alpha 1.1", node.Text);
				System.Drawing.Color after = SelectedImage(tree, node).GetPixel(2, 2);
				Assert.NotEqual(before, after);
				// Worked example: a green corner needs G above 120, R below 100 and alpha above
				// 200, so the pixel is clearly green and nearly opaque.
				Assert.True(after.G > 120 && after.R < 100 && after.A > 200, after.ToString());
			}
			finally
			{
				// The viewer and its control are both disposed in finally, so nothing is left
				// behind when an assertion fails.
				viewer.Dispose();
				tree.Dispose();
			}
		}

		/// <summary>
		/// Commit, update, history and disconnect on a project that was never shared each tell
		/// the user so in one message box and do nothing else (they ended without a word).
		/// </summary>
		public void ActionsOnAProjectNotSharedSaySo()
		{
			GuiWorkbench.EnsureOpen();
			IProject local = Project(Path.Combine(root, "l", "Local"));
			IFile notes = AddFile(local, "notes.txt", "x\n");
			List<string> texts = new List<string>();
			using (ModalAnswer answer = new ModalAnswer(delegate(Form form)
			{
				// Only message boxes are answered; any other form returns false and is left to the
				// caller.
				if (form.GetType().Name != "MessageBoxForm")
					return false;
				texts.Add(MessageText(form));
				form.DialogResult = DialogResult.OK;
				return true;
			}))
			{
				// Commit returns null on a project that is not shared.
				Assert.Null(LANRITEC.GUI.VersionControl.Actions.CommitAction.PerformCommit(local));
				LANRITEC.GUI.VersionControl.Actions.UpdateAction.PerformUpdate(notes);
				LANRITEC.GUI.VersionControl.Actions.LogAction.PerformLog(notes);
				LANRITEC.GUI.VersionControl.Actions.DisconnectAction.PerformDisconnect(local);
			}
			// Four actions give four messages, and none of them created a CVS folder in the
			// project.
			Assert.Equal(4, texts.Count);
			Assert.All(texts, text => Assert.StartsWith("Local is not shared in a CVS repository.", text));
			Assert.False(Directory.Exists(Path.Combine(local.RootFolder.URI, "CVS")));
		}

		/// <summary>
		/// The main menu's CVS > Share Project... is on with a project selected in the navigator
		/// and off once nothing is selected there (the project removed).
		/// </summary>
		public void MainMenuShareIsOnForASelectedProjectOnly()
		{
			IProject alpha = Project(Path.Combine(root, "a", "Alpha"));
			// The menu item is found by its action id in the main menu's items.
			LANRITEC.GUI.Actions.IAction share = NavigatorCase.Find(GuiWorkbench.Layout.MenuManager.Items, "LANRITEC.GUI.VersionControl.Share");
			LANRITEC.GUI.Views.Navigator.ResourceNavigator navigator = NavigatorCase.Navigator;
			try
			{
				// Activating the navigator makes the menu's enablement follow that view's
				// selection.
				GuiWorkbench.Layout.Activate(navigator);
				navigator.Viewer.Selection = new StructuredSelection(alpha);
				Assert.True(share.Enabled);

				new DeleteWorkspaceNodeTransaction("Delete", alpha).Execute();
				// Taken out of the list so Dispose does not delete the project again.
				projects.Remove(alpha);
				Assert.True(navigator.Viewer.Selection.IsEmpty);
				Assert.False(share.Enabled);
			}
			finally
			{
				NavigatorCase.Close();
			}
		}

		/// <summary>
		/// The text a Mono message box shows (kept in a field, not in a control).
		/// </summary>
		static string MessageText(Form form)
		{
			// The text is read from a non-public field by reflection; a missing field or a
			// non-string value gives an empty string.
			System.Reflection.FieldInfo field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			return field == null ? string.Empty : field.GetValue(form) as string ?? string.Empty;
		}

		public void TrialLetsTheActionsRunForSmallProjectsOnly()
		{
			// No licence is installed, and an arbitrary key is rejected, so the actions fall under
			// the trial rules.
			Assert.Null(CvsGuiPlugin.Instance.GetInfo());
			Assert.False(CvsGuiPlugin.Instance.InstallKey("ANY-KEY"));
			// The trial counts real days from the first use, so it runs here.
			Assert.True(SettingsHelper.DefaultSettings(false));
			IProject small = Project(Path.Combine(root, "s", "Small"));
			// With three files the trial check passes; adding a fourth makes it fail.
			for (int i = 0; i < 3; i++)
				AddFile(small, "f" + i + ".txt", "x");
			Assert.True(SettingsHelper.CanWorkInTrial(small, false));
			AddFile(small, "f3.txt", "x");
			Assert.False(SettingsHelper.CanWorkInTrial(small, false));
		}

		public void WrongPasswordGivesAnErrorStatus()
		{
			// Listing with a bad password ends with an Error severity, the server's "authorization
			// failed" text and no entries.
			ListCommand list = new ListCommand(Connection("wrong"));
			IStatus status = list.Execute(null);
			Assert.Equal(StatusSeverities.Error, status.Severity);
			Assert.Contains("authorization failed", status.Message);
			Assert.Empty(list.Entries);
		}

		/// <summary>
		/// The lines are joined with "\n" and the last one is terminated too, as in client output;
		/// the UTF-8 bytes sit in a memory stream.
		/// </summary>
		static StreamReader Lines(params string[] lines)
		{
			return new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n")));
		}

		public static void ParserReadsUpdateAndCommitLines()
		{
			List<CvsAction> actions = new List<CvsAction>();
			// Status letters U, C, M and ? map to Updated, Conflict, Modified and Unknown, and
			// "sub/a.txt" puts "sub" in Directory.
			CvsParser.ParseAction(Lines("U notes.txt", "C sub/a.txt", "M process.model", "? stray.txt"), actions.Add, delegate { });
			Assert.Equal(new[] { CvsActionType.Updated, CvsActionType.Conflict, CvsActionType.Modified, CvsActionType.Unknown }, actions.Select(a => a.Action).ToArray());
			Assert.Equal("sub", actions[1].Directory);

			List<CvsUpdateResult> results = new List<CvsUpdateResult>();
			List<string> errors = new List<string>();
			// The "cvs update:" and "cvs server:" conflict lines both give FileMerge, and
			// "./zz.txt" loses its "./" prefix. The rcsmerge warning gives no result, and only the
			// aborted line reaches the errors.
			CvsParser.ParseUpdateError(Lines("rcsmerge: warning: conflicts during merge", "cvs update: conflicts found in sub/a.txt",
				"cvs update: move away `./zz.txt'; it is in the way", "cvs update: `old.txt' is no longer in the repository",
				"cvs update: conflict: `gone.txt' is modified but no longer in the repository", "cvs server: conflicts found in b.txt",
				"cvs [update aborted]: connect to 127.0.0.1:1 failed"), results.Add, errors.Add, delegate { });
			Assert.Equal(new[] { "sub/a.txt:FileMerge", "zz.txt:FileInTheWay", "old.txt:FileDeleted", "gone.txt:FileDeleteConflict", "b.txt:FileMerge" },
				results.Select(r => r.File + ":" + r.ResultType));
			Assert.Equal(new[] { "cvs [update aborted]: connect to 127.0.0.1:1 failed" }, errors);

			List<CvsCommitAction> commits = new List<CvsCommitAction>();
			// Each file comes as an RCS path line followed by a revision line. "initial revision"
			// gives Added with "N/A" as the old revision, and "new revision: delete" gives Deleted
			// with "delete" as the new one.
			CvsParser.ParseCommit(Lines("/repo/Alpha/a.txt,v  <--  a.txt", "new revision: 1.2; previous revision: 1.1",
				"/repo/Alpha/sub/new.txt,v  <--  sub/new.txt", "initial revision: 1.1",
				"/repo/Alpha/old.txt,v  <--  old.txt", "new revision: delete; previous revision: 1.3"), string.Empty, commits.Add, delegate { });
			Assert.Equal(new[] { "a.txt:Modified:1.1:1.2", "new.txt:Added:N/A:1.1", "old.txt:Deleted:1.3:delete" },
				commits.Select(c => c.FileName + ":" + c.ActionType + ":" + c.OldRevision + ":" + c.NewRevision));
			// For "sub/new.txt" the file name is "new.txt" and the folder part goes to Directory.
			Assert.Equal("sub", commits[1].Directory);

			List<CvsCommitResult> commitResults = new List<CvsCommitResult>();
			List<string> needUpdate = new List<string>();
			errors.Clear();
			// A conflict gives a FileConflict result and a failed up-to-date check adds the path
			// to the update list. "correct above errors first!" gives nothing, and only the
			// authorization line reaches the errors.
			CvsParser.ParseCommitError(Lines("cvs commit: file `a.txt' had a conflict and has not been modified",
				"cvs commit: Up-to-date check failed for `sub/c.txt'", "cvs [commit aborted]: correct above errors first!",
				"cvs commit: authorization failed: server 127.0.0.1 rejected access"), commitResults.Add, needUpdate.Add, errors.Add, delegate { });
			Assert.Equal("a.txt", Assert.Single(commitResults).File);
			Assert.Equal(CvsCommitResultType.FileConflict, commitResults[0].ResultType);
			Assert.Equal(new[] { "sub/c.txt" }, needUpdate);
			Assert.Equal(new[] { "cvs commit: authorization failed: server 127.0.0.1 rejected access" }, errors);
		}

		public static void ParserReadsListingsAndLogs()
		{
			List<ICvsEntry> entries = new List<ICvsEntry>();
			// Entries get the path of their section line as prefix: "D/Alpha////" under "." gives
			// the folder "Alpha/". Both the CVSROOT folder and its section's files are left out.
			CvsParser.ParseList(Lines(".:", "D/Alpha////", "D/CVSROOT////", "", "Alpha:", "/.amproject/1.1/Mon Dec 14 03:41:17 2026//",
				"D/sub////", "", "Alpha/sub:", "/c.txt/1.2/Mon Dec 14 03:41:17 2026//", "", "CVSROOT:", "/config/1.1/Mon Dec 14 03:41:02 2026//"),
				string.Empty, entries.Add, delegate { });
			Assert.Equal(new[] { "Alpha/", "Alpha/.amproject 1.1", "Alpha/sub/", "Alpha/sub/c.txt 1.2" },
				entries.Select(e => e + (e.IsDirectory ? "/" : " " + e.Version)));
			// A listing of the older form names each folder on a "Directory" line, below the module.
			entries.Clear();
			// In the older form, paths are relative to the module passed in, so "Directory
			// Alpha/sub" with module "Alpha" gives the folder "sub/".
			CvsParser.ParseList(Lines("Listing module: Alpha", "Directory Alpha/sub", "/c.txt/1.2/Mon Dec 14 03:41:17 2026//"),
				"Alpha", entries.Add, delegate { });
			Assert.Equal(new[] { "sub/", "sub/c.txt 1.2" }, entries.Select(e => e + (e.IsDirectory ? "/" : " " + e.Version)));

			List<CvsLogEntry> log = new List<CvsLogEntry>();
			// Each revision block gives one entry with the author from its date line. A multi-line
			// message is joined with Environment.NewLine and the "+0000" date is read as UTC. The
			// state dead sets IsDeleted, and the file comes from the Working file line.
			CvsParser.ParseLogEntry(Lines("", "RCS file: /repo/Alpha/a.txt,v", "Working file: a.txt", "head: 1.2", "branch:",
				"total revisions: 2;\tselected revisions: 2", "description:", "----------------------------", "revision 1.2",
				"date: 2026-12-14 03:41:39 +0000;  author: tester;  state: Exp;  lines: +1 -0;  commitid: 1006B1F65736FF6B605;",
				"second", "two lines", "----------------------------", "revision 1.1",
				"date: 2026-12-14 03:41:17 +0000;  author: other;  state: dead;  commitid: 1006B1F655D6A120A83;", "first",
				"============================================================================="), log.Add, delegate { });
			Assert.Equal(new[] { "1.2", "1.1" }, log.Select(e => e.Revision));
			Assert.Equal("second" + Environment.NewLine + "two lines", log[0].LogText.Trim());
			Assert.Equal(new DateTime(2026, 12, 14, 3, 41, 39, DateTimeKind.Utc), log[0].Date.ToUniversalTime());
			Assert.Equal(new[] { "tester", "other" }, log.Select(e => e.Author));
			Assert.Equal(new[] { false, true }, log.Select(e => e.IsDeleted));
			Assert.Equal("a.txt", log[0].File);
		}
	}
}
