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
	/// Used in the navigator to create a new end event element in a diagram.
	/// </summary>
	public class NewEndEvent : NewBPObjectBase
	{
		/// <summary>
		/// Executes the menu command to create a new end event element in its parent diagram.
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
					// Only diagram elements are handled, because the transaction needs the
					// element's parent diagram and the cast on the next line would throw for any
					// other object.
					if ( obj != null && obj is BPD_Base )
					{
						string commandText = ViewsPlugin.Plugin.GetResourceString( "Messages.NewEndEvent" );

						// The new event is placed in the selected element's parent diagram. The
						// empty string is passed as the initial name.
						BPD_CreateEndEventTransaction trans = new BPD_CreateEndEventTransaction( commandText, obj.Tree as BPMNTree, obj, "", ((BPD_Object)(obj as BPD_Base)).ParentDiagram );
						if (trans != null)
						{
							// When the diagram is open, the command goes through the editor
							// wrapper so the open diagram sees the change. Otherwise it runs
							// directly on the model.
							IEditor editor	= EditorHelper.GetEditor( obj );
							if (editor != null)
								new DiagramEditorCommandWrapper(editor, trans).Do();
							else
								trans.Do();

							// The new element is selected in the navigator only if the transaction
							// actually produced one.
							if ( trans.TargetObject != null )
								SelectInNavigator( trans.TargetObject.Parent, trans.TargetObject, true );
						}
					}
				}
			}
		}
	}
}
