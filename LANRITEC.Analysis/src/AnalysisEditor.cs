using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Analysis.Core.Actions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using XPTable.Models;

namespace LANRITEC.Analysis.Core
{
	/// <summary>
	/// Summary description for AnalysisEditor.
	/// </summary>
	public class AnalysisEditor : Editor
	{
		public const string EI_ANALYSIS = "LANRITEC.Analysis.Core.AnalysisEditorId";

		private XPTable.Models.Table	reporterTable = null;

		//contains Actions conrtibutions
		private Hashtable						actionMap = new Hashtable();

		// list of state dependent actions
		private ArrayList		stateActions = new ArrayList();

		// list of selection dependanct actions
		private ArrayList		selectionActions = new ArrayList();

        /// <summary>
		/// Used to cancel the mouse down event so we can add the context menu to the 
		/// XPTable without interupting the standard menu (use of MouseDown event)
		/// respectively the context menu's appearance at the same mouse bouton down
		/// </summary>
        internal class ContextMenuTable : Table
		{
			/// <summary>
			/// A right click never reaches the table's own mouse-down handling, so the row
			/// selection is left as it is and the context menu can open on the same click.
			/// </summary>
			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
					return;

				base.OnMouseDown(e);
			}
		}

		/// <summary>
		///  Default constructor implementation
		/// </summary>
		public AnalysisEditor()
		{
			// The table needs column and table models before any rows can be added, so both are
			// created here, ahead of Init.
			reporterTable   = new ContextMenuTable();
			reporterTable.ColumnModel = new ColumnModel();
			reporterTable.TableModel  = new TableModel();
		}

		/// <summary>
		/// Returns input's BPD_Base model object
		/// -> used only in derived classes, CAUTIOUS it is not intializing Reporter object's
		/// reference (EnditorInput is initializing in the moment Init() is called)
		/// </summary>
		protected BPD_Base ReporterObject 
		{ 
			// Null when the storage is not a BPD_Base, and only usable after Init has set
			// EditorInput.
			get { return EditorInput.Storage as BPD_Base; } 
		}

		/// <summary>
		/// Update editor title
		/// </summary>
		protected virtual void UpdateTitle()
		{
			Title = EditorInput.Name;
		}

		public void Refresh()
		{
			// The table is filled again by the report of the input's type.
			reporterTable.ColumnModel = new ColumnModel();
			reporterTable.TableModel  = new TableModel();
			Reports.GeneralReportType report = (EditorInput as AnalysisEditorInput).BaseAnalysisType == BaseAnalysisType.WhereUsed
				? (Reports.GeneralReportType) new Reports.WhereUsed(ReporterObject)
				: new Reports.ReportVolumeCosts_Diagram(ReporterObject);
			report.Table = reporterTable;
			report.Run(new LANRITEC.Core.Runtime.ProgressMonitors.NullProgressMonitor());
		}
		#region actions functions
        /// <summary>
		/// Associate an identifier with a specified action reference
		/// </summary>
		private void SetAction(string id, AnalysisAction action)
		{
			Util.Assert.IsNotNull(id);
			// Identifiers are the keys of the action map and the dependency lists, so empty or
			// null ones are rejected.
			Util.Assert.IsValid(id != string.Empty);
			actionMap[id] = action;
		}

		/// <summary>
		/// Mark an action as depending on the state of editor (will be update each
		/// time called the UpdateStateDependentActions() method)
		/// </summary>
		private void MarkAsStateDependentAction(string id)
		{
			Util.Assert.IsNotNull(id);
			Util.Assert.IsValid(id != string.Empty);
			// Duplicates are skipped so an action is updated once per refresh even if it is marked
			// again.
			if (!stateActions.Contains(id))
				stateActions.Add(id);
		}

		/// <summary>
		/// Update the list of state dependent actions
		/// </summary>
		internal void UpdateStateDependentActions()
		{
            AnalysisAction action;

			foreach (string actionId in stateActions)
			{
				// An identifier marked without a matching action in the map is silently skipped.
				action = actionMap[actionId] as AnalysisAction;
				if (action != null)
					action.Update();
			}
		}

		/// <summary>
		/// Mark an action as beeing dependent on the selection making
		/// its activation/deactivation easy (just calling the UpdateSelectionDependentActions()
		/// methon after the selection has been made
		/// </summary>
		private void MarkAsSelectionDependentAction(string id)
		{
			Util.Assert.IsNotNull(id);
			Util.Assert.IsValid(id != string.Empty);
			if (!selectionActions.Contains(id))
				selectionActions.Add(id);
		}

