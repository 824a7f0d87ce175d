using System.Resources;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Transactions;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>   Font size action.
	/// </summary>

	internal class FontSizeAction : ShapePropertyAction
	{
		public FontSizeAction():base( "font-size" )
		{			        
			Description = EditorsPlugin.Message.GetString("Action.Diagram.FontSize.Name");
		}

		/// <summary>   Executes the 'font size' action with the default size.
		/// </summary>

		public override void Run()
		{
			Run( 10 );
		}

		public void Run( int newSize)
		{
			// Sizes outside 8 to 48 and calls made during a UI refresh are ignored.
			if (newSize < 8 || newSize > 48 || IsUpdating) //maximum: 48p

				return;
            // do action
            
            IDeDa[] adapters = DiagramEditor.SelectionAdapters;
            
			if (adapters == null || adapters.Length == 0) return;

			// A single transaction applies the size to every selected adapter.
			new ShapePropertyTransaction("FontSize", adapters, DiagramEditor, "FontSize", newSize).Do();

			text = newSize.ToString();
		}

		/// <summary>   Updates the state.
		/// </summary>
		/// <param name="state">    State of the object.
		/// </param>

		public override void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters)
		{
			using(new ActionUpdate(this))
			{
				Enabled = DiagramEditor != null && selectedAdapters != null && selectedAdapters.Length > 0;

				if (!Enabled)return;

				int i, ssize = selectedAdapters.Length;
				// Shows the common size, or empty text when the selected adapters differ. Adapters
				// without a shape report 10.
				string refStr = selectedAdapters[0].FontSize.ToString();
				if(string.IsNullOrEmpty(refStr))
					refStr = "10";
				bool result = true;

				for (i = 1; ssize > i && result; i++)
					result = refStr == selectedAdapters[i].FontSize.ToString();

				Text = result ? refStr.ToString() : string.Empty;
			}
		}
	}
}
