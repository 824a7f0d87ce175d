namespace LANRITEC.GUI.Controls.FontComboBox
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Work-around for ComboBox WM_Paint applying the 0-index Item style the BackColor entire ComboBox WhenDroppedDown
    /// </summary>
    public class FontComboBox : System.Windows.Forms.ComboBox
    {
        private const int WM_ERASEBKGND = 0x14;
        private const int WM_MOUSEWHEEL = 0x20A;
        private const int WM_VSCROLL = 0x115;

        private Color tc = SystemColors.WindowText;
        private const string sampleString = "AbCdEfGhIj";
        protected int iDropWidth;
        private bool blockEraseBackGnd = true;
        private Dictionary<Font, bool> hashSymbolFonts;
        private Font textDefaultFont;
        private bool isInitialized;

        /// <summary>
        /// Runs only once, because a second call would subscribe the handlers again and add every
        /// font to the list a second time.
        /// </summary>
        public void Initialize()
        {
            if (isInitialized)
                return;
            // Adds 150 pixels to the current drop-down height, since rows drawn at the font size
            // plus 2 are taller than the default rows.
            DropDownHeight += 150;
            // OwnerDrawVariable is needed so MeasureItemEvent can give each row its own height and
            // DrawItemEvent can draw the row.
            DrawMode = DrawMode.OwnerDrawVariable;

            this.DisplayMember = "Name";

            DropDown += new EventHandler(DropDownEvent);
            MeasureItem += new MeasureItemEventHandler(MeasureItemEvent);
            DrawItem += new DrawItemEventHandler(DrawItemEvent);
            PopulateFonts();

            AutoCompleteMode = AutoCompleteMode.Append;
            AutoCompleteSource = AutoCompleteSource.CustomSource;

            isInitialized = true;
        }
        

        public Color TextColor
        {
            get { return this.tc; }
            set
            {
                this.tc = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Created on first use at the control font size plus 2 and reused after that, and Dispose
        /// releases it.
        /// </summary>
        protected Font TextDefaultFont
        {
            get
            {
                textDefaultFont = textDefaultFont ?? new Font(this.Font.FontFamily, this.Font.Size + 2);
                return textDefaultFont;
            }
        }


        protected void DropDownEvent(object sender, EventArgs e)
        {
            DropDownWidth = iDropWidth;
        }

        /// <summary>
        /// Rows are measured before they are drawn, so iDropWidth holds the widest row by the time
        /// the list opens.
        /// </summary>
        protected void MeasureItemEvent(object sender, MeasureItemEventArgs e)
        {
            // An index of -1 means there is no item to measure.
            if (e.Index <= -1)
                return;

            // Get the DrawItemEventArgs with Size equal to Items size and keep track of largest Item
            Font measuredFont = (Font)this.Items[e.Index];
            string measuredText = ((Font)this.Items[e.Index]).Name;
            // Symbol fonts don't rasterize correctly at Font size
            Font drawFont = (hashSymbolFonts[measuredFont] ? TextDefaultFont : measuredFont);
            Graphics g = this.CreateGraphics();
            SizeF sampleSize = g.MeasureString(measuredText, drawFont);
            // Only symbol fonts get the sample string beside their name, so other fonts add no
            // width for it.
            SizeF dispSize = (hashSymbolFonts[measuredFont] ? g.MeasureString(sampleString, measuredFont) : Size.Empty);
            g.Dispose();
            // Adds 50 pixels of padding. For example, a 120 wide name and an 80 wide sample give a
            // row 250 wide.
            sampleSize = new SizeF(sampleSize.Width + dispSize.Width + 50, Math.Max(sampleSize.Height, dispSize.Height));

            e.ItemWidth = (int)sampleSize.Width;

            // iDropWidth only grows, so removing items never makes the drop-down narrower.
            if (e.ItemWidth > iDropWidth)
            {
                iDropWidth = e.ItemWidth;
            }

            e.ItemHeight = (int)sampleSize.Height;
        }

        public void PopulateFonts()
        {
            // Passing null lists every family and not a single named one.
            EnumFonts enumer = new EnumFonts(null);
            LOGFONT[] ttFonts = enumer.TrueTypeFonts;
            // Sorting here gives the alphabetical order, because the items are added to the list
            // in this order.
            Array.Sort(ttFonts, new LogFontAscendingComparer());
            hashSymbolFonts = new Dictionary<Font, bool>();

            List<string> autoCompleteList = new List<string>();
            // add all the True Type fonts
            foreach (LOGFONT logFont in ttFonts)
            {
                // Set the font to a reasonable size.
                Font font = null;

                // Use the generic styles for better compatibility with newer fonts (Corbel)
                try
                {
                    // Families that GDI+ cannot load throw an exception and are skipped, and so
                    // are families with no regular, bold or italic style.
                    FontFamily fontFamily = new FontFamily(logFont.FaceName);
                    if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                        font = new Font(fontFamily, this.Font.Size + 2, FontStyle.Regular);
                    else if (fontFamily.IsStyleAvailable(FontStyle.Bold))
                        font = new Font(fontFamily, this.Font.Size + 2, FontStyle.Bold);
                    else if (fontFamily.IsStyleAvailable(FontStyle.Italic))
                        font = new Font(fontFamily, this.Font.Size + 2, FontStyle.Italic);
                }
                catch
                {
                }

                // Found a font to use
                if (font == null)
                    continue;

                // Store special fonts flags
                bool symbolFont = ((logFont.PitchAndFamily & 0x50) == 0x50 || logFont.CharSetX == 2);
                // Every font added to Items has an entry here, which the draw and measure handlers
                // depend on when they look up any item.
                hashSymbolFonts[font] = symbolFont;

                // Add the font to the combo box
                this.Items.Add(font);

                // Add the font name to Auto-Complete
                autoCompleteList.Add(font.Name);
            }

            this.AutoCompleteCustomSource.AddRange(autoCompleteList.ToArray());
        }

        protected void DrawItemEvent(object sender, DrawItemEventArgs e)
        {
            // The background is drawn first so that selection highlighting appears even on the row
            // with index -1.
            e.DrawBackground();

            if (e.Index <= -1)
                return;

            // Draw the actual Item name followed by its actual font right-aligned
            Font font = (Font)this.Items[e.Index];
            string text = font.Name;

            // Symbol fonts don't rasterize correctly at Font size
            Font drawFont = (hashSymbolFonts[font] ? TextDefaultFont : font);

            // Show Sample for Symbol fonts
            Graphics g = this.CreateGraphics();
            SizeF sampleSize = g.MeasureString(text, drawFont);
            SizeF dispSize = (hashSymbolFonts[font] ? g.MeasureString(sampleString, font) : Size.Empty);
            g.Dispose();

            // The desired bound within the ItemRect for the two parts of the Item
            Rectangle dispRect = e.Bounds;
            Size szSample = sampleSize.ToSize();
            Size dispSize0 = dispSize.ToSize();
            Rectangle sampleRect = dispRect;
            dispRect.Y += (dispRect.Height - szSample.Height) / 2;
            dispRect.Height = szSample.Height;
            // The sample is right-aligned 10 pixels from the row's right edge. Its X comes from
            // the width alone, so the row is assumed to start at X 0.
            sampleRect.X = sampleRect.Width - dispSize0.Width - 10;
            sampleRect.Y += (sampleRect.Height - dispSize0.Height) / 2;
            sampleRect.Width = dispSize0.Width;

            Brush textBrush = ((e.State & DrawItemState.Selected) != DrawItemState.Selected ?
                                SystemBrushes.WindowText : SystemBrushes.HighlightText);
            // The disabled state wins over the selected state.
            textBrush = ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled ? 
                                SystemBrushes.GrayText : textBrush);

            e.Graphics.DrawString(text, drawFont, textBrush, dispRect);

            // Show Sample for Symbol fonts
            if (hashSymbolFonts[font])
                e.Graphics.DrawString(sampleString, font, textBrush, sampleRect);

            // if focues on current item, ensure focus rectable is drawn
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                e.DrawFocusRectangle();
        }

        /// <summary>
        /// Every item is a Font created by PopulateFonts, so the control owns these fonts and
        /// disposes of them here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (!disposing)
                return;

            foreach (Font font in this.Items)
                font.Dispose();
            
            this.Items.Clear();
            if (this.textDefaultFont != null)
                this.textDefaultFont.Dispose();
        }


        /// <summary>
        /// Erasing the background stays blocked until the first mouse wheel or vertical scroll
        /// message arrives, and it is never blocked again after that.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Get access to PAINT logic for erase background
                case WM_ERASEBKGND:
                    if (blockEraseBackGnd)
                        return;  // hit the wall
                    break;
                    
                // 1)Intercept mouse wheel message and resume our BackGnd Style
                case WM_MOUSEWHEEL:
                    blockEraseBackGnd = false;
                    this.Invalidate();
                    break;

                // 2)Intercept scroll message with a screen update to update the backcolor style
                case WM_VSCROLL:
                    blockEraseBackGnd = false;
                    this.Invalidate();
                    break;
            }
            base.WndProc(ref m);
        }

        class LogFontAscendingComparer : IComparer<LOGFONT>
        {
            public int Compare(LOGFONT x, LOGFONT y)
            {
                // An ordinal, culture-sensitive comparison of face names, and its result decides
                // the order the drop-down shows.
                return x.FaceName.CompareTo(y.FaceName);
            }
        }
    }
}
