/*
 * Department node of the organization tree, loaded from and written to the AF_Department table
 * through ADODB recordsets and kept in Tree.Departments under its ID while collected. Its parent
 * is not stored as a reference but looked up from ParentDepartmentID, which SetParentEx and the
 * loader fill in. A clone with a Mirror reads and writes its name through that mirror, and a Ghost
 * value above zero greys the node, changes its icon and hides it from a parent department's visual
 * children unless the tree shows ghosts. Bubble-up settings live only in memory and are filled
 * from an XML string by ReadXMLSettings, which routes each element through ParseName. Saving asks
 * ExistsInDatabase first to choose between update and insert SQL.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using ADODB;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF {
    /// <summary>
    /// Summary description for BP_Department.
    /// </summary>
    public class BP_Department : BPObject {
        /// <summary>
        /// Static, so all departments share one counter and default numbers keep rising across
        /// instances.
        /// </summary>
        private static int fNextSequenceNumber = 1;
        /// <summary>
        /// None of the bubble-up values are columns read or written by the database methods here;
        /// they change only through their properties or ReadXMLSettings. Defaults are disabled,
        /// method 1, stop level 10, empty stop title and forwarding method 1.
        /// </summary>
        private bool fIsBubbleUpEnable = false;
        private int fBubbleUpMethod = 1;
        private int fBubbleUpStopLevel = 10;
        private string fBubbleUpStopTitle = "";
        private int fBubbleUpFowardingMethod = 1;
        /// <summary>
        /// Null or empty marks the top department, which IconIndex then shows with the model icon.
        /// </summary>
        private string m_ParentDeptID;
        private string m_CODE;
        private int m_Ghost;

        /// <summary>
        /// Departments may only nest under other departments; SetParentEx relies on this when it
        /// casts the parent.
        /// </summary>
        public override Type[] AllowableParentTypes() {
            Type[] types = new Type[] {
                                          typeof( BP_Department )
                                      };
            return types;
        }

        public override string DefaultName() {
            string theName = ProcessModelPlugin.Plugin.GetResourceString( "DefaultNames.Department" );
            // The counter is consumed on each call, so if the resource text were "Department" the
            // first two calls would give "Department 1" and "Department 2".
            return theName + " " + fNextSequenceNumber++;
        }

        public bool IsClonedRoot() {
            // The same clone-with-mirror test that Name uses to redirect to the mirror.
            if( IsClone && Mirror != null ) return true;
            return false;
        }

        public override void Accept(BP_BaseVisitor visitor) {
            this.Accept<BP_Department>( this, visitor );
        }

        public override string Name {
            get {
                // A clone with a mirror shows the mirror's name, not the one stored on itself.
                if( IsClone && Mirror != null ) return Mirror.Name;
                return base.Name;
            }
            set {
                // Writing updates the mirror and also this object's own name, so both hold the
                // same value afterwards.
                if( IsClone && Mirror != null ) Mirror.Name = value;
                base.Name = value;
            }
        }

        public override void SetParentEx(BPObject itsParent) {
            base.SetParentEx( itsParent );
            // Expects a BP_Department; for any other parent the as-cast gives null and reading ID
            // throws. The stored ID is what getParent later resolves.
            ParentDepartmentID = ( itsParent as BP_Department ).ID;
            // The new parent is flagged as changed after the link is made.
            itsParent.Changed = true;
        }

        public override void OnCollect() {
            // An entry with the same ID is replaced through the indexer rather than added a second
            // time.
            Tree.Departments[ID] = this;
            base.OnCollect ();
        }

        public override void OnUnCollect() {
            Tree.Departments.Remove( ID );
            base.OnUnCollect();
        }

        private void ParseName(string elementName,XmlTextReader reader,BP_Department theDepartment) {
            // Maps one settings element to its bubble-up property; unknown element names are
            // ignored. reader.Value holds the element's text only when the caller has stepped onto
            // the text node; on an empty element it is "", which Convert.ToInt32 and
            // Convert.ToBoolean reject with FormatException, while BubbleUpStopTitle simply
            // becomes empty. Values go to theDepartment, not to this.
            switch( elementName ) {
                case "BubbleUpFowardingMethod" :
                    theDepartment.BubbleUpFowardingMethod = Convert.ToInt32(reader.Value);;
                    break;
                case "BubbleUpMethod" :
                    theDepartment.BubbleUpMethod = Convert.ToInt32(reader.Value);;
                    break;
                case "BubbleUpStopLevel" :
                    theDepartment.BubbleUpStopLevel = Convert.ToInt32(reader.Value);;
                    break;
                case "BubbleUpStopTitle" :
                    theDepartment.BubbleUpStopTitle = reader.Value;
                    break;
                case "IsBubbleUpEnabled" :
                    theDepartment.IsBubbleUpEnable = Convert.ToBoolean(reader.Value);
                    break;
            }
        }

        /// <summary>
        /// theXML is the XML text itself, not a file name. Example: for
        /// "&lt;BubbleUpStopLevel&gt;5&lt;/BubbleUpStopLevel&gt;" the loop sees the element, steps
        /// onto the text "5" and sets BubbleUpStopLevel to 5; the next Read reaches the end tag and
        /// the loop ends.
        /// </summary>
        public static bool ReadXMLSettings(System.String theXML,BP_Department theDepartment) {
            try {
                XmlParserContext  xmlParserContext = new XmlParserContext(null,null,null,XmlSpace.None);
                XmlTextReader reader = new XmlTextReader(theXML, XmlNodeType.Document, xmlParserContext);
                
                if( reader != null ) {
                    // With no resolver set, no external DTD or entity is fetched while parsing.
                    reader.XmlResolver = null;
                    while( reader.Read() ) {                    
                        // Only element nodes are dispatched; text, end tags and whitespace reached
                        // by the loop's own Read are passed over.
                        if( reader.NodeType == XmlNodeType.Element ) {
                            // The name is taken before the next Read, because Read moves Name to
                            // the following node. An empty element has no content to step to.
                            String elementName = reader.Name;
                            if( !reader.IsEmptyElement )
                                reader.Read();
                            // parse node
                            theDepartment.ParseName( elementName, reader, theDepartment );                            
                        }
                    }
                    reader.Close();
                }
            }catch{
                // Malformed XML or a value the Convert calls reject ends parsing with false;
                // settings applied before the failure stay on the department.
                return false;
            }   
            
            return true;
        }

        /// <summary>
        /// Copies from y into x after the base fields; the bubble-up settings are not among the
        /// copied values.
        /// </summary>
        public virtual void Copy(BP_Department x,BP_Department y) {
            base.Copy(x,y);
            x.Code						= y.Code;
            x.Ghost						= y.Ghost;
            x.ParentDepartmentID        = y.ParentDepartmentID;
        }

        /// <summary>
        /// Returns null and changes nothing; unlike BP_Role, a department rename yields no ghosted
        /// original and no new object.
        /// </summary>
        public override BPObject Rename(string newName) {
            return null;
        }


        //  return a unique ID beginning with "D" and "."
        public override string UniqueID() {
            // Role IDs get "R" in the same way, so the first character tells the two kinds apart.
            return "D" + base.UniqueID();
        }

        public override bool IsMoveable() //==========================================================
        {
            // The department with ID "0" is the root and can never be moved; any department is
            // fixed while the structure is locked.
            BP_Department rootDepartment = Tree.FindDepartment("0");
            if (rootDepartment == this) return false;
            if (IsStructureLocked)
                return false;
            return true;		
        }

        public override bool OnCheckIsDropDestination(BPObject theObject) 
        {
            // Every object is accepted as a drop here; no type check is made in this method.
            return true;
        }

        protected override Color getRenderColor() 
        {
            // Any Ghost above zero draws grey; zero uses the base colour.
            return this.Ghost>0 ? Color.LightGray : base.getRenderColor ();
        }

        public override BPTree.TreeIconIndex IconIndex() {
            // No parent ID means the top of the model, shown with the model icon even when it is a
            // ghost; other ghost departments use the DepartmentSelected icon.
            if( ParentDepartmentID == null || ParentDepartmentID == "" ) 
                return BPTree.TreeIconIndex.Model;
            else 
                return this.Ghost > 0 ? BPTree.TreeIconIndex.DepartmentSelected : BPTree.TreeIconIndex.Department;
        }

        protected override BPObject getParent() {
            // The parent is looked up by ID on every call, so it follows the current contents of
            // Tree.Departments.
            return this.Tree.FindDepartment(this.ParentDepartmentID);
        }


        //============== Persistence =====================================
        
        public static bool PersistFromDatabase( BPTree tree, string id ) {
            // The temporary department only supplies the tree to the instance method; each loaded
            // row becomes a new object.
            BP_Department theDepartment = new BP_Department( tree, "" );
            return theDepartment.PersistFromDatabase( id );
        }
        
        public override ArrayList OnGetVisualChildren(ArrayList itsChildren) {
            // Children are filtered by kind: non-BPObject entries are dropped, ghost departments
            // and roles are hidden unless ShowGhosts is on, and departments, roles, processes and
            // workflows each disappear when their bit in VisibilityMask is clear. Any other type
            // is always listed. Example: a mask without SHOW_ROLES hides every role, ghost or not,
            // while departments still show.
            foreach (DictionaryEntry theEntry in this.Children) {
                BPObject theObject = theEntry.Value as BPObject;
                if (theObject == null)
                    continue;
                if (theObject is BP_Department) {
                    if ((theObject as BP_Department).Ghost > 0 && !theObject.Tree.ShowGhosts)
                        continue;

                    if ((Tree.VisibilityMask & BPTree.SHOW_DEPARTMENTS) == 0)
                        continue;
                }

                if (theObject is BP_Role) {
                    if ((theObject as BP_Role).Ghost > 0 && !theObject.Tree.ShowGhosts)
                        continue;

                    if ((Tree.VisibilityMask & BPTree.SHOW_ROLES) == 0)
                        continue;
                }
                if ((theObject is BP_Process) && ((Tree.VisibilityMask & BPTree.SHOW_PROCESSES) == 0))
                    continue;
                if ((theObject is BP_Workflow) && ((Tree.VisibilityMask & BPTree.SHOW_WORKFLOWS) == 0))
                    continue;
                itsChildren.Add(theObject);
            }
            return itsChildren;
        }

        public override bool PersistFromDatabase( string id ) {
            // A null id reloads every department after clearing Tree.Departments; any other id
            // drops and reloads just that entry.
            bool GetAll = ( id == null );
            string sqlString = "";
            Recordset rs = new RecordsetClass();
            
            try {
                string columns = " DeptID,ParentDeptID,Name,COD,Ghost ";
                if( GetAll ) {
                    Tree.Departments.Clear();
                    sqlString = "SELECT" + columns + "FROM AF_Department";
                } else {
                    Tree.Departments.Remove( id );
                    // Single quotes are doubled so the id stays inside the SQL literal, e.g. a'b
                    // is sent as 'a''b'.
                    sqlString = "SELECT" +columns +"FROM AF_Department WHERE DeptID ='" + id.Replace( "'", "''" ) + "'";
                }
                rs.Open( sqlString, Tree.Settings.ConnectionString, CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int) CommandTypeEnum.adCmdText );
                while ( ! rs.EOF ) {
                    // Each row becomes a fresh department whose parent link comes only from
                    // ParentDeptID, resolved later through getParent.
                    BP_Department theDepartment = new BP_Department( Tree, "" );
                    theDepartment.Parent = null;
                    theDepartment.ID = (string)rsField(rs, "DeptID");
                    theDepartment.Name = (string)rsField(rs, "Name");
                    theDepartment.ParentDepartmentID = (string) rsField(rs, "ParentDeptID");
                    theDepartment.Ghost = Convert.ToInt32( rsField(rs,"Ghost") );
                    theDepartment.Code = (string)rsField( rs, "COD" );
                    Tree.Departments.Add( theDepartment.ID, theDepartment );
                    rs.MoveNext();
                }
                rs.Close();
            } catch ( Exception exc ) {
                // Departments added before the error remain in Tree.Departments.
                ShowException( exc );
                return false;
            }
            return true;
        }

        public BP_Department( BPTree itsTree , string itsID ) : base() {
            XDepartment();
            Tree = itsTree;     // This will implicitly add the object to the tree dictionary.
            ID = itsID;
        }

        public BP_Department() : base() {
            XDepartment();
        }

        private void XDepartment() {
        }

        #region Properties

        /// <summary>
        /// Zero is a live department; any value above zero counts as a ghost in the colour, icon
        /// and visibility checks.
        /// </summary>
        [Browsable(false), Description("Entry is a ghost. The department is no longer used but has been ghosted to allow completion of inflight transactions"), Category("Organization")]
        public int Ghost {
            get {
                return m_Ghost;
            }
            set {
                m_Ghost = value;
            }
        }

        [Description("Unique code identifying the dapartment")]
        [Category("Organization")]
        public string Code {
            get {
                return m_CODE;
            }
            set {
                m_CODE = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this out of XML serialization; BubbleUpMethod carries no XmlIgnore and
        /// is the only bubble-up setting XmlSerializer would write.
        /// </summary>
        [Description("AF bubble up enabled"), Category("ActiveFlow Settings"), XmlIgnore, Browsable(false)]
        public bool IsBubbleUpEnable {
            get {
                return fIsBubbleUpEnable;
            }
            set {
                fIsBubbleUpEnable = value;
            }
        }

        [Browsable(false), Category("ActiveFlow Settings"), Description("AF bubble up method")]
        public int BubbleUpMethod {
            get {
                return fBubbleUpMethod;
            }
            set {
                fBubbleUpMethod = value;
            }
        }

        [Description("The level in organization at which bubble-up stops ascending"), Category("ActiveFlow Settings"), XmlIgnore, Browsable(false)]
        public int BubbleUpStopLevel {
            get {
                return fBubbleUpStopLevel;
            }
            set {
                fBubbleUpStopLevel = value;
            }
        }

        [Description("AF Bubble up stop title criteria"), Category("ActiveFlow Settings"), XmlIgnore, Browsable(false)]
        public string BubbleUpStopTitle {
            get {
                return fBubbleUpStopTitle;
            }
            set {
                fBubbleUpStopTitle = value;
            }
        }

        [Browsable(false), Description("AF bubble up forwarding method"), XmlIgnore, Category("ActiveFlow Settings")]
        public int BubbleUpFowardingMethod {
            get {
                return fBubbleUpFowardingMethod;
            }
            set {
                fBubbleUpFowardingMethod = value;
            }
        }

        /// <summary>
        /// Read by getParent and IconIndex; written by SetParentEx, Copy and PersistFromDatabase.
        /// </summary>
        [Description("The ID of the parent department"), Category("Organization")]
        public string ParentDepartmentID {
            get {
                return m_ParentDeptID;
            }
            set {
                m_ParentDeptID = value;
            }
        }
        #endregion Properties

        public override bool ExistsInDatabase() {
            Recordset rs = new RecordsetClass();
            string sqlString;
            try {
                // A null ID is queried as an empty string.
                sqlString = "SELECT DeptID FROM AF_Department WHERE DeptID ='" + ( ID ?? "" ).Replace( "'", "''" ) + "'";
                rs.Open( sqlString, Tree.Settings.ConnectionString, CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int) CommandTypeEnum.adCmdText );
                // True when at least one row matches the ID.
                return !rs.EOF;
            } catch ( Exception ) {
            } finally {
                // The recordset is closed only if Open succeeded; any exception falls through to
                // false, so PersistToDatabase then chooses insert.
                if( ( rs.State & (int) ObjectStateEnum.adStateOpen ) != 0 ) rs.Close();
            }
            return false;
        }

        /// <summary>
        /// Writes the five department columns through update or insert SQL chosen by
        /// ExistsInDatabase, then lets the base class persist. It returns true once ExecuteSQL
        /// returns, without checking a result, and the bubble-up settings are not written.
        /// </summary>
        public override bool PersistToDatabase() {
            // Reset and Populate our fields and values collection.
            System.Collections.ArrayList theFields = new System.Collections.ArrayList();
            System.Collections.ArrayList theValues = new System.Collections.ArrayList();        
            theFields.Add("DeptID");	theValues.Add(ID);
            theFields.Add("Name");		theValues.Add(Name);
            theFields.Add("ParentDeptID");	theValues.Add(ParentDepartmentID);
            theFields.Add("Ghost");		theValues.Add(Ghost);
            theFields.Add("COD");			theValues.Add(Code);
            string sqlString = "";
            if( ExistsInDatabase() ) {
                sqlString = GenerateUpdateSQL("AF_Department","DeptID",ID,theFields,theValues);
            }
            else {
                sqlString = GenerateInsertSQL("AF_Department","DeptID",ID,theFields,theValues);
            }       
            ExecuteSQL( sqlString );
            base.PersistToDatabase();
            return true;
        }

        /// <summary>
        /// Transforms a Department (usually a clone department) back into a ghost.
        /// This method is used when the Department's transactions are unexecuted or lost.
        /// </summary>
        public override void PretendDead() {
            // Adds nothing to the base behaviour.
            base.PretendDead();
        }
    }
}
