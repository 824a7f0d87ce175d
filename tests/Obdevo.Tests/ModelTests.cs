/*
 * Tests the process model plug-in on a started platform. Each test builds a new Sample model in
 * memory through create transactions. It then checks one of: saving and reopening through the
 * .model file manager, undo and redo, copy and paste of sections, or reading a broken file. The
 * constructor makes a project in a temporary folder of its own and adds it to the shared
 * workspace, and Dispose takes it out again. Undo and redo run on the one shared UndoStackUtility,
 * so each call passes an Only filter for the transaction the test just ran.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The process model plug-in (LANRITEC.Core.Resources.ProcessModel) with the platform started on build/Plugins: .model files
	/// through their structured file manager, transactions, copy and paste.
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class ModelTests : IDisposable
	{
		/// <summary>
		/// The GUID, written without hyphens, gives every test instance its own folder, so runs do
		/// not share files; Dispose deletes the whole tree.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-model-" + Guid.NewGuid().ToString("N"));
		readonly IProject project;
		readonly string dir;

		public ModelTests(TestPlatform platform)
		{
			// Fails early if the platform did not load the process model plug-in under its
			// identifier, since every test below relies on it.
			Assert.IsType<ProcessModelPlugin>(Platform.GetPlugin(ProcessModelPlugin.Identifier));
			dir = Path.Combine(root, "Demo");
			// The project is created first and then added to the workspace by a transaction whose
			// Do must succeed; the files the tests add are registered under its root folder.
			project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
		}

		public void Dispose()
		{
			// The project leaves the workspace before its folder is deleted, so the workspace
			// keeps no project whose files are gone.
			new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
			// Directory.Delete throws if the folder does not exist, hence the check.
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		/// <summary>
		/// The model of the tests: a diagram with its pool, two lanes, a start event, two tasks, an
		/// exclusive gateway, an end event and the sequence flows between them.
		/// </summary>
		internal sealed class Sample
		{
			/// <summary>
			/// The in-memory model that every create transaction adds to; it has no file until a
			/// test sets its URI.
			/// </summary>
			public BPMNTree Tree = new BPMNTree();
			public BPD_Diagram Diagram;
			public BPD_Pool Pool;
			public BPD_Swimlane Lane1, Lane2;
			public BPD_StartEvent Start;
			public BPD_Task Check, Ship;
			public BPD_Gateway Gateway;
			public BPD_EndEvent End;

			/// <summary>
			/// Order matters: the diagram transaction also makes the pool read back from Pools[0],
			/// the lanes go into that pool, the nodes into the lanes, and the flows come last
			/// because both their ends must exist. Five flows result: Start to Check, Check to
			/// Gateway, Gateway to Ship, Gateway to End, Ship to End. So the gateway has two
			/// outgoing flows, and Ship has one flow in and one out.
			/// </summary>
			public Sample()
			{
				Diagram = (BPD_Diagram)Do(new BPD_CreateDiagramTransaction("diagram", Tree, Tree.BPMNRoot, "Orders", "tester", "", true, Tree.BPMNRoot));
				Pool = (BPD_Pool)Diagram.Pools[0];
				Lane1 = (BPD_Swimlane)Do(new BPD_CreateLaneTransaction("lane", Tree, Pool, "Sales", Diagram));
				Lane2 = (BPD_Swimlane)Do(new BPD_CreateLaneTransaction("lane", Tree, Pool, "Store", Diagram));
				Start = (BPD_StartEvent)Do(new BPD_CreateStartEventTransaction("start", Tree, Lane1, "Order in", BPD_EventTrigger.BPD_Triggers.None, Diagram));
				Check = (BPD_Task)Do(new BPD_CreateTaskTransaction("task", Tree, Lane1, "Check order", Diagram));
				Gateway = (BPD_Gateway)Do(new BPD_CreateXORGatewayTransaction("xor", Tree, Lane1, "In stock?", Diagram));
				Ship = (BPD_Task)Do(new BPD_CreateTaskTransaction("task", Tree, Lane2, "Ship", Diagram));
				End = (BPD_EndEvent)Do(new BPD_CreateEndEventTransaction("end", Tree, Lane2, "Done", Diagram));
				Flow(Start, Check);
				Flow(Check, Gateway);
				Flow(Gateway, Ship);
				Flow(Gateway, End);
				Flow(Ship, End);
			}

			/// <summary>
			/// Asserts that the transaction succeeded and produced an object, and returns it for
			/// the caller to cast; a failed Do stops the test here rather than at a later null
			/// cast.
			/// </summary>
			public BPObject Do(BPTreeTransactionBase t)
			{
				Assert.True(t.Do());
				Assert.NotNull(t.TargetObject);
				return t.TargetObject;
			}

			/// <summary>
			/// Registers a file already on disk with the project's root folder, giving the node
			/// type by IFile's full type name; callers write the file before they add it.
			/// </summary>
			public static IFile AddFile(IProject project, string name)
			{
				AddWorkspaceNodeTransaction t = new AddWorkspaceNodeTransaction("Add", Path.Combine(project.RootFolder.URI, name), typeof(IFile).FullName, project.RootFolder);
				Assert.True(t.Do());
				return (IFile)t.WorkspaceNode;
			}

			public static string[] Names(BPObject parent)
			{
				// Children.Values is cast to ICollection so that LINQ can enumerate it; sorting
				// makes the result independent of the dictionary's order.
				return ((ICollection)parent.Children.Values).Cast<BPObject>().Select(o => o.Name).OrderBy(n => n).ToArray();
			}

			public BPD_SequenceFlow Flow(BPD_Base from, BPD_Base to)
			{
				// The source object is passed both as the flow's parent and as its source, and the
				// flow gets an empty name.
				return (BPD_SequenceFlow)Do(new BPD_CreateSequenceFlowTransaction("flow", Tree, from, "", from, to, Diagram));
			}
		}

		[Fact]
		public void ModelIsSavedAndOpenedAgainEqualWithBackups()
		{
			Sample m = new Sample();
			m.Tree.URI = Path.Combine(dir, "orders.model");
			// Two generations means at most the .1 and .2 copies are kept, which the end of the
			// test checks.
			m.Tree.BackupGenerations = 2;
			// The file is written before AddFile registers it, so the manager opens an existing
			// model.
			Assert.True(m.Tree.Save());
			IFile file = Sample.AddFile(project, "orders.model");

			IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
			Assert.IsType<ModelFileManager>(manager);
			manager.Open(file, null);
			// GetTree returns the tree the manager read on Open, which must be a different object
			// from the Sample's tree.
			BPMNTree opened = ModelFileManager.GetTree(file);
			Assert.NotNull(opened);
			Assert.NotSame(m.Tree, opened);
			BPObject diagram = opened.FindOneByID(m.Diagram.ID);
			// BPEquals compares the reopened diagram with the saved one by content, even though
			// the two objects differ.
			Assert.True(new BPEquals().Equals(m.Diagram, diagram));
			BPD_Pool pool = (BPD_Pool)opened.FindOneByID(m.Pool.ID);
			Assert.Equal(new[] { "Sales", "Store" }, pool.Lanes.Cast<BPD_Swimlane>().Select(l => l.Name).OrderBy(n => n));
			BPD_Gateway gateway = (BPD_Gateway)opened.FindOneByID(m.Gateway.ID);
			// The gateway's two outgoing flows are the ones to Ship and to End.
			Assert.Equal(2, gateway.GetTargetList().Count);

			// A changed model differs; saving it again rotates the older files into .1 and .2.
			((BPD_Task)opened.FindOneByID(m.Ship.ID)).Name = "Ship goods";
			// The rename of a task inside the diagram makes the diagrams unequal, so the
			// comparison reaches below the diagram itself.
			Assert.False(new BPEquals().Equals(m.Diagram, diagram));
			string first = File.ReadAllText(file.URI);
			opened.Save();
			string second = File.ReadAllText(file.URI);
			opened.Save();
			string third = File.ReadAllText(file.URI);
			// Trace: the file starts as first. The first Save puts first in .1 and writes second.
			// The second puts first in .2 and second in .1, and writes third. The third puts
			// second in .2 and third in .1, and writes a fourth version, with nothing kept past
			// .2.
			opened.Save();
			Assert.Equal(third, File.ReadAllText(file.URI + ".1"));
			Assert.Equal(second, File.ReadAllText(file.URI + ".2"));
			Assert.False(File.Exists(file.URI + ".3"));
			// The rename happened after the first save and before any later one, so only the later
			// contents hold the new name.
			Assert.DoesNotContain("Ship goods", first);
			Assert.Contains("Ship goods", second);
			manager.Close(file, null);
			// After Close the manager no longer reports the file as open.
			Assert.False(manager.IsOpen(file));
		}

		[Fact]
		public void TwoSavesThroughTheFileManagerLeaveTheFirstInTheBackup()
		{
			Sample m = new Sample();
			m.Tree.URI = Path.Combine(dir, "orders.model");
			Assert.True(m.Tree.Save());
			IFile file = Sample.AddFile(project, "orders.model");
			IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);
			manager.Open(file, null);
			BPD_Task ship = (BPD_Task)ModelFileManager.GetTree(file).FindOneByID(m.Ship.ID);
			ship.Name = "Ship goods";
			// manager.Save writes the tree that the manager opened, not m.Tree.
			manager.Save(file, null);
			string first = File.ReadAllText(file.URI);
			ship.Name = "Ship parcel";
			manager.Save(file, null);
			Assert.Contains("Ship goods", first);
			// The second save moved the "Ship goods" version into .1 while the file took "Ship
			// parcel".
			Assert.Equal(first, File.ReadAllText(file.URI + ".1"));
			Assert.Contains("Ship parcel", File.ReadAllText(file.URI));
			manager.Close(file, null);
		}

		/// <summary>
		/// Undoes and redoes only the command it was made for (the undo stack is shared).
		/// </summary>
		internal sealed class Only : ICommandFilter
		{
			readonly ICommand command;
			public Only(ICommand command) { this.command = command; }
			/// <summary>
			/// Compares by reference, so only the very command given is undone or redone.
			/// </summary>
			public bool Accept(ICommand c) { return c == command; }
		}

		[Fact]
		public void CreateAndDeleteAreUndoneAndRedone()
		{
			Sample m = new Sample();
			UndoStackUtility stack = UndoStackUtility.Instance;
			BPD_CreateTaskTransaction create = new BPD_CreateTaskTransaction("task", m.Tree, m.Lane2, "Invoice", m.Diagram);
			// The task must be reachable by ID in the tree before it is undone.
			BPD_Task invoice = (BPD_Task)m.Do(create);
			Assert.Same(invoice, m.Tree.FindOneByID(invoice.ID));
			stack.Undo(new Only(create));
			// Undo removes the task both from the tree's ID lookup and from the lane's children.
			Assert.Null(m.Tree.FindOneByID(invoice.ID));
			Assert.DoesNotContain("Invoice", Sample.Names(m.Lane2));
			stack.Redo(new Only(create));
			// Redo brings back the same instance, not a new copy.
			Assert.Same(invoice, m.Tree.FindOneByID(invoice.ID));
			Assert.Contains("Invoice", Sample.Names(m.Lane2));

			// Deleting a task takes its sequence flows along; undo brings both back.
			int flows = m.Tree.BPMN_Connections.Count;
			BPD_DeleteTaskTransaction delete = new BPD_DeleteTaskTransaction("delete", m.Tree, m.Ship, m.Diagram);
			Assert.True(delete.Do());
			Assert.Null(m.Tree.FindOneByID(m.Ship.ID));
			Assert.Equal(flows - 2, m.Tree.BPMN_Connections.Count);
			stack.Undo(new Only(delete));
			// Undo restores the same task object and both of its flows.
			Assert.Same(m.Ship, m.Tree.FindOneByID(m.Ship.ID));
			Assert.Equal(flows, m.Tree.BPMN_Connections.Count);
			stack.Redo(new Only(delete));
			Assert.Null(m.Tree.FindOneByID(m.Ship.ID));

			// A diagram made again by redo keeps its ID.
			BPD_CreateDiagramTransaction diagram = new BPD_CreateDiagramTransaction("diagram", m.Tree, m.Tree.BPMNRoot, "Returns", "tester", "", true, m.Tree.BPMNRoot);
			// The ID is read after the first Do, so the assertion below checks that the redo kept
			// that very ID.
			string id = m.Do(diagram).ID;
			stack.Undo(new Only(diagram));
			stack.Redo(new Only(diagram));
			Assert.Same(diagram.TargetObject, m.Tree.FindOneByID(id));
		}

		/// <summary>
		/// A deleted measure point hands its diagrams to its parent; undo takes them back.
		/// </summary>
		[Fact]
		public void DeletedMeasurePointTakesBackItsDiagramsOnUndo()
		{
			Sample m = new Sample();
			// Outer is made under the root, Inner under Outer, and the Returns diagram under
			// Inner.
			BPD_MeasurePoint outer = (BPD_MeasurePoint)m.Do(new BPD_CreateMeasurePointTransaction("mp", m.Tree, m.Tree.BPMNRoot, "Outer", m.Tree.BPMNRoot));
			BPD_MeasurePoint inner = (BPD_MeasurePoint)m.Do(new BPD_CreateMeasurePointTransaction("mp", m.Tree, outer, "Inner", m.Tree.BPMNRoot));
			BPObject returns = m.Do(new BPD_CreateDiagramTransaction("diagram", m.Tree, inner, "Returns", "tester", "", true, m.Tree.BPMNRoot));
			BPD_DeleteMeasurePointTransaction delete = new BPD_DeleteMeasurePointTransaction("delete", m.Tree, inner, m.Tree.BPMNRoot);
			Assert.True(delete.Do());
			// With Inner deleted, its diagram moves up to Outer.
			Assert.Same(outer, returns.Parent);
			UndoStackUtility.Instance.Undo(new Only(delete));
			// After undo the diagram is Inner's again, and Inner is Outer's only child.
			Assert.Same(inner, returns.Parent);
			Assert.Equal(new[] { "Inner" }, Sample.Names(outer));
		}

		/// <summary>
		/// A sub-process linked to a diagram and linked again to another is, on undo, linked to the
		/// first again.
		/// </summary>
		[Fact]
		public void UndoneLinkGoesBackToTheDiagramLinkedBefore()
		{
			Sample m = new Sample();
			BPD_Diagram returns = (BPD_Diagram)m.Do(new BPD_CreateDiagramTransaction("diagram", m.Tree, m.Tree.BPMNRoot, "Returns", "tester", "", true, m.Tree.BPMNRoot));
			BPD_SubProcess pack = (BPD_SubProcess)m.Do(new BPD_CreateSubProcessTransaction("sub", m.Tree, m.Lane2, "Pack", m.Diagram));
			// The first link, to Returns, is never undone, so it is what the undone relink falls
			// back to.
			Assert.True(new BPD_LinkToExternalProcessTransaction("link", m.Tree, pack, returns, m.Diagram).Do());
			BPD_LinkToExternalProcessTransaction relink = new BPD_LinkToExternalProcessTransaction("link", m.Tree, pack, m.Diagram, m.Diagram);
			Assert.True(relink.Do());
			// The relink replaces the earlier reference rather than adding one.
			Assert.Same(m.Diagram, pack.DiagramRef);
			UndoStackUtility.Instance.Undo(new Only(relink));
			Assert.Same(returns, pack.DiagramRef);
		}

		/// <summary>
		/// An activity deleted through BPD_DeleteActivityTransaction leaves its lane and takes its
		/// sequence flows along; undo brings both back.
		/// </summary>
		[Fact]
		public void DeletedActivityTakesItsFlowsAlong()
		{
			Sample m = new Sample();
			int flows = m.Tree.BPMN_Connections.Count;
			// As with the task delete, Ship's two flows go with it.
			BPD_DeleteActivityTransaction delete = new BPD_DeleteActivityTransaction("delete", m.Tree, m.Ship, m.Diagram);
			Assert.True(delete.Do());
			Assert.DoesNotContain("Ship", Sample.Names(m.Lane2));
			Assert.Equal(flows - 2, m.Tree.BPMN_Connections.Count);
			UndoStackUtility.Instance.Undo(new Only(delete));
			// Undo brings the activity back into Lane2 and restores the full flow count.
			Assert.Contains("Ship", Sample.Names(m.Lane2));
			Assert.Equal(flows, m.Tree.BPMN_Connections.Count);
		}

		/// <summary>
		/// A start event made with a trigger has that trigger, also after undo and redo; a link
		/// event has its link trigger; an id given to a link event or an exception flow names the
		/// event or the flow alone.
		/// </summary>
		[Fact]
		public void CreatedEventsKeepTheirTriggerAndTheirOwnIDs()
		{
			Sample m = new Sample();
			BPD_CreateStartEventTransaction timer = new BPD_CreateStartEventTransaction("start", m.Tree, m.Lane2, "Daily", BPD_EventTrigger.BPD_Triggers.Timer, m.Diagram);
			BPD_StartEvent daily = (BPD_StartEvent)m.Do(timer);
			Assert.Equal(BPD_EventTrigger.BPD_Triggers.Timer, daily.Trigger);
			// Undo and redo reuse the same event object, whose trigger must still be Timer.
			UndoStackUtility.Instance.Undo(new Only(timer));
			UndoStackUtility.Instance.Redo(new Only(timer));
			Assert.Equal(BPD_EventTrigger.BPD_Triggers.Timer, daily.Trigger);

			// The last argument, "l1", becomes the link event's ID.
			BPD_CreateLinkEventTransaction link = new BPD_CreateLinkEventTransaction("link", m.Tree, m.Lane1, "Go on", m.Diagram, "l1");
			Assert.Equal(BPD_EventTrigger.BPD_Triggers.Link, ((BPD_Event)m.Do(link)).Trigger);
			// Exactly one object in the tree carries the given ID.
			Assert.Single(m.Tree.FindByID("l1"));

			// The exception flow runs from Check to End under the given ID "t1".
			BPD_CreateExceptionFlowTransaction exception = new BPD_CreateExceptionFlowTransaction("exception", m.Tree, m.Check, "", m.End, m.Diagram, "t1");
			m.Do(exception);
			Assert.Equal("t1", exception.SequenceFlow.ID);
			// Only the flow carries "t1", so the ID is not also given to another object made by
			// the same transaction.
			Assert.Single(m.Tree.FindByID("t1"));
		}

		/// <summary>
		/// A reference task finds the task it refers to in its model.
		/// </summary>
		[Fact]
		public void ReferenceTaskFindsTheTaskItRefersTo()
		{
			Sample m = new Sample();
			BPD_Task invoice = (BPD_Task)m.Do(new BPD_CreateTaskTransaction("task", m.Tree, m.Lane2, "Invoice", m.Diagram));
			invoice.TaskType = BPD_Task.TaskTypes.Reference;
			// TaskRef is resolved from TaskRefID, and it must be the very Check instance in the
			// same tree.
			invoice.ReferenceTask.TaskRefID = m.Check.ID;
			Assert.Same(m.Check, invoice.ReferenceTask.TaskRef);
		}

		/// <summary>
		/// A property renamed before its parent link is resolved (as it is read from a file) is
		/// filed under its new name by the element it belongs to.
		/// </summary>
		[Fact]
		public void RenamedPropertyIsFiledUnderItsNewName()
		{
			Sample m = new Sample();
			// The property is built by hand with ParentID and Tree set, and filed under its old
			// name before the rename.
			BPD_Property cost = new BPD_Property { Name = "Cost", ParentID = m.Check.ID, Tree = m.Tree };
			m.Check.Property.Add("Cost", cost);
			cost.Name = "Unit cost";
			// The rename must move the property to the new key and free the old one.
			Assert.Same(cost, m.Check.Property["Unit cost"]);
			Assert.Null(m.Check.Property["Cost"]);
		}

		[Fact]
		public void SectionIsCopiedAndPasted()
		{
			Sample m = new Sample();
			// Check is written out as clipboard data, and that data accepts Lane2 as a parent; the
			// section pasted is then read back from it.
			BPClipboardData data = new BP_ClipboardSection(new ArrayList { m.Check }).CreateClipboardData();
			Assert.True(data.IsValidParent(m.Lane2));
			BP_ClipboardSection section = BP_ClipboardSection.CreateFromClipboardData(data);
			BPD_PasteSectionTransaction paste = new BPD_PasteSectionTransaction("paste", m.Tree, m.Lane2, section, m.Diagram);
			Assert.True(paste.Do());
			BPObject copy = section.GetCopiedRootItems().Single();
			Assert.IsType<BPD_Task>(copy);
			Assert.Equal("Check order", copy.Name);
			// The copy has the same type and name but an ID of its own, and it sits in Lane2 and
			// in the tree's lookup.
			Assert.NotEqual(m.Check.ID, copy.ID);
			Assert.Same(m.Lane2, copy.Parent);
			Assert.Same(copy, m.Tree.FindOneByID(copy.ID));
			UndoStackUtility.Instance.Undo(new Only(paste));
			Assert.Null(m.Tree.FindOneByID(copy.ID));
			// Undo removes only the copy; the original Check stays in the tree.
			Assert.Same(m.Check, m.Tree.FindOneByID(m.Check.ID));
		}

		/// <summary>
		/// A paste redone after its undo joins the flows of its copy to that copy's own objects.
		/// </summary>
		[Fact]
		public void RedonePasteJoinsItsFlowsToItsOwnCopies()
		{
			Sample m = new Sample();
			// The whole of Lane1 is copied, with Start, Check, Gateway and the flows among them,
			// and pasted into the pool.
			BP_ClipboardSection section = BP_ClipboardSection.CreateFromClipboardData(new BP_ClipboardSection(new ArrayList { m.Lane1 }).CreateClipboardData());
			BPD_PasteSectionTransaction paste = new BPD_PasteSectionTransaction("paste", m.Tree, m.Pool, section, m.Diagram);
			Assert.True(paste.Do());
			UndoStackUtility.Instance.Undo(new Only(paste));
			UndoStackUtility.Instance.Redo(new Only(paste));
			BPObject copy = section.GetCopiedRootItems().Single();
			// The connections are gathered from the children of each child of the copied lane.
			BPD_Connection[] flows = ((ICollection)copy.Children.Values).Cast<BPObject>().SelectMany(o => ((ICollection)o.Children.Values).OfType<BPD_Connection>()).ToArray();
			Assert.NotEmpty(flows);
			// Every flow's source must lie in the copied lane, not in Lane1, after the redo.
			Assert.All(flows, f => Assert.Same(copy, f.Source.Parent));
		}

		[Fact]
		public void MalformedModelFileGivesTheReadError()
		{
			// The file is cut off in the middle of an element, so it cannot be read.
			File.WriteAllText(Path.Combine(dir, "broken.model"), "<Model><BPTreeObjects><BPObject");
			IFile file = Sample.AddFile(project, "broken.model");
			List<IStatus> logged = new List<IStatus>();
			LoggingEventHandler listener = (s, e) => logged.Add(e.Status);
			// The listener is removed in finally, so it does not outlive the test even if Open
			// throws.
			Platform.Logging += listener;
			try
			{
				ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
			}
			finally
			{
				Platform.Logging -= listener;
			}
			// Single fails if no such message or more than one was logged.
			IStatus error = logged.Single(st => st.Message.StartsWith("Error while reading"));
			Assert.Equal(string.Format("Error while reading {0} model file", file.URI), error.Message);
			Assert.IsType<InvalidOperationException>(error.Exception);
		}

		[Fact]
		public void ModelAskingForADatabaseOpensFromItsFile()
		{
			// No database provider answers here (ADO stand-in), so the read from the database
			// fails inside the code's own handlers and the model is what its file holds.
			Sample m = new Sample();
			// The option and the connection string are saved with the model, and the reopened tree
			// keeps the option.
			m.Tree.Settings.PersistenceOptions = BPTreeSettings.LoadingOptions.AlwaysReadDB;
			m.Tree.Settings.ConnectionString = "Provider=SQLOLEDB;Data Source=(local);Initial Catalog=AF";
			m.Tree.URI = Path.Combine(dir, "db.model");
			Assert.True(m.Tree.Save());
			IFile file = Sample.AddFile(project, "db.model");
			ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
			BPMNTree opened = ModelFileManager.GetTree(file);
			Assert.Equal(BPTreeSettings.LoadingOptions.AlwaysReadDB, opened.Settings.PersistenceOptions);
			// The diagram still equals the one saved, so the content came from the file.
			Assert.True(new BPEquals().Equals(m.Diagram, opened.FindOneByID(m.Diagram.ID)));
		}
	}
}
