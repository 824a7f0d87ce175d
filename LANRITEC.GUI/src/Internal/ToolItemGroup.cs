using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Summary description for ToolItemGroup.
	/// </summary>
	public class ToolItemGroup : GroupMarkerItem, IToolItemGroup
	{
		/// <summary>
		/// Creates a standard group role without separators.
		/// </summary>
		/// <param name="groupName">The name of the group.</param>
		/// <param name="contributingId">The toolbar item the group is contained.</param>
		public ToolItemGroup(string groupName, string contributingId) : base(groupName)
		{
			// The contributing identifier is fixed at construction and cannot be changed
			// afterwards.
			this.contributingId = contributingId;
		}

		/// <summary>
		/// Creates a standard group role.
		/// </summary>
		/// <param name="groupName">The name of the group.</param>
		/// <param name="separator">true if the group has separators.</param>
		/// <param name="contributingId">The toolbar item the group is contained.</param>
		public ToolItemGroup(string groupName, bool separator, string contributingId) : base(groupName, separator)
		{
			this.contributingId = contributingId;
		}
		
		private string contributingId;
		public virtual string ContributingId { get { return contributingId; } }
	}
}
