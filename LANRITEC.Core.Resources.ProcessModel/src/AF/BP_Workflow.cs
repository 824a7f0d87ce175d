/*
 * Represents a workflow record from the AF_Workflows table inside a BPTree. PersistFromDatabase
 * reads rows into Tree.Workflows, PersistToDatabase writes this object's columns back through an
 * update statement, and Copy moves the same columns between two objects. For display,
 * OnGetVisualChildren lists the sub-workflows held in Children, then the workflow processes found
 * by scanning Tree.WorkflowProcesses for a matching WorkflowID. Links to other objects are stored
 * as ID strings and looked up through the tree on every read, so Tree must be set before any
 * lookup or database call runs.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
  using System;
  using System.ComponentModel;
  using System.Collections;
  using System.Xml.Serialization;
  using ADODB;
  using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;
  using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
  using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;

  public class BP_Workflow : BPObject
  {
    /// <summary>
    /// One counter shared by all instances and never reset, so the first DefaultName call returns
    /// "Workflow 1", the next "Workflow 2", and so on across every tree.
    /// </summary>
    private static int fNextSequenceNumber = 1;

    private string m_SuperWorkflowID;
    private int m_WorkflowType;
    private int m_Active;
    private int m_Rectractable;
    private string m_MenuPage;


    public override string DefaultName()
    {
      return "Workflow " + (fNextSequenceNumber++);
    }

    /// <summary>
    /// Copies into x from y: x is the target and y the source. The base fields are copied first,
    /// then the five workflow columns.
    /// </summary>
    public virtual void Copy(BP_Workflow x, BP_Workflow y)
    {
      base.Copy(x,y);
      x.Active          = y.Active;
      x.MenuPage        = y.MenuPage;
      x.Retractable     = y.Retractable;
      x.SuperWorkflowID = y.SuperWorkflowID;
      x.WorkflowType    = y.WorkflowType;
    }

    /// <summary>
    /// Appends to the caller's list and returns that same list. Sub-workflows come first, then
    /// processes. Children that are not BP_Workflow are skipped, and a child value that is not a
    /// BPObject makes the cast throw.
    /// </summary>
    public override System.Collections.ArrayList OnGetVisualChildren(System.Collections.ArrayList itsChildren)
    {
      foreach (DictionaryEntry child in Children)
      {
        BPObject obj = (BPObject)child.Value;                                // hierarchic
        if (obj is BP_Workflow) itsChildren.Add(obj);
      }
      BP_WorkflowProcessCollection Cx = AFProcessesOf();                     // by identification
      foreach (DictionaryEntry x in Cx)
      {
        BP_WorkflowProcess obj = (BP_WorkflowProcess)x.Value;
        itsChildren.Add(obj); 
      }
      return itsChildren;
    }

    /// <summary>
    /// Builds a new collection on every call by scanning all workflow processes in the tree, keyed
    /// by process ID. For a workflow with no processes the collection is empty, not null.
    /// </summary>
    public BP_WorkflowProcessCollection AFProcessesOf()
    {
      BP_WorkflowProcessCollection subset = new BP_WorkflowProcessCollection();
        
      foreach (DictionaryEntry x in Tree.WorkflowProcesses)
      {
        BP_WorkflowProcess wp = (BP_WorkflowProcess)x.Value;
        if (wp.WorkflowID == this.ID) subset.Add(wp.ID,wp);
      }
      return subset;
    }

    /// <summary>
    /// Returns null, so opening a workflow produces nothing.
    /// </summary>
    public override object OnOpenRequest()
    {
      return null;
    }

    /// <summary>
    /// The defaults are set before ID and Tree, so any later member that reads Tree works once this
    /// constructor returns.
    /// </summary>
    public BP_Workflow(BPTree itsTree, string itsID) : base()
    {
      XWorkflow();
      ID   = itsID;
      Tree = itsTree;
    }

    private void XWorkflow()
    {
      Active                = 0;
      Retractable           = 0;
      WorkflowType          = 0;
    }

    /// <summary>
    /// The temporary workflow exists only to reach Tree from the instance method. It is never added
    /// to the tree itself.
    /// </summary>
    public static bool PersistFromDatabase(BPTree tree, string id)
    {
      BP_Workflow wkf = new BP_Workflow(tree,"");
      return wkf.PersistFromDatabase(id);
    }

    /// <summary>
    /// A null id reloads everything: the whole Tree.Workflows is cleared and refilled from every
    /// row. Any other id removes just that entry and re-adds it only if a matching row exists, so a
    /// missing row leaves the workflow absent from the tree. Single quotes in id are doubled, so
    /// O'Brien is sent as O''Brien. On an exception, entries already cleared or removed stay
    /// removed, the error is shown, and false is returned.
    /// </summary>
    public override bool PersistFromDatabase(string id)
    {
      bool all  = (id == null);
      string sql = "";
      Recordset rset = new Recordset();
      try
      {
        string rsfields = " WkfID,Name,MenuPage,Type,Active,Retractable,SuperWkfID ";

        if (all)
        {
          Tree.Workflows.Clear();
          sql = "SELECT"+rsfields+"FROM AF_Workflows";
        }
        else
        {
          Tree.Workflows.Remove(id);
          sql = "SELECT"+rsfields+"FROM AF_Workflows WHERE WkfID ='"+id.Replace("'","''")+"'";
        }
        rset.Open(sql,Tree.Settings.ConnectionString,
        CursorTypeEnum.adOpenDynamic,LockTypeEnum.adLockOptimistic,(int)ADODB.CommandTypeEnum.adCmdText);
        BP_Workflow x;
        while (!rset.EOF)
        {
          x = new BP_Workflow(Tree,"");
          // Loaded workflows have no parent object. Nesting is expressed only through
          // SuperWorkflowID.
          x.Parent = null;
          x.ID = (string)rsField(rset,"WkfID");
          x.Name = (string)rsField(rset,"Name");
          x.MenuPage = (string)rsField(rset,"MenuPage");
          // Type and Retractable pass through Convert.ToInt16 before being widened to Int32, so a
          // stored value outside the short range throws and ends the load through the catch block.
          x.WorkflowType = Convert.ToInt16(rsField(rset,"Type"));
          x.Active = Convert.ToInt32(rsField(rset,"Active"));
          x.Retractable = Convert.ToInt16(rsField(rset,"Retractable"));
          x.SuperWorkflowID = (string)rsField(rset,"SuperWkfID");
          Tree.Workflows.Add(x.ID,x);
          rset.MoveNext();
        }
        rset.Close();
      }
      catch (Exception ex)
      {
        ShowException(ex);
        return false;
      }
      return true;
    }

    /// <summary>
    /// fields and values are parallel lists matched by index, so a new column must be added to both
    /// at the same position. WkfID is passed separately as the key column, along with the current
    /// ID.
    /// </summary>
    public override bool PersistToDatabase()
    {
      ArrayList fields = new ArrayList();
      ArrayList values = new ArrayList();
      fields.Add("WkfID");       
      values.Add(this.ID);
      fields.Add("Name");       
      values.Add(this.Name);
      fields.Add("MenuPage");       
      values.Add(this.MenuPage);
      fields.Add("Type");       
      values.Add(this.WorkflowType);
      fields.Add("Active");     
      values.Add(this.Active);
      fields.Add("Retractable"); 
      values.Add(this.Retractable);
      fields.Add("SuperWkfID"); 
      values.Add(this.SuperWorkflowID);
      string sql = GenerateUpdateSQL("AF_Workflows","WkfID",ID,fields,values);
      ExecuteSQL(sql);
      // The base class is persisted after the workflow row has been written, and true is returned
      // whenever the method completes.
      base.PersistToDatabase();
      return true;
    }

    public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
    {
      return base.Move(FromParentObject, ToParentObject);
    }

    public override BPTree.TreeIconIndex IconIndex()
    {
      return BPTree.TreeIconIndex.ToBeMapSeries;
    }

    public BP_Workflow() : base()
    {
      XWorkflow();
    }

    #region R/W property

    /// <summary>
    /// ID of the super workflow
    /// </summary>
    [Category("Workflow"), Description("ID of the parent workflow")]
    public string SuperWorkflowID
    {
      get { return this.m_SuperWorkflowID; }
      set { this.m_SuperWorkflowID = value; }
    }

    /// <summary>
    /// Type of workflow
    /// </summary>
    [Description("Type of workflow"),
    Category("Workflow")]
    public Int32 WorkflowType
    {
      get { return this.m_WorkflowType; }
      set { this.m_WorkflowType = value; }
    }

    /// <summary>
    /// Valid, or not
    /// </summary>
    [Category("Workflow"),Description("Status property")]
    public Int32 Active
    {
      get { return this.m_Active; }
      set { this.m_Active = value; }
    }

    /// <summary>
    /// Retractability of the workflow
    /// </summary>
    [Description("The workflow can be retracted"),
    Category("Workflow")]
    public Int32 Retractable
    {
      get { return this.m_Rectractable; }
      set { this.m_Rectractable  = value; }
    }

    /// <summary>
    /// URL of the menu page
    /// </summary>
    [Category("Workflow")]
    [Description("URL of the menu page for this workflow")]
    public string MenuPage
    {
      get { return this.m_MenuPage; }
      set { this.m_MenuPage = value; }
    }
    #endregion

    #region R-property

    /// <summary>
    /// Not cached: each read searches the tree using this workflow's own ID. XmlIgnore keeps the
    /// resolved object out of XML serialization.
    /// </summary>
    [XmlIgnore]
    [Category("Workflow"),
    Description("The workflow process")]
    public BP_WorkflowProcess WorkflowProcess
    {
      get { return Tree.FindWorkflowProcess(this.ID); }
    }

    /// <summary>
    /// Resolved from SuperWorkflowID on every read. XmlIgnore keeps only the ID string in
    /// serialized XML.
    /// </summary>
    [XmlIgnore]
    [Description("The workflow's super process")]
    [Category("Workflow")]
    public BP_Workflow SuperWorkflow
    {
      get { return Tree.FindWorkflow(SuperWorkflowID); }
    }
    #endregion
  }
}
