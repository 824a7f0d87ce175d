/*
 * Keeps a tree of departments and the roles attached to them in the AF_Department and AF_Role
 * tables, where deleting a unit only marks its row. Each public change method checks the
 * connection, begins a transaction if the instance holds none, finds the unit by ID or code,
 * validates names and codes, calls a private writer and then commits, and its finally block rolls
 * back whatever the method itself opened. The lookups and writers all build commands through
 * GetCommand, which attaches the current trans field, and bind values through the wrapper using
 * '?' placeholders. The conn, trans and isTransactionStarted fields are shared by every call, so
 * calls that overlap on one instance share one transaction state. Failures surface as
 * OrganizationException, with a code and a resource text that FormatError extends with the ID,
 * name or code.
 */
using System;
using System.Resources;
using System.Data;
using IXTADOR.AF.Utils.Database;

namespace IXTADOR.AF.Utils.Organization
{
	/// <summary>
	/// This maintains AF_Department and AF_Role rows. Deletion is soft, through Ghost=1, and
	/// duplicate checks cover active rows only, except for IDs.
	/// </summary>
	public class Organization
	{

		/// <summary>
		/// Names the two kinds of unit handled here; the methods below take Department or Role
		/// objects directly rather than this value.
		/// </summary>
		public enum UnitTypes
		{
			Department, Role 
		}
	
		#region inner variables

		/// <summary>
		/// This must be open before any public operation; a closed state is rejected up front.
		/// </summary>
		private IDbConnection conn = null;
		/// <summary>
		/// Every command made by GetCommand is enlisted in this transaction. It is either supplied
		/// by the caller or opened by a public method, and one opened by a method is set back to
		/// null after its commit or rollback so that the next call starts fresh.
		/// </summary>
		private IDbTransaction trans = null;
		/// <summary>
		/// This is true only while a public method holds a transaction it opened itself.
		/// </summary>
		private bool isTransactionStarted = false;
		
		/// <summary>
		/// Supplies the provider-specific rewriting of '?' placeholders and the typed parameter
		/// objects; every statement in the class goes through it, so a query and its parameter list
		/// must change together.
		/// </summary>
		private DatabaseWrapper wrapper = null;

		#endregion
			
		#region constructors
		
		/// <summary>
		/// Without a transaction, each public operation opens and finishes its own.
		/// </summary>
		public Organization(DatabaseWrapper wrapper, IDbConnection Connection)
		{
			// Neither argument is checked here; a null connection is reported only when a public
			// operation runs and tests conn.
			this.wrapper = wrapper;
			conn = Connection;
		}

		/// <summary>
		/// A transaction passed here is shared. Operations neither commit nor roll it back, except
		/// DeleteExistingRole, whose commit depends on the flag.
		/// </summary>
		public Organization(DatabaseWrapper wrapper, IDbConnection Connection, IDbTransaction Transaction)
		{
			// With trans non-null, public methods leave isTransactionStarted false and so skip
			// both their commit block and their finally rollback, leaving the outcome to whoever
			// supplied the transaction.
			this.wrapper = wrapper;
			conn = Connection;
			trans = Transaction;
		}

		#endregion

		#region properties

		/// <summary>
		/// This property can only be written. Replacing the connection does not touch trans, so a
		/// transaction already held stays attached to the commands made afterwards.
		/// </summary>
		public IDbConnection Connection
		{ 
			set
			{
				conn = value;
			}
		}

		/// <summary>
		/// This replaces the shared transaction. Set it before an operation, not during one.
		/// </summary>
		public IDbTransaction Transaction
		{ 
			set
			{
				trans = value;
			}
		}

		#endregion
		
		#region Department management methods

