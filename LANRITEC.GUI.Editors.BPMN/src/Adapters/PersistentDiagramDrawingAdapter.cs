/*
 * Keeps a diagram's size inside the target object's persisted XML text and lists the drawing
 * adapters of the diagram's children. Bounds reads the x and y attributes of the first Model
 * element as width and height, and writing Bounds rewrites those attributes or creates a bare
 * Model element. Child adapters come from the factory, one per enumerated child object, and
 * CollectChildrenAdapters can walk the whole tree.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Editors.BPMN.FlatModel;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public class PersistentDiagramDrawingAdapter : PersistentDrawingAdapter, IParentDrawingAdapter, IDrawingAdapter
	{
		#region Constants

		/// <summary>
		/// Matches only when x comes directly before y in the first Model element, quoted with
		/// double quotes; any other layout gives no match and EmptyBounds.
		/// </summary>
		public const string BoundsGetRegexPattern = @"^.*?<Model x=""(?<width>.*?)"" y=""(?<height>.*?)""";
		/// <summary>
		/// begin holds the text before the first Model element, slash holds its self-closing slash
		/// if present, and end holds the rest.
		/// </summary>
		public const string BoundsSetRegexPattern = @"^(?<begin>.*?)<Model [^/>]*?(?<slash>/)?>(?<end>.*)$";

		/// <summary>
		/// Used when nothing is stored yet, so the persisted text becomes just this element.
		/// </summary>
		public const string BoundsSetEmptyFormat = @"<Model x=""{0:d}"" y=""{1:d}"" />";
		/// <summary>
		/// Keeps the text around the first Model element, replaces all of its attributes with x and
		/// y, and keeps the self-closing slash. The result is used as a format string, so any
		/// braces elsewhere in the stored XML are doubled before the replacement.
		/// </summary>
		public const string BoundsSetReplaceFormat = @"${begin}<Model x=""{0:d}"" y=""{1:d}"" ${slash}>${end}";

		/// <summary>
		/// Singleline lets "." cross newlines, so multi-line XML is matched as a whole.
		/// </summary>
		public static readonly Regex BoundsGetRegex = new Regex(BoundsGetRegexPattern, RegexOptions.Compiled | RegexOptions.Singleline);
		public static readonly Regex BoundsSetRegex = new Regex(BoundsSetRegexPattern, RegexOptions.Compiled | RegexOptions.Singleline);

		#endregion

		public PersistentDiagramDrawingAdapter(BPD_Object target)
			: base(null, target)
		{			
		}

		#region DrawingAdapter implementation: information

		public override System.Drawing.Rectangle Bounds
		{
			get
			{
				string currentXml = Target.Persistence;
				if (currentXml == null || currentXml == string.Empty)
					return EmptyBounds;

				System.Drawing.Rectangle currentBounds = EmptyBounds;

				Match match = BoundsGetRegex.Match(currentXml);
				if (match.Success)
				{
					try
					{
						// For example, text starting with <Model x="640" y="480" yields the
						// rectangle (0, 0, 640, 480); non-numeric values are swallowed below and
						// leave EmptyBounds.
						int width = int.Parse(match.Groups["width"].Value);
						int height = int.Parse(match.Groups["height"].Value);
						currentBounds = new System.Drawing.Rectangle(0, 0, width, height);
					}
					catch
					{ // The string was corrupt
					}
				}

				return currentBounds;
			}
			set
			{
				string currentXml = Target.Persistence;

				string format = BoundsSetEmptyFormat;
				if (currentXml != null && currentXml != string.Empty)
				{
					try
					{
						// If no Model element matches, Replace returns the escaped text unchanged,
						// so the format below has no placeholders and only the original text is
						// written back.
						format = BoundsSetRegex.Replace(currentXml.Replace("{", "{{").Replace("}", "}}"), BoundsSetReplaceFormat);
					}
					catch
					{ // The string was corrupt
					}
				}

				// Only the width and height are stored, so the getter always reports the origin
				// 0,0.
				Target.Persistence = string.Format(format, value.Width, value.Height);
			}
		}
		#endregion
		#region IParentDrawingAdapter implementation: children

		/// <summary>
		/// Adds the children in enumeration order and, when enterParentAdapters is set, descends
		/// depth-first into each parent adapter right after adding it. A child with no adapter is
		/// skipped together with its subtree.
		/// </summary>
		public static void CollectChildrenAdapters(ProcessChildrenEnumerator enumerator, IParentDrawingAdapter parentAdapter, bool enterParentAdapters, ArrayList adapters)
		{
			while (enumerator.MoveNext())
			{
				IDrawingAdapter childAdapter = parentAdapter.GetChild((BPD_Object)enumerator.Current);
				if (childAdapter != null)
				{
					adapters.Add(childAdapter);
					if (enterParentAdapters && childAdapter is IParentDrawingAdapter)
					{
						IParentDrawingAdapter childParentAdapter = (IParentDrawingAdapter) childAdapter;
						CollectChildrenAdapters(
							new ProcessChildrenEnumerator(childAdapter.Target),
							childParentAdapter,
							enterParentAdapters,
							adapters);
					}
				}
			}
		}

		public IDrawingAdapter GetChild(BPD_Object obj)
		{
			return DrawingAdapterFactory.Instance.GetDrawingAdapter(obj, this);
		}

		public IDrawingAdapter[] Children
		{
			get
			{
				ArrayList adapters = new ArrayList();
				PersistentDiagramDrawingAdapter.CollectChildrenAdapters(
					new ProcessChildrenEnumerator(this.Target),
					this,
					false,
					adapters);
				return (IDrawingAdapter[]) adapters.ToArray(typeof(IDrawingAdapter));
			}
		}

		public IDrawingAdapter[] AllChildren
		{
			get
			{
				ArrayList adapters = new ArrayList();
				PersistentDiagramDrawingAdapter.CollectChildrenAdapters(
					new ProcessChildrenEnumerator(this.Target),
					this,
					true,
					adapters);
				return (IDrawingAdapter[]) adapters.ToArray(typeof(IDrawingAdapter));
			}
		}
		#endregion

		public void SetModified()
		{
			// Nothing to do here.
		}

		/// <summary>
		/// Returns null for every key.
		/// </summary>
		public string GetCachedPersistence(string key)
		{
			// Nothing to do here.
			return null;
		}
	}
}
