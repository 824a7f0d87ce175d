/*
 * Extends the drawing adapter with rendering state for one diagram shape: visibility, label, font,
 * fill and line colors, focus rectangle and the owning diagram control.
 */
using System.Drawing;
using LANRITEC.GUI.Controls.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public interface IDeDa : IDrawingAdapter
	{
		void Load();

		int ShapeHandle { get; }

		bool IsShapeVisible { get; set; }

		bool LabelVisible { get; set; }

		void UpdateShape();

		DiagramControlBPMN Control { get; }

		bool IncludeInPartialAutoLayout { get; set; }

		/// <summary>
		/// GroupingDeDa shrinks this by its interior padding to find the corners where children may
		/// anchor.
		/// </summary>
		Rectangle ClientBounds { get; set; }

		string FontName { get; set; }

		Color FontColor { get; set; }

		int FontSize { get; set; }

		bool FontBold { get; set; }

		bool FontItalic { get; set; }

		bool FontUnderline { get; set; }

		Color FillColor { get; set; }

		Color LineColor { get; set; }

		bool ShowFocusRect { get; set; }
	}
}