		/// <summary>
		/// Update actions dependent on the current selection
		/// </summary>
		internal void UpdateSelectionDependentActions()
		{
            AnalysisAction action;

			foreach (string actionId in selectionActions)
			{
				action = actionMap[actionId] as AnalysisAction;
				if (action != null)
					action.Update();
			}
		}

		/// <summary>
		/// Create all the actions available in this editor
		/// </summary>
		protected virtual void CreateActions()
		{
			//copy to clipboard
			AnalysisAction workAction = new CopyAction();
			SetAction(workAction.Identifier, workAction);
			MarkAsSelectionDependentAction(workAction.Identifier);

			// refresh
			workAction = new RefreshAction();
			SetAction(workAction.Identifier, workAction);
			MarkAsStateDependentAction(workAction.Identifier);

			// select all
			workAction = new SelectAllAction();
			// Select all is in neither list, so its state is never refreshed by the update
			// methods.
			SetAction(workAction.Identifier, workAction);
		}
		#endregion

		#region implementation of IEditorPart
		/// <summary>
		/// Initialize editor
		/// </summary>
		public override void Init(IEditorSite editorSite, IEditorInput input)
		{
			// initialize editor object refs
			base.Init(editorSite, input);

			// register for model change events
			ReporterObject.Tree.ModifyEvent += new BPModifyEventHandler(Tree_ModifyEvent);
			reporterTable.Disposed += new EventHandler(reporterTable_Disposed);
		}

		/// <summary>
		/// Stop listening to model change events once the editor's control is gone
		/// </summary>
		private void reporterTable_Disposed(object sender, EventArgs e)
		{
			ReporterObject.Tree.ModifyEvent -= new BPModifyEventHandler(Tree_ModifyEvent);
		}

		/// <summary>
		/// Initialize the UI and different global actions associated
		/// to the editor specified workbench
		/// </summary>
		public override void InitializeUIComponents()
		{
			// create and set editor's title
			base.InitializeUIComponents();
			// The title is read from EditorInput, so this must follow base initialisation.
			UpdateTitle();

			// create actions
			CreateActions();

			//set templatr global actions
			foreach (DictionaryEntry entry in actionMap)
				EditorSite.ActionBars.SetGlobalActionHandler((string) entry.Key, (LANRITEC.GUI.Actions.IAction) entry.Value);

			// wrapper of context menu (mannaged by the content's owner when pops up)
			MenuManager contextMenu = new MenuManager();
			contextMenu.AboutToShow += new MenuAboutToShowHandler(MenuManager_AboutToShow);
			// The AboutToShow handler is attached before the menu is registered so it runs the
			// first time the menu opens.
			Site.RegisterContextMenu(contextMenu, null);

			// display the context menu of this editor
			Control.ContextMenuStrip = contextMenu.CreateContextMenu();

			Refresh();
		}

		/// <summary>
		/// Return the control holding editor's content
		/// </summary>
		public override Control Control 
		{
			get { return reporterTable; }
		}

		/// <summary>
		/// Set editor's read only state to true (do not allow any modification)
		/// </summary>
		public override bool IsReadOnly 
		{
			get { return true; }
		}

		/// <summary>
		/// Check if editor allow the user to perform "Save As" like operations
		/// </summary>
		public override bool IsSaveAsAllowed
		{
			get { return false; }
		}
		#endregion

		#region callbacks from this instance events
		/// <summary>
		/// Callback for modified BPObject model event
		/// </summary>
		private void Tree_ModifyEvent(BPEventArgs e)
		{
			//cathc my object model event
			if (e.BPObj == ReporterObject)
			{
				// update editor visual information
				UpdateTitle();
			}
		}
		#endregion
		#region implementation of MenuManger event handler interface
		private void MenuManager_AboutToShow(object sender, IMenuManager menu)
		{
			MenuManager menuManager = menu as MenuManager;
			if (menuManager == null )
				return;
     
			// build menu contribution items structure (only the structure)
			if (menuManager.Items.Length > 0)
				menuManager.InsertBefore(menuManager.Items[0].Identifier, (IContributionItem) new GroupMarkerItem("Clipboard", true));
			else
				menuManager.Add((IContributionItem) new GroupMarkerItem("Clipboard", true));
	     
			menuManager.Add((IContributionItem) new GroupMarkerItem("Additions", true));

			// Looks up the action by the key "copy", so this only works while CopyAction's
			// identifier is that string.
			menuManager.AppendToGroup("Clipboard", new ActionItem((LANRITEC.GUI.Actions.IAction) actionMap["copy"]));
		}
		#endregion //end of region implementation of MenuManger event handler interface
	} // end of AnalysisEditor class
}
