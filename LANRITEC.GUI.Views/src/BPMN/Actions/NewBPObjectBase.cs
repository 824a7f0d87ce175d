using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate to create a new object (Model or FlowElement)
	/// </summary>
	public abstract class NewBPObjectBase : ObjectActionDelegate
	{
		/// <summary>
		/// Execute a commmand in the active editor or command stack
		/// </summary>
		/// <param name="objContext">The container of the object to be acted on</param>
		/// <param name="bpCommand">The command to be executed</param>
		/// <returns>True of the command is executed successfully, false otherwise</returns>
		public virtual bool ExecuteInEditor(BPObject objContext, CommandBase bpCommand)
		{
			// A null command returns false without touching any editor.
			if(bpCommand != null)
			{
				// The editor is looked up from the container, so the command runs in the diagram
				// editor that shows it and takes part in its command handling.
				IEditor editor = EditorHelper.GetEditor(objContext);
				if(editor != null)
					new DiagramEditorCommandWrapper(editor, bpCommand).Do();
				else
					bpCommand.Do();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Select the newly created element inthe project navigator
		/// </summary>
		/// <param name="parentElement">The element that contains the newly created element</param>
		/// <param name="newElement">The newly created element</param>
		/// <param name="bStartEdit">True to start editing the label of the new element</param>
		public virtual void SelectInNavigator(object parentElement, object newElement, bool bStartEdit)
		{
			// Select in navigator
			ResourceNavigator viewer = Part as ResourceNavigator;
			// Nothing is selected when this action is not running inside the resource navigator.
			TreeViewer tViewer = viewer != null ? viewer.Viewer : null;
			if(tViewer != null && parentElement != null && newElement != null)
			{
				// The parent is expanded first so that the new element is visible before it is
				// selected and edited.
				tViewer.SetExpandedElement(parentElement, true);
				tViewer.Selection = new StructuredSelection(newElement);
				// Label editing starts only after selection, so the edit applies to the new
				// element.
				if(bStartEdit)
					tViewer.BeginEdit(newElement);
			}
		}
	}
}
