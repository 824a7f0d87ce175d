/*
 * Keeps a shape's bounds and label visibility inside the target's persistence markup instead of in
 * fields, reading them with regular expressions and rewriting the text in place. Each setter
 * escapes the braces in the current text and lets a regex swap the attribute for composite-format
 * placeholders, which String.Format then fills. Empty persistence is replaced by a fresh BPMNShape
 * element. These setters write straight to the target and raise no PropertyChanged event.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public class PersistentDrawingAdapter : DrawingAdapter
	{
		#region RegularExpessions to parse the persistence string

		/// <summary>
		/// Captures the four attribute values of the first R element, and Singleline lets the
		/// leading .*? cross line breaks.
		/// </summary>
		public const string BoundsGetRegexPattern =
			"^.*?<R l=\"(?<left>.*?)\" t=\"(?<top>.*?)\" r=\"(?<right>.*?)\" b=\"(?<bottom>.*?)\"";

		public const string BoundsSetRegexPattern =
			"^(?<begin>.*?)<R [^>]*?>(?<end>.*)$";

		public const string BoundsSetEmptyFormat =
			"<BPMNShape V=\"1\" E=\"0\"><R l=\"{0:d}\" t=\"{1:d}\" r=\"{2:d}\" b=\"{3:d}\" /></BPMNShape>";

		/// <summary>
		/// ${begin} and ${end} are regex substitutions that keep the text around the R element,
		/// while the {n:d} items pass through Replace and are filled later by String.Format.
		/// </summary>
		public const string BoundsSetReplaceFormat =
			"${begin}<R l=\"{0:d}\" t=\"{1:d}\" r=\"{2:d}\" b=\"{3:d}\" />${end}";

		public const string LabelVisibleGetRegexPattern = "<[^>]*? V=\"(?<labelVisible>[^\"]*)";
		/// <summary>
		/// Anchored at the start, so only a V attribute in the tag that opens the text is
		/// rewritten, whereas the get pattern accepts the first V in any tag.
		/// </summary>
		public const string LabelVisibleSetRegexPattern = "^(?<begin><[^>]*?) V=\"[^\"]*?\"(?<end>.*)$";
		public const string LabelVisibleSetEmptyFormat =
			"<BPMNShape V=\"{0}\" E=\"0\"><R l=\"0\" t=\"0\" r=\"0\" b=\"0\" /></BPMNShape>";
		public const string LabelVisibleSetReplaceFormat = "${begin} V=\"{0}\"${end}";

		#region RegularExpessions compiled objects
		public static readonly Regex BoundsGetRegex = new Regex(BoundsGetRegexPattern,
				RegexOptions.Compiled | RegexOptions.Singleline);
		public static readonly Regex BoundsSetRegex = new Regex(BoundsSetRegexPattern,
			RegexOptions.Compiled | RegexOptions.Singleline);

		public static readonly Regex LabelVisibleGetRegex = new Regex(LabelVisibleGetRegexPattern,
			RegexOptions.Compiled | RegexOptions.Singleline);
		public static readonly Regex LabelVisibleSetRegex = new Regex(LabelVisibleSetRegexPattern,
			RegexOptions.Compiled | RegexOptions.Singleline);
		#endregion
		#endregion

		public PersistentDrawingAdapter(IParentDrawingAdapter parent, BPD_Object target)
			: base(parent, target)
		{
		}

		#region DrawingAdapter virtual overriden members

		#region public interface

		/// <summary>
		/// We can ovewrite the base class value since it is not persisted
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				string pers = ((BPObject)Target).Persistence;
				if (String.IsNullOrEmpty(pers))
					return BoundsNotInitialized;
				Rectangle rc = BoundsNotInitialized;
				Match m = BoundsGetRegex.Match(pers);
				if (m.Success)
				{
					try
					{
						// A non-numeric attribute throws here, and the swallowed exception leaves
						// BoundsNotInitialized as the result.
						int left = Int32.Parse(m.Groups["left"].Value);
						int top = Int32.Parse(m.Groups["top"].Value);
						int right = Int32.Parse(m.Groups["right"].Value);
						int bottom = Int32.Parse(m.Groups["bottom"].Value);
						// The markup stores right and bottom edges, which become width and height:
						// l=10 t=20 r=110 b=70 gives a 100 by 50 rectangle at (10,20).
						rc = new Rectangle(left, top, right - left, bottom - top);
					}
					catch {; }
				}
				return rc;
			}
			set
			{
				string pers = ((BPObject)Target).Persistence;
				string format = BoundsSetEmptyFormat;
				if (!String.IsNullOrEmpty(pers))
				{
					try
					{
						// Doubling the braces stops literal braces in the markup from being read
						// as format items. If no R element matches, Replace returns the escaped
						// text and String.Format restores it unchanged, so no bounds are written.
						format = BoundsSetRegex.Replace(pers.Replace("{", "{{").Replace("}", "}}"), BoundsSetReplaceFormat);
					}
					catch {; }
				}
				((BPObject)Target).Persistence = String.Format(format,
					value.Left, value.Top, value.Right, value.Bottom);
			}
		}

		public override Size MinSize
		{
			get
			{
				return Size.Empty;
			}
		}
		#endregion

		#region virtual properties
		public override string Persistence
		{
			get
			{
				// Reads and writes the target directly, bypassing the base class's local copy, so
				// Save finds nothing to change.
				return ((BPObject)Target).Persistence;
			}
			set
			{
				((BPObject)Target).Persistence = value;
			}
		}
		#endregion virtual properties

		#endregion DrawingAdapter virtual overriden members

		#region own overrideable members
		public virtual bool LabelVisible
		{
			get
			{
				string pers = ((BPObject)Target).Persistence;
				if (String.IsNullOrEmpty(pers))
					return true;
				bool labelVisible = true;
				Match m = LabelVisibleGetRegex.Match(pers);
				if (m.Success)
				{
					try
					{
						// Any value other than "0", an empty one included, counts as visible.
						labelVisible = m.Groups["labelVisible"].Value != "0";
					}
					catch {; }
				}
				return labelVisible;
			}
			set
			{
				string pers = ((BPObject)Target).Persistence;
				string format = LabelVisibleSetEmptyFormat;
				if (!String.IsNullOrEmpty(pers))
				{
					try
					{
						format = LabelVisibleSetRegex.Replace(pers.Replace("{", "{{").Replace("}", "}}"), LabelVisibleSetReplaceFormat);
					}
					catch {; }
				}
				((BPObject)Target).Persistence = String.Format(format, value ? "1" : "0");
			}
		}
		#endregion
	}
}
