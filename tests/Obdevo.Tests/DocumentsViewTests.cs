/*
 * Drives the Documents view of the started workbench and the associated-document dialog on the UI
 * thread. Each test gets its own temporary folder, because xunit builds a new test-class instance
 * per fact, and Dispose deletes it. AddAndRemove selects an object in an opened diagram editor and
 * runs the view's add and delete actions. ProjectTree creates a workspace project and picks a file
 * in the dialog's tree. Every modal dialog is answered by a timer that Answer arms before the call
 * that shows it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.AssociatedDocuments;
using LANRITEC.GUI.AssociatedDocuments.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The Documents view (LANRITEC.GUI.AssociatedDocuments) on the started workbench: the documents of the object selected in
	/// the diagram editor, changed through the view's actions.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class DocumentsViewTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-docs-" + Guid.NewGuid().ToString("N"));

		public DocumentsViewTests(TestPlatform platform)
		{
			Directory.CreateDirectory(root);
		}

		public void Dispose()
		{
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		[Fact]
		public void ADocumentIsAddedAndRemovedThroughTheViewsActions()
		{
			DocumentsCase.AddAndRemove(root);
		}

		[Fact]
		public void AnObjectPickedInTheDialogsProjectTreeIsAnsweredAsItsXPath()
		{
			DocumentsCase.ProjectTree(root);
		}
	}

	internal static class DocumentsCase
	{
		public static void AddAndRemove(string root)
		{
			// Showing the view first makes sure it exists before it is fetched by the same
			// identifier.
			DefaultWorkbenchLayout layout = GuiWorkbench.Layout;
			layout.ShowView("LANRITEC.GUI.AssociatedDocuments.DocumentsView");
			DocumentsView view = (DocumentsView)layout.GetView("LANRITEC.GUI.AssociatedDocuments.DocumentsView");
			ModelTests.Sample m = new ModelTests.Sample();
			m.Tree.URI = Path.Combine(root, "orders.model");
			DiagramEditor editor = (DiagramEditor)EditorHelper.OpenEditor(m.Diagram);
			try
			{
				editor.Selection = new StructuredSelection(m.Check);
				// Selecting the object in the editor makes it the target of the view's input,
				// which the add action then works on.
				Assert.Same(m.Check, ((IAssociatedDocumentManager)view.viewer.Input).Target);
				IAction add = ToolAction(view, "LANRITEC.GUI.AssociatedDocuments.AddNewDocument");
				Assert.True(add.Enabled);

				// An empty path is refused: nothing is added.
				Answer(dialog => { });
				add.Run();
				Assert.Empty(view.viewer.Table.TableModel.Rows);

				string spec = Path.Combine(root, "spec.txt");
				File.WriteAllText(spec, "spec");
				Answer(dialog => dialog.Controls["cmbDocumentName"].Text = spec);
				add.Run();
				Assert.Single(view.viewer.Table.TableModel.Rows);
				// Cell 1 holds the file name only, cell 2 "[Own]" and cell 3 the label of the
				// object that owns the document.
				Assert.Equal("spec.txt", view.viewer.Table.TableModel.Rows[0].Cells[1].Text);
				Assert.Equal("[Own]", view.viewer.Table.TableModel.Rows[0].Cells[2].Text);
				Assert.Equal("Check order", view.viewer.Table.TableModel.Rows[0].Cells[3].Text);
				// (the view's adapter: loaded, and saved after the change)
				IAssociatedDocumentsAdapter docs = (IAssociatedDocumentsAdapter)m.Check.GetAdapter(typeof(IAssociatedDocumentsAdapter));
				Assert.Equal(spec, docs[0].FullName);

				// The row's tag is what the viewer selects, so the global delete handler acts on
				// that document.
				view.viewer.Selection = new StructuredSelection(view.viewer.Table.TableModel.Rows[0].Tag);
				view.ViewSite.ActionBars.GetGlobalActionHandler("delete").Run();
				Assert.Empty(view.viewer.Table.TableModel.Rows);
				// Reloading the adapter shows that the removal was saved, not just dropped from
				// the table.
				docs.Load();
				Assert.Equal(0, docs.Count);
			}
			finally
			{
				// Runs even when an assertion fails, so later tests do not find this editor still
				// open.
				layout.CloseEditor(editor, false);
			}
		}

		public static void ProjectTree(string root)
		{
			GuiWorkbench.EnsureOpen();
			IProject project = ResourcesPlugin.Workspace.CreateProject(Path.Combine(root, "Data"));
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
			try
			{
				File.WriteAllText(Path.Combine(project.RootFolder.URI, "notes.txt"), "notes");
				// The file is written to disk first and then registered in the project, so the
				// dialog's tree can list it.
				IFile notes = ModelTests.Sample.AddFile(project, "notes.txt");
				AssociatedDocumentDialog dialog = new AssociatedDocumentDialog("", project.RootFolder);
				Answer(d =>
				{
					((Button)d.Controls["showProjectTreeButton"]).PerformClick();
					TreeView tree = (TreeView)d.Controls["projectTree"];
					// The node is looked up by its text "notes", without the extension, among the
					// children of the tree's first root node.
					tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "notes");
				});
				Assert.Equal(DialogResult.OK, dialog.ShowDialog(LANRITEC.GUI.Plugin.GUIPlugin.Workbench as Form));
				// The dialog answers with the object's XPath, and evaluating that path in the
				// project gives back the same IFile.
				Assert.Equal(project.GetXPath(notes), dialog.AssociatedDocument);
				Assert.Same(notes, project.EvaluateXPath(dialog.AssociatedDocument));
			}
			finally
			{
				new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
			}
		}

		static IAction ToolAction(DocumentsView view, string id)
		{
			// Scans the view's toolbar for an action item with the given identifier; it returns
			// null if none matches, so a caller's Enabled check would then throw.
			foreach (IContributionItem item in view.ViewSite.ActionBars.ToolBarManager.Items)
				if (item is ActionItem && ((ActionItem)item).WrappedAction.Identifier == id)
					return ((ActionItem)item).WrappedAction;
			return null;
		}

		/// <summary>
		/// Fills the document dialog once it shows and presses OK until it is gone.
		/// </summary>
		static void Answer(Action<AssociatedDocumentDialog> fill)
		{
			// This is a Windows Forms timer, so it ticks on the UI thread, also while the dialog's
			// modal loop runs.
			Timer timer = new Timer { Interval = 50 };
			AssociatedDocumentDialog answered = null;
			timer.Tick += delegate
			{
				// Once a dialog has been answered and is hidden, the timer stops itself.
				if (answered != null && !answered.Visible)
				{
					timer.Dispose();
					return;
				}
				AssociatedDocumentDialog dialog = answered ?? Application.OpenForms.OfType<AssociatedDocumentDialog>().FirstOrDefault(f => f.Visible);
				// Mono's PerformClick does nothing while the button can't be selected yet (the dialog still
				// showing); OK is pressed again while the dialog stays, so a press that did not take leaves
				// no dialog waiting.
				if (dialog == null || !((Button)dialog.AcceptButton).CanSelect)
					return;
				// fill runs only on the first tick that can press OK; later ticks only press OK
				// again.
				if (answered == null)
					fill(dialog);
				answered = dialog;
				((Button)dialog.AcceptButton).PerformClick();
			};
			timer.Start();
		}
	}
}
