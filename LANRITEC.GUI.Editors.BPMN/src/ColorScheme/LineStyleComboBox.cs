using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using LANRITEC.GUI.Editors;
using System.Resources;

namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
    /// <summary>
    /// This class creates a combo box that permits the user to select a line style.
    /// </summary>            
    public class LineStyleComboBox : ComboBox
    {
        private readonly string NoOutlineText;

        // Drawing tools, Disposed at end...
        private float[][] linePatterns = new float[][] { 
            new float[] { 5, 2 },
            new float[] { 1, 2 },
            new float[] { 4, 2, 1, 2 },
            new float[] { 4, 2, 1, 2, 1, 2 },
            new float[] { 9, 2, 3, 2 },
            new float[] { 9, 2, 3, 2, 3, 2 },
            new float[] { 3, 4, 3, 3, 3, 2 },
            new float[] { 9, 2, 3, 2, 3, 2 }
        };
        private Pen thePen;
        private Pen dashPen;
        private Font theFont;
        private Color lc = Color.Black;
        private Size minSize;
        private bool isInitialized;

        /// <summary>
        /// Starts true, so WM_ERASEBKGND is swallowed until the first wheel or scroll message, and
        /// then stays false for the life of the control.
        /// </summary>
        private bool blockEraseBackGnd = true;

        /// <summary>
        /// Default constructor for this class.
        /// </summary>
        public LineStyleComboBox()
        {
            NoOutlineText = EditorsPlugin.Message.GetString("ColorScheme.NoOutline.Text");

            // This is always false here, because isInitialized is only set at the end of this
            // constructor, so the setup below runs once per instance.
            if (isInitialized)
                return;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,
                     true);
            // OwnerDrawVariable is what makes MeasureItem fire, and MeasureItem supplies the row
            // size from minSize.
            DrawMode = DrawMode.OwnerDrawVariable;
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawItem += new DrawItemEventHandler(LineThickComboBox_DrawItem);
            MeasureItem += new MeasureItemEventHandler(LineThickComboBox_MeasureItem);
            PopulateCombo();
            isInitialized = true;
       }

        /// <summary>
        /// Every row gets the same size, worked out once in PopulateCombo, so rows do not change
        /// size while open.
        /// </summary>
        void LineThickComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = minSize.Height;
            e.ItemWidth = minSize.Width;
        }

        /// <summary>
        /// Custom draws a line style.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LineThickComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Disabled takes precedence over selected. The brush and the color are worked out the
            // same way so text and outline match.
            Brush br = ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                ? SystemBrushes.WindowText
                : SystemBrushes.HighlightText;
            br = ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                ? SystemBrushes.GrayText
                : br;

            Color clr = ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                ? SystemColors.WindowText
                : SystemColors.HighlightText;
            clr = ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                ? SystemColors.GrayText
                : clr;

            // Only the normal, unselected state shows the user's LineColor. Selected and disabled
            // rows draw the line in the system color.
            Color swatchColor = (clr == SystemColors.WindowText) ? LineColor : clr;

            if (e.Index > -1)
            {
                // Items hold boxed Int32 values added by PopulateCombo. Adding an item of another
                // type would throw here.
                int lineStyle = (Int32)Items[e.Index];
                string styleLabel = (lineStyle == 0) ? string.Format("0:  {0}", NoOutlineText) : 
                        string.Format("{0}:", lineStyle);
                
                Size sz = e.Graphics.MeasureString(styleLabel, theFont).ToSize();
                
                Rectangle tR = e.Bounds;
                // The label width is its measured width plus one pixel. The swatch rectangle
                // starts at tR.Right.
                tR.Width = sz.Width + 1;
                tR.Y = e.Bounds.Y + ((e.Bounds.Height - sz.Height) / 2) - 1;
                
                // Draw the label...
                e.Graphics.DrawString(styleLabel, theFont, br, tR);

                // Style 0 draws only the "no outline" label, with no swatch.
                if (lineStyle != 0)
                {
                    // Scaled down rectangle to draw colored rectangle with border...
                    Rectangle r = e.Bounds;
                    r.X = tR.Right;
                    r.Inflate(-2, -2);
                    r.Height -= 1;
                    r.Width -= tR.Width + 1;
                    thePen.Color = clr;
                    e.Graphics.DrawRectangle(thePen, r);

                    // Select dash pattern or color solid color line
                    if (lineStyle > 1)
                    {
                        dashPen.Color = swatchColor;
                        dashPen.DashPattern = linePatterns[lineStyle - 2];
                        e.Graphics.DrawLine(dashPen, r.Left + 4, r.Top +
                            (r.Height / 2), r.Right - 4, r.Top + (r.Height / 2));
                    }
                    else
                    {
                        thePen.Color = swatchColor;
                        thePen.Width = 3F;
                        e.Graphics.DrawLine(thePen, r.Left + 4, r.Top +
                            (r.Height / 2), r.Right - 4, r.Top + (r.Height / 2));
                        // The shared pen goes back to width 0 (one pixel) so the next row's border
                        // rectangle is not drawn 3 pixels wide.
                        thePen.Width = 0F;
                    }
                }
            }
            else
            {
                // This branch only runs for e.Index == -1, with no item selected. The literal is
                // not localized, unlike NoOutlineText.
                e.Graphics.DrawString("None", theFont, br, e.Bounds);
            }

            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                e.DrawFocusRectangle();
        }

        /// <summary>
        /// Initializes the object state for the class.
        /// </summary>
        protected void PopulateCombo()
        {
            // Load line styles into control...
            theFont = (Font)(Font ?? Parent.Font).Clone();
            thePen = new Pen(Color.Black, 0F);
            dashPen = new Pen(Color.Black, 3F);
            dashPen.DashStyle = DashStyle.Custom;
            // The extra 2 covers styles 0 and 1: with 8 patterns, items 0 to 9 are added.
            for (int k = 0; k < linePatterns.Length + 2; ++k)
                Items.Add(k);

            using (Graphics g = CreateGraphics())
                minSize = g.MeasureString("00:  No outline", theFont).ToSize();

            // Example: text measured at 80x13 in a 121x21 client gives a row size of 121 x max(17,
            // 19, 21) = 121x21.
            minSize = new Size(Math.Max(minSize.Width, ClientSize.Width),
                Math.Max(Math.Max(minSize.Height + 4, 19), ClientSize.Height));

        }
        /// <summary>
        /// Gets or sets the color of the line specified by a <see cref="LineStyleComboBox"/>.
        /// </summary>
        /// <remarks>Drawing this color is not recordable in metafiles.</remarks>
        public Color LineColor
        {
            get { return lc; }
            set
            {
                lc = value;
                // Repaints so the rows already drawn take on the new color.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets the <see cref="ComboBox.SelectedIndex"/> to the value of the <paramref name="style"/> parameter.  If the value is outside the range of available selections this property automatically sets it to the first or last available selection as appropriate.
        /// </summary>
        /// <param name="style">The new value for the <see cref="LineStyleComboBox"/> control.</param>
        public void Select(int style)
        {
            // Example: with 10 items, -3 gives 0 and 42 gives 9.
            SelectedIndex = (style < 0) ? 0 : ((style >= Items.Count) ? Items.Count - 1 : style);
        }
 
        /// <summary>
        /// Override for the <see cref="Control.Dispose()"/> method to release resources used by 
        /// the control.
        /// </summary>
        /// <param name="disposing">Indication of whether the system is disposing of managed 
        /// resources.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing)
                return;
             
            // theFont is a private copy of the control's font, owned by this control.
            theFont.Dispose();
            thePen.Dispose();
            dashPen.Dispose();
        }
        protected override void WndProc(ref Message m)
        {
            // Suppress erase background until scrolling occurs
            switch (m.Msg)
            {
                    
                case (0x14):  // WM_ERASEBKGND
                    if (blockEraseBackGnd)
                        return;
                break;
                        
                case (0x020A) : // WM_MOUSEWHEEL
                    // Normal behavior
                    blockEraseBackGnd = false;
                    // After this, erases are no longer blocked and the whole control repaints.
                    Invalidate(); // Redraw deferred smooth...
                break;
                
                case (0x0115) : // WM_VSCROLL
                    blockEraseBackGnd = false;
                    Invalidate(); // Redraw deferred smooth...
                break;
            }
            base.WndProc(ref m);
        }
    }
}
