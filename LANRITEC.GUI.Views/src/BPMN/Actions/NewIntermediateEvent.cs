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
	/// Used in the navigator to create a new intermediate event element in a diagram.
	/// </summary>
	public class NewIntermediateEvent : NewBPObjectBase
	{
		/// <summary>
		/// Executes the menu command to create a new intermediate event element in its parent diagram.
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
					// The BPD_Base check keeps the BPD_Object cast below from throwing on other
					// model objects.
					if ( obj != null && obj is BPD_Base )
					{
						string commandText = ViewsPlugin.Plugin.GetResourceString( "Messages.NewIntermediateEvent" );

						// The intermediate event goes into the parent diagram of the selected
						// element, created with an empty initial name.
						BPD_CreateIntermediateEventTransaction trans = new BPD_CreateIntermediateEventTransaction( commandText, obj.Tree as BPMNTree, obj, "", ((BPD_Object)(obj as BPD_Base)).ParentDiagram );
						if (trans != null)
						{
							// An open editor wraps the command so its diagram reflects the change.
							// With no editor, the model is changed directly.
							IEditor editor	= EditorHelper.GetEditor( obj );
							if (editor != null)
								new DiagramEditorCommandWrapper(editor, trans).Do();
							else
								trans.Do();

							// The selection moves to the new event only when the transaction
							// created one, so its parent node shows it.
							if ( trans.TargetObject != null )
								SelectInNavigator( trans.TargetObject.Parent, trans.TargetObject, true );
						}
					}
				}
			}
		}
	}
}
