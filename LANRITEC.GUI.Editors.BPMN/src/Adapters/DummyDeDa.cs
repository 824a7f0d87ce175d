/*
 * Gives a BPMN object a drawing adapter that draws nothing: each property returns a fixed empty
 * value, setters discard what they receive, and UpdateShape does nothing.
 */
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Dummy drawing adapter for temporary shape.
	/// </summary>
	public class DummyDeDa : BaseDeDa
	{
		public DummyDeDa(BPD_Object target, IParentDrawingAdapter parent)
			: base(target, parent)
		{ }

		#region Properties
		public override Rectangle Bounds
		{
			get { return DrawingAdapter.EmptyBounds; }
			set { /* Don't do anything. */ }
		}

		public override Size MinSize
		{
			get { return Size.Empty; }
		}

		public override bool IsShapeInitialized
		{
			get { return false; }
			// The setter ignores the value, so this adapter still reports itself as uninitialized
			// after being set.
			set { }
		}

		public override int ShapeHandle
		{
			get { return -1; }
		}

		public override string Label
		{
			get { return string.Empty; }
			set { /* Don't do anything. */ }
		}
		#endregion

		public override void UpdateShape()
		{ }
	}
}
