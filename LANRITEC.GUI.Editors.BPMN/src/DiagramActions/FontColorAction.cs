/*
 * Applies one font colour to every selected diagram shape through a single
 * ShapePropertyTransaction. UpdateState sets SelectedColor to the colour the selected shapes
 * share, or to Color.Empty when they differ, and the parameterless Run applies that colour.
 */
using System;
using System.Drawing;

using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	internal class FontColorAction : ShapePropertyAction
	{
		public FontColorAction() : base("font-color")
		{
			this.Text = EditorsPlugin.Message.GetString ("Action.Diagram.FontColor.Name");
			this.Description = EditorsPlugin.Message.GetString ("Action.Diagram.FontColor.Name");
			this.SelectedColor = Color.Black;
		}
		
		public override void Run ()
		{
			Run (SelectedColor);
		}
		
		public void Run(Color fontColor)
		{
			// Color.Empty stands for a mixed selection, so nothing is applied. Calls made while
			// IsUpdating is set are ignored too.
			if(fontColor == Color.Empty || IsUpdating)
				return;
					
			IDeDa [] adapters = this.DiagramEditor.SelectionAdapters;
			if (adapters == null || adapters.Length == 0)
				return;
						
         	ShapePropertyTransaction transaction =
         		new ShapePropertyTransaction ("FontColor"
         			, adapters, this.DiagramEditor, "FontColor", fontColor);
         	
         	transaction.Do ();
         			
			text = fontColor.ToString ();
		}
		
		public Color SelectedColor
		{
			get { return selectedColor; }
			private set { selectedColor = value; }
		}
		
		public override void UpdateState (DiagramEditorState state , IDeDa [] selectedAdapters)
		{
			using (ActionUpdate actionUpdate = new ActionUpdate (this))
			{
				Enabled = (this.DiagramEditor != null) &&
					 (selectedAdapters != null) &&
					  (selectedAdapters.Length > 0);
					    
				// With nothing selected, SelectedColor and Text keep their previous values.
				if (Enabled == false)
					return;
					
				//-- Set selected color to be that of the first shape in the selection set
				int n = selectedAdapters.Length;
				Color selected = selectedAdapters [0].FontColor;
				bool areFontWidthsSame = true;
				int i = 1;
				
				// The loop stops at the first shape whose colour differs from the first shape's.
				// For Black, Black, Red it stops at index 2, SelectedColor becomes Color.Empty,
				// and Run () then does nothing.
				while (i < n && areFontWidthsSame)
				{
					areFontWidthsSame = ( selected == selectedAdapters [i].FontColor);
					i ++;
				}
				
				SelectedColor = (areFontWidthsSame) ? selected : Color.Empty;
					
				Text = SelectedColor.ToString ();
			}
		}
		
		private Color selectedColor;
	}
}
