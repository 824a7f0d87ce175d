namespace IXTADOR.AF.Utils.Organization
{
	#region References
	#endregion

	/// <summary>
	/// Constants related to organization hierarchy.
	/// </summary>
	public class OrganizationConstants
	{
		/// <summary>
		/// The root department in the organization hierarchy.
		/// </summary>
		public const string RootID = "0";
		/// <summary>
		/// Ghost values are plain ints compared against OrganizationUnit.Ghost, so the department,
		/// role and user position pairs share the same 0 and 1 values and are told apart only by
		/// which unit they are applied to.
		/// </summary>
		public const int NonGhostDepartment = 0;
		public const int GhostDepartment = 1;
		public const int NonGhostRole = 0;
		public const int GhostRole = 1;
		public const int NonGhostUserPosition = 0;
		public const int GhostUserPosition = 1;
		public const int InactiveUser = 0;
		public const int ActiveUser = 1;
	}
}
