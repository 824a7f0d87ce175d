/*
 * Property item that marks the start of a group rather than holding a value, so IsGroupMarker is
 * always true.
 */
namespace LANRITEC.Metrics
{
	public class GroupMarkerPropertyItem : ContributionPropertyItem
	{
		public GroupMarkerPropertyItem(string name) : this(name, false)
		{
		}

		private bool separator = false;

		public GroupMarkerPropertyItem(string name, bool separator) : base(name)
		{
			this.separator = separator;
		}

		/**
		 * Returns the item's visibility.
		 */
		public override bool Visible
		{
			// Visibility follows the separator flag, so a marker built without it stays hidden.
			get { return Separator; }
		}

		public override bool IsGroupMarker
		{
			get { return true; }
		}

		public override bool Separator
		{
			get { return separator; }
			set { separator = value; }
		}
	}
}
