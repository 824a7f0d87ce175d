/*
 * Holds the decorations gathered for one element and applies them. Text prefixes and suffixes wrap
 * a label, the first back and fore colors replace the defaults, and overlays are added to an
 * image. All four lists must be non-null, since each is read without a check.
 */
using LANRITEC.GUI.Resources;
using System.Collections;
using System.Text;

namespace LANRITEC.GUI.Internal.Decorators
{
	public class DecorationResult
	{
		private ArrayList prefixes;
		private ArrayList suffixes;
		private ArrayList bgColors;
		private ArrayList fgColors;
		private OverlayImageDescriptor overlays;

		public DecorationResult (ArrayList prefixes, ArrayList suffixes, ArrayList bgColors, ArrayList fgColors, OverlayImageDescriptor overlays)
		{
			this.prefixes = prefixes;
			this.suffixes = suffixes;
			this.bgColors = bgColors;
			this.fgColors = fgColors;
			this.overlays = overlays;
		}

		public virtual ArrayList Prefixes 
		{
			get { return prefixes; }
		}

		public virtual ArrayList Suffixes 
		{
			get { return suffixes; }
		}

		public virtual ArrayList BackColors 
		{
			get { return bgColors; }
		}

		public virtual ArrayList ForeColors 
		{
			get { return fgColors; }
		}

		public virtual OverlayImageDescriptor Overlays 
		{
			get { return overlays; }
		}

		public virtual ImageDescriptor DecorateWithOverlays (ImageDescriptor descriptor)
		{
			return OverlayImageDescriptor.AddOverlays (descriptor, overlays);
		}

		/// <summary>
		/// For prefixes ["&gt; "], suffixes [" *"] and text "a" the result is "&gt; a *"; when both
		/// lists are empty, the text comes back unchanged.
		/// </summary>
		public virtual string DecorateWithText (string text)
		{
			if (prefixes.Count == 0 && suffixes.Count == 0)
				return text;
			
			StringBuilder buffer = new StringBuilder();
			foreach (string s in prefixes) 
			{
				buffer.Append (s);
			}

			buffer.Append (text);
			foreach (string s in suffixes) 
			{
				buffer.Append (s);
			}
			return buffer.ToString();
		}

		public virtual System.Drawing.Color DecorateWithBackColor (System.Drawing.Color color)
		{
			// Only the first entry counts, and an empty list keeps the given color.
			return bgColors.Count == 0 ? color : (System.Drawing.Color)bgColors[0];
		}
		
		public virtual System.Drawing.Color DecorateWithForeColor (System.Drawing.Color color)
		{
			return fgColors.Count == 0 ? color : (System.Drawing.Color)fgColors[0];
		}
	}
}