		/// <summary>
		/// The method returns true after a successful insert and otherwise throws, so a caller
		/// never sees false. Example with no shared transaction: a dept with a blank ID gets an ID
		/// from UniqueID, passes the parent, code and name checks, is inserted with Ghost 0, and
		/// the commit clears trans. If the name check throws, the finally block rolls the
		/// transaction back and no row is written.
		/// </summary>
		public bool AddDepartment(Department dept)
		{
			try
			{
				// Both connection checks run before any transaction is begun, so an exception here
				// leaves trans and the flag as they were, and the finally block does nothing.
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				// Only the Closed state is rejected, so a connection in any other state passes
				// this test and fails later, inside the first command.
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				// The method joins a transaction passed in through the constructor or property.
				// Otherwise it opens its own and owns the commit or rollback. The flag records
				// which case applies.
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// Validation runs after the transaction is opened, so a blank name or a null or
				// apostrophe-bearing code exits through the finally rollback of that fresh
				// transaction.
				CheckParameters(dept);
				// An ID made only of whitespace counts as absent, and the object's ID is then
				// overwritten with the value from dept.UniqueID(), which is also what the caller
				// sees afterwards.
				if ((dept.ID != null) && (dept.ID.Trim() != String.Empty))
				{
					// The lookup ignores Ghost, so the ID of a soft-deleted department still
					// counts as taken. Such a unit has to come back through ActivateDepartment
					// instead.
					if (GetDepartmentByID(dept.ID) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentIDAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentIDAlreadyUsed"),dept.ID,dept.Name));
				}
				else dept.ID = dept.UniqueID();
				// The unit with ID "0" skips the parent lookup, so only that ID may be added
				// without an existing active parent.
				if (dept.ID != "0")
				{
					// The parent must be active. A soft-deleted parent reports
					// ParentDepartmentNotFound even though its row still exists, so it must be
					// reactivated before children can be added under it.
					if (GetDepartmentByID(dept.ParentID,OrganizationConstants.NonGhostDepartment) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ParentDepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.ParentDepartmentNotFound"),dept.ID,dept.Name));
				}
				// Because GetDepartmentByCode returns null for a blank code, any number of
				// departments may share an empty code. Only non-blank codes must be unique among
				// active rows.
				if (GetDepartmentByCode(dept.Code) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentCodeAlreadyUsed"),dept.ID,dept.Name));
				// Siblings are matched on ParentID as it stands on dept, so for the unit with ID
				// "0" the check compares against whatever ParentID that object carries.
				if (IsDepartmentNameUsedInParent(dept)) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNameAlreadyUsed"),dept.ID,dept.Name));
				// The insert runs last, after every check, so a rejected unit leaves no partial
				// row even when the transaction is shared.
				InsertDepartment(dept);
				// The flag is cleared before Commit so that if Commit throws, the finally block
				// does not try to roll back a transaction that has already finished.
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				// This is reached with the flag still set only when something above threw. It
				// rolls back only a transaction this call opened. A caller-supplied transaction is
				// left for the caller to resolve.
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
			// This point is reached only when nothing above threw.
			return true;
		}

		/// <summary>
		/// Reactivation finds a soft-deleted unit (Ghost=1) by ID, or by code when no ID is given.
		/// It then restores the unit with the supplied name and code, keeping its stored parent.
		/// </summary>
		public bool ActivateDepartment(Department dept)
		{
			// The transaction handling matches AddDepartment: begin when none is held, commit on
			// success, roll back in finally only when this call began it.
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// CheckParameters needs a non-blank name even when the unit is found by code
				// alone, because the restored row takes that name.
				CheckParameters(dept);
				Department oldDept = null;
				if ((dept.ID != null) && (dept.ID.Trim() != String.Empty))
				{
					// This lookup only sees rows with Ghost=1, so an ID that belongs to an active
					// department reports DepartmentNotFound instead of succeeding a second time.
					if ((oldDept = GetDepartmentByID(dept.ID,OrganizationConstants.GhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
					// In the ID path, the new code must not belong to an active department. In the
					// code path, the code is the lookup key, and it must not belong to an active
					// department either.
					if (GetDepartmentByCode(dept.Code) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentCodeAlreadyUsed"),dept.ID,dept.Name));
				}
				else if ((dept.Code != null) && (dept.Code.Trim() != String.Empty))
				{
					// If several soft-deleted rows share this code, the first row the reader
					// returns is the one restored.
					if ((oldDept = GetDepartmentByCode(dept.Code,OrganizationConstants.GhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
					// The code was just found on a ghost row, so this fails only when an active
					// department also carries the same code.
					if (GetDepartmentByCode(dept.Code) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentCodeAlreadyUsed"),dept.ID,dept.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),dept.ID,dept.Name));
				// The name check runs against the stored parent of the ghost row, not
				// dept.ParentID. It also sets oldDept.Name as a side effect.
				if (IsDepartmentNameUsedInParent(oldDept, dept.Name)) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNameAlreadyUsed"),oldDept.ID,dept.Name));
				oldDept.Name = dept.Name;
				// In the ID path this may replace the stored code with a different one, or with an
				// empty string, since CheckParameters accepts blank codes. In the code path, it
				// writes back the code that was searched for.
				oldDept.Code = dept.Code;
				// The UPDATE matches by DeptID and leaves ParentDeptID alone, and nothing here
				// checks the parent's Ghost, so the unit returns under its old parent whatever
				// that parent's state now is.
				ActivateExistingDepartment(oldDept);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Soft-deletes one active department named by ID or, failing that, by code, provided no
		/// active role or child department still refers to it.
		/// </summary>
		public void DeleteDepartment(Department dept)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// When ID is given it wins, and a code is only looked at without one. Only active
				// rows (Ghost=0) can be deleted, so deleting twice reports DepartmentNotFound.
				if ((dept.ID != null) && (dept.ID.Trim() != String.Empty))
				{
					// The row found here is discarded, and the caller's dept object goes on to
					// DeleteExistingDepartment, so a DepartmentNotEmpty message shows whatever
					// Name the caller put on it.
					if (GetDepartmentByID(dept.ID,OrganizationConstants.NonGhostDepartment) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
				}
				else if ((dept.Code != null) && (dept.Code.Trim() != String.Empty))
				{
					Department oldDept = null;
					if ((oldDept = GetDepartmentByCode(dept.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
					// The resolved ID is written back into the caller's object because
					// DeleteExistingDepartment works by ID.
					dept.ID = oldDept.ID;
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),dept.ID,dept.Name));
				// The check for an empty department and the Ghost update both run inside the same
				// transaction as the lookup above.
				DeleteExistingDepartment(dept);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// Takes a raw ID, with no InvalidParameters test; the ID goes straight to the active-only
		/// lookup, and a miss reports DepartmentNotFound.
		/// </summary>
		public void DeleteDepartmentByID(string ID)
		{
			try
			{
				Department dept = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// No name is known yet, so the message carries only the ID.
				if ((dept = GetDepartmentByID(ID,OrganizationConstants.NonGhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),ID,null));
				// The row read from the database is passed on here, so a DepartmentNotEmpty
				// message shows the stored name.
				DeleteExistingDepartment(dept);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// Finds the unit among active departments by code. A null or blank code makes
		/// GetDepartmentByCode return null without querying, so it reports DepartmentNotFound
		/// rather than InvalidParameters.
		/// </summary>
		public void DeleteDepartmentByCode(string code)
		{
			try
			{
				Department dept = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// This FormatError overload appends the code label and the code searched for, not
				// an ID or a name.
				if ((dept = GetDepartmentByCode(code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),code));
				DeleteExistingDepartment(dept);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// Renames an active department named by ID or code. The new name must be non-blank and
		/// must not match an active sibling under the same parent.
		/// </summary>
		public void RenameDepartment(Department dept, string newName)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				Department oldDept = null;
				if ((dept.ID != null) && (dept.ID.Trim() != String.Empty))
				{
					// The ID lookup is restricted to active rows, so a soft-deleted department
					// cannot be renamed until it is activated.
					if ((oldDept = GetDepartmentByID(dept.ID,OrganizationConstants.NonGhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
				}
				else if ((dept.Code != null) && (dept.Code.Trim() != String.Empty))
				{
					if ((oldDept = GetDepartmentByCode(dept.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),dept.ID,dept.Name));
				// The new name is checked after the unit is resolved, so a missing unit is
				// reported before a bad name.
				if (IsNameInvalid(newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentName"),oldDept.ID,oldDept.Name));
				// This also writes newName into oldDept.Name before the update runs.
				if (IsDepartmentNameUsedInParent(oldDept, newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNameAlreadyUsed"),oldDept.ID,oldDept.Name));
				// Only the Name column changes; the code, parent and Ghost stay as stored.
				RenameExistingDepartment(oldDept, newName);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// This is the ID-only form of RenameDepartment, working on the row object read from the
		/// database.
		/// </summary>
		public void RenameDepartmentByID(string ID, string newName)
		{
			try
			{
				Department dept = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((dept = GetDepartmentByID(ID,OrganizationConstants.NonGhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),ID,null));
				// Name validity is checked only after the lookup, so an unknown ID reports
				// DepartmentNotFound even when newName is also blank.
				if (IsNameInvalid(newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentName"),dept.ID,dept.Name));
				// If this check fails, the message shows newName, because the check has already
				// written it into dept.Name.
				if (IsDepartmentNameUsedInParent(dept, newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNameAlreadyUsed"),dept.ID,dept.Name));
				RenameExistingDepartment(dept, newName);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// This is the code-only form. A blank code finds nothing and reports DepartmentNotFound.
		/// </summary>
		public void RenameDepartmentByCode(string code, string newName)
		{
			try
			{
				Department dept = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((dept = GetDepartmentByCode(code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),code));
				if (IsNameInvalid(newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentName"),dept.ID,dept.Name));
				// On failure the message shows newName rather than the stored name, because the
				// check overwrote dept.Name first.
				if (IsDepartmentNameUsedInParent(dept, newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNameAlreadyUsed"),dept.ID,dept.Name));
				RenameExistingDepartment(dept, newName);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// Replaces the code of an active department found by ID or code. The new code may be
		/// empty, but it may not be null or contain an apostrophe, and a non-blank code must be
		/// free among active departments.
		/// </summary>
		public void ChangeDepartmentCode(Department dept, string newCode)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				Department oldDept = null;
				if ((dept.ID != null) && (dept.ID.Trim() != String.Empty))
				{
					if ((oldDept = GetDepartmentByID(dept.ID,OrganizationConstants.NonGhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
				}
				else if ((dept.Code != null) && (dept.Code.Trim() != String.Empty))
				{
					if ((oldDept = GetDepartmentByCode(dept.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),dept.ID,dept.Name));
				// A blank new code is allowed, and a blank code is never treated as a duplicate.
				if (IsCodeInvalid(newCode,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentCode"),oldDept.ID,oldDept.Name));
				// Only active departments hold a code here, so a soft-deleted unit's old code can
				// be reused.
				if (GetDepartmentByCode(newCode) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentCodeAlreadyUsed"),oldDept.ID,oldDept.Name));
				// Only the COD column is updated; oldDept.Code in memory keeps the previous value.
				ChangeExistingDepartmentCode(oldDept, newCode);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// This is the ID-only form of ChangeDepartmentCode, with the same code rules.
		/// </summary>
		public void ChangeDepartmentCodeByID(string ID, string newCode)
		{
			try
			{
				Department dept = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((dept = GetDepartmentByID(ID,OrganizationConstants.NonGhostDepartment)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),ID,null));
				if (IsCodeInvalid(newCode,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentCode"),dept.ID,dept.Name));
				// Setting a unit's code to the one it already has fails here, because the active
				// lookup finds the unit itself. For example, changing "A1" to "A1" reports
				// DepartmentCodeAlreadyUsed, while a blank newCode always passes, since the lookup
				// returns null for blank.
				if (GetDepartmentByCode(newCode) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentCodeAlreadyUsed"),dept.ID,dept.Name));
				ChangeExistingDepartmentCode(dept, newCode);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
	
		/// <summary>
		/// Finds the active unit by its current code, validates the new one, and rewrites COD by
		/// the ID it found.
		/// </summary>
		public void ChangeDepartmentCodeByCode(string code, string newCode)
		{
			try
			{
				Department dept = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((dept = GetDepartmentByCode(code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),code));
				// This error reports the rejected new code rather than the unit's ID and name.
				if (IsCodeInvalid(newCode,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentCode"),newCode));
				if (GetDepartmentByCode(newCode) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentCodeAlreadyUsed"),dept.ID,dept.Name));
				ChangeExistingDepartmentCode(dept, newCode);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// The destination may be named by ID or by code; a code lookup writes the resolved ID back
		/// into newParent. When it has neither, no check or error is raised and the move goes ahead
		/// with newParent as given.
		/// </summary>
		public void MoveDepartment(Department dept, Department newParent)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// The unit to move must be active. When it is found by code, its resolved ID is
				// written back into the caller's dept object.
				if ((dept.ID != null) && (dept.ID.Trim() != String.Empty))
				{
					if (GetDepartmentByID(dept.ID,OrganizationConstants.NonGhostDepartment) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
				}
				else if ((dept.Code != null) && (dept.Code.Trim() != String.Empty))
				{
					Department oldDept = null;
					if ((oldDept = GetDepartmentByCode(dept.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotFound"),dept.ID,dept.Name));
					dept.ID = oldDept.ID;
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),dept.ID,dept.Name));
				// The destination must also be active when it is named. Nothing compares dept with
				// newParent, and nothing walks the tree, so a unit naming itself or one of its own
				// descendants passes these checks.
				if ((newParent.ID != null) && (newParent.ID.Trim() != String.Empty))
				{
					if (GetDepartmentByID(newParent.ID,OrganizationConstants.NonGhostDepartment) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ParentDepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.ParentDepartmentNotFound"),newParent.ID,newParent.Name));
				}
				else if ((newParent.Code != null) && (newParent.Code.Trim() != String.Empty))
				{
					Department oldParent = null;
					if ((oldParent = GetDepartmentByCode(newParent.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ParentDepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.ParentDepartmentNotFound"),newParent.ID,newParent.Name));
					newParent.ID = oldParent.ID;
				}
				// At this point, both objects carry resolved IDs whenever either was named by
				// code.
				MoveExistingDepartment(dept, newParent);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// This matches regardless of Ghost, so it finds soft-deleted rows too. The returned ID is
		/// the argument as passed, not the stored column.
		/// </summary>
		public Department GetDepartmentByID(string ID)
		{
			// This stays null when no row matches, and callers read that as "not found" or "ID
			// free".
			Department dept = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
				// The command is enlisted in trans, so within a transaction this read sees rows
				// written earlier by the same transaction.
				cmd = GetCommand();
				string query="SELECT DeptID, ParentDeptID, Name, COD, Ghost FROM " +
				             "AF_Department WHERE DeptID = ? ";
				string[] paramNames = {"DeptID"};
				// The wrapper turns the '?' placeholders into the provider's syntax, using the
				// names in array order. The names must match the placeholders one for one.
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],ID,DbType.AnsiString));
				reader = cmd.ExecuteReader();
		    	try
		    	{
		        	// Only the first matching row is read; any further rows with the same DeptID
		        	// are ignored.
		        	if (reader.Read())
		        	{
		            	dept = new Department();
		          		dept.ID = ID;
		            	dept.ParentID = reader.GetString(1);
		            	dept.Name = reader.GetString(2);
		            	dept.Code = reader.GetString(3);
		            	dept.Ghost = reader.GetInt32(4);
		           	}
		        }
		        finally
		        {
		        	// Closing in finally frees the connection for the next command, even when a
		        	// column read throws.
		        	reader.Close();
		        }
		    }
		    catch(Exception ex)
		    {
		    	// Any failure, including a bad reader cast on a null column, surfaces only as
		    	// DatabaseError.
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return dept;
		}

		/// <summary>
		/// Ghost is the state filter: 0 is active and 1 is soft-deleted, as set by
		/// MakeDepartmentGhost and ActivateExistingDepartment.
		/// </summary>
		public Department GetDepartmentByID(string ID, int ghost)
		{
			// This returns null unless a row has both this ID and exactly this Ghost value.
			Department dept = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
				cmd = GetCommand();
				string query = "SELECT DeptID, ParentDeptID, Name, COD, Ghost FROM " +
				               "AF_Department WHERE DeptID = ? AND Ghost = ? ";
				string[] paramNames = {"DeptID","Ghost"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],ID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],ghost,DbType.Int32));
				reader = cmd.ExecuteReader();
		    	try
		    	{
		        	if (reader.Read())
		        	{
		            	dept = new Department();
		          		dept.ID = ID;
		            	dept.ParentID = reader.GetString(1);
		            	dept.Name = reader.GetString(2);
		            	dept.Code = reader.GetString(3);
		            	// Ghost is copied from the argument rather than read from column 4,
		            	// because the WHERE clause has already fixed it.
		            	dept.Ghost = ghost;
		           	}
		        }
		        finally
		        {
		        	reader.Close();
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return dept;
		}

		/// <summary>
		/// This matches active rows only (Ghost=0). The Ghost read back is therefore always 0.
		/// </summary>
		public Department GetDepartmentByCode(string code)
		{
			// Callers use this both to resolve a unit by code and to test whether a code is taken,
			// so the null it returns for a blank code serves both purposes.
			Department dept = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
		        // A null or blank code returns null without querying, so callers treat "no code"
		        // the same as "code not in use".
		        if ((code != null) && (code.Trim() != String.Empty))
		        {
					cmd = GetCommand();
					string query = "SELECT DeptID, ParentDeptID, Name, COD, Ghost FROM " +
					               "AF_Department WHERE COD = ? AND Ghost = ? ";
					string[] paramNames = {"COD","Ghost"};
					cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
					cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],code,DbType.String));
					// Ghost is pinned to active here, so this overload cannot find a soft-deleted
					// department's code; the two-argument form does that.
					cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],OrganizationConstants.NonGhostDepartment,DbType.Int32));
					reader = cmd.ExecuteReader();
		    	    try
		    	    {
		        	    if (reader.Read())
		        	    {
		            	    dept = new Department();
		          		    // Here the ID is read from the row, unlike the ID lookups, which copy
		          		    // the argument.
		          		    dept.ID = reader.GetString(0);
		            	    dept.ParentID = reader.GetString(1);
		            	    dept.Name = reader.GetString(2);
		            	    dept.Code = code;
		            	    dept.Ghost = reader.GetInt32(4);
		           	    }
		            }
		            finally
		            {
		        	    reader.Close();
		            }
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return dept;
		}

		/// <summary>
		/// Unlike the one-argument form, this has no blank-code guard, so a blank code is sent to
		/// the database as it is.
		/// </summary>
		public Department GetDepartmentByCode(string code, int ghost)
		{
			Department dept = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
				// ActivateDepartment, the caller shown here, reaches this only after its own
				// non-blank test on the code.
				cmd = GetCommand();
				string[] paramNames = {"COD","Ghost"};
				cmd.CommandText = wrapper.FormatCommandText("SELECT DeptID, ParentDeptID, Name, COD, Ghost FROM " +
				                  "AF_Department WHERE COD = ? AND Ghost = ? ",paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],code,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],ghost,DbType.Int32));
				reader = cmd.ExecuteReader();
		    	try
		    	{
		        	if (reader.Read())
		        	{
		            	dept = new Department();
		          		dept.ID = reader.GetString(0);
		            	dept.ParentID = reader.GetString(1);
		            	dept.Name = reader.GetString(2);
		            	dept.Code = code;
		            	dept.Ghost = ghost;
		           	}
		        }
		        finally
		        {
		        	reader.Close();
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return dept;
		}

		#endregion

		#region Role management methods

		/// <summary>
		/// A role's parent must be an active department. Unlike a department, a role has no root
		/// exemption.
		/// </summary>
		public bool AddRole(Role role)
		{
			// The transaction handling follows the department methods: open when none is held,
			// commit on success, roll back in finally only what this call opened.
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// Roles follow the same name and code rules as departments: a name that is not
				// blank, and a code that is not null and has no apostrophe.
				CheckParameters(role);
				if ((role.ID != null) && (role.ID.Trim() != String.Empty))
				{
					// The lookup ignores Ghost, so a soft-deleted role's ID stays reserved.
					if (GetRoleByID(role.ID) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleIDAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleIDAlreadyUsed"),role.ID,role.Name));
				}
				else role.ID = role.UniqueID();
				// A soft-deleted department cannot receive a new role until it is activated. A
				// role's ParentID always names a department, never another role.
				if (GetDepartmentByID(role.ParentID,OrganizationConstants.NonGhostDepartment) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ParentDepartmentNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.ParentDepartmentNotFound"),role.ID,role.Name));
				// A blank role code returns null here, so any number of roles may share an empty
				// code.
				if (GetRoleByCode(role.Code) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleCodeAlreadyUsed"),role.ID,role.Name));
				// Names are compared only with active roles in the same department, so a role may
				// share its name with a department or with a role elsewhere.
				if (IsRoleNameUsedInParent(role)) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNameAlreadyUsed"),role.ID,role.Name));
				// The insert writes Ghost as literal 0, so the role is active at once.
				InsertRole(role);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
			// This is reached only without an exception, so the result is never false.
			return true;
		}

		/// <summary>
		/// Brings back a soft-deleted role, found by ID or otherwise by code, with the supplied
		/// name and code. Its department is kept as stored.
		/// </summary>
		public bool ActivateRole(Role role)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				// A name is required even on the code path, because the restored row takes it.
				CheckParameters(role);
				Role oldRole = null;
				if ((role.ID != null) && (role.ID.Trim() != String.Empty))
				{
					// In the ID path, only ghost roles are found. The new code must then be free
					// among active roles.
					if ((oldRole = GetRoleByID(role.ID,OrganizationConstants.GhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
					if (GetRoleByCode(role.Code) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleCodeAlreadyUsed"),role.ID,role.Name));
				}
				else if ((role.Code != null) && (role.Code.Trim() != String.Empty))
				{
					// If several ghost roles share this code, the first row the reader returns is
					// restored.
					if ((oldRole = GetRoleByCode(role.Code,OrganizationConstants.GhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
					// This fails only if an active role already holds the code just found on the
					// ghost row.
					if (GetRoleByCode(role.Code) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleCodeAlreadyUsed"),role.ID,role.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),role.ID,role.Name));
				// This is checked against the stored DeptID of the ghost row and also assigns the
				// new name to oldRole.
				if (IsRoleNameUsedInParent(oldRole, role.Name)) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNameAlreadyUsed"),oldRole.ID,role.Name));
				oldRole.Name = role.Name;
				// In the ID path this may change the stored code, including to an empty one.
				oldRole.Code = role.Code;
				// DeptID is not updated and the department's Ghost is not checked, so a role can
				// be reactivated under a department that is itself soft-deleted.
				ActivateExistingRole(oldRole);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
			return true;
		}
		
		/// <summary>
		/// This resolves by ID first and then by code. Both paths consider active roles only.
		/// </summary>
		public void DeleteRole(Role role)
		{
			// Example with no shared transaction: the transaction is opened and the flag set,
			// DeleteExistingRole checks positions, sets Ghost=1, clears the flag and commits, and
			// the commit block after it then finds the flag false.
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				Role oldRole = null;
				if ((role.ID != null) && (role.ID.Trim() != String.Empty))
				{
					// Unlike DeleteDepartment, this passes on the stored row rather than the
					// caller's object.
					if ((oldRole = GetRoleByID(role.ID,OrganizationConstants.NonGhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
				}
				else if ((role.Code != null) && (role.Code.Trim() != String.Empty))
				{
					if ((oldRole = GetRoleByCode(role.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),role.ID,role.Name));
				// The commit happens inside DeleteExistingRole when this call opened the
				// transaction. The commit block below is then skipped.
				DeleteExistingRole(oldRole);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				// The flag is still set here only when a lookup, or DeleteExistingRole before its
				// own commit, threw.
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// Soft-deletes an active role by raw ID, refusing it while an active position for the role
		/// joins to an existing user.
		/// </summary>
		public void DeleteRoleByID(string ID)
		{
			try
			{
				Role role = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((role = GetRoleByID(ID,OrganizationConstants.NonGhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),ID,null));
				// When this call opened the transaction, the commit happens inside
				// DeleteExistingRole, so the commit block below finds the flag already cleared.
				DeleteExistingRole(role);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// A blank code makes GetRoleByCode return null, which reports RoleNotFound.
		/// </summary>
		public void DeleteRoleByCode(string code)
		{
			try
			{
				Role role = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((role = GetRoleByCode(code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),code));
				// As with the ID form, an own transaction is committed inside DeleteExistingRole.
				DeleteExistingRole(role);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// This matches on RoleID with no Ghost filter and returns null when nothing matches. The
		/// returned ID is the argument, not the column.
		/// </summary>
		public Role GetRoleByID(string ID)
		{
			Role role = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
				cmd = GetCommand();
				string query="SELECT RoleID, DeptID, Name, COD, Ghost FROM " +
				             "AF_Role WHERE RoleID=? ";
				string[] paramNames = {"RoleID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],ID,DbType.AnsiString));
				reader = cmd.ExecuteReader();
		    	try
		    	{
		        	if (reader.Read())
		        	{
		            	role = new Role();
		          		role.ID = ID;
		            	// ParentID is read from the DeptID column, which ties the role to a
		            	// department.
		            	role.ParentID = reader.GetString(1);
		            	role.Name = reader.GetString(2);
		            	role.Code = reader.GetString(3);
		            	role.Ghost = reader.GetInt32(4);
		           	}
		        }
		        finally
		        {
		        	reader.Close();
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return role;
		}

		/// <summary>
		/// This matches the one-argument form but is restricted to the given Ghost value, which is
		/// copied into the result rather than read.
		/// </summary>
		public Role GetRoleByID(string ID, int ghost)
		{
			Role role = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
				cmd = GetCommand();
				string query="SELECT RoleID, DeptID, Name, COD, Ghost FROM " +
				             "AF_Role WHERE RoleID=? AND Ghost=? ";
				string[] paramNames = {"RoleID","Ghost"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],ID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],ghost,DbType.Int32));
				reader = cmd.ExecuteReader();
		    	try
		    	{
		        	if (reader.Read())
		        	{
		            	role = new Role();
		          		role.ID = ID;
		            	role.ParentID = reader.GetString(1);
		            	role.Name = reader.GetString(2);
		            	role.Code = reader.GetString(3);
		            	role.Ghost = ghost;
		           	}
		        }
		        finally
		        {
		        	reader.Close();
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return role;
		}

		/// <summary>
		/// Blank codes return null without a query. Only active roles are matched, so Ghost is
		/// fixed at 0.
		/// </summary>
		public Role GetRoleByCode(string code)
		{
			Role role = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
		        if ((code != null) && (code.Trim() != String.Empty))
		        {
					cmd = GetCommand();
					string query="SELECT RoleID, DeptID, Name, COD, Ghost FROM " +
					             "AF_Role WHERE COD=? AND Ghost=?";
					string[] paramNames = {"COD","Ghost"};
					cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
					cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],code,DbType.String));
					cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],OrganizationConstants.NonGhostRole,DbType.Int32));
					reader = cmd.ExecuteReader();
		    	    try
		    	    {
		        	    if (reader.Read())
		        	    {
		            	    role = new Role();
		          		    role.ID = reader.GetString(0);
		            	    role.ParentID = reader.GetString(1);
		            	    role.Name = reader.GetString(2);
		            	    role.Code = code;
		            	    // Ghost is set from the constant rather than the column, which matches
		            	    // the WHERE filter.
		            	    role.Ghost = OrganizationConstants.NonGhostRole;
		           	    }
			        }
			        finally
			        {
			        	reader.Close();
			        }
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return role;
		}

		/// <summary>
		/// Unlike the department version, this skips the query for a blank code and returns null.
		/// </summary>
		public Role GetRoleByCode(string code, int ghost)
		{
			Role role = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try 
			{
		        if ((code != null) && (code.Trim() != String.Empty))
		        {
					cmd = GetCommand();
					string query="SELECT RoleID, DeptID, Name, COD, Ghost FROM " +
					             "AF_Role WHERE COD=? AND Ghost=?";
					string[] paramNames = {"COD","Ghost"};
					cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
					cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],code,DbType.String));
					cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],ghost,DbType.Int32));
					reader = cmd.ExecuteReader();
		    	    try
			    	{
		        	    if (reader.Read())
		        	    {
		            	    role = new Role();
		        	  		role.ID = reader.GetString(0);
		            	    role.ParentID = reader.GetString(1);
		            	    role.Name = reader.GetString(2);
		            	    role.Code = code;
		            	    role.Ghost = ghost;
		           	    }
			        }
			        finally
			        {
			        	reader.Close();
			        }
		        }
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return role;
		}

		/// <summary>
		/// Renames an active role found by ID or code. The new name must be non-blank and free
		/// among active roles of the same department.
		/// </summary>
		public void RenameRole(Role role, string newName)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				Role oldRole = null;
				if ((role.ID != null) && (role.ID.Trim() != String.Empty))
				{
					if ((oldRole = GetRoleByID(role.ID,OrganizationConstants.NonGhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
				}
				else if ((role.Code != null) && (role.Code.Trim() != String.Empty))
				{
					if ((oldRole = GetRoleByCode(role.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"),role.ID,role.Name));
				// This is checked after the lookup, so an unknown role is reported before a bad
				// name.
				if (IsNameInvalid(newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleName"),oldRole.ID,oldRole.Name));
				// The check writes newName into oldRole.Name first, so a RoleNameAlreadyUsed
				// message shows the rejected new name.
				if (IsRoleNameUsedInParent(oldRole, newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNameAlreadyUsed"),oldRole.ID,oldRole.Name));
				// Only the Name column changes; the code, department and Ghost stay as stored.
				RenameExistingRole(oldRole, newName);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// This is the ID-only form of RenameRole, working on the row read from the database.
		/// </summary>
		public void RenameRoleByID(string ID, string newName)
		{
			try
			{
				Role role = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((role = GetRoleByID(ID,OrganizationConstants.NonGhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),ID,null));
				if (IsNameInvalid(newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleName"),role.ID,role.Name));
				// On failure the message shows newName, because the check has already overwritten
				// role.Name.
				if (IsRoleNameUsedInParent(role, newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNameAlreadyUsed"),role.ID,role.Name));
				RenameExistingRole(role, newName);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// This is the code-only form. A blank code reports RoleNotFound.
		/// </summary>
		public void RenameRoleByCode(string code, string newName)
		{
			try
			{
				Role role = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((role = GetRoleByCode(code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),code));
				// The error text carries the role's code in the name slot.
				if (IsNameInvalid(newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleName"),role.ID,role.Code));
				// The check writes newName into role.Name, so this message carries the new name.
				if (IsRoleNameUsedInParent(role, newName)) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNameAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNameAlreadyUsed"),role.ID,role.Name));
				RenameExistingRole(role, newName);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}
		
		/// <summary>
		/// Replaces the code of an active role found by ID or code. The new code may be empty but
		/// may not be null or contain an apostrophe.
		/// </summary>
		public void ChangeRoleCode(Role role, string newCode)
		{
			try
			{
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				Role oldRole = null;
				if ((role.ID != null) && (role.ID.Trim() != String.Empty))
				{
					if ((oldRole = GetRoleByID(role.ID,OrganizationConstants.NonGhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
				}
				else if ((role.Code != null) && (role.Code.Trim() != String.Empty))
				{
					if ((oldRole = GetRoleByCode(role.Code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),role.ID,role.Name));
				}
				else throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidParameters,((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidParameters"));
				if (IsCodeInvalid(newCode,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleCode"),oldRole.ID,oldRole.Name));
				// Setting a role's current code again fails here, because the active lookup finds
				// the role itself; a blank newCode always passes.
				if (GetRoleByCode(newCode) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleCodeAlreadyUsed"),oldRole.ID,oldRole.Name));
				// Only COD is updated in the database; oldRole.Code in memory is left as it was.
				ChangeExistingRoleCode(oldRole, newCode);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		/// <summary>
		/// This is the ID-only form of ChangeRoleCode, with the same code rules.
		/// </summary>
		public void ChangeRoleCodeByID(string ID, string newCode)
		{
			try
			{
				Role role = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((role = GetRoleByID(ID,OrganizationConstants.NonGhostRole)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),ID,null));
				if (IsCodeInvalid(newCode,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleCode"),role.ID,role.Name));
				// A non-blank code already held by any active role, including this one, is
				// rejected.
				if (GetRoleByCode(newCode) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleCodeAlreadyUsed"),role.ID,role.Name));
				ChangeExistingRoleCode(role, newCode);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}	
	
		/// <summary>
		/// Finds the active role by its current code, then validates the new code and rewrites it
		/// by RoleID.
		/// </summary>
		public void ChangeRoleCodeByCode(string code, string newCode)
		{
			try
			{
				Role role = null;
				if (conn == null) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotInitialized,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotInitialized"));
				if (conn.State == ConnectionState.Closed) throw new OrganizationException(OrganizationException.ExceptionCodes.ConnectionNotOpened,((ResourceManager)UtilsPlugin.Message).GetString("Organization.ConnectionNotOpened"));
				if (trans == null)
				{
					trans = conn.BeginTransaction();
					isTransactionStarted = true;
				}
				if ((role = GetRoleByCode(code)) == null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotFound,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotFound"),code));
				// This error shows the role's ID and name, while the duplicate error below shows
				// the new code.
				if (IsCodeInvalid(newCode,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleCode"),role.ID,role.Name));
				// This error reports the conflicting new code rather than the role's ID and name.
				if (GetRoleByCode(newCode) != null) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleCodeAlreadyUsed,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleCodeAlreadyUsed"),newCode));
				ChangeExistingRoleCode(role, newCode);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			finally
			{
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Rollback();
					trans = null;
				}
			}
		}

		#endregion

		#region private methods
		
		/// <summary>
		/// This returns null when there is no connection. Public entry points check conn first so
		/// that later calls never dereference a null command. Each command is enlisted in the
		/// current trans.
		/// </summary>
		private IDbCommand GetCommand()
		{
			IDbCommand cmd = null;
			if (conn != null)
			{
				cmd = conn.CreateCommand();
				// Because trans may be null, a public lookup called on its own with no shared
				// transaction runs its command outside any transaction.
				cmd.Transaction = trans;
			}
			return cmd;
		}

		/// <summary>
		/// Empty codes are accepted here, but null codes and codes with an apostrophe are not. The
		/// name must be non-blank.
		/// </summary>
		private void CheckParameters(Department dept)
		{
			// ID is passed as null because CheckParameters runs before an ID is settled, so the
			// message carries only the name.
			if (IsNameInvalid(dept.Name)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentName"),null,dept.Name));
			// This FormatError overload appends only the code, which is the value that failed.
			if (IsCodeInvalid(dept.Code,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidDepartmentCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidDepartmentCode"),dept.Code));
		}

		/// <summary>
		/// This applies the same rules as the department overload, raising the role error codes.
		/// </summary>
		private void CheckParameters(Role role)
		{
			if (IsNameInvalid(role.Name)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleName,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleName"),null,role.Name));
			if (IsCodeInvalid(role.Code,true)) throw new OrganizationException(OrganizationException.ExceptionCodes.InvalidRoleCode,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.InvalidRoleCode"),role.Code));
		}
		
		/// <summary>
		/// A name made only of whitespace is rejected like null or empty.
		/// </summary>
		private bool IsNameInvalid(string name)
		{
			return (((name == null) || (name.Trim() == String.Empty))? true : false);
		}
		
		/// <summary>
		/// This stricter form rejects blank codes.
		/// </summary>
		private bool IsCodeInvalid(string code)
		{
			return IsCodeInvalid(code, false);
		}
		
		/// <summary>
		/// A null code is always invalid, and so is any code containing an apostrophe. A blank code
		/// passes only when allowEmpty is true. For example, "A'B" fails, while "" fails only when
		/// allowEmpty is false.
		/// </summary>
		private bool IsCodeInvalid(string code, bool allowEmpty)
		{
			// A code of spaces only, such as "  ", counts as blank, and the apostrophe test runs
			// on the untrimmed string.
			return ((((code == null) || ((code.Trim() == String.Empty) && (!allowEmpty)))||(code.IndexOf("'") != -1))? true: false);
		}
		
		/// <summary>
		/// This overwrites dept.Name with newName before the lookup, so the caller's object carries
		/// the new name whether or not the check passes. ActivateDepartment relies on that by also
		/// assigning the name next.
		/// </summary>
		private bool IsDepartmentNameUsedInParent(Department dept, string newName)
		{
			dept.Name = newName;
			return IsDepartmentNameUsedInParent(dept);
		}
		
		/// <summary>
		/// Only active (Ghost=0) siblings under the same ParentDeptID count. The unit's own row
		/// also matches, so keeping a name unchanged reports it as used.
		/// </summary>
		private bool IsDepartmentNameUsedInParent(Department dept)
		{
			IDbCommand cmd = null;
			IDataReader reader = null;
			bool isNameUsed = false;
			try 
			{
				cmd = GetCommand();
				// Ghost is written as a literal 0 rather than bound, so only two parameters
				// follow.
				string query="SELECT DeptID FROM AF_Department WHERE Name=? " +
				             "AND ParentDeptID=? AND Ghost=0";
				string[] paramNames = {"Name","ParentDeptID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],dept.Name,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],dept.ParentID,DbType.AnsiString));
				reader = cmd.ExecuteReader();
				try
				{
			    	// One row is enough to decide, so the reader is not read further.
			    	if (reader.Read()) isNameUsed = true;
		    	}
		    	finally
		    	{
		    		reader.Close();
		    	}
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return isNameUsed;
		}
		
		/// <summary>
		/// This overwrites role.Name with newName before the lookup, so the caller's object carries
		/// the new name even when the check fails.
		/// </summary>
		private bool IsRoleNameUsedInParent(Role role, string newName)
		{
			role.Name = newName;
			return IsRoleNameUsedInParent(role);
		}
		
		/// <summary>
		/// Looks for an active role with the same Name under the same DeptID. The role's own row
		/// also matches, so keeping a name unchanged reports it as used.
		/// </summary>
		private bool IsRoleNameUsedInParent(Role role)
		{
			IDbCommand cmd = null;
			IDataReader reader = null;
			bool isNameUsed = false;
			try 
			{
				cmd = GetCommand();
				string query="SELECT RoleID FROM AF_Role WHERE Name=? " +
				             "AND DeptID=? AND Ghost=0";
				string[] paramNames = {"Name","DeptID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],role.Name,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],role.ParentID,DbType.AnsiString));
				reader = cmd.ExecuteReader();
				try
				{
			    	// One matching row is enough; the reader is not read further.
			    	if (reader.Read()) isNameUsed = true;
		    	}
		    	finally
		    	{
		    		reader.Close();
		    	}
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		    return isNameUsed;
		}

		/// <summary>
		/// Writes one row with Ghost 0. A duplicate key or any other database failure surfaces as
		/// DatabaseError, and the caller's finally rolls back a transaction it opened.
		/// </summary>
		private void InsertDepartment(Department dept)
		{
			IDbCommand cmd = null;
			try 
			{
				cmd = GetCommand();
				string query="INSERT INTO AF_Department (DeptID, ParentDeptID, Name, " +
				             "Ghost, COD) VALUES ( ?, ?, ?, 0, ?)";
				string[] paramNames = {"DeptID","ParentDeptID","Name","COD"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],dept.ID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],dept.ParentID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[2],dept.Name,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[3],dept.Code,DbType.String));
				cmd.ExecuteNonQuery();
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}
		
		/// <summary>
		/// This mirrors InsertDepartment for AF_Role, storing the parent department in the DeptID
		/// column.
		/// </summary>
		private void InsertRole(Role role)
		{
			IDbCommand cmd = null;
			try 
			{
				cmd = GetCommand();
				string query="INSERT INTO AF_Role (RoleID, DeptID, Name, Ghost, " +
				             "COD) VALUES ( ?, ?, ?, 0, ?)";
				string[] paramNames = {"RoleID","DeptID","Name","COD"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],role.ID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],role.ParentID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[2],role.Name,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[3],role.Code,DbType.String));
				cmd.ExecuteNonQuery();
		    }
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}

		/// <summary>
		/// This is a soft delete: the row stays with Ghost=1 and can be brought back by
		/// ActivateDepartment. It is refused while any active role or child department still refers
		/// to it.
		/// </summary>
		private void DeleteExistingDepartment(Department dept)
		{
			// The emptiness check runs before the update, so a unit that is not empty keeps its
			// Ghost value and the error carries the ID and name of the object passed in.
			if (!IsDepartmentEmpty(dept)) throw new OrganizationException(OrganizationException.ExceptionCodes.DepartmentNotEmpty,FormatError(((ResourceManager)UtilsPlugin.Message).GetString("Organization.DepartmentNotEmpty"),dept.ID, dept.Name));
			MakeDepartmentGhost(dept);
		}
		
		/// <summary>
		/// The union returns a row when an active role sits in the department or an active child
		/// department has it as parent. Either one makes it non-empty. The four parameters follow
		/// the placeholder order.
		/// </summary>
		private bool IsDepartmentEmpty(Department dept)
		{
			IDbCommand cmd = null;
			IDataReader reader = null;
			bool isEmpty = true;
			try 
			{
				cmd = GetCommand();
				string query="SELECT DeptID FROM AF_Role WHERE DeptID=? AND Ghost=? " +
				             "UNION SELECT ParentDeptID As DeptID FROM AF_Department WHERE ParentDeptID=? AND Ghost=?";
				// The second Ghost filter needs a distinct name, Ghost1, so that the four
				// placeholders each get their own parameter.
				string[] paramNames={"DeptID","Ghost","ParentDeptID","Ghost1"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],dept.ID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],OrganizationConstants.NonGhostRole,DbType.Int32));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[2],dept.ID,DbType.AnsiString));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[3],OrganizationConstants.NonGhostDepartment,DbType.Int32));
				reader = cmd.ExecuteReader();
				try
				{
					// A single row from either branch of the union is enough. Soft-deleted roles
					// and child departments do not block deletion.
					if (reader.Read()) isEmpty = false;
				}
				finally
				{
					reader.Close();
				}
			}
			catch(Exception ex)
			{
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
			}
			return isEmpty;
		}

		/// <summary>
		/// A role counts as occupied while an active AF_Position row for it joins to an existing
		/// user. Positions whose Username has no AF_Users row are ignored.
		/// </summary>
		private bool IsRoleEmpty(Role role)
		{
			IDbCommand cmd = null;
			IDataReader reader = null;
			bool isEmpty = true;
			try 
			{
				cmd = GetCommand();
				string query="SELECT AF_Users.Username FROM AF_Position INNER JOIN " +
				             "AF_Users ON AF_Position.Username = AF_Users.Username " +
				             "WHERE RoleID=? AND AF_Position.Ghost=?";
				string[] paramNames={"RoleID","Ghost"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],role.ID,DbType.AnsiString));
				// Only positions with the active value count, so soft-deleted positions never keep
				// a role occupied.
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],OrganizationConstants.NonGhostUserPosition,DbType.Int32));
				reader = cmd.ExecuteReader();
				try
				{
					// One joined row is enough to mark the role as occupied.
					if (reader.Read()) isEmpty = false;
				}
				finally
				{
					reader.Close();
				}
			}
			catch(Exception ex)
			{
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
			}
			return isEmpty;
		}
			
		private void ActivateExistingDepartment(Department dept)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This restores the row under its existing DeptID and parent. Only name, code and
				// Ghost change.
				string query="UPDATE AF_Department SET Name=?, COD=?, Ghost=0 WHERE DeptID=?";
				string[] paramNames = {"Name","COD","DeptID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],dept.Name,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],dept.Code,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[2],dept.ID,DbType.AnsiString));
				// No affected-row count is checked, so an ID that matches no row completes without
				// error.
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}

		/// <summary>
		/// This sets the soft-delete marker. The row and its ID remain, so the ID can never be
		/// added again.
		/// </summary>
		private void MakeDepartmentGhost(Department dept)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// Child rows are not touched; DeleteExistingDepartment makes sure none are active
				// before calling this.
				string query="UPDATE AF_Department SET Ghost=1 WHERE DeptID=?";
				string[] paramNames = {"DeptID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],dept.ID,DbType.AnsiString));
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}

		/// <summary>
		/// This has the same update shape as ActivateExistingDepartment, against AF_Role.
		/// </summary>
		private void ActivateExistingRole(Role role)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This restores under the same RoleID and DeptID, with the supplied name and code.
				string query="UPDATE AF_Role SET Name=?, COD=?, Ghost=0 WHERE RoleID=?";
				string[] paramNames = {"Name","COD","RoleID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],role.Name,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],role.Code,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[2],role.ID,DbType.AnsiString));
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}

		private void MakeRoleGhost(Role role)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This is a soft delete. The row stays and still reserves its RoleID.
				string query="UPDATE AF_Role SET Ghost=1 WHERE RoleID=?";
				string[] paramNames = {"RoleID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],role.ID,DbType.AnsiString));
				// Roles found by code reach here with the ID read from their row, so the update
				// always targets a concrete RoleID.
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}
				
		/// <summary>
		/// This differs from DeleteExistingDepartment because it commits by itself when this
		/// instance opened the transaction. It clears the flag first, so the caller's commit block
		/// and the finally rollback are then both skipped.
		/// </summary>
		private void DeleteExistingRole(Role role)
		{
			try 
			{
				// This error has no ID or name appended.
				if (!IsRoleEmpty(role)) throw new OrganizationException(OrganizationException.ExceptionCodes.RoleNotEmpty,((ResourceManager)UtilsPlugin.Message).GetString("Organization.RoleNotEmpty"));
				MakeRoleGhost(role);
				if (isTransactionStarted)
				{
					isTransactionStarted = false;
					trans.Commit();
					trans = null;
				}
			}
			catch (OrganizationException)
			{
				// OrganizationExceptions, including RoleNotEmpty and the DatabaseError from
				// MakeRoleGhost, pass through unchanged. Only other exceptions, such as one thrown
				// by Commit, are rewrapped as DatabaseError.
				throw;
			}
			catch (Exception ex)
			{
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
			}
		}
				
		private void RenameExistingDepartment(Department dept, string newName)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This updates the row by ID without checking Ghost. Callers resolve the unit as
				// active first.
				string query="UPDATE AF_Department SET Name=? WHERE DeptID=?";
				string[] paramNames = {"Name","DeptID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],newName,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],dept.ID,DbType.AnsiString));
				// No affected-row count is checked; the caller's earlier lookup is what ensures a
				// row exists.
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}
		
		private void ChangeExistingDepartmentCode(Department dept, string newCode)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This updates the code by ID. Uniqueness among active departments is checked by
				// the caller.
				string query="UPDATE AF_Department SET COD=? WHERE DeptID=?";
				string[] paramNames = {"COD","DeptID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],newCode,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],dept.ID,DbType.AnsiString));
				// Setting COD to an empty string is allowed here, since callers pass allowEmpty as
				// true.
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}
		
		/// <summary>
		/// This has no body, so MoveDepartment runs all its lookups and then commits without
		/// changing any row.
		/// </summary>
		private void MoveExistingDepartment(Department dept, Department newParent)
		{
		}
		
		private void RenameExistingRole(Role role, string newName)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This updates by RoleID only. Callers confirm the role is active and the name is
				// free.
				string query="UPDATE AF_Role SET Name=? WHERE RoleID=?";
				string[] paramNames = {"Name","RoleID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],newName,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],role.ID,DbType.AnsiString));
				// The update runs inside the caller's transaction, so a failure here is undone by
				// that caller's rollback when it owns the transaction.
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}
		
		private void ChangeExistingRoleCode(Role role, string newCode)
		{
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand();
				// This updates by RoleID only. Callers confirm the new code is not used by an
				// active role.
				string query="UPDATE AF_Role SET COD=? WHERE RoleID=?";
				string[] paramNames = {"COD","RoleID"};
				cmd.CommandText = wrapper.FormatCommandText(query,paramNames);
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[0],newCode,DbType.String));
				cmd.Parameters.Add(wrapper.CreateDataParameter(paramNames[1],role.ID,DbType.AnsiString));
				// Any database failure becomes DatabaseError, and the calling method's finally
				// then rolls back a transaction it opened.
				cmd.ExecuteNonQuery();
			}
		    catch(Exception ex)
		    {
		    	throw new OrganizationException(OrganizationException.ExceptionCodes.DatabaseError,((ResourceManager)UtilsPlugin.Message).GetString("Organization.DatabaseError"));
		    }
		}
		
		private void MoveExistingRole(Role role, Department newParent)
		{
		}
		
		/// <summary>
		/// An ID or name that is null or blank is left out. For example, ("Not found", "7", null)
		/// yields "Not found" followed by the ID label text and "7".
		/// </summary>
		private string FormatError(string message, string ID, string name)
		{
			// Labels and values are joined directly, so any spacing or punctuation must come from
			// the resource strings.
			string s = message;
			if ((ID != null) && (ID.Trim() != "")) s = s + ((ResourceManager)UtilsPlugin.Message).GetString("Organization.ID") + ID;
			if ((name != null) && (name.Trim() != "")) s = s + ((ResourceManager)UtilsPlugin.Message).GetString("Organization.Name") + name;
			return s;
		}

		/// <summary>
		/// The code is appended after its label only when non-blank.
		/// </summary>
		private string FormatError(string message, string code)
		{
			// For example, ("Not found", "X9") yields "Not found", then the code label text, then
			// "X9"; a blank code leaves the message unchanged.
			string s = message;
			if ((code != null) && (code.Trim() != "")) s = s + ((ResourceManager)UtilsPlugin.Message).GetString("Organization.Code") + code;
			return s;
		}
		
		#endregion
				
	}

}
