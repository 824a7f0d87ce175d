/*
 * Checkbox action that shows or hides the labels of the selected diagram shapes. Run applies the
 * current Checked value to every selected adapter that is an IDeDa and marks the editor dirty.
 * When labels are being shown, it also opens label editing on the first such shape. UpdateState
 * sets Checked from what the diagram control reports for the selection.
 */
namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	using System.Collections;

	using LANRITEC.GUI.Actions;
	using LANRITEC.GUI.Controls.BPMN;
	using LANRITEC.GUI.Editors.BPMN.Adapters;
	using LANRITEC.GUI.Viewers;
	using LANRITEC.Util;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

	internal class ShowLabelAction : DiagramAction
	{
		public ShowLabelAction() : base( "showLabel" ) 
		{
			this.Text = EditorsPlugin.Plugin.GetResourceString("Actions.ShowLabel.Name");
			this.Description = EditorsPlugin.Plugin.GetResourceString("Actions.ShowLabel.Description");
			this.Style = ActionStyles.CheckBox;
			this.Checked = true;
		}

		public override void Run()
		{
			IStructuredSelection _selection = DiagramEditor.Selection as IStructuredSelection;
			ArrayList _originalselection = _selection.ToArrayList();
			 
			DiagramControlBPMN _diagram = this.DiagramEditor.DiagramControl;
			 
			IDrawingAdapter _drawingadapter
				= this.DiagramEditor.GetDrawingAdapter( this.DiagramEditor.Diagram ); 

			bool _bLabelVisible = this.Checked;

			IDrawingAdapter[] _drawingadapters =
				BPDUtil.GetDrawingAdapters( _selection.Enumerator, this.DiagramEditor.DiagramAdapter );

			IDeDa _deda = null;
			// All shape updates happen while the DiagramFreezer is alive. It is disposed when the
			// loop ends, before label editing starts.
			using ( DiagramFreezer _freezer = new DiagramFreezer(this.DiagramEditor) )
			{
				for ( int i = 0; i < _drawingadapters.Length; ++i )
				{
					IDeDa _currenteda =  _drawingadapters[ i ] as IDeDa;
					if ( _currenteda == null )
						continue;

					// Remembers the first IDeDa in adapter order; it is the shape that receives
					// the label edit below.
					if ( _deda == null )
						_deda = _currenteda;

					// Set the property, and update the shape.
					_currenteda.LabelVisible = _bLabelVisible;
					_currenteda.UpdateShape();
				}
			}

			// Set the editor to Dirty.
			this.DiagramEditor.IsDirty = true;

			// If show label, then begin label edit on the first eda.
			if ( _deda != null && _bLabelVisible )
			{
				_diagram.StartLabelEdit( _deda.ShapeHandle );

			}
		}

		protected override void UpdateState()
		{
			base.UpdateState();
			// Base state is updated first. Without an enabled action and a diagram control whose
			// handle exists, Visible and Checked keep their previous values.
			if ( !this.Enabled || this.DiagramEditor.DiagramControl == null || !this.DiagramEditor.DiagramControl.IsHandleCreated )
				return;

			IStructuredSelection _selection = DiagramEditor.Selection as IStructuredSelection; 
			if ( _selection == null )
				return;

			this.Visible = this.Enabled && !_selection.IsEmpty;
			if ( this.Visible )
			{
				DiagramControlBPMN _diag = this.DiagramEditor.DiagramControl;
				int _nSelectionCount = _selection.Count;
				int _nCount = 0;
				IDrawingAdapter[] _drawingadapters =
					BPDUtil.GetDrawingAdapters( _selection.Enumerator, this.DiagramEditor.DiagramAdapter );

				for ( int i = 0; i < _drawingadapters.Length; ++i )
				{
					IDeDa _currenteda =  _drawingadapters[ i ] as IDeDa;
					if ( _currenteda != null &&  _diag.GetLabelVisible( _currenteda.ShapeHandle ) )
						++_nCount;
				}
				// Checked only when every selected item was counted as having a visible label.
				// With 3 selected and 2 visible, 3 - 2 = 1 and the box is cleared. A selected item
				// without an IDeDa adapter is never counted, so it also clears the box.
				this.Checked = _nSelectionCount - _nCount == 0;
			}
		}
	}
}
