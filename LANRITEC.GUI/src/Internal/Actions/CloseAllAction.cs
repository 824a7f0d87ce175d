using System;
using System.Collections;

using LANRITEC.GUI.Plugin;

using Action = LANRITEC.GUI.Actions.Action;

namespace LANRITEC.GUI.Internal.Actions
{
    /// <summary> 
	/// Standard action for closing all editors.
	/// <p>
	/// This class is not intended to be subclassed by clients.
	/// </p>
	/// </summary>
	public class CloseAllAction : PartEventAction 
	{				
		/// <summary>
		/// Constructs a new action.
		/// </summary>
		/// <param name="workbench">workbench ref</param>
		public CloseAllAction(IWorkbench workbench) : base(workbench) 
		{
			// Initialize.
			Identifier = "CloseAll"; 			// NON-NLS-1
			// The accelerator is parsed from a resource string, so the key binding is changed in
			// resources, not in code.
			Text = GUIPlugin.Plugin.GetResourceString("Actions.CloseAll.Name");
			Description =GUIPlugin.Plugin.GetResourceString("Actions.CloseAll.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.CloseAll.Accelerator"));			
			
			// Start with correct state.
			UpdateState();
		}
		
		/// <summary>
		/// Tracks the closing of a part.
		/// </summary>
		/// <param name="sender">sender object</param>	
		/// <param name="args">partevent</param>	
		protected override void OnPartClosed(object sender, PartEventArgs args) 
		{
			// The base handler runs first so that the active part is updated before enablement is
			// recomputed.
			base.OnPartClosed(sender, args);
			UpdateState();
		}		

		/// <summary>
		/// Tracks the opening of a part.
		/// </summary>
		/// <param name="sender">sender object</param>	
		/// <param name="args">partevent</param>
		protected override void OnPartOpened(object sender, PartEventArgs args) 
		{
			base.OnPartOpened(sender, args);
			UpdateState();
		}

		/// <summary> 
		/// Save all dirty editors in the workbench and then close
		/// all the editors. Only one dialog is presented to the user
		/// in the case were there is more than on dirty editor.
		/// </summary>
		public override void Run()
		{
			// A disposed action clears the workbench, so Run then does nothing.
			if (workbench == null) 
			{
				return;
			}
					
			// In order for "prompt if dirty" to be effective for the Save and Close
			// action, we need only one dialog here.  The Save and Close action
			// must save all dirty editors to make room for the new editor, so
			// we'll do a "save all" here.
			if (workbench.SaveAllEditors(true)) 
			{								

				// The list is a snapshot taken before closing, so closing editors does not change
				// the collection being iterated.
				ArrayList editors = GetVisibleEditors();
				foreach (IEditor editor in editors) 
				{
					// Passing false skips a second save prompt, since dirty editors were already
					// handled by the save above.
					layout.CloseEditor(editor, false);					
				}
			}
		}
		
		/// <summary>
		/// Update the enabled state.
		/// </summary>
		private void UpdateState() 
		{			
			// Only visible editors count, so the action is disabled when every open editor is
			// hidden.
			Enabled = GetVisibleEditors().Count > 0;
		}
		
		/// <summary> 
		/// Returns all editors which are visible (not hidden by perspective).
		/// </summary>
		/// <returns>ArratList if editors</returns>
		private ArrayList GetVisibleEditors() 
		{
			ArrayList result = new ArrayList();
			
			IEditor[] editors = layout.Editors;
			foreach(IEditor editor in editors)
			{
				// Null slots in the layout's editor array are skipped instead of throwing.
				if (editor == null)
					continue;

				if (!editor.EditorSite.Hidden)
					result.Add(editor);
			}			
			
			return result;
		}
	}	
}
