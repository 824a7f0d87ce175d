using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors.BPMN;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Used in the navigator to create a new start event element in a diagram.
	/// </summary>
	public class NewStartEvent : NewBPObjectBase
	{
		/// <summary>
		/// Executes the menu command to create a new start event element in its parent diagram.
		/// </summary>
		/// <param name="action">The IAction object triggered by the command.</param>
		public override void Run( IAction action )
		{
			if (Selection is IStructuredSelection)
			{
				IStructuredSelection structuredSelection = (IStructuredSelection)this.Selection;
				ArrayList selectionList = structuredSelection.ToArrayList();

				if ( selectionList.Count > 0 )
				{
					BPObject obj = selectionList[ 0 ] as BPObject;
					if ( obj is BPD_Base )
					{
						string commandText = ViewsPlugin.Plugin.GetResourceString( "Messages.NewStartEvent" );

						// The start event is created with no trigger in the selected element's
						// parent diagram, with an empty initial name.
						BPD_CreateStartEventTransaction trans = new BPD_CreateStartEventTransaction( commandText, obj.Tree as BPMNTree, obj, "", BPD_EventTrigger.BPD_Triggers.None, ((BPD_Object)(obj as BPD_Base)).ParentDiagram);

						if (trans != null)
						{
							// Going through the open editor keeps its view in step with the model.
							// Without an editor the transaction runs on its own.
							IEditor editor	= EditorHelper.GetEditor( obj );
							if (editor != null)
								new DiagramEditorCommandWrapper(editor, trans).Do();
							else
								trans.Do();

							// When a start event was created, it is selected under its parent in
							// the navigator.
							if ( trans.TargetObject != null )
								SelectInNavigator( trans.TargetObject.Parent, trans.TargetObject, true );
						}
					}
				}
			}
		}
	}
}
