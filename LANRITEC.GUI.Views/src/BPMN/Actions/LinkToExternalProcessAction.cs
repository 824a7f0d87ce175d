using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Action registered for link to external process.
	/// </summary>
	public class LinkToExternalProcessAction : ObjectActionDelegate
	{
		/// <summary>
		/// Action is called back when the workbench selection has changed on which this
		/// object is regsitered as a listener.
		/// </summary>
		/// <param name="action">The action proxy that handles the workbech notification</param>
		/// <param name="selection">The new selection</param>
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			// The base call must come first, because the checks below read the Selection property
			// rather than the selection argument.
			base.SelectionChanged(action, selection);

			IStructuredSelection sel = Selection as IStructuredSelection;
			if(sel == null || !(sel.FirstElement is BPD_SubProcess))
			{
				action.Enabled = false;
			}
			else
			{
				BPD_SubProcess subProcess = sel.FirstElement as BPD_SubProcess;
				// Start disabled so that every early return below leaves the action off.
				action.Enabled = false;
				// A normal sub process may be linked only while it is empty; a sub process of any
				// other type skips this check.
				if(subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded)
				{
					// Check if it contains flow nodes or artifacts, if so disable the action
					bool bContain = false;
					foreach(DictionaryEntry entry in subProcess.Children)
					{
						BPD_Object bpo = entry.Value as BPD_Object;
						// Any activity, artifact, event or gateway child disables linking, since
						// its content would conflict with the external process.
						if(bpo is BPD_Activity || bpo is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact ||
							bpo is BPD_Event || bpo is BPD_Gateway)
						{
							bContain = true;
							break;
						}
					}
					if(bContain)
						return;
				}
				// If subprocess is not expanded, the action is enabled
				// Get enabled property from the viewer
				bool bEnabled = true;
				DiagramEditor editor = EditorHelper.GetEditor(subProcess.ParentDiagram) as DiagramEditor;
				if(editor != null)
				{
					IDrawingAdapter[] adapters = BPDUtil.GetDrawingAdapters(sel.Enumerator, editor.DiagramAdapter);
					// Only a collapsed sub process shape can be linked; an expanded one disables
					// the action.
					if(adapters.Length > 0 && adapters[0] is SubProcessDeDa)
						bEnabled = !(adapters[0] as SubProcessDeDa).IsExpanded;
				}
				action.Enabled = bEnabled;
			}
		}


		/// <summary>
		/// Action is called to execute
		/// </summary>
		/// <param name="action">The action proxy that we are running for</param>
		public override void Run(IAction action)
		{
			IStructuredSelection sel = Selection as IStructuredSelection;
			if(sel != null)
			{
				System.Collections.ArrayList list = sel.ToArrayList();
				BPObject selObject = null;
				if(list.Count > 0)
				{
					selObject = list[0] as BPObject;
					if(selObject != null && selObject is BPD_SubProcess)
					{
						// Errors from creating or showing the dialog are swallowed silently.
						try
						{
							// The dialog does the linking itself; its result is not used here.
							LinkToDiagram dlg = new LinkToDiagram(selObject as BPD_SubProcess);
							DialogResult result = dlg.ShowDialog(GUIPlugin.Workbench);
						}
						catch
						{
						}
					}
				}
			}
		}
	}
}
