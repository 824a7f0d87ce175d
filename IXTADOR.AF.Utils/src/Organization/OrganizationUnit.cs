namespace IXTADOR.AF.Utils.Organization
{
	#region References
	using System;
	#endregion

	/// <summary>
	/// Base class for an organization unit.
	/// </summary>
	/// <remarks>
	/// This class serves as a base class for an organization unit, which may be a
	/// department or role.
	/// </remarks>
    public class OrganizationUnit
    {
        /// <summary>
        /// Gets or sets the unit's ID.
        /// </summary>
        public string ID = null;

        /// <summary>
		/// Gets or sets the unit's name.
        /// </summary>
        public string Name = null;

        /// <summary>
		/// Gets or sets the unit's code.
        /// </summary>
        public string Code = null;

        /// <summary>
		/// Gets or sets the unit's parent unit.
        /// </summary>
        public string ParentID = null;

        /// <summary>
		/// Gets or sets the record's ghost flag.
        /// </summary>
		public int Ghost;

		/// <summary>
		/// Generates a unique identifier for the organization unit.
		/// </summary>
		/// <returns>A unique identifier.</returns>
		public virtual string UniqueID()
		{
			// The "N"-style result is 32 hex digits with the four hyphens removed, for example 36
			// characters shrink to 32; overriding classes may return a different format.
			return System.Guid.NewGuid().ToString().Replace("-", "");
		}
    }
}
