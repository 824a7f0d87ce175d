/*
 * Lists installed font families as LOGFONT records, optionally limited to one family name. On
 * Windows it takes a screen device context and asks GDI to enumerate families, and GDI calls
 * Callback once per face. Callback keeps an entry only if the type bits match, the full name is
 * new and the name does not start with "@", then releases the context. On other platforms it
 * builds LOGFONTs carrying only the face name from the GDI+ installed collection. GetFonts resets
 * fontType, logFonts and hashFonts, which Callback then reads and fills, so calls on one instance
 * must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace LANRITEC.GUI.Controls.FontComboBox
{
    public class EnumFonts
    {
        private List<LOGFONT> logFonts;
        private Dictionary<string, LOGFONT> hashFonts;
        private string family;
        private FontType fontType = FontType.TRUETYPE_FONTTYPE;

        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr EnumFontFamilies(IntPtr hdc, string family, EnumFontFamProc proc, IntPtr lParam);


        public EnumFonts(string family)
        {
            // An empty name becomes null, which both paths treat as all families: GDI then reports
            // one face per family, and the GDI+ loop skips its name test.
            this.family = string.IsNullOrEmpty(family) ? null : family;
        }

        public LOGFONT[] TrueTypeFonts
        {
            get { return GetFonts(FontType.TRUETYPE_FONTTYPE); }
        }

        private LOGFONT[] GetFonts(FontType ftype)
        {
            fontType = ftype;
            // Without Win32 (Mono elsewhere) there is no screen DC: the families come from GDI+.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                logFonts = new List<LOGFONT>();
                foreach (FontFamily installed in new InstalledFontCollection().Families)
                    if (this.family == null || installed.Name == this.family)
                        logFonts.Add(new LOGFONT { FaceName = installed.Name });
                return logFonts.ToArray();
            }
            IntPtr dc = GetDC(IntPtr.Zero);
            try
            {
                hashFonts = new Dictionary<string, LOGFONT>();
                logFonts = new List<LOGFONT>();
                // Any exception is only logged, so callers get an empty or partial array instead
                // of an error.
                EnumFontFamilies(dc, this.family, new EnumFontFamProc(this.Callback), IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("There was an error enumerating the font families: " + ex.Message);
            }
            finally
            {
                // Runs on every path so the screen context taken above is always handed back.
                ReleaseDC(IntPtr.Zero, dc);
            }
            return logFonts.ToArray();
        }


        private IntPtr Callback(ref ENUMLOGFONT font, ref NEWTEXTMETRIC metric, int iFontType, IntPtr lParam)
        {
            // Every bit of the requested type must be present in iFontType. When two entries share
            // a full name, the first one is kept.
            if ((((int)fontType) & iFontType) == (int)fontType &&
                !hashFonts.ContainsKey(font.FullName) &&
                !font.FullName.StartsWith("@"))
            {
                logFonts.Add(font.LogFont);
                hashFonts[font.FullName] = font.LogFont;
            }

            // Return non-zero to continue enumeration
            return new IntPtr(1);
        }
        

        private delegate IntPtr EnumFontFamProc(ref ENUMLOGFONT font, ref NEWTEXTMETRIC metric,
            [MarshalAs(UnmanagedType.U4)] int fontType, IntPtr lParam);
    }
}
