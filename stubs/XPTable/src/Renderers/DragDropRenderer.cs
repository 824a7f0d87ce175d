// Stand-in for the XPTable grid library: DragDropRenderer of XPTable.Renderers.
using System;
using System.Drawing;

namespace XPTable.Renderers
{
	/// <summary>
	/// Colour of the drop marker when rows are dragged. This stand-in offers no row drag and drop,
	/// so the table only keeps the setting.
	/// </summary>
	public class DragDropRenderer
	{
		private Color foreColor = Color.Red;

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}
	}
}
