/*
 * Holds one workflow process row of the AF_Process table as a node of a BPTree, and shows its
 * settings in a property grid through Description and Category attributes. Both constructors apply
 * the same defaults. PersistFromDatabase rebuilds either all of Tree.WorkflowProcesses or one
 * entry of it from the table, creating a fresh object per row. PersistToDatabase writes the fields
 * back as an update keyed on ProcessID. Department and Role are not stored; they are looked up
 * through the tree from the stored IDs each time they are read.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Xml.Serialization;

using ADODB;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
    public class BP_WorkflowProcess : BPObject
    {

        /// <summary>
        /// Defaults are applied before Tree and ID are set, so the tree and ID passed in are what
        /// the object ends with.
        /// </summary>
        public BP_WorkflowProcess(BPTree itsTree, String itsID)
        {
            // Runs the shared default setup so that both constructors start from the same values.
            XWorkflowProcess();

            Tree = itsTree;
            ID = itsID;
        }

        /// <summary>
        /// Parameterless form, leaving Tree and ID unset; it still gets the same defaults.
        /// </summary>
        public BP_WorkflowProcess()
        {
            XWorkflowProcess();
        }
    
        /// <summary>
        /// Replaces some field initializer values: MaxWaitingTime goes from 0 to 4000 and
        /// LatencyTime from 0 to 24, while the other values set here are already 0.
        /// </summary>
        private void XWorkflowProcess()
        {
            Action1 = 0;
            Action2 = 0;
            MaxWaitingTime = 4000;
            RetryAction = 0;
            NotifySupervisor = 0;
            LatencyTime = 24;
        }

        //just need to override this
        public override String DefaultName()
        {
            // The counter is static, so numbering is shared by every instance: the first call
            // returns "Workflow form 1", the next "Workflow form 2", and numbers are not reused.
            return "Workflow form " + fNextSequenceNumber++;
        }

        //just need to override this
        public virtual void Copy(BP_WorkflowProcess x, BP_WorkflowProcess y)
        {
            // Values flow from y into x, with the base fields copied first. StartLevel and
            // SplitType are copied here, although the database methods below neither read nor
            // write them.
            base.Copy(x, y);
            x.Action1 = y.Action1;
            x.Action2 = y.Action2;
            x.BatchEnable = y.BatchEnable;
            x.DepartmentID = y.DepartmentID;
            x.NotifyEmail = y.NotifyEmail;
            x.NotifySupervisor = y.NotifySupervisor;
            x.RetryAction = y.RetryAction;
            x.RoleID = y.RoleID;
            x.URL = y.URL;
            x.WorkflowID = y.WorkflowID;
            x.Type = y.Type;
            x.StartLevel = y.StartLevel;
            x.SplitType = y.SplitType;
            x.MaxWaitingTime = y.MaxWaitingTime;
            x.WarningMessage = y.WarningMessage;
            x.LatencyTime = y.LatencyTime;
        }

        protected override string getRenderName()
        {
            // The tree shows the Description text, which loading fills from the Description
            // column, rather than the ID.
            return this.Description;
        }


        /// <summary>
        /// Recomputed from DepartmentID on every read; XmlIgnore keeps it out of XML, so only the
        /// ID is persisted.
        /// </summary>
        [DescriptionAttribute("Assigned department"),
            CategoryAttribute("Workflow:Process"), XmlIgnore]
        public BP_Department Department
        {
            get
            {
                // A null DepartmentID returns null without querying the tree.
                if (this.DepartmentID != null)
                    return Tree.FindDepartment(DepartmentID);
                return null;
            }
        }

        /// <summary>
        /// Unlike Department, this does not check for a null ID before it calls FindRole.
        /// </summary>
        [XmlIgnore]
        [DescriptionAttribute("Assigned role"),
            CategoryAttribute("Workflow:Process")]
        public BP_Role Role
        {
            get
            {
                // Resolved through the tree on each access, so a change to RoleID shows up on the
                // next read.
                return Tree.FindRole(RoleID);
            }
        }

        [DescriptionAttribute("Workflow form page URL"),
            CategoryAttribute("Workflow:Process")]
        public String URL
        {
            get
            {
                return m_URL;
            }
            set
            {
                m_URL = value;
            }
        }

        /// <summary>
        /// Loading reads this column with Convert.ToInt16 and stores it widened into an int.
        /// </summary>
        [DescriptionAttribute("Batch enable"),
            CategoryAttribute("Workflow:Process")]
        public int BatchEnable
        {
            get
            {
                return m_BatchEnable;
            }
            set
            {
                m_BatchEnable = value;
            }
        }

        [DescriptionAttribute("Type of workflow process"),
            CategoryAttribute("Workflow:Process")]
        public int Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        [DescriptionAttribute("Required level of maker to start this workflow"),
            CategoryAttribute("Workflow:Process")]
        public int StartLevel
        {
            get
            {
                return m_StartLevel;
            }
            set
            {
                m_StartLevel = value;
            }
        }

        [DescriptionAttribute("Workflow splitting type"),
            CategoryAttribute("Workflow:Process")]
        public int SplitType
        {
            get
            {
                return m_SplitType;
            }
            set
            {
                m_SplitType = value;
            }
        }

        [DescriptionAttribute("Department ID"),
            CategoryAttribute("Workflow:Process")]
        public String DepartmentID
        {
            get
            {
                return m_DepartmentID;
            }
            set
            {
                m_DepartmentID = value;
            }
        }

        [DescriptionAttribute("Role ID of required role"),
            CategoryAttribute("Workflow:Process")]
        public String RoleID
        {
            get
            {
                return m_RoleID;
            }
            set
            {
                m_RoleID = value;
            }
        }

        [DescriptionAttribute("Maximum time to wait before taking an action"),
            CategoryAttribute("Workflow:Process")]
        public int MaxWaitingTime
        {
            get
            {
                return m_MaxWaitingTime;
            }
            set
            {
                m_MaxWaitingTime = value;
            }
        }


        /// <summary>
        /// Stored in the Workflow column of AF_Process; starts as an empty string rather than null.
        /// </summary>
        [DescriptionAttribute("ID of workflow"),
            CategoryAttribute("Workflow:process")]
        public String WorkflowID
        {
            get
            {
                return m_WorkflowID;
            }
            set
            {
                m_WorkflowID = value;
            }
        }

        /// <summary>
        /// Shares its description text with Action2, so the two show the same help text in the
        /// grid.
        /// </summary>
        [DescriptionAttribute("Transaction expiry action"),
            CategoryAttribute("Workflow:Process")]
        public int Action1
        {
            get
            {
                return m_Action1;
            }
            set
            {
                m_Action1 = value;
            }
        }

        [DescriptionAttribute ("Transaction expiry action"),
            CategoryAttribute("Workflow:Process")]
        public int Action2
        {
            get
            {
                return m_Action2;
            }
            set
            {
                m_Action2 = value;
            }
        }

        /// <summary>
        /// Maps to the RetryAction1 column, not to a column named RetryAction.
        /// </summary>
        [DescriptionAttribute("Transaction expiry retry action"),
            CategoryAttribute("Workflow:Process")]
        public int RetryAction
        {
            get
            {
                return m_RetryAction;
            }
            set
            {
                m_RetryAction = value;
            }
        }

        [DescriptionAttribute("Transaction expiry warning message"),
            CategoryAttribute("Workflow:Process")]
        public String WarningMessage
        {
            get
            {
                return m_WarningMessage;
            }
            set
            {
                m_WarningMessage = value;
            }
        }
        
        [DescriptionAttribute("Transaction latency time"),
            CategoryAttribute("Workflow:Process")]
        public int LatencyTime
        {
            get
            {
                return m_LatencyTime;
            }
            set
            {
                m_LatencyTime = value;
            }
        }

        /// <summary>
        /// Backed by m_NotifySuperVisor; loaded with Convert.ToInt16 and held as an int.
        /// </summary>
        [DescriptionAttribute("Notify the supervisor on expiry"),
            CategoryAttribute("Workflow:Process")]
        public int NotifySupervisor
        {
            get
            {
                return m_NotifySuperVisor;
            }
            set
            {
                m_NotifySuperVisor = value;
            }
        }

        [DescriptionAttribute("Email address to notify on expiry"),
            CategoryAttribute("Workflow:Process")]
        public String NotifyEmail
        {
            get
            {
                return m_NotifyEmail;
            }
            set
            {
                m_NotifyEmail = value;
            }
        }

        public override Object OnOpenRequest()
        {
            // Opening this node produces no object.
            return null;
        }

        /// <summary>
        /// Builds a temporary instance with an empty ID only to reach the instance loader; that
        /// instance is not added to the tree, and a null id loads every row.
        /// </summary>
        public static bool PersistFromDatabase(BPTree tree, String id)
        {
            BP_WorkflowProcess x = new BP_WorkflowProcess(tree, "");
            return x.PersistFromDatabase(id);
        }

        public override bool PersistFromDatabase(String id)
        {
            // A null id selects the whole table. Any other value loads just that ProcessID.
            bool fLoadAll = (id == null);
            string strCmd = "";
            Recordset Rs = new Recordset();

                try
                {
                    String strField = ( " * ");
                    BP_WorkflowProcess theWorkflowProcess;
                    // Existing entries are dropped before the query runs, so if the query fails
                    // the collection stays emptied or stays without that id.
                    if (fLoadAll)
                    {
                        Tree.WorkflowProcesses.Clear();
                        strCmd = "SELECT" + strField + "FROM AF_Process";
                    }
                    else
                    {
                        Tree.WorkflowProcesses.Remove(id);
                        // Single quotes are doubled before the id goes into the literal, so O'Neil
                        // becomes 'O''Neil'.
                        strCmd = "SELECT" + strField + "FROM AF_Process WHERE ProcessID ='" + id.Replace("'", "''") + "'";
                    }
                    Rs.Open(strCmd, Tree.Settings.ConnectionString, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, 1);
                    // A matching id with no row leaves the entry removed and still returns true.
                    while (!Rs.EOF)
                    {
                        // Every row yields a new object with no parent; objects already held
                        // elsewhere are not updated.
                        theWorkflowProcess = new BP_WorkflowProcess(Tree, "");                        
                        theWorkflowProcess.Parent = null;
                        // Column names differ from property names in several places: Workflow
                        // becomes WorkflowID, Department becomes DepartmentID, and Role becomes
                        // RoleID.
                        theWorkflowProcess.ID = (String)rsField(Rs, "ProcessID");
                        theWorkflowProcess.WorkflowID = (String)rsField(Rs, "Workflow");
                        theWorkflowProcess.URL = (String)rsField(Rs, "URL");
                        theWorkflowProcess.Action1 = Convert.ToInt32(rsField(Rs, "Action1"));
                        theWorkflowProcess.Action2 = Convert.ToInt32(rsField(Rs, "Action2"));
                        theWorkflowProcess.BatchEnable = Convert.ToInt16(rsField(Rs, "BatchEnable"));
                        theWorkflowProcess.Type = Convert.ToInt16(rsField(Rs, "Type"));
                        theWorkflowProcess.MaxWaitingTime = Convert.ToInt32(rsField(Rs, "MaxWaitingTime"));
                        theWorkflowProcess.DepartmentID = (String)rsField(Rs, "Department");
                        theWorkflowProcess.RoleID = (String)rsField(Rs, "Role");
                        theWorkflowProcess.Description = (String)rsField(Rs, "Description");
                        theWorkflowProcess.RetryAction = Convert.ToInt32(rsField(Rs, "RetryAction1"));
                        theWorkflowProcess.WarningMessage = (String)rsField(Rs, "WarningMessage");
                        theWorkflowProcess.LatencyTime = Convert.ToInt32(rsField(Rs, "LatencyTime"));
                        theWorkflowProcess.NotifySupervisor = Convert.ToInt16(rsField(Rs, "NotifySupervisor"));
                        theWorkflowProcess.NotifyEmail = (String)rsField(Rs, "NotifyEmail");

                        // Keyed by the ProcessID just read, so the collection is looked up by the
                        // same value that Remove used above.
                        Tree.WorkflowProcesses.Add(theWorkflowProcess.ID, theWorkflowProcess);
                        Rs.MoveNext();
                    }
                    Rs.Close();
                }
                catch (Exception e)
                {
                    // The recordset is not closed on this path, and rows added before the failure
                    // stay in the collection.
                    ShowException(e);
                    return false;
                }
            return true;
        }

        public override bool PersistToDatabase()
        {
            // The two lists are paired by position, so each TheField.Add must be followed by its
            // matching TheValue.Add in the same order.
            ArrayList TheField = new ArrayList();
            ArrayList TheValue = new ArrayList();

            TheField.Add("ProcessID");
            TheValue.Add(this.ID);
            TheField.Add("Workflow");
            TheValue.Add(this.WorkflowID);
            TheField.Add("URL");
            TheValue.Add(this.URL);
            TheField.Add("Action1");
            TheValue.Add(Action1);
            TheField.Add("Action2");
            TheValue.Add(Action2);
            TheField.Add("BatchEnable");
            TheValue.Add(BatchEnable);
            TheField.Add("Department");
            TheValue.Add(DepartmentID);
            TheField.Add("Type");
            TheValue.Add(Type);
            TheField.Add("MaxWaitingTime");
            TheValue.Add(MaxWaitingTime);
            TheField.Add("Role");
            TheValue.Add(RoleID);
            TheField.Add("Description");
            TheValue.Add(Description);
            // The RetryAction property is written to the RetryAction1 column, mirroring the
            // loader.
            TheField.Add("RetryAction1");
            TheValue.Add(RetryAction);
            TheField.Add("WarningMessage");
            TheValue.Add(WarningMessage);
            TheField.Add("LatencyTime");
            TheValue.Add(LatencyTime);
            TheField.Add("NotifySupervisor");
            TheValue.Add(NotifySupervisor);
            TheField.Add("NotifyEmail");
            TheValue.Add(NotifyEmail);


            // The update targets the row whose ProcessID equals ID. StartLevel and SplitType are
            // not part of the field list.
            String strCmd = GenerateUpdateSQL("AF_Process", "ProcessID", ID, TheField, TheValue);
            ExecuteSQL(strCmd);
            // The base class persists its own data after this table's row has been written.
            base.PersistToDatabase();
            // Returns true whatever ExecuteSQL did; failures are not reported through this result.
            return true;
        }

        // Overrides
        public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
        {
            // Adds nothing of its own; the move is handled by the base class.
            return base.Move(FromParentObject, ToParentObject);
        }

        public override bool DeleteFromStore()
        {
            // Reports success without removing anything from AF_Process here.
            return true;
        }

        public override BPTree.TreeIconIndex IconIndex()
        {
            // Shown in the tree with the form item icon.
            return BPTree.TreeIconIndex.FormItem;
        }


        private String m_URL;
        private int m_BatchEnable = 0;

        private int m_Type = 0;

        private int m_StartLevel = 0;
        private int m_SplitType = 0;

        private String m_DepartmentID;
        private String m_RoleID;
        /// <summary>
        /// The 0 here is overwritten with 4000 by XWorkflowProcess in both constructors.
        /// </summary>
        private int m_MaxWaitingTime = 0;

        private String m_WorkflowID = "";

        private int m_Action1 = 0;
        private int m_Action2 = 0;
        private int m_RetryAction = 0;
        /// <summary>
        /// The 0 here is overwritten with 24 by XWorkflowProcess in both constructors.
        /// </summary>
        private int m_LatencyTime = 0;
        private int m_NotifySuperVisor = 0;

        private String m_WarningMessage;
        private String m_NotifyEmail;

        /// <summary>
        /// Shared by all instances in the process, starting at 1, and advanced only by DefaultName.
        /// </summary>
        static int fNextSequenceNumber = 1;
    }
}
