/*
 * A Label that paints its background as a left-to-right gradient from SystemColors.Control to
 * SystemColors.ActiveCaption across its full size, with empty text and HotTrack-colored text by
 * default.
 */
namespace LANRITEC.GUI.Controls
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	internal class GradientHeaderPanel : Label
	{
		public GradientHeaderPanel(int fontSize) : this() 
		{
			this.Font = new Font("Verdana", fontSize);
		}

		public GradientHeaderPanel() 
		{
			// ResizeRedraw repaints the whole control on resize, so the gradient is stretched to
			// the new width.
			this.ResizeRedraw = true;			
			this.Text = string.Empty;
			this.ForeColor = SystemColors.HotTrack;
		}

		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			base.OnPaintBackground(pe);
			
			Graphics graphics = pe.Graphics;
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), SystemColors.Control, SystemColors.ActiveCaption, LinearGradientMode.Horizontal);
			graphics.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));
		}
	}
}
