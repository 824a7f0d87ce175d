/*
 * Exports BPMN process models into a Microsoft Project plan through COM interop, turning
 * activities, events and gateways into tasks. LoadOptions must run first: it starts Project and
 * runs the wizard, and Export then reads the application and target project from the shared
 * context table. Export walks down from a project, folder, file, measure point or diagram to a
 * diagram's drawing adapter. There, elements are ordered, added as tasks and linked
 * finish-to-start. Sub-processes nest their children one outline level deeper: the context's task
 * collection and outline level are swapped for each nested call and restored afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using System.Resources;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Dialogs.Wizard;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Dialogs;
using LANRITEC.Metrics;
using LANRITEC.Metrics.Properties.Time;


namespace LANRITEC.Export.MSProject
{
	/// <summary>
	/// Exports process models to Microsoft Project, creating one task per process element.
	/// </summary>
	public class Exporter
	{
		/// <summary>
		/// Orders element positions by their vertical centre, falling back to the position itself
		/// when two centres are equal; for coordinates {50, 20, 50} the positions sort to {1, 0,
		/// 2}.
		/// </summary>
		private class CoordinateComparer : IComparer
		{
			int[] coordinates;

			public CoordinateComparer(int[] coordinates)
			{
				this.coordinates = coordinates;
			}

			public int Compare(object x, object y)
			{
				int result = coordinates[(int) x] - coordinates[(int) y];

				// The tie-break makes no two positions compare equal, so Array.Sort gives a
				// repeatable order.
				return (result == 0) ? ((int) x) - ((int) y) : result;
			}
		}

		/// <summary>
		/// Constant that defines the model file extension.
		/// </summary>
		private const string ModelFileExtension = ".model";

		///<summary>Constant that refers to the exporter object in memory field name.</summary>
		public const string ExporterObject = "Exporter";

		///<summary>Constant that refers to the source object in memory field name.</summary>
		public const string SourceObject = "SourceObject";

		///<summary>Constant that refers to the MSProject in memory field name.</summary>
		public const string Application = "Application";

		///<summary>Constant that refers to the target MSProject object in memory field name.</summary>
		public const string TargetProject = "TargetProject";

		///<summary>Constant that refers to the MSProject target path in memory field name.</summary>
		public const string TargetProjectPath = "TargetProjectPath";

		///<summary>Constant that refers to the current model name in memory field name.</summary>
		public const string ModelName = "ModelName";

		///<summary>Constant that refers to the current diagram in memory field name.</summary>
		public const string DiagramObject = "DiagramObject";

		///<summary>Constant that refers to the tasks collection of the MSProject in memory field name.</summary>
		public const string TaskCollection = "TaskCollection";

		///<summary>Constant that refers to the next task of the MSProject in memory field name.</summary>
		public const string NextTask = "NextTask";

		///<summary>Constant that refers to the current tasks tree level in memory field name</summary>
		public const string OutlineLevel = "OutlineLevel";

		///<summary>Constant that identifies the unit time in measure points.</summary>
		public const string UnitTimeProperty = "LANRITEC.Metrics.Properties.Time.UnitTime";

		///<summary>Constant that identifies the total time in measure points (cumulative)</summary>
		public const string TotalTimeProperty = "LANRITEC.Metrics.Properties.Time.TotalTime";

		/// <summary>
		/// Named slots shared by all export steps, keyed by the public constants above; nested
		/// exports overwrite TaskCollection, OutlineLevel and DiagramObject and put them back when
		/// they return.
		/// </summary>
		private Hashtable context;

		/// <summary>
		/// The called diagrams being exported, from the top diagram down.
		/// </summary>
		private ArrayList callPath = new ArrayList();

		/// <summary>
		/// Class constructor, records the source object
		/// </summary>
		/// <param name="source">
		/// Source object, could be project, folder or file.
		/// </param>
		public Exporter(object source)
		{
			context = new Hashtable();

			// The exporter and the source are stored under fixed keys; Export later picks its path
			// from the stored source's type.
			context[ExporterObject] = this;
			context[SourceObject] = source;
		}

		/// <summary>
		/// Loads the configuration options.
		/// </summary>
		/// <returns>
		/// True if process shall continue, false otherwise.
		/// </returns>
		public bool LoadOptions()
		{
			// If Project cannot be started, the exception is swallowed and the method returns
			// false before any dialog appears.
			ApplicationClass msProject = null;
			try
			{
				msProject = new ApplicationClass();
			}
			catch
			{
			}

			if (msProject == null)
				return false;

			context[Application] = msProject;

			try
			{
				// A COM message filter is registered for the wizard's lifetime and revoked in
				// finally, whether the dialog succeeds, is cancelled or throws.
				MessageFilter.Register();

				ArrayList pages = new ArrayList();

				pages.Add(new DestinationWizardPage());

				// The wizard gets the shared context through SessionPropertiesHolder, so Export
				// reads the same table afterwards, including TargetProject when it has been set.
				WizardDialog dialog = WizardDialog.CreateWizard(pages, new SessionPropertiesHolder(context));
				dialog.Text = MSProjectPlugin.Message.GetString("Exporter.Wizard.Title");

				return dialog.ShowDialog() == DialogResult.OK;
			}
			catch
			{
				// Any failure while building or showing the wizard counts as a decision not to
				// continue.
				return false;
			}
			finally
			{
				MessageFilter.Revoke();
			}
		}

		/// <summary>
		/// Begins the export process.
		/// </summary>
		public void Export(IProgressMonitor monitor)
		{
			// Cancelling through the monitor ends the export quietly and keeps the tasks written
			// so far; other exceptions propagate after the message filter is revoked.
			try
			{
				MessageFilter.Register();

				ApplicationClass msProject = (ApplicationClass) context[Application];

				Microsoft.Office.Interop.MSProject.Project project = context[TargetProject] as Microsoft.Office.Interop.MSProject.Project;

				// When no target project is in the context, a new file is created and made the
				// target; if creation fails or throws, the export ends without a message.
				if (project == null)
				{
					bool result = false;
					String errMsg;

					try
					{
						result = msProject.FileNew();

						if (result)
							project = msProject.ActiveProject;
							

						context[TargetProject] = project;
					}
					catch (Exception exc)
					{
						errMsg = exc.Message;
					}

					if (project == null)
						return;
				}

				// The export starts at the project's top-level task list and outline level 1;
				// nested calls replace these entries and restore them.
				context[TaskCollection] = project.OutlineChildren;

				// Type.Missing is the COM placeholder for an omitted optional argument.
				context[NextTask] = Type.Missing;

				context[OutlineLevel] = 1;

				object source;

				source = context[SourceObject];

				// A source matching none of these types exports nothing, but Project is still
				// shown and the project activated.
				if (source is IProject)
					Export((IProject) source, monitor);
				else if (source is IFolder)
					Export((IFolder) source, monitor);
				else if (source is IFile)
					Export((IFile) source, monitor);
				else if (source is BPD_MeasurePoint)
					Export((BPD_MeasurePoint) source, monitor);
				else if (source is BPD_Diagram)
					Export((BPD_Diagram) source, monitor);

				msProject.AppMinimize();
				msProject.AppMaximize();

				project.Activate();
			}
			catch (OperationCancelledException)
			{
			}
			finally
			{
				MessageFilter.Revoke();
			}
		}

		/// <summary>
		/// Exports the specified project.
		/// </summary>
		/// <param name="project">Project to export.</param>
		protected void Export(IProject project, IProgressMonitor monitor)
		{
            using (ProgressMonitor.Task(monitor, MSProjectPlugin.Message.Format("Exporter.ProjectTask", project.Name), 100))
            {

                // A project contributes only its root folder, which gets the full 100 units.
                Export(project.RootFolder, ProgressMonitor.SubMonitorFor(monitor, 100));

            }
		}

		/// <summary>
		/// Exports the specified directory.
		/// </summary>
		/// <param name="folder">Directory to export.</param>
		protected void Export(IFolder folder, IProgressMonitor monitor)
		{
            using (ProgressMonitor.Task(monitor, MSProjectPlugin.Message.Format("Exporter.FolderTask", folder.Name), 100))
            {

                // Folders are walked breadth first, collecting .model files whose path exists on
                // disk.
                ArrayList files = new ArrayList();

                Queue queue = new Queue();

                queue.Enqueue(folder);

                while (queue.Count > 0)
                {
                    IFolder current = (IFolder)queue.Dequeue();
                    foreach (IFolder inner in current.Folders)
                        queue.Enqueue(inner);

                    foreach (IFile file in current.Files)
                        if (file.FileExtension == ModelFileExtension && System.IO.File.Exists(file.URI))
                            files.Add(file);
                }

                // Each file's work weight is its size in whole kilobytes, so a 3000-byte file
                // weighs 2 and one under 1024 bytes weighs 0; the sum sizes the sub-task.
                int[] kStepsWork = new int[files.Count];
                int totalWork = 0;
                for (int i = 0, iend = files.Count; i < iend; ++i)
                {
                    FileInfo fi = new FileInfo((files[i] as IFile).URI);
                    kStepsWork[i] = (int)(fi.Length / 1024);
                    totalWork += kStepsWork[i];
                }

                IProgressMonitor monitorExportAll = ProgressMonitor.SubMonitorFor(monitor, 100);
                using (new DisposableTask(monitorExportAll, String.Empty, totalWork))
                {
                    int working;
                    // With the plugin's base theme green, every collected file is exported;
                    // otherwise only the first one, or none when the list is empty.
                    if (MSProjectPlugin.Instance.BaseTheme == Color.Green)
                        working = files.Count;
                    else
                        working = Math.Min(files.Count, 1);


                    for (int i = 0; i < working; ++i)
                        Export((IFile)files[i], ProgressMonitor.SubMonitorFor(monitorExportAll, kStepsWork[i]));
                }

            }

		}

		/// <summary>
		/// Exports the specified file.
		/// </summary>
		/// <param name="file">File to export.</param>
		protected void Export(IFile file, IProgressMonitor monitor)
		{
            using (ProgressMonitor.Task(monitor, MSProjectPlugin.Message.Format("Exporter.FileTask", file.Name), 100))
            {

                // Only .model files are handled; anything else returns before the context is
                // touched.
                if (file.FileExtension != ModelFileExtension)
                    return;

                // ModelName is set and not cleared, so it holds the name of the last file
                // exported.
                context[ModelName] = file.Name;

                int nWork = 100;

                IStructuredFileManager manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);

                if (manager == null)
                    return;

                // Opening an unopened file takes 25 of the 100 units and leaves 75 for the
                // diagrams; an already open file gives all 100 to them.
                if (!manager.IsOpen(file))
                {
                    manager.Open(file, ProgressMonitor.SubMonitorFor(monitor, 25));
                    nWork -= 25;
                }


                BPMNTree tree = ModelFileManager.GetTree(file);

                if (tree == null)
                    return;

                // Diagrams are gathered from the model root, with pool elements filtered out
                // before diagrams are picked.
                ChildrenEnumerator enumerator = new NotTypeFilterEnumerator(tree.ProcessModelRoot, typeof(BPD_Pool));

                enumerator = new TypeFilterEnumerator(enumerator, typeof(BPD_Diagram));

                ArrayList diagrams = new ArrayList();

                while (enumerator.MoveNext())
                {
                    diagrams.Add(enumerator.Current);
                }

                int total = diagrams.Count;

                if (total == 0)
                    return;

                IProgressMonitor monitorExportAll = ProgressMonitor.SubMonitorFor(monitor, nWork);
                using (new DisposableTask(monitorExportAll, String.Empty, total))
                {
                    int working;
                    // Each diagram gets one unit; when the base theme is not green, only the first
                    // two diagrams are exported.
                    if (MSProjectPlugin.Instance.BaseTheme == Color.Green)
                        working = total;
                    else
                        working = Math.Min(total, 2);


                    for (int i = 0; i < working; ++i)
                    {
                        BPD_Diagram d = (BPD_Diagram)diagrams[i];

                        Export(d, ProgressMonitor.SubMonitorFor(monitorExportAll, 1));
                    }
                }


            }

		}

		/// <summary>
		/// Exports the specified measure point.
		/// </summary>
		/// <param name="point">Measure point to export</param>
		protected void Export(BPD_MeasurePoint point, IProgressMonitor monitor)
		{
            using (ProgressMonitor.Task(monitor, MSProjectPlugin.Message.Format("Exporter.MeasurePointTask", point.Name), 100))
            {

                // The same pool and diagram filters used for files are applied to the measure
                // point's children.
                ChildrenEnumerator enumerator = new NotTypeFilterEnumerator(point, typeof(BPD_Pool));

                enumerator = new TypeFilterEnumerator(enumerator, typeof(BPD_Diagram));


                ArrayList diagrams = new ArrayList();

                while (enumerator.MoveNext())
                {
                    diagrams.Add(enumerator.Current);
                }

                int total = diagrams.Count;

                if (total == 0)
                    return;

                IProgressMonitor monitorExportAll = ProgressMonitor.SubMonitorFor(monitor, 100);
                using (new DisposableTask(monitorExportAll, String.Empty, total))
                {
                    int working;
                    if (MSProjectPlugin.Instance.BaseTheme == Color.Green)
                        working = total;
                    else
                        working = Math.Min(total, 2);


                    for (int i = 0; i < working; ++i)
                    {
                        BPD_Diagram d = (BPD_Diagram)diagrams[i];
                        Export(d, ProgressMonitor.SubMonitorFor(monitorExportAll, 1));
                    }
                }

            }

		}

		/// <summary>
		/// Filters diagram objects to output.
		/// </summary>
		/// <param name="diagram">Diagram to export</param>
		protected void Export(BPD_Diagram diagram, IProgressMonitor monitor)
		{
			// A diagram without a parent drawing adapter exports nothing.
			IParentDrawingAdapter parentAdapter = diagram.GetAdapter(typeof(IDrawingAdapter)) as IParentDrawingAdapter;

			if (parentAdapter == null)
				return;

			// The task collection and outline level are saved here and restored in finally, so
			// exporting a diagram never changes where its caller adds the next task.
			Microsoft.Office.Interop.MSProject.Tasks previousTaskCollection = (Microsoft.Office.Interop.MSProject.Tasks) context[TaskCollection];

			int previousOutline = (int) context[OutlineLevel];

			// DiagramObject marks the diagram at the top of this export path; independent
			// sub-processes compare against it to stop recursion.
			context[DiagramObject] = diagram;

			try
			{
				this.Export(parentAdapter, monitor);
			}
			catch (OperationCancelledException)
			{
				// Cancellation is rethrown so it reaches the top-level Export; any other failure
				// only ends this diagram, and the caller goes on to the next one.
				throw;
			}
			catch
			{
			}
			finally
			{
				context.Remove(DiagramObject);

				context[OutlineLevel] = previousOutline;
				context[TaskCollection] = previousTaskCollection;
			}
		}

		/// <summary>
		/// Filters process elements to output.
		/// </summary>
		/// <param name="parent">Drawing adapter of the parent element.</param>
		protected void Export(IParentDrawingAdapter parent, IProgressMonitor monitor)
		{
            using (ProgressMonitor.Task(monitor, MSProjectPlugin.Message.Format("Exporter.ParentAdapter", parent.Target.Name), 100))
            {
                // An independent sub-process is exported as the contents of the diagram it
                // references, so those elements become tasks under the task the caller made for
                // the sub-process.
                BPD_SubProcess process = parent.Target as BPD_SubProcess;

                if (process != null && process.SubProcessType == BPD_SubProcess.SubProcessTypes.Independent)
                {
                    // A call back into a diagram that is being exported on this path (the top
                    // diagram or a caller) is not followed again, so linked diagrams that call each
                    // other end.
                    BPD_Diagram diagram = process.DiagramRef;
                    if (diagram == null || diagram == context[DiagramObject] || callPath.Contains(diagram)) return;

                    IParentDrawingAdapter p = diagram.GetAdapter(typeof(IDrawingAdapter)) as IParentDrawingAdapter;
                    if (p == null) return;

                    // The diagram stays on callPath only while its contents export; finally
                    // removes it even on failure, so a sibling call to the same diagram is still
                    // followed.
                    callPath.Add(diagram);
                    try
                    {
                        Export(p, ProgressMonitor.SubMonitorFor(monitor, 100));
                    }
                    finally
                    {
                        callPath.Remove(diagram);
                    }
                    return;
                }


                ArrayList links = new ArrayList();

                // Children come back in link order, and the connections between them are appended
                // to links.
                ArrayList children = GetChildrenInGraphOrder(parent.Target, ref links);

                int count = children.Count;
                int subProcesses = 0;

                int[] indexes = new int[count];
                int[] coordinates = new int[count];

                for (int i = 0; i < count; ++i)
                {
                    indexes[i] = i;

                    BPD_Object obj = (BPD_Object)children[i];

                    // Sub-processes are counted because their progress is weighted separately from
                    // plain elements.
                    if (obj is BPD_SubProcess)
                        ++subProcesses;

                    IDrawingAdapter adapter = parent.GetChild(obj);

                    Rectangle bounds = adapter.Bounds;

                    // The sort key is each element's vertical centre in drawing coordinates; a
                    // shape with Top 40 and Height 30 gets 55.
                    coordinates[i] = bounds.Top + (bounds.Height) / 2;
                }


                // Sorting positions rather than the children keeps link order as the tie-break:
                // elements on the same centre line stay in topological order, and all others go
                // top to bottom.
                Array.Sort(indexes, new CoordinateComparer(coordinates));

                monitor.AddWorked(1);

                // One unit covers the sorting and 99 the tasks; the sub-task counts one step per
                // plain element plus twice the plain count (at least 2) per sub-process, so 5
                // children with 2 sub-processes give 3 + 2 × 6 = 15 steps.
                int totalStepsWork = count - subProcesses;

                int stepWorkers = Math.Max(totalStepsWork, 1) * 2;

                IProgressMonitor monitorTasks = ProgressMonitor.SubMonitorFor(monitor, 99);

                using (DisposableTask taskTasks = ProgressMonitor.Task(monitorTasks, "", totalStepsWork + (subProcesses * stepWorkers)))
                {
                    Microsoft.Office.Interop.MSProject.Tasks tasks = (Microsoft.Office.Interop.MSProject.Tasks)context[TaskCollection];

                    Hashtable ids = new Hashtable();

                    // The level read here is the one the caller set, so every task of this diagram
                    // is indented to it.
                    int previousOutline = (int)context[OutlineLevel];

                    int working;
                    if (MSProjectPlugin.Instance.BaseTheme == Color.Green)
                        working = count;
                    else
                        working = 10;

                    for (int i = 0; i < working; ++i)
                    {
                        try
                        {
                            BPD_Object obj = (BPD_Object)children[indexes[i]];

                            // Each task is appended to the current collection, which is either the
                            // project's list or a parent task's outline children.
                            Microsoft.Office.Interop.MSProject.Task task = tasks.Add(obj.Name, Type.Missing);

                            // The element ID is written to WBS and used as the key in ids for
                            // linking below; a repeated ID keeps only the last task.
                            task.WBS = obj.ID;

                            ids[obj.ID] = task;

                            SetOutlineLevel(task, previousOutline);

                            // Total time is used when the element has one; TimeSpan.MinValue means
                            // no value and leaves the task's duration as Project set it.
                            TimeSpan time = GetTimeMetric(obj, TotalTimeProperty);

                            if (time != TimeSpan.MinValue)
                            {
                                // Duration is passed in minutes, so 1.5 hours gives 90, and a zero
                                // time turns the task into a milestone.
                                task.Duration = time.TotalMinutes;

                                task.Milestone = time.TotalMinutes == 0;
                            }

                            task.Estimated = false;

                            if (obj is BPD_SubProcess)
                            {
                                IParentDrawingAdapter subProcess = parent.GetChild(obj) as IParentDrawingAdapter;

                                if (subProcess != null)
                                {
                                    try
                                    {

                                        // The sub-process's children go into this task's outline
                                        // children one level deeper; finally restores this level's
                                        // collection and depth before the next sibling.
                                        context[TaskCollection] = task.OutlineChildren;

                                        context[OutlineLevel] = previousOutline + 1;

                                        this.Export(subProcess, ProgressMonitor.SubMonitorFor(monitorTasks, stepWorkers));
                                    }
                                    finally
                                    {
                                        context[TaskCollection] = tasks;

                                        context[OutlineLevel] = previousOutline;
                                    }
                                }
                            }
                            else
                                monitorTasks.AddWorked(1);

                            // Plain elements have already advanced the sub-task by one step and
                            // sub-processes by their stepWorkers share; cancellation is checked
                            // after each element.
                            ProgressMonitor.CheckCancelled(monitorTasks);
                        }
                        catch (OperationCancelledException)
                        {
                            // Cancellation leaves the loop; any other error skips only this
                            // element, and the loop moves on to the next one.
                            throw;
                        }
                        catch (Exception exc)
                        {
                            String stackTrace = exc.Message;
                        }
                    }

                    // Dependencies are added only after the tasks of this level exist, so both ends
                    // of a link can be found by ID; a link to a task the limit left out is skipped.
                    // Each link means the target task starts when the source task finishes.
                    foreach (BPD_Connection link in links)
                    {
                        String sourceID = PoolParser.GetLinkEnd(link.Source).ID;

                        String destinyID = PoolParser.GetLinkEnd(link.Target).ID;

                        Microsoft.Office.Interop.MSProject.Task sourceTask = (Microsoft.Office.Interop.MSProject.Task)ids[sourceID];

                        Microsoft.Office.Interop.MSProject.Task destinyTask = (Microsoft.Office.Interop.MSProject.Task)ids[destinyID];

                        if (sourceTask != null && destinyTask != null)
                            destinyTask.TaskDependencies.Add(sourceTask, PjTaskLinkType.pjFinishStart, Type.Missing);
                    }
                }

            }

		}

		/// <summary>
		/// Moves a task to the given outline depth one indent or outdent at a time, so going from
		/// level 1 to 3 indents twice; errors are swallowed, leaving the task at whatever depth it
		/// reached.
		/// </summary>
		public static void SetOutlineLevel(Microsoft.Office.Interop.MSProject.Task task, int outlineLevel)
		{
			try
			{
				int outline = task.OutlineLevel;

				while (outline < outlineLevel)
				{
					task.OutlineIndent();

					++outline;
				}

				while (outline > outlineLevel)
				{
					task.OutlineOutdent();

					--outline;
				}

			}
			catch(Exception exc)
			{
				String stack = exc.Message;
			}
		}

		/// <summary>
		/// Reads a time metric stored as formatted text in the element's property table and
		/// converts it with FormatedTime; TimeSpan.MinValue stands for no metrics manager or no
		/// stored value.
		/// </summary>
		public static TimeSpan GetTimeMetric(BPD_Object obj, string propertyName)
		{
			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(obj);

			if (manager == null)
				return TimeSpan.MinValue;

			PropertyTable propertyTable = manager.GetPropertyTable(obj);

			string stored = (string) propertyTable[propertyName];

			if (stored == null)
				return TimeSpan.MinValue;

			return (TimeSpan) new FormatedTime().FromStoredData(stored, null);
		}

		/// <summary>
		/// Writes a time metric in the same stored form GetTimeMetric reads; passing
		/// TimeSpan.MinValue stores null and clears the value, and an element without a metrics
		/// manager is left unchanged.
		/// </summary>
		public static void SetTimeMetric(BPD_Object obj, string propertyName, TimeSpan value)
		{
			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(obj);

			if (manager == null)
				return;

			PropertyTable propertyTable = manager.GetPropertyTable(obj);

			string stored = null;

			if (value != TimeSpan.MinValue)
			{
				FormatedTime time = new FormatedTime();

				time.Value = value;

				stored = time.ToStoredData(null);
			}

			propertyTable[propertyName] = stored;
		}

		/// <summary>
		/// Collects a diagram's or sub-process's activities, events and gateways and returns them
		/// in the order Graph.GetTopologicalOrder gives for the connections between them.
		/// Connections with both ends among the collected elements are appended to links, which is
		/// not cleared first.
		/// </summary>
		public static ArrayList GetChildrenInGraphOrder(BPD_Object parent, ref ArrayList links)
		{
			ArrayList children = new ArrayList();

			Hashtable indexes = new Hashtable();

            ChildrenEnumerator enumerator;

            // Sub-processes have their own child enumerator; every other parent uses the process
            // enumerator.
            if (!(parent is BPD_SubProcess))
                enumerator = new ProcessChildrenEnumerator(parent);
            else
                enumerator = new SubProcessChildrenEnumerator((BPD_SubProcess)parent);

            // A pool's process (the XPDL export gives a pool one) is an activity drawn as its pool, not a task.
            FilterEnumerator filter = new NotTypeFilterEnumerator(new MultiTypeFilterEnumerator(enumerator, typeof(BPD_Activity), typeof(BPD_Event), typeof(BPD_Gateway)), typeof(BPD_Process));

            while (filter.MoveNext())
            {
                BPD_Object obj = (BPD_Object)filter.Current;

                children.Add(obj);

                // indexes maps each ID to its position in children; with a duplicate ID, the later
                // element wins.
                indexes[obj.ID] = children.Count - 1;
            }

            Graph nodes = new Graph(children.Count);

            // The same enumerator is reset and reused for a second pass that picks only
            // connections.
            enumerator.Reset();

            filter = new TypeFilterEnumerator(enumerator, typeof(BPD_Connection));

            while (filter.MoveNext())
            {
                BPD_Connection link = (BPD_Connection)filter.Current;

                String sourceID = PoolParser.GetLinkEnd(link.Source).ID;

                String destinyID = PoolParser.GetLinkEnd(link.Target).ID;

                // A connection whose resolved ends are not both among the collected elements adds
                // no edge and is left out of links.
                if (indexes.ContainsKey(sourceID) && indexes.ContainsKey(destinyID))
                {
                    // Edges form a matrix indexed by source position then target position; a
                    // repeated connection sets the same cell again but is still added to links
                    // twice.
                    nodes.Edges[(int)indexes[sourceID], (int)indexes[destinyID]] = true;

                    links.Add(link);
                }
            }

            int[] orderedIndexes = nodes.GetTopologicalOrder();

            ArrayList result = new ArrayList(children.Count);

            // The result has one entry per collected element, taken in the order of the positions
            // GetTopologicalOrder returns.
            for (int i = 0, iend = children.Count; i < iend; ++i)
            {
                result.Add(children[orderedIndexes[i]]);
            }

            return result;
		}
	}
}
