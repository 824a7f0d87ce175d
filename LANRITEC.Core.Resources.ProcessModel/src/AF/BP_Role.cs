/*
 * Role node that hangs under a department, stored in the AF_Role table and kept in Tree.Roles
 * under its ID while collected. Its parent department is found by looking up DepartmentID, which
 * SetParentEx and the loader fill in. A Ghost value above zero greys the node and switches its
 * icon, and Rename turns the current role into a ghost and returns a copy carrying the new name.
 * Loading and saving follow the same pattern as departments, with ExistsInDatabase choosing
 * between update and insert.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using ADODB;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF {
    /// <summary>
    /// Summary description for BP_Role.
    /// </summary>
    public class BP_Role : BPObject {
        /// <summary>
        /// Static and shared by every role, so default numbers keep counting up across instances.
        /// </summary>
        private static int fNextSequenceNumber = 1;
        private string m_CODE;
        private string m_DepartmentID;
        private int m_Ghost;

        public override Type[] AllowableParentTypes() {
            // Roles may only sit under departments; SetParentEx casts the parent on that basis.
            Type[] types = new Type[] {
                typeof (BP_Department),
            };
            return types;
        }

        public override string DefaultName() {
            string theName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.Role");
            return theName + " " + fNextSequenceNumber++;
        }

        public virtual void Copy(BP_Role x, BP_Role y) {
            // Copies from y into x after the base fields.
            base.Copy(x, y);
            x.Ghost = y.Ghost;
            x.DepartmentID = y.DepartmentID;
            x.Code = y.Code;
        }

        public override void OnCollect() {
            // An entry with the same ID is replaced through the indexer rather than added twice.
            Tree.Roles[ID] = this;
            base.OnCollect();
        }

        public override void OnUnCollect() {
            Tree.Roles.Remove(ID);
            base.OnUnCollect();
        }

        public override ArrayList OnGetVisualChildren(ArrayList itsChildren) {
            // A ghost role with ghosts hidden hands the list to the base class; any other role
            // adds every non-null child, with no ghost or VisibilityMask filtering.
            if (this.Ghost > 0 && !this.Tree.ShowGhosts) // Show only children if this role is not a ghost (are not requested).
            {
                return base.OnGetVisualChildren (itsChildren);
            } else // Show the children of this role.
            {
                foreach (DictionaryEntry theEntry in this.Children) {
                    // A direct cast, so a value that is not a BPObject throws
                    // InvalidCastException.
                    BPObject theObject = (BPObject)theEntry.Value;
                    if (theObject != null)
                        itsChildren.Add(theObject);
                }
            }
            return itsChildren;
        }

        public override BPObject Rename(string newName) {
            // The copy is taken before the original is ghosted, so it keeps the original's Ghost
            // value: a live role (0) yields a live copy named newName while the original becomes
            // ghost 1. Nothing is written to the database here.
            BP_Role newDepartment = new BP_Role(this.Tree, "");
            newDepartment.Copy(newDepartment, this);
            newDepartment.Name = newName;
            this.Ghost = 1;
            return newDepartment;
        }

        //  return a unique ID beginning with "R" and "."
        public override string UniqueID() {
            return "R" + base.UniqueID();
        }

        public override bool IsMoveable() //==========================================================
        { return true; }

        public override bool IsCopyable() //==========================================================
        { return true; }

        public override bool OnCheckIsDropDestination(BPObject theObject) {
            // Nothing can be dropped onto a role.
            return false;
        }

        protected override Color getRenderColor() {
            return this.Ghost > 0 ? Color.LightGray : base.getRenderColor();
        }

        public override BPTree.TreeIconIndex IconIndex() {
            // Any Ghost above zero uses the RoleSelected icon.
            return this.Ghost > 0 ? BPTree.TreeIconIndex.RoleSelected : BPTree.TreeIconIndex.Role;
        }

        protected override BPObject getParent() {
            // Returns whatever FindDepartment gives for DepartmentID, looked up on every call.
            return this.Tree.FindDepartment(this.DepartmentID);
        }

        //============== Persistence =====================================
        public static bool PersistFromDatabase(BPTree tree, string id) {
            BP_Role theRole = new BP_Role(tree, "");
            return theRole.PersistFromDatabase(id);
        }

        public override bool PersistFromDatabase(string id) {
            // A null id clears Tree.Roles and reloads all rows; otherwise only that role is
            // dropped and reloaded.
            bool GetAll = id == null;
            string sqlString = "";
            Recordset rs = new RecordsetClass();
            try {
                string columns = " RoleID,DeptID,Name,COD,Ghost ";
                if (GetAll) {
                    this.Tree.Roles.Clear();
                    sqlString = "SELECT" + columns + "FROM AF_Role";
                } else {
                    this.Tree.Roles.Remove(id);
                    // Quotes in the id are doubled so it stays inside the SQL literal.
                    sqlString = "SELECT" + columns + "FROM AF_Role WHERE RoleID ='" + id.Replace("'", "''") + "'";
                }
                rs.Open (sqlString, this.Tree.Settings.ConnectionString, CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int) CommandTypeEnum.adCmdText);
                while (!rs.EOF) {
                    BP_Role theRole = new BP_Role (this.Tree, "");
                    theRole.Parent = null;
                    // RoleID and Name are read straight from Fields; the other columns go through
                    // rsField.
                    theRole.ID = (string) rs.Fields["RoleID"].Value;
                    theRole.Name = (string) rs.Fields["Name"].Value;
                    theRole.DepartmentID = (string) this.rsField (rs, "DeptID");
                    theRole.Ghost = Convert.ToInt32(this.rsField (rs, "Ghost"));
                    theRole.Code = (string) this.rsField (rs, "COD");
                    this.Tree.Roles.Add (theRole.ID, theRole);
                    rs.MoveNext ();
                }
                rs.Close ();
            } catch (Exception exc) {
                // Roles added before the error stay in Tree.Roles.
                this.ShowException(exc);
                return false;
            }
            return true;
        }

        public override bool ExistsInDatabase() {
            Recordset rs = new RecordsetClass();
            string sqlString;
            try {
                // A null ID is queried as an empty string.
                sqlString = "SELECT RoleID FROM AF_Role WHERE RoleID ='" + (ID ?? "").Replace("'", "''") + "'";
                rs.Open (sqlString, this.Tree.Settings.ConnectionString, CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int) CommandTypeEnum.adCmdText);
                return !rs.EOF;
            } catch (Exception) {
            } finally {
                // Closes only if Open succeeded; any exception yields false, so PersistToDatabase
                // then chooses insert.
                if ((rs.State & (int) ObjectStateEnum.adStateOpen) != 0) rs.Close();
            }
            return false;
        }

        /// <summary>
        /// Writes the five role columns through update or insert SQL chosen by ExistsInDatabase,
        /// then the base persistence; returns true once ExecuteSQL returns.
        /// </summary>
        public override bool PersistToDatabase() {
            // Reset and Populate our fields and values collection.
            ArrayList theFields = new ArrayList();
            ArrayList theValues = new ArrayList();
            theFields.Add("RoleID");	
            theValues.Add(ID);
            theFields.Add("Name");
            theValues.Add(Name);
            theFields.Add("Ghost");
            theValues.Add(Ghost);
            theFields.Add("COD");
            theValues.Add(Code);
            theFields.Add("DeptID");
            theValues.Add(DepartmentID);
            string sqlString = "";
            if (ExistsInDatabase()) {
                sqlString = GenerateUpdateSQL("AF_Role", "RoleID", ID, theFields, theValues);
            } else {
                sqlString = GenerateInsertSQL("AF_Role", "RoleID", ID, theFields, theValues);
            }
            this.ExecuteSQL(sqlString);
            base.PersistToDatabase();
            return true;
        }

        public BP_Role(BPTree itsTree, string itsID) {
            Tree = itsTree;
            ID = itsID;
        }

        public BP_Role() : base() {
        }

        public override void SetParentEx(BPObject itsParent) {
            base.SetParentEx(itsParent);
            // Expects a BP_Department; another parent type makes the as-cast null and reading ID
            // throws.
            DepartmentID = (itsParent as BP_Department).ID;
            itsParent.Changed = true;
        }

        [Category("Organization"), Description("Unique code identifying the role")]
        public string Code {
            get {
                return m_CODE;
            }
            set {
                m_CODE = value;
            }
        }

        [Category("Organization"), Description("The department ID of the role")]
        public string DepartmentID {
            get {
                return m_DepartmentID;
            }
            set {
                m_DepartmentID = value;
            }
        }

        /// <summary>
        /// Zero is live; any value above zero counts as a ghost for colour, icon and child listing.
        /// </summary>
        [Category("Organization"), Description("Entry is a ghost. The role is no longer used but has been ghosted to allow completion of inflight transactions")]
        [Browsable(false)]
        public int Ghost {
            get {
                return m_Ghost;
            }
            set {
                m_Ghost = value;
            }
        }

        public override void Accept(BP_BaseVisitor visitor) {
            this.Accept<BP_Role>(this, visitor);
        }

    }
}
