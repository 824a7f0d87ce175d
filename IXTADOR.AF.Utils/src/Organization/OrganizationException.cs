namespace IXTADOR.AF.Utils.Organization
{
	#region References
	using System;
	#endregion

	/// <summary>
	/// Contains exception handling operations related to manipulating organization data.
	/// </summary>
    public class OrganizationException : ApplicationException
    {
		/// <summary>
		/// Enumerates exception codes for events that occur when manipulating organization data.
		/// </summary>
		public enum ExceptionCodes
		{
			/// <summary>
			/// No error condition.
			/// </summary>
			None = 0,
			/// <summary>
			/// Unknown error condition.
			/// </summary>
			Unknown = 1,
			/// <summary>
			/// An error occurred during a database operation.
			/// </summary>
			DatabaseError = 2,
			/// <summary>
			/// Invalid or incomplete parameter values passed when manipulating organization data.
			/// </summary>
			InvalidParameters = 3,
			/// <summary>
			/// Attempted to obtain lock on organization data without initializing the appropriate connection.
			/// </summary>
			ConnectionNotInitialized = 4,
			/// <summary>
			/// Attempted to obtain lock on organization data without opening the appropriate connection.
			/// </summary>
			ConnectionNotOpened = 5,
			/// <summary>
			/// Attempted to create department with an empty string value for the name field.
			/// </summary>
			InvalidDepartmentName = 6,
			/// <summary>
			/// Attempted to create department with an empty string value for the code field.
			/// </summary>
			InvalidDepartmentCode = 7,
			/// <summary>
			/// Attempted to create department with a non-existent department code for the parent field.
			/// </summary>
			ParentDepartmentNotFound = 8,
			/// <summary>
			/// Attempted to create department with an ID that is already in use.
			/// </summary>
			DepartmentIDAlreadyUsed = 9,
			/// <summary>
			/// Attempted to create department with a name that is already in use.
			/// </summary>
			DepartmentNameAlreadyUsed = 10,
			/// <summary>
			/// Attempted to create department with a code that is already in use.
			/// </summary>
			DepartmentCodeAlreadyUsed = 11,
			/// <summary>
			/// Attempted to delete department that contains one or more other departments.
			/// </summary>
			DepartmentNotEmpty = 12,
			/// <summary>
			/// Attempted to modify or delete a department that did not exist.
			/// </summary>
			DepartmentNotFound = 13,
			/// <summary>
			/// Attempted to create role with an empty string value for the name field.
			/// </summary>
			InvalidRoleName = 14,
			/// <summary>
			/// Attempted to create role with an empty string value for the code field.
			/// </summary>
			InvalidRoleCode = 15,
			/// <summary>
			/// Attempted to create role with an ID that is already in use.
			/// </summary>
			RoleIDAlreadyUsed = 16,
			/// <summary>
			/// Attempted to create role with a name that is already in use.
			/// </summary>
			RoleNameAlreadyUsed = 17,
			/// <summary>
			/// Attempted to create role with a code that is already in use.
			/// </summary>
			RoleCodeAlreadyUsed = 18,
			/// <summary>
			/// Attempted to delete role that contains one or more users.
			/// </summary>
			RoleNotEmpty = 19,
			/// <summary>
			/// Attempted to modify or delete a role that did not exist.
			/// </summary>
			RoleNotFound = 20
		}

        /// <summary>
		/// Code of the exception that occured.
        /// </summary>
		private ExceptionCodes code = ExceptionCodes.None;
		
		/// <summary>
		/// Creates a new organization exception.
		/// </summary>
		/// <param name="code">The exception code to assign.</param>
		/// <param name="message">The exception message to assign.</param>
		public OrganizationException(ExceptionCodes code, string message) 
			: base(message) 
		{
            // The code is kept apart from the message so callers can branch on the enum value
            // rather than parse text; a code of None is still accepted here as given.
            this.code = code;
        }

		/// <summary>
		/// Gets the organization exception code.
		/// </summary>
		public ExceptionCodes Code
		{
			// The property is read-only, so the code chosen at construction never changes for the
			// life of the exception.
			get
			{
                // Returns None only when a caller passed ExceptionCodes.None, because the
                // constructor always overwrites the field's initial value.
                return this.code;
			}
		}
    }
}
