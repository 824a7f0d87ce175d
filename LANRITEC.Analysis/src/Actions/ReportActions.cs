using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using LANRITEC.Analysis.Core.Reports;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.Analysis.Core.Actions
{
	#region class VolumesAndCostsAction
	/// <summary>
	/// Summary description for VolumesAndCostsAction.
	/// </summary>
	public class VolumesAndCostsAction : EditorActionDelegate
	{
		/// <summary>
		/// Initialize new VolumesAndCostsAction object
		/// </summary>
		public VolumesAndCostsAction()
		{
		}

		/// <summary>
		/// Override base metod, called when the action is fired
		/// </summary>
		/// <param name="action">Action object that fired the call</param>
		public override void Run(IAction action)
		{
			DiagramEditor	srcEditor = Editor as DiagramEditor;
			if (srcEditor != null)
			{ // make editor input
				AnalysisEditorInput	input = new AnalysisEditorInput(srcEditor.Diagram, BaseAnalysisType.VolumesAndCosts);
				((WorkbenchPart) srcEditor).Site.WorkbenchLayout.OpenEditor(input, AnalysisEditor.EI_ANALYSIS);
			}
		}
	}
	#endregion

	#region class VolumesAndCostsXLAction
	/// <summary>
	/// Summary description for VolumesAndCostsXLAction.
	/// </summary>
	public class VolumesAndCostsXLAction : WorkbenchActionDelegate
	{
		/// <summary>
		/// Initialize new VolumesAndCostsXLAction object
		/// </summary>
		public VolumesAndCostsXLAction()
		{
		}

		/// <summary>
		/// Called when the selection provider for the action changes
		/// </summary>
		public override void SelectionChanged(IAction action, LANRITEC.GUI.Viewers.ISelection selection)
		{
			bool val = false;
			IStructuredSelection sel = selection as IStructuredSelection;

			if (sel != null)
			{
				if (sel.FirstElement == null)
				{
					// get and editor
					DiagramEditor srcEditor = WorkbenchLayout.ActiveEditor as DiagramEditor;

					// get and workbench current active part
					IWorkbenchPart srcPart = WorkbenchLayout.ActivePart;

					// With no selected element the action is on only while a diagram editor is
					// both the active editor and the active part.
					if ( srcPart != null && srcEditor != null && srcPart is IEditor )
						val = true;
				}
				else if (sel.FirstElement is BPD_Base)
				{
					if (sel.FirstElement is BPD_MeasurePoint)
					{
						ArrayList list = new ArrayList();
						ActionsHelper.DiagramChildren(sel.FirstElement as BPD_MeasurePoint, list);
						// A measure point enables the action only when it holds at least one
						// diagram.
						val = (list.Count > 0);
					}
					else
						if (sel.FirstElement is BPD_Diagram)
						val = true;
					else
						val=  (((sel.FirstElement as BPD_Base).ParentDiagram) != null);
				}
				else if (sel.FirstElement is IFile)
				{
					// compute only for the kt .model files
					IFile srcFile = sel.FirstElement as IFile;

					// A .model file counts only when it also exists on disk at its URI.
					if (((IWorkspaceNode) srcFile).URI.EndsWith(".model")) 
					{
						val = File.Exists(((IWorkspaceNode) srcFile).URI);
					}
				}
				// The enabled state is left as it is when the selection is not structured.
				action.Enabled = val;
			}
			// call the base class just to create some sort of loop
			base.SelectionChanged(action, selection);
		}

		/// <summary>
		/// Returns report source object (BPD_Base) for any of selection type of the action
		/// mostly used to know the source object without other additional informtion about
		/// the selection.
		/// </summary>
		/// <returns>
		/// BPD_Base source report object 
		/// </returns>
		public BPD_Base GetReporterObject()
		{
			// get and editor
			DiagramEditor editor = WorkbenchLayout.ActiveEditor as DiagramEditor;

			// get and workbench current active part
			IWorkbenchPart part = WorkbenchLayout.ActivePart;

			// An active diagram editor that also has focus takes precedence over the project
			// selection.
			if ( part != null && editor != null && part is IEditor)
				return editor.Diagram;

			// get the active workbench selection
			LANRITEC.GUI.Viewers.ISelection selection = Selection;

			BPD_Base reporterObject = null;

			if (selection != null && !selection.IsEmpty) 
			{
				BPD_Base bpdBase = null;
				// Casts the selection as IStructuredSelection with no null check, so an
				// unstructured selection would throw here.
				if ( ((selection as IStructuredSelection).FirstElement) is IFile)
				{
					// always test for the file type
					IFile srcFile = (selection as IStructuredSelection).FirstElement as IFile;

					if (((IWorkspaceNode) srcFile).URI.EndsWith(".model")) 
					{
						IStructuredFileManager sfm = ResourcesPlugin.StructuredFileTypeManager.GetManager(srcFile);
						if ( sfm != null )
						{
							// open if needed
							if (! sfm.IsOpen(srcFile))
								sfm.Open(srcFile, LANRITEC.Core.Runtime.ProgressMonitor.Associated(srcFile));

							// now get element like [0]=string 'Model', [1]=string Description, [2]=BPD_Base root
							object[] objs = sfm.GetElements(srcFile);
							if ( objs != null )
							{
								// Takes element [1] even though the layout comment above puts the
								// root at [2]; the result is null when that element is not a
								// BPD_Base.
								bpdBase = objs[1] as BPD_Base;
							}
						}
					}

					// finally set reporter object
					if ( bpdBase != null)
						reporterObject = bpdBase;
				}
				else
				{
					if (((selection as IStructuredSelection).FirstElement) is BPD_MeasurePoint)
					{
						ArrayList list = new ArrayList();
						ActionsHelper.DiagramChildren(((selection as IStructuredSelection).FirstElement as BPD_MeasurePoint), list);
						if (list.Count > 0)
							reporterObject = list[0]	as BPD_Base;
					}
					else
			
					// get (as it is only one slection) the first element and test its type
					reporterObject = ((selection as IStructuredSelection).FirstElement) as BPD_Base;
				}
			}
		
			// return the base on the first selection criteria but if there is an active
			// editor it will replace it always regardles of the selection (pls remember
			// the selection in this case is the one from the Project window not Editor
			if ( reporterObject != null && editor != null )
				return reporterObject;
			// and the case same as corresponding editor (double click on BPD_Diagram)
			else if (editor == null)
				return reporterObject;
			else if (reporterObject == null && editor != null)
				return editor.Diagram;			

			return null;
		}
		/// <summary>
		/// Override base metod, called when the action is fired
		/// </summary>
		/// <param name="action">Action object that fired the call</param>
		public override void Run(IAction action)
		{
			BPD_Base reporter = GetReporterObject();

			if ( reporter != null )
			{
				ReportManager reporterMngr = new Core.Reports.ReportManager();

				reporterMngr.SelectedObject = reporter;

				// and now run the report async
				reporterMngr.Execute(BaseAnalysisType.VolumesAndCostsXL);
			}
		}
	}
	#endregion

	#region class CategoriesXLAction
	/// <summary>
	/// Summary description for CategoriesXLAction.
	/// </summary>
	public class CategoriesXLAction : WorkbenchActionDelegate
	{
		/// <summary>
		/// Initialize new CategoriesXLAction object
		/// </summary>
		public CategoriesXLAction()
		{
		}

		/// <summary>
		/// Called when the selection provider for the action changes
		/// </summary>
		public override void SelectionChanged(IAction action, LANRITEC.GUI.Viewers.ISelection selection)
		{
			bool val = false;
			IStructuredSelection sel = selection as IStructuredSelection;

			if (sel != null)
			{
				if (sel.FirstElement == null)
				{
					// get and editor
					DiagramEditor srcEditor = WorkbenchLayout.ActiveEditor as DiagramEditor;

					// get and workbench current active part
					IWorkbenchPart srcPart = WorkbenchLayout.ActivePart;

					// Same enabling rules as VolumesAndCostsXLAction.
					if ( srcPart != null && srcEditor != null && srcPart is IEditor )
						val = true;
				}
				else if (sel.FirstElement is BPD_Base)
				{
					if (sel.FirstElement is BPD_MeasurePoint)
					{
						ArrayList list = new ArrayList();
						ActionsHelper.DiagramChildren(sel.FirstElement as BPD_MeasurePoint, list);
						val = (list.Count > 0);
					}
					else
						if (sel.FirstElement is BPD_Diagram)
						val = true;
					else
						val=  (((sel.FirstElement as BPD_Base).ParentDiagram) != null);
				}
				else if (sel.FirstElement is IFile)
				{
					// compute only for the kt .model files
					IFile srcFile = sel.FirstElement as IFile;

					if (((IWorkspaceNode) srcFile).URI.EndsWith(".model")) 
					{
						val = File.Exists(((IWorkspaceNode) srcFile).URI);
					}
				}
				action.Enabled = val;
			}
			// call the base class just to create some sort of loop
			base.SelectionChanged(action, selection);
		}

		/// <summary>
		/// Returns report source object (BPD_Base) for any of selection type of the action
		/// mostly used to know the source object without other additional informtion about
		/// the selection.
		/// </summary>
		/// <returns>
		/// BPD_Base source report object 
		/// </returns>
		public BPD_Base GetReporterObject()
		{
			// get and editor
			DiagramEditor editor = WorkbenchLayout.ActiveEditor as DiagramEditor;

			// get and workbench current active part
			IWorkbenchPart part = WorkbenchLayout.ActivePart;

			if ( part != null && editor != null && part is IEditor)
				return editor.Diagram;

			// get the active workbench selection
			LANRITEC.GUI.Viewers.ISelection selection = Selection;

			BPD_Base reporterObject = null;

			if (selection != null && !selection.IsEmpty) 
			{
				BPD_Base bpdBase = null;
				if ( ((selection as IStructuredSelection).FirstElement) is IFile)
				{
					// always test for the file type
					IFile srcFile = (selection as IStructuredSelection).FirstElement as IFile;

					if (((IWorkspaceNode) srcFile).URI.EndsWith(".model")) 
					{
						IStructuredFileManager sfm = ResourcesPlugin.StructuredFileTypeManager.GetManager(srcFile);
						if ( sfm != null )
						{
							// open if needed
							if (! sfm.IsOpen(srcFile))
								sfm.Open(srcFile, LANRITEC.Core.Runtime.ProgressMonitor.Associated(srcFile));

							// now get element like [0]=string 'Model', [1]=string Description, [2]=BPD_Base root
							object[] objs = sfm.GetElements(srcFile);
							if ( objs != null )
							{
								bpdBase = objs[1] as BPD_Base;
							}
						}
					}

					// finally set reporter object
					if ( bpdBase != null)
						reporterObject = bpdBase;
				}
				else
				{
					// get (as it is only one slection) the first element and test its type
					reporterObject = ((selection as IStructuredSelection).FirstElement) as BPD_Base;
				}
			}
		
			// return the base on the first selection criteria but if there is an active
			// editor it will replace it always regardles of the selection (pls remember
			// the selection in this case is the one from the Project window not Editor
			if ( reporterObject != null && editor != null )
				return reporterObject;
				// and the case same as corresponding editor (double click on BPD_Diagram)
			else if (editor == null)
				return reporterObject;
			else if (reporterObject == null && editor != null)
				return editor.Diagram;			

			return null;
		}
		/// <summary>
		/// Override base metod, called when the action is fired
		/// </summary>
		/// <param name="action">Action object that fired the call</param>
		public override void Run(IAction action)
		{
			BPD_Base reporter = GetReporterObject();

			if ( reporter != null )
			{
				ReportManager reporterMngr = new Core.Reports.ReportManager();

				reporterMngr.SelectedObject = reporter;

				// and now run the report async
				reporterMngr.Execute(BaseAnalysisType.CategoriesXL);
			}
		}
	}
	#endregion

	#region class WhereUsedWorkbenchAction
	/// <summary>
	/// Summary description for WhereUsedWorkbenchAction.
	/// </summary>
	public class WhereUsedWorkbenchAction : LANRITEC.GUI.Actions.WorkbenchActionDelegate
	{
		/// <summary>
		/// Default constructor 
		/// </summary>
		public WhereUsedWorkbenchAction()
		{
		}

		/// <summary>
		/// Returns report source object for any of selection type of the action
		/// mostly used to know the source object without other additional informtion about
		/// the selection.
		/// </summary>
		/// <returns>
		/// BPD_Base source report object 
		/// </returns>
		public BPD_Base GetReporterObject()
		{
			// get and editor
			DiagramEditor editor = WorkbenchLayout.ActiveEditor as DiagramEditor;

			// get and workbench current active part
			IWorkbenchPart part = WorkbenchLayout.ActivePart;

			if ( part != null && editor != null && part is IEditor)
				return editor.Diagram;

			// get the active workbench selection
			LANRITEC.GUI.Viewers.ISelection selection = Selection;

			BPD_Base reporterObject = null;

			if (selection != null && !selection.IsEmpty) 
				reporterObject = ((selection as IStructuredSelection).FirstElement) as BPD_Base;
		
			// return the base on the first selection criteria but if there is an active
			// editor it will replace it always regardles of the selection (pls remember
			// the selection in this case is the one from the Project window not Editor
			if ( reporterObject != null && editor != null )
				return reporterObject;
				// and the case same as corresponding editor (double click on BPD_Diagram)
			else if (editor == null)
				return reporterObject;
			else if (reporterObject == null && editor != null)
				return editor.Diagram;			

			return null;
		}

		/// <summary>
		/// Called when an action fired 
		/// <param name="action">Action Interface object that fired the action</param>
		/// </summary>
		public override void Run(IAction action)
		{
			// get report oject last selected
			BPD_Base reporter = GetReporterObject();

			if ( reporter != null )
			{
				// create and fill the input 
				AnalysisEditorInput input = new AnalysisEditorInput(reporter, BaseAnalysisType.WhereUsed);

				// and finnaly open the editor
				WorkbenchLayout.OpenEditor(input, AnalysisEditor.EI_ANALYSIS);
			}
		}
	}
	#endregion

	#region class WhereUsedXLWorkbenchAction
	/// <summary>
	/// Summary description for WhereUsedXLWorkbenchAction.
	/// </summary>
	public class WhereUsedXLWorkbenchAction : LANRITEC.GUI.Actions.WorkbenchActionDelegate
	{
		/// <summary>
		/// Default constructor 
		/// </summary>
		public WhereUsedXLWorkbenchAction()
		{
		}

		/// <summary>
		/// Returns report source object for any of selection type of the action
		/// mostly used to know the source object without other additional informtion about
		/// the selection.
		/// </summary>
		/// <returns>
		/// source report object 
		/// </returns>
		public object GetReporterObject()
		{
			// get and editor
			DiagramEditor editor = WorkbenchLayout.ActiveEditor as DiagramEditor;

			// get and workbench current active part
			IWorkbenchPart part = WorkbenchLayout.ActivePart;

			if ( part != null && editor != null && part is IEditor)
				return editor.Diagram;

			// get the active workbench selection
			LANRITEC.GUI.Viewers.ISelection selection = Selection;

			object reporterObject = null;

			if (selection != null && !selection.IsEmpty) 
				reporterObject = ((selection as IStructuredSelection).FirstElement);
		
			// return the base on the first selection criteria but if there is an active
			// editor it will replace it always regardles of the selection (pls remember
			// the selection in this case is the one from the Project window not Editor
			if ( reporterObject != null && editor != null )
				return reporterObject;
				// and the case same as corresponding editor (double click on BPD_Diagram)
			else if (editor == null)
				return reporterObject;
			else if (reporterObject == null && editor != null)
				return editor.Diagram;			

			return null;
		}

		/// <summary>
		/// Called when an action fired 
		/// <param name="action">Action Interface object that fired the action</param>
		/// </summary>
		public override void Run(IAction action)
		{
			// get report oject last selected
			object reporter = GetReporterObject();

			if ( reporter != null )
			{
				ReportManager reporterMngr = new Core.Reports.ReportManager();

				reporterMngr.SelectedObject = reporter;

				// and now run the report async
				reporterMngr.Execute(BaseAnalysisType.WhereUsedXL);
			}
		}
	}
	#endregion
	}
