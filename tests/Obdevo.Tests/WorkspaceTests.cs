/*
 * Tests the workspace plug-in of the started platform: projects, folders and files on disk,
 * persistent properties, structured file managers chosen by extension, undoable transactions,
 * XPath lookups, project default files and saving the workspace's project list. Each public fact
 * only builds a WorkspaceScenario, calls the method of the same name and disposes the scenario.
 * The scenario gives every test its own temp root and records the workspace's events as short
 * strings in order. Tests filter the shared undo stack down to their own command with Only.
 * Dispose deletes every project under the root and then the folder itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The workspace plug-in with the platform started on build/Plugins (and the test manifest under
	/// Data/Plugins): projects, folders and files, structured file managers, transactions.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class WorkspaceTests
	{
		// The test bodies are in WorkspaceScenario: xunit reflects this public class before the
		// plug-in assemblies can be resolved, so it names no plug-in type.
		[Fact]
		public void ProjectWithFolderAndFilesIsSavedClosedAndOpenedAgain() { using (WorkspaceScenario s = new WorkspaceScenario()) s.ProjectWithFolderAndFilesIsSavedClosedAndOpenedAgain(); }

		[Fact]
		public void StructuredFileManagerIsChosenByExtension() { using (WorkspaceScenario s = new WorkspaceScenario()) s.StructuredFileManagerIsChosenByExtension(); }

		[Fact]
		public void AddAndDeleteAreUndoneAndRedone() { using (WorkspaceScenario s = new WorkspaceScenario()) s.AddAndDeleteAreUndoneAndRedone(); }

		[Fact]
		public void OpeningAProjectFileThatIsNotThereFails() { using (WorkspaceScenario s = new WorkspaceScenario()) s.OpeningAProjectFileThatIsNotThereFails(); }

		[Fact]
		public void XPathLeadsBackToTheNodeAndIntoStructuredFiles() { using (WorkspaceScenario s = new WorkspaceScenario()) s.XPathLeadsBackToTheNodeAndIntoStructuredFiles(); }

		[Fact]
		public void DefaultFileIsKeptWithTheProject() { using (WorkspaceScenario s = new WorkspaceScenario()) s.DefaultFileIsKeptWithTheProject(); }

		[Fact]
		public void RenameAndPasteChangeTheDiskAndAreUndone() { using (WorkspaceScenario s = new WorkspaceScenario()) s.RenameAndPasteChangeTheDiskAndAreUndone(); }

		[Fact]
		public void WorkspaceRemembersItsProjects() { using (WorkspaceScenario s = new WorkspaceScenario()) s.WorkspaceRemembersItsProjects(); }

		[Fact]
		public void AddRefusesOutsideFilesAndAddsOnce() { using (WorkspaceScenario s = new WorkspaceScenario()) s.AddRefusesOutsideFilesAndAddsOnce(); }

	}

	internal class WorkspaceScenario : IDisposable
	{
		/// <summary>
		/// A unique temp root. Every project of the test lives under it, which Dispose relies on to
		/// find what to remove.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-ws-" + Guid.NewGuid().ToString("N"));
		readonly IWorkspace ws;
		/// <summary>
		/// Events are recorded in order as "add", "remove" or "modify" plus the node name, or as
		/// change flags plus the name.
		/// </summary>
		readonly List<string> events = new List<string>();

		public WorkspaceScenario()
		{
			// The descriptor's Plugin starts the plug-in as the platform does on first use.
			Assert.IsType<ResourcesPlugin>(Platform.PluginRegistry.GetPluginDescriptor(ResourcesPlugin.Identifier).Plugin);
			// The workspace is shared by all tests, so the tests find their nodes by path or by
			// reference rather than by position in the workspace.
			ws = ResourcesPlugin.Workspace;
			ws.AddEvent += (s, a) => events.Add("add " + a.TargetNode.Name);
			ws.RemoveEvent += (s, a) => events.Add("remove " + a.TargetNode.Name);
			ws.ModifyEvent += (s, a) => events.Add("modify " + a.TargetNode.Name);
			ws.ResourceChange += (s, a) => events.Add(a.Flags + " " + a.TargetNode.Name);
		}

		public void Dispose()
		{
			// Only projects whose URI starts with this scenario's root are deleted, so other
			// tests' projects are left alone.
			foreach (IProject p in ws.Projects)
				if (p.URI.StartsWith(root))
					new DeleteWorkspaceNodeTransaction("cleanup", p).Execute();
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		/// <summary>
		/// Creates a project in a folder of the root named after it and adds it to the workspace,
		/// asserting that the add succeeds.
		/// </summary>
		IProject NewProject(string name)
		{
			IProject project = ws.CreateProject(Path.Combine(root, name));
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ws).Do());
			return project;
		}

		/// <summary>
		/// The folder or file is created on disk first, since the add transaction takes an existing
		/// path. The node type is passed by its full name, and the node the transaction created is
		/// returned.
		/// </summary>
		static IWorkspaceNode Add(string uri, Type type, IWorkspaceNode parent)
		{
			if (type == typeof(IFolder))
				Directory.CreateDirectory(uri);
			else
				File.WriteAllText(uri, "x");
			AddWorkspaceNodeTransaction t = new AddWorkspaceNodeTransaction("Add", uri, type.FullName, parent);
			Assert.True(t.Do());
			return t.WorkspaceNode;
		}

		public void ProjectWithFolderAndFilesIsSavedClosedAndOpenedAgain()
		{
			IProject project = NewProject("Demo");
			string dir = Path.Combine(root, "Demo");
			IFolder models = (IFolder)Add(Path.Combine(dir, "Models"), typeof(IFolder), project);
			IFile model = (IFile)Add(Path.Combine(dir, "Models", "a.model"), typeof(IFile), models);
			Add(Path.Combine(dir, "notes.txt"), typeof(IFile), project);
			project.SetPersistentProperty("Owner", "Ann");
			model.SetPersistentProperty("Reviewer", "Bob");
			// Node names leave out the extension, so a.model and notes.txt are reported as "a" and
			// "notes".
			Assert.Equal(new[] { "add Demo", "add Models", "add a", "add notes" }, events);

			// A closed project keeps no resources in its root folder.
			project.Close(null, true);
			Assert.False(project.IsOpen);
			Assert.Empty(project.RootFolder.Resources);
			// The navigator opens a closed project as it expands it.
			WorkspaceTreeAdapter tree = new WorkspaceTreeAdapter();
			// HasChildren answers without opening the project. GetChildren opens it and returns
			// the folder and the file, two in all.
			Assert.True(tree.HasChildren(project));
			Assert.False(project.IsOpen);
			Assert.Equal(2, tree.GetChildren(project).Length);

			// Persistent properties were written with the project, so they survive the close and
			// reopen.
			Assert.Equal("Ann", project.GetPersistentProperty("Owner", (string)null));
			IFile again = project.FindFile(Path.Combine(dir, "Models", "a.model"));
			Assert.Equal("Bob", again.GetPersistentProperty("Reviewer", (string)null));
			Assert.Equal(new[] { "Models", "notes" }, Array.ConvertAll(project.RootFolder.Resources, n => n.Name));
			// FindFile accepts both the absolute path and a path relative to the project, and both
			// return the same node.
			Assert.Same(again, project.FindFile("Models/a.model"));
			Assert.Same(again, ws.FindResource(again.URI));
			Assert.Same(project, ws.FindProject(again.URI));
			// Unlike a runtime path's extension, a file's FileExtension includes the leading dot.
			Assert.Equal(".model", again.FileExtension);
			Assert.Same(project.RootFolder.Folders[0], again.ParentFolder);
		}

		public void StructuredFileManagerIsChosenByExtension()
		{
			IProject project = NewProject("Typed");
			// The test manifest maps ".wstest" to TestFileManager, and the manager id is the
			// editor id named there. A ".txt" file has no manager, so GetManager returns null.
			IFile typed = (IFile)Add(Path.Combine(root, "Typed", "one.wstest"), typeof(IFile), project);
			IFile plain = (IFile)Add(Path.Combine(root, "Typed", "two.txt"), typeof(IFile), project);
			StructuredFileTypeManager types = ResourcesPlugin.StructuredFileTypeManager;

			Assert.IsType<TestFileManager>(types.GetManager(typed));
			Assert.Equal("Obdevo.Tests.TestEditor", types.GetManagerId(typed));
			Assert.Null(types.GetManager(plain));
			// The managers the process model and organisation structure plug-ins contribute.
			IFile model = (IFile)Add(Path.Combine(root, "Typed", "m.MODEL"), typeof(IFile), project);
			IFile org = (IFile)Add(Path.Combine(root, "Typed", "o.orgstructure"), typeof(IFile), project);
			Assert.Equal("ModelFileManager", types.GetManager(model).GetType().Name);
			Assert.Equal("OrgStructureFileManager", types.GetManager(org).GetType().Name);
			List<IFile> opened = new List<IFile>();
			// TestFileManager.Open raises this through OnAfterOpen, so opening the file must
			// report it once.
			types.AfterOpen += (s, a) => opened.Add(a.File);
			types.GetManager(typed).Open(typed, null);
			Assert.Equal(new[] { typed }, opened);
		}

		public void AddAndDeleteAreUndoneAndRedone()
		{
			IProject project = NewProject("Undo");
			IFile a = (IFile)Add(Path.Combine(root, "Undo", "a.txt"), typeof(IFile), project);
			// The transaction is built before b.txt exists. The file only has to be on disk when
			// Do runs.
			AddWorkspaceNodeTransaction add = new AddWorkspaceNodeTransaction("Add b", Path.Combine(root, "Undo", "b.txt"), typeof(IFile).FullName, project);
			File.WriteAllText(Path.Combine(root, "Undo", "b.txt"), "b");
			Assert.True(add.Do());
			// The undo stack is shared, so undo and redo are limited to this command.
			Only filter = new Only(add);

			UndoStackUtility.Instance.Undo(filter);
			Assert.Null(project.FindFile("b.txt"));
			UndoStackUtility.Instance.Redo(filter);
			Assert.Same(add.WorkspaceNode, project.FindFile("b.txt"));

			DeleteWorkspaceNodeTransaction delete = new DeleteWorkspaceNodeTransaction("Delete a", a);
			Assert.True(delete.Do());
			filter = new Only(delete);
			Assert.Null(project.FindFile("a.txt"));
			// Undoing the delete puts back the same node object, not a copy, as the first
			// resource.
			UndoStackUtility.Instance.Undo(filter);
			Assert.Same(a, project.RootFolder.Resources[0]);
			UndoStackUtility.Instance.Redo(filter);
			// Traced: the project, a and b added; b removed by undo and added by redo; a removed
			// by the delete, added by its undo and removed by its redo.
			Assert.Equal(new[] { "add Undo", "add a", "add b", "remove b", "add b", "remove a", "add a", "remove a" }, events);
			// Deleting the node removes it from the workspace but leaves the file on disk.
			Assert.True(File.Exists(a.URI));
		}

		public void OpeningAProjectFileThatIsNotThereFails()
		{
			string missing = Path.Combine(root, "Nowhere", XmlProject.FileName);
			// Loading a missing project file throws a CoreException whose message is the plug-in's
			// formatted "file not found" text with the path.
			CoreException e = Assert.Throws<CoreException>(() => new XmlProject(ws).Load(missing, null));
			Assert.Equal(ResourcesPlugin.Message.Format("XmlProject.FileNotFound", missing), e.Status.Message);
			AddWorkspaceNodeTransaction t = new AddWorkspaceNodeTransaction("Add", missing, typeof(IProject).FullName, ws);
			// For the same missing file, adding a project fails and no project is registered.
			Assert.False(t.Do());
			Assert.Null(ws.FindProject(missing));
		}

		public void XPathLeadsBackToTheNodeAndIntoStructuredFiles()
		{
			IProject project = NewProject("Paths");
			IFolder f = (IFolder)Add(Path.Combine(root, "Paths", "F"), typeof(IFolder), project);
			IFile typed = (IFile)Add(Path.Combine(root, "Paths", "F", "m.wstest"), typeof(IFile), f);
			ResourcesPlugin.StructuredFileTypeManager.GetManager(typed).Open(typed, null);
			object element = TestFileManager.ElementOf(typed);

			// A path inside the project starts with "//". The workspace prefixes the project name,
			// and the file's manager adds "//e" for the element.
			Assert.Equal("//F/m.wstest", project.GetXPath(typed));
			Assert.Equal("/Paths//F/m.wstest//e", ws.GetXPath(element));
			Assert.Same(element, ws.EvaluateXPath("/Paths//F/m.wstest//e"));
			Assert.Same(f, project.EvaluateXPath("//F"));
			// An unknown file yields null instead of throwing.
			Assert.Null(project.EvaluateXPath("//F/other.wstest"));
		}

		public void DefaultFileIsKeptWithTheProject()
		{
			IProject project = NewProject("Defaults");
			IFile cats = (IFile)Add(Path.Combine(root, "Defaults", "a.categories"), typeof(IFile), project);
			IFile other = (IFile)Add(Path.Combine(root, "Defaults", "b.txt"), typeof(IFile), project);
			// The manager keeps one default file per project, limited to files with the given
			// extension.
			ProjectDefaultFileManager defaults = new ProjectDefaultFileManager(".categories");
			List<IProject> changed = new List<IProject>();
			defaults.Changed += (s, a) => changed.Add(a.Project);

			// A ".txt" file is not accepted as the default, and setting it raises no Changed
			// event.
			defaults.SetDefault(project, other);
			Assert.Null(defaults.GetDefault(project));
			defaults.SetDefault(project, cats);
			project.Close(null, true);
			project.Open(null);
			// The default is kept with the project, so it still matches the new file object found
			// after a close and reopen.
			Assert.True(defaults.IsDefault(project, project.FindFile("a.categories")));
			defaults.SetDefault(project, null);
			Assert.Null(defaults.GetDefault(project));
			// Only the accepted set and the clearing raised Changed, two events in all.
			Assert.Equal(new[] { project, project }, changed);
		}

		public void RenameAndPasteChangeTheDiskAndAreUndone()
		{
			IProject project = NewProject("Disk");
			IFile a = (IFile)Add(Path.Combine(root, "Disk", "a.txt"), typeof(IFile), project);
			// Renaming to "b" renames the file on disk and keeps its extension, and the change is
			// reported with the FileRenamed flag.
			WorkspacePropertyCommand rename = new WorkspacePropertyCommand(a, "Name", "b", false);
			Assert.True(rename.Do());
			Assert.True(File.Exists(Path.Combine(root, "Disk", "b.txt")));
			Assert.Contains("FileRenamed b", events);
			UndoStackUtility.Instance.Undo(new Only(rename));
			Assert.Equal("a", a.Name);
			Assert.True(File.Exists(Path.Combine(root, "Disk", "a.txt")));

			IFolder sub = (IFolder)Add(Path.Combine(root, "Disk", "Sub"), typeof(IFolder), project);
			string copy = Path.Combine(root, "Disk", "Sub", "a.txt");
			// Pasting copies a into Sub under the given path. Undoing it deletes the copy from
			// disk and removes its node.
			PasteWorkspaceNodeTransaction paste = new PasteWorkspaceNodeTransaction("Paste", sub, new WorkspaceClipboardData(a), copy);
			Assert.True(paste.Do());
			Assert.True(File.Exists(copy));
			Assert.Same(paste.WorkspaceNode, sub.FindFile(copy));
			UndoStackUtility.Instance.Undo(new Only(paste));
			Assert.False(File.Exists(copy));
			Assert.Empty(sub.Files);
		}

		public void WorkspaceRemembersItsProjects()
		{
			IProject project = NewProject("Kept");
			project.Close(null, true);
			((XmlWorkspace)ws).Save(ws.URI, null); // as the navigator does when the workbench closes
			// A new workspace loaded from the same URI lists the saved project, still closed.
			XmlWorkspace next = new XmlWorkspace(ws.URI);
			next.Load(null);
			IProject again = next.FindProject(project.URI);
			Assert.Equal("Kept", again.Name);
			Assert.False(again.IsOpen);
		}

		public void AddRefusesOutsideFilesAndAddsOnce()
		{
			IProject project = NewProject("Once");
			IFile a = (IFile)Add(Path.Combine(root, "Once", "a.txt"), typeof(IFile), project);
			// Adding a file that is already in the project fails but still hands back the existing
			// node.
			AddWorkspaceNodeTransaction twice = new AddWorkspaceNodeTransaction("Add", a.URI, typeof(IFile).FullName, project);
			Assert.False(twice.Do());
			Assert.Same(a, twice.WorkspaceNode);
			File.WriteAllText(Path.Combine(root, "outside.txt"), "x");
			// A file outside the project's folder is refused, so the project keeps only its one
			// file.
			Assert.False(new AddWorkspaceNodeTransaction("Add", Path.Combine(root, "outside.txt"), typeof(IFile).FullName, project).Do());
			Assert.Equal(new[] { a }, project.RootFolder.Files);
		}

		/// <summary>
		/// Lets the undo stack see only one command, since other tests share it.
		/// </summary>
		class Only : ICommandFilter
		{
			readonly ICommand command;
			public Only(ICommand command) { this.command = command; }
			/// <summary>
			/// Matches by reference, so only the one command instance is accepted.
			/// </summary>
			public bool Accept(ICommand cmd) { return cmd == command; }
		}
	}

	/// <summary>
	/// The ".wstest" manager of the test manifest: an open file holds one element, referenced as "//e".
	/// </summary>
	internal class TestFileManager : StructuredFileManager
	{
		/// <summary>
		/// A session property holds the element while the file is open.
		/// </summary>
		const string Key = "TestFileManager.Element";

		public static object ElementOf(IFile file) { return file.GetSessionProperty(Key); }

		/// <summary>
		/// A file counts as open exactly while it holds the element.
		/// </summary>
		public override bool IsOpen(IFile file) { return ElementOf(file) != null; }

		/// <summary>
		/// Raises the before-open and after-open events around storing a new element, so listeners
		/// see the open.
		/// </summary>
		public override void Open(IFile file, IProgressMonitor monitor)
		{
			OnBeforeOpen(file);
			file.SetSessionProperty(Key, new object());
			OnAfterOpen(file);
		}

		/// <summary>
		/// Clearing the property closes the file. No events are raised here.
		/// </summary>
		public override void Close(IFile file, IProgressMonitor monitor) { file.SetSessionProperty(Key, null); }

		/// <summary>
		/// Maps only this file's element to "//e", and GetObjectFromXPath below maps it back.
		/// Anything else maps to null.
		/// </summary>
		public override string GetXPathFromObject(IFile file, object target) { return target == ElementOf(file) ? "//e" : null; }

		public override object GetObjectFromXPath(IFile file, string xpath) { return xpath == "//e" ? ElementOf(file) : null; }
	}
}
