using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls.FontComboBox
{
  /// <summary>
  /// ToolStripFontNameComboBox extends the ToolStripComboBox allowing 
  /// people to pick a font with a variable-width dropdown and a 
  /// sample render of font name and, for symbol fonts, a sample text.
  /// This was created by extending the example provided in the MSDN, located here:
  /// http://msdn2.microsoft.com/en-us/library/aa395202.aspx
  /// </summary>
  public class ToolStripFontNameComboBox : ToolStripComboBox
  {
    #region Constants
    /// <summary>
    /// Sample text rendered next to the name of a symbol font.
    /// </summary>
    private const string sampleString = "AbCdEfGhIj";
    #endregion

    /// <summary>
    /// Holds the state of the FontName combobox width.
    /// </summary>
    protected int iDropWidth;

    /// <summary>
    /// Placeholder for fonts included with the public ComboBox as string
    /// and a boolean that allows any "symbol-only" fonts to be checked
    /// and rendered into a display that describes what font you will be
    /// using.
    /// </summary>
    private Dictionary<Font, bool> hashSymbolFonts;

    /// <summary>
    /// The font used for the entire dropdown combobox.
    /// </summary>
    private Font defaultFont;

    /// <summary>
    /// Registers events for DropDown, MeasureItem, DrawItem and makes 
    /// certain default properties are set.
    /// </summary>
    public ToolStripFontNameComboBox()
    {
      // Adds 150 pixels to the default list height so more fonts show at once.
      DropDownHeight += 150;
      // In this mode the combo raises MeasureItem for each item, so each row can take the height
      // of its own font.
      ComboBox.DrawMode = DrawMode.OwnerDrawVariable;
      ComboBox.DisplayMember = "Name";

      // The width is applied only when the list opens, because iDropWidth grows as items are
      // measured.
      ComboBox.DropDown += new EventHandler(DropDownEvent);
      ComboBox.MeasureItem += new MeasureItemEventHandler(MeasureItem);
      ComboBox.DrawItem += new DrawItemEventHandler(DrawItem);

      // This also fills the custom autocomplete source with every listed name.
      PopulateFonts();

      AutoCompleteMode = AutoCompleteMode.Append;
      AutoCompleteSource = AutoCompleteSource.CustomSource;
    }

    /// <summary>
    /// Used to expose the default font via abstracted property.
    /// </summary>
    protected Font DefaultFont
    {
      get
      {
        // Created on first use and reused afterwards. It is 2 units larger than the control font,
        // the same size given to each font item.
        defaultFont = defaultFont ?? new Font(this.Font.FontFamily, this.Font.Size + 2);
        return defaultFont;
      }
    }

    /// <summary>
    /// Sets the styles of objects inside of the dropdown box.
    /// </summary>
    /// <param name="sender">Parent-object.</param>
    /// <param name="e">Parameters.</param>
    protected void DropDownEvent(object sender, EventArgs e)
    {
      ComboBox.DropDownWidth = iDropWidth;
    }

    /// <summary>
    /// Handles the measurement of each font string used in the 
    /// dropdown box.
    /// </summary>
    /// <param name="sender">Parent-object.</param>
    /// <param name="e">Parameters.</param>
    protected void MeasureItem(object sender, MeasureItemEventArgs e)
    {
      // Index -1 means there is no item, and the default size is left unchanged.
      if (e.Index > -1)
      {
        Font f = (Font)Items[e.Index];
        string sFont = ((Font)Items[e.Index]).Name;
        Font fName = hashSymbolFonts[f] ? DefaultFont : f;
        Graphics g = e.Graphics;
        SizeF sName = g.MeasureString(sFont, fName);
        SizeF sSample = hashSymbolFonts[f] ? g.MeasureString(sampleString, f) : SizeF.Empty;
        // The width is the name plus the sample plus a 50 pixel margin, and the height is the
        // taller of the two. For example, a 120 wide name with an 80 wide sample gives 250.
        // Non-symbol fonts have an empty sample, so they get the name width plus 50.
        sName = new SizeF(sName.Width + sSample.Width + 50, Math.Max(sName.Height, sSample.Height));

        e.ItemWidth = (int)sName.Width;
        // iDropWidth only grows, so the list matches the widest item measured so far.
        if (e.ItemWidth > iDropWidth)
        {
          iDropWidth = e.ItemWidth;
        }

        e.ItemHeight = (int)sName.Height;
      }
    }

    /// <summary>
    /// Populate all "truetype" fonts and
    /// sort them in alphabetical order.
    /// </summary>
    public void PopulateFonts()
    {
      // Lists only TrueType faces, sorted by face name.
      EnumFonts ef = new EnumFonts(null);
      LOGFONT[] logs = ef.TrueTypeFonts;
      Array.Sort<LOGFONT>(logs, new LogFontAscendingComparer());
      hashSymbolFonts = new Dictionary<Font, bool>();
      List<string> names = new List<string>();
      foreach (LOGFONT logFont in logs)
      {
        Font f = null;
        // A face is tried as Regular, then Bold, then Italic. Faces that offer none of these, or
        // fail to load, are skipped.
        try
        {
          FontFamily ff = new FontFamily(logFont.FaceName);
          if (ff.IsStyleAvailable(FontStyle.Regular))
            f = new Font(ff, this.Font.Size + 2, FontStyle.Regular);
          else if (ff.IsStyleAvailable(FontStyle.Bold))
            f = new Font(ff, this.Font.Size + 2, FontStyle.Bold);
          else if (ff.IsStyleAvailable(FontStyle.Italic))
            f = new Font(ff, this.Font.Size + 2, FontStyle.Italic);
        }
        catch
        {
        }

        if (f == null)
          continue;

        // Either flag marks a symbol font. Its name is then drawn in DefaultFont, with a sample in
        // the font itself beside it.
        bool isSymbol = (byte)(logFont.PitchAndFamily & 0x50) == 0x50 || logFont.CharSetX == 2;
        // Items holds the same Font objects used as keys here, so MeasureItem and DrawItem can
        // look up the flag.
        hashSymbolFonts[f] = isSymbol;
        Items.Add(f);
        names.Add(f.Name);
      }
      AutoCompleteCustomSource.AddRange(names.ToArray());
    }

    /// <summary>
    /// Creates the individual font element strings that pop up on the
    /// dropdown window, including measurement calculations.
    /// </summary>
    /// <param name="sender">Parent-object.</param>
    /// <param name="e">Parameters.</param>
    protected void DrawItem(object sender, DrawItemEventArgs e)
    {
      e.DrawBackground();
      if (!(e.Index > -1))
        return;

      Font f = (Font)Items[e.Index];
      string sFont = f.Name;
      // try to use non-symbol font for displaying font name if using symbol font
      Font fName = hashSymbolFonts[f] ? DefaultFont : f;
      Graphics g = e.Graphics;
      SizeF sName = g.MeasureString(sFont, fName);

      SizeF sSample = hashSymbolFonts[f] ? g.MeasureString(sampleString, f) : SizeF.Empty;
      Rectangle r1 = e.Bounds;
      Size s1 = sName.ToSize();
      Size s2 = sSample.ToSize();
      Rectangle r2 = r1;
      // The name is centred vertically in the row. The sample is placed 10 pixels in from the
      // row's width, at its right edge.
      r1.Y = r1.Y + (r1.Height - s1.Height) / 2;
      r1.Height = s1.Height;
      r2.X = r2.Width - s2.Width - 10;
      r2.Y = r2.Y + (r2.Height - s2.Height) / 2;
      r2.Width = s2.Width;

      // Only a plain state uses the normal text colour. Selected or other states use the highlight
      // text colour, which matches the background DrawBackground painted.
      if ((e.State & DrawItemState.Default) == e.State)
      {
        e.Graphics.DrawString(sFont, fName, SystemBrushes.WindowText, r1);
        if (hashSymbolFonts[f])
          e.Graphics.DrawString(sampleString, f, SystemBrushes.WindowText, r2);
      }
      else
      {
        e.Graphics.DrawString(sFont, fName, SystemBrushes.HighlightText, r1);
        if (hashSymbolFonts[f])
          e.Graphics.DrawString(sampleString, f, SystemBrushes.HighlightText, r2);
      }
      if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
        e.DrawFocusRectangle();
    }

    /// <summary>
    /// Used to sort the fonts alphabetically from the enumerator.
    /// </summary>
    private class LogFontAscendingComparer : IComparer<LOGFONT>
    {
      public int Compare(LOGFONT x, LOGFONT y)
      {
        // CompareTo uses the current culture's string ordering.
        return x.FaceName.CompareTo(y.FaceName);
      }
    }
  }
}
