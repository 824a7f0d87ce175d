/*
 * Tests the core data plug-ins against a fresh project that the constructor creates under a unique
 * temp folder and Dispose deletes. The categories facts write a set with CategoriesManager, read
 * it back and assign it through a project default file. They also feed CategoriesReader broken or
 * cut-off XML to check what it keeps and what status it reports. Other facts store associated
 * documents on a project and a task, save and open an org structure and assign its units to a
 * pool, and check AF utility errors and SQL parameter formatting. Wait.Until is shared with other
 * test classes for polling background work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Categories;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using IXTADOR.AF.Utils;
using IXTADOR.AF.Utils.Database;
using IXTADOR.AF.Utils.Organization;
using AFOrganization = IXTADOR.AF.Utils.Organization.Organization;
using Xunit;
using Path = System.IO.Path;

namespace Obdevo.Tests
{
	/// <summary>
	/// The core data plug-ins on a project of the running platform: categories (LANRITEC.Core.Categories), associated
	/// documents (LANRITEC.Core.AssociatedDocuments) and the organisation structure (LANRITEC.Core.OrgStructure).
	/// </summary>
	[Collection(TestPlatform.Collection)]
	public class CoreDataTests : IDisposable
	{
		/// <summary>
		/// Unique per instance, so each fact has its own project folder.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "obdevo-data-" + Guid.NewGuid().ToString("N"));
		readonly string dir;
		readonly IProject project;

		/// <summary>
		/// Fails early if the resources plug-in is missing, then creates and adds the project at
		/// root/Data.
		/// </summary>
		public CoreDataTests(TestPlatform platform)
		{
			Assert.NotNull(Platform.GetPlugin(ResourcesPlugin.Identifier));
			dir = Path.Combine(root, "Data");
			project = ResourcesPlugin.Workspace.CreateProject(dir);
			Assert.True(new AddWorkspaceNodeTransaction("Add project", project, ResourcesPlugin.Workspace).Do());
		}

		public void Dispose()
		{
			// The project is removed from the workspace before its folder is deleted.
			new DeleteWorkspaceNodeTransaction("cleanup", project).Execute();
			if (Directory.Exists(root))
				Directory.Delete(root, true);
		}

		internal static class Wait
		{
			/// <summary>
			/// Checks up to 100 times with 50 ms sleeps in between (about 5 s), then asserts the
			/// condition once more. If it first holds on the third check, the loop sleeps twice and
			/// exits.
			/// </summary>
			public static void Until(Func<bool> condition)
			{
				for (int i = 0; i < 100 && !condition(); i++)
					Thread.Sleep(50);
				Assert.True(condition());
			}
		}

		[Fact]
		public void CategoriesWrittenAreReadBackAndAssigned()
		{
			Assert.IsType<CategoriesPlugin>(Platform.GetPlugin(CategoriesPlugin.PluginId));
			CategorySet set = new CategorySet("Prio", "Priority");
			// The four attributes cover the Bool, Decimal, Color and String types, so each type
			// goes through the writer and the reader.
			set.Definition.AddAttribute(new CategoryAttribute("urgent", "Urgent", CategoryAttributeType.Bool));
			CategoryAttribute cost = new CategoryAttribute("cost", "Cost", CategoryAttributeType.Decimal);
			cost.DefaultValue = 1.5m;
			set.Definition.AddAttribute(cost);
			set.Definition.AddAttribute(new CategoryAttribute("backgroundColor", "Colour", CategoryAttributeType.Color));
			set.Definition.AddAttribute(new CategoryAttribute("next step", "Next step", CategoryAttributeType.String));
			Category high = new Category("high", "High", set);
			Category.FillAttributeDefaults(high);
			high.SetAttributeValue("urgent", true);
			high.SetAttributeValue("backgroundColor", Color.FromArgb(255, 200, 0));
			// Angle brackets, an ampersand and quotes check that values are escaped on write and
			// restored on read.
			high.SetAttributeValue("next step", "call <now> & \"then\"");
			high.SetPersistentProperty("Owner", "Ann");
			set.AddCategory(high);
			Category low = new Category("low", "Low", set);
			Category.FillAttributeDefaults(low);
			low.SetAttributeValue("cost", 2.25m);
			set.AddCategory(low);
			set.SetPersistentProperty("Scope", "Orders");
			CategoriesManager source = new CategoriesManager();
			source.AddCategorySet(set);
			string path = Path.Combine(dir, "prio.categories");
			// Writing to a path clears the dirty flag.
			source.Write(path, null);
			Assert.False(source.IsDirty);

			AddWorkspaceNodeTransaction add = new AddWorkspaceNodeTransaction("Add", path, typeof(IFile).FullName, project.RootFolder);
			Assert.True(add.Do());
			IFile file = (IFile)add.WorkspaceNode;
			CategorySet read = new CategoriesManager(file).CategorySets.Single();
			Assert.Equal("Priority", read.Name);
			Assert.Equal("Orders", read.GetPersistentProperty("Scope", ""));
			// The read definition begins with the id and name attributes, ahead of the four added
			// ones.
			Assert.Equal(new[] { "id", "name", "urgent", "cost", "backgroundColor", "next step" }, read.Definition.Attributes.Select(a => a.Id));
			// Follows the attribute order above: String reads as 0, Bool as 1, Decimal as 2 and
			// Color as 3.
			Assert.Equal(new[] { 0, 0, 1, 2, 3, 0 }, read.Definition.Attributes.Select(a => (int)a.Type));
			Assert.Equal(1.5m, read.Definition.GetAttribute("cost").DefaultValue);
			Category h = read.GetCategory("high"), l = read.GetCategory("low");
			Assert.Equal(new[] { "High", "Low" }, read.Categories.Select(c => c.Name));
			Assert.True(h.GetAttributeValue("urgent", false));
			// High's cost was never set, so it holds the 1.5 filled in from the attribute default.
			Assert.Equal(1.5m, h.GetAttributeValue("cost", 0m));
			Assert.Equal(Color.FromArgb(255, 200, 0).ToArgb(), h.GetAttributeValue("backgroundColor", Color.Empty).ToArgb());
			Assert.Equal("call <now> & \"then\"", h.GetAttributeValue("next step", null));
			Assert.Equal("Ann", h.GetPersistentProperty("Owner", ""));
			Assert.Equal(2.25m, l.GetAttributeValue("cost", 0m));
			// False rather than the fallback true shows that Low holds a stored value for urgent.
			Assert.False(l.GetAttributeValue("urgent", true));

			// As the project's default categories file it gives the project its manager, which
			// stores assignments on the targets. (Set through a manager of its own: the Changed
			// handler of CategoriesManager's one would init the new manager a second time while its
			// background init runs, and the two race on the file watcher.)
			new ProjectDefaultFileManager(CategoriesManager.CategoriesFileExtension).SetDefault(project, file);
			Assert.Same(file, CategoriesManager.ProjectDefaultManager.GetDefault(project));
			CategoriesManager manager = CategoriesManager.GetManager(project);
			Assert.NotNull(manager);
			// The manager fills its sets in the background; this waits for both categories.
			Wait.Until(() => manager.GetCategorySet("Prio") != null && manager.GetCategorySet("Prio").Categories.Length == 2);
			CategoriesAdapter adapter = (CategoriesAdapter)((IAdaptable)project.RootFolder).GetAdapter(typeof(CategoriesAdapter));
			adapter.AddCategory(manager.GetCategory("Prio.high"));
			// The assignment is stored on the target as "set id.category id".
			Assert.Equal("Prio.high", project.RootFolder.GetPersistentProperty(CategoriesManager.CategoriesPersistentProperty, ""));
			adapter.AddCategory(manager.GetCategory("Prio.low"));
			// Adding Low after High leaves only Low, so a second category from the same set
			// replaces the first.
			Assert.Equal(new[] { "Low" }, adapter.Categories.Select(c => c.Name));
		}

		[Fact]
		public void AssociatedDocumentsAreStoredOnAProjectAndOnATask()
		{
			Assert.NotNull(Platform.GetPlugin("LANRITEC.Core.AssociatedDocuments"));
			IAssociatedDocumentsAdapter docs = (IAssociatedDocumentsAdapter)project.GetAdapter(typeof(IAssociatedDocumentsAdapter));
			docs.Load();
			File.WriteAllText(Path.Combine(dir, "spec.txt"), "spec");
			docs.CreateNew(Path.Combine(dir, "spec.txt")).Alias = "Specification";
			docs.CreateNew("http://example.org/orders").Description = "Order portal";
			docs.Save();
			// Closing and reopening the project makes the next adapter read what Save stored.
			project.Close(null, true);
			project.Open(null);
			docs = (IAssociatedDocumentsAdapter)project.GetAdapter(typeof(IAssociatedDocumentsAdapter));
			docs.Load();
			Assert.Equal(2, docs.Count);
			// A file in the project folder is stored as a relative path and resolves back to the
			// full path below.
			Assert.True(docs[0].IsPath && docs[0].IsRelative);
			Assert.Equal("Specification", docs[0].ShortName);
			Assert.Equal(Path.Combine(dir, "spec.txt"), docs[0].FullName);
			Assert.True(docs[1].IsWebAddress);
			Assert.Equal("Order portal", docs[1].Description);

			// On a task they go into the model file and come back with it.
			ModelTests.Sample m = new ModelTests.Sample();
			IAssociatedDocumentsAdapter taskDocs = (IAssociatedDocumentsAdapter)m.Check.GetAdapter(typeof(IAssociatedDocumentsAdapter));
			taskDocs.Load();
			taskDocs.CreateNew("http://example.org/checklist");
			taskDocs.Save();
			// The task's documents are saved with the model file, then read through the opened
			// tree's copy of the task.
			m.Tree.URI = Path.Combine(dir, "orders.model");
			Assert.True(m.Tree.Save());
			IFile file = ModelTests.Sample.AddFile(project, "orders.model");
			ResourcesPlugin.StructuredFileTypeManager.GetManager(file).Open(file, null);
			BPObject check = ModelFileManager.GetTree(file).FindOneByID(m.Check.ID);
			IAssociatedDocumentsAdapter read = (IAssociatedDocumentsAdapter)((IAdaptable)check).GetAdapter(typeof(IAssociatedDocumentsAdapter));
			read.Load();
			// The adapter is indexed, so a range of indexes lists the names.
			Assert.Equal(new[] { "http://example.org/checklist" }, Enumerable.Range(0, read.Count).Select(i => read[i].Name));
		}

		[Fact]
		public void ReadingTheDocumentsPropertyKeepsUnsavedDocuments()
		{
			LANRITEC.Core.AssociatedDocuments.PropertiesPrefixManager documents = new LANRITEC.Core.AssociatedDocuments.PropertiesPrefixManager();
			// An adapter not loaded yet is read from its stored list.
			Assert.Empty((KeyValuePair<string, string>[])documents.GetValue(new Dictionary<string, object>(), "AssociatedDocuments.Attached", project));

			ModelTests.Sample m = new ModelTests.Sample();
			IAssociatedDocumentsAdapter docs = (IAssociatedDocumentsAdapter)m.Check.GetAdapter(typeof(IAssociatedDocumentsAdapter));
			docs.Load();
			docs.CreateNew("http://example.org/saved");
			docs.Save();
			docs.CreateNew("http://example.org/unsaved");
			// The property value contains the saved and the unsaved document.
			KeyValuePair<string, string>[] names = (KeyValuePair<string, string>[])documents.GetValue(new Dictionary<string, object>(), "AssociatedDocuments.Attached", m.Check);
			Assert.Equal(new[] { "http://example.org/saved", "http://example.org/unsaved" }, names.Select(n => n.Value));
			// Reading the property neither drops the unsaved document nor clears the adapter's
			// dirty flag.
			Assert.Equal(2, docs.Count);
			Assert.True(docs.IsDirty);
		}

		[Fact]
		public void OrgStructureIsSavedOpenedAndAssignedToAPool()
		{
			Assert.NotNull(Platform.GetPlugin("LANRITEC.Core.OrgStructure"));
			BPMNTree org = new BPMNTree();
			// Sales gets the code "S"; Store, created next, gets "W".
			BPTreeCreateDepartmentTransaction sales = new BPTreeCreateDepartmentTransaction("dept", org, "Sales", "", "S", "", org.OrganizationRoot);
			Assert.True(sales.Do());
			BP_Department salesDept = (BP_Department)sales.TargetObject;
			Assert.True(new BPTreeCreateDepartmentTransaction("dept", org, "Store", "", "W", "", org.OrganizationRoot).Do());
			BPTreeCreateRoleTransaction clerk = new BPTreeCreateRoleTransaction("role", org, "Clerk", "", "C", salesDept);
			Assert.True(clerk.Do());
			string path = Path.Combine(dir, "company.orgstructure");
			Assert.True(org.ProcessModel.SaveAs(path));
			AddWorkspaceNodeTransaction add = new AddWorkspaceNodeTransaction("Add", path, typeof(IFile).FullName, project.RootFolder);
			Assert.True(add.Do());
			IFile file = (IFile)add.WorkspaceNode;
			// The .orgstructure file is handled by the org structure file manager.
			Assert.IsType<OrgStructureFileManager>(ResourcesPlugin.StructuredFileTypeManager.GetManager(file));

			OrgStructureManager.ProjectDefaultManager.SetDefault(project, file);
			OrgStructureManager manager = (OrgStructureManager)project.GetAdapter(typeof(OrgStructureManager));
			Assert.NotNull(manager);
			// Names are sorted, so the check does not depend on the order of the children
			// collection.
			Assert.Equal(new[] { "Sales", "Store" }, ((System.Collections.ICollection)manager.RootDepartment.Children.Values).Cast<BPObject>().OfType<BP_Department>().Select(d => d.Name).OrderBy(n => n));
			BP_Department opened = manager.GetDepartment(salesDept.ID);
			BP_Role role = manager.GetRole(clerk.TargetObject.ID);
			Assert.Equal("Clerk", role.Name);

			ModelTests.Sample m = new ModelTests.Sample();
			manager.SetOrganizationUnits(m.Pool, new object[] { opened, role });
			// Units are stored as one string, each id preceded by a semicolon.
			Assert.Equal(";" + opened.ID + ";" + role.ID, m.Pool.DepartmentID);
			Assert.Equal(new object[] { opened, role }, manager.GetOrganizationUnits(m.Pool));
			manager.RemoveOrganizationUnit(m.Pool, opened);
			// With Sales removed, the single-unit lookup returns the remaining role.
			Assert.Same(role, manager.GetOrganizationUnit(m.Pool));
		}

		[Fact]
		public void DepartmentMadeWithoutACodeGetsAGeneratedOne()
		{
			BPMNTree org = new BPMNTree();
			// A null code is passed where the other facts give one.
			BPTreeCreateDepartmentTransaction sales = new BPTreeCreateDepartmentTransaction("dept", org, "Sales", "", null, "", org.OrganizationRoot);
			Assert.True(sales.Do());
			Assert.StartsWith("D", ((BP_Department)sales.TargetObject).Code);
		}

		[Fact]
		public void CategoriesReaderDropsWhatItCannotUse()
		{
			Assert.IsType<CategoriesPlugin>(Platform.GetPlugin(CategoriesPlugin.PluginId));
			// Set A has a polygon attribute, a category without a name and one without a size; set
			// B has no definition.
			string xml = "<categorySets><categorySet id='A' name='Set A'><xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='category'>"
				+ "<xs:attribute name='id' type='xs:string'/><xs:attribute name='name' type='xs:string'/><xs:attribute name='size' type='xs:decimal'/>"
				+ "<xs:attribute name='shape' type='xs:polygon'/></xs:element></xs:schema>"
				+ "<category id='ok' name='Fine' size='3'/><category id='noname' size='1'/><category id='nosize' name='No size'/></categorySet>"
				+ "<categorySet id='B'/></categorySets>";
			CategoriesManager manager = new CategoriesManager();
			// Read still throws at the end, and its status reaches Error because of set B.
			CoreException e = Assert.Throws<CoreException>(() => new CategoriesReader(manager).Read(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)), null));
			Assert.True(e.Status.Matches((int)StatusSeverities.Error));	// set B, which has no definition
			CategorySet a = manager.CategorySets.Single();
			// The polygon attribute is dropped; id, name and size remain.
			Assert.Equal(new[] { "id", "name", "size" }, a.Definition.Attributes.Select(x => x.Id));
			// Only the category with every attribute is kept.
			Assert.Equal(new[] { "ok" }, a.Categories.Select(c => c.Id));
			Assert.Equal(3m, a.Categories[0].GetAttributeValue("size", 0m));
		}

		[Fact]
		public void CategoriesReaderSkipsNumbersItCannotReadAndEndsOnACutOffFile()
		{
			Assert.IsType<CategoriesPlugin>(Platform.GetPlugin(CategoriesPlugin.PluginId));
			// Set A's cost has the default "abc"; in set B a category writes its cost with a
			// comma.
			string xml = "<categorySets><categorySet id='A' name='Set A'><xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='category'>"
				+ "<xs:attribute name='id' type='xs:string'/><xs:attribute name='name' type='xs:string'/><xs:attribute name='cost' type='xs:decimal' default='abc'/>"
				+ "</xs:element></xs:schema><category id='ok' name='Fine'/></categorySet>"
				+ "<categorySet id='B' name='Set B'><xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='category'>"
				+ "<xs:attribute name='id' type='xs:string'/><xs:attribute name='name' type='xs:string'/><xs:attribute name='cost' type='xs:decimal' default='1'/>"
				+ "</xs:element></xs:schema><category id='comma' name='Comma' cost='1,5'/><category id='ok' name='Fine' cost='2'/></categorySet></categorySets>";
			CategoriesManager manager = new CategoriesManager();
			// Run on a task so that a read that never ends fails after 5 s instead of blocking the
			// run.
			Task<CoreException> read = Task.Run(() => Assert.Throws<CoreException>(() => new CategoriesReader(manager).Read(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)), null)));
			Assert.True(read.Wait(5000), "the read ends");
			// Dropping the unreadable numbers is reported below Error severity.
			Assert.False(read.Result.Status.Matches((int)StatusSeverities.Error));
			CategorySet a = manager.GetCategorySet("A"), b = manager.GetCategorySet("B");
			// A's cost attribute is dropped because its default cannot be read.
			Assert.Equal(new[] { "id", "name" }, a.Definition.Attributes.Select(x => x.Id));
			Assert.Equal(new[] { "ok" }, a.Categories.Select(c => c.Id));
			// The category with the comma cost is skipped, and the next one is read with its cost
			// of 2.
			Assert.Equal(new[] { "ok" }, b.Categories.Select(c => c.Id));
			Assert.Equal(2m, b.Categories[0].GetAttributeValue("cost", 0m));

			// Keeps 20 characters of the last category element, ending in "<category id='ok' na",
			// so the XML breaks off in the middle of a tag.
			string cut = xml.Substring(0, xml.IndexOf("<category id='ok' name='Fine' cost='2'/>") + 20);
			read = Task.Run(() => Assert.Throws<CoreException>(() => new CategoriesReader(manager).Read(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(cut)), null)));
			Assert.True(read.Wait(5000), "the read of a cut-off file ends");
			// A file that breaks off must still end the read, with an Error status.
			Assert.True(read.Result.Status.Matches((int)StatusSeverities.Error));
		}

		[Fact]
		public void AFUtilsNeedsAnOpenConnectionAndWritesParameters()
		{
			Assert.IsType<UtilsPlugin>(Platform.GetPlugin(UtilsPlugin.Identifier));
			// The organisation is given a wrapper that never opened a connection, so any change
			// fails at once.
			AFOrganization org = new AFOrganization(new DatabaseWrapper(), null);
			OrganizationException e = Assert.Throws<OrganizationException>(() => org.AddDepartment(new Department()));
			Assert.Equal(OrganizationException.ExceptionCodes.ConnectionNotInitialized, e.Code);
			Assert.Equal("The database connection is not initialized.", e.Message);
			// Each "?" is replaced in order by "@" and the next name, and the result ends with a
			// space.
			Assert.Equal("UPDATE AF_Role SET Name = @name WHERE RoleID = @id ",
				new DatabaseWrapper().FormatCommandText("UPDATE AF_Role SET Name = ? WHERE RoleID = ?", new[] { "name", "id" }));
		}
	}
}
