/*
 * Departments and roles as organization units, with copy constructors and type-prefixed unique
 * IDs.
 */
namespace IXTADOR.AF.Utils.Organization
{
	public class Department : OrganizationUnit
	{
		public Department(){}

		public Department (Department dept) 
		{
			ID = dept.ID;
			Name = dept.Name;
			Code = dept.Code;
			ParentID = dept.ParentID;
			Ghost = dept.Ghost;
		}
		
		public override string UniqueID() 
		{
			// The "D" and "R" prefixes keep a department and a role that share a base ID from
			// getting the same UniqueID.
			return "D" + base.UniqueID();
		}
	}

	public class Role : OrganizationUnit
	{
		public Role(){}

		public Role (Role role) 
		{
			ID = role.ID;
			Name = role.Name;
			Code = role.Code;
			ParentID = role.ParentID;
			Ghost = role.Ghost;
		}
		public override string UniqueID() 
		{
			return "R" + base.UniqueID();
		}

	}
}
