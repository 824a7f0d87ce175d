/*
 * Represents a category kept as one row of the AM_Categories table. Each category has five yes/no
 * flags (human communication, machine, considered, value adding, paper touch), a short flag word,
 * a reduction ratio and a colour stored as "r,g,b" text. LoadFromDatabase refreshes one instance
 * by its ID. The static PersistFromDatabase rebuilds the tree's Categories dictionary from every
 * row or from one row. PersistToDatabase writes the fields back through a generated statement, and
 * DeleteFromStore removes the row. Both loaders turn the colour text into a Color through ColorOf,
 * and IDs pass through SqlLiteral before they are placed in SQL text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;
using ADODB;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	[Serializable] 
	public class BP_Category : BPObject
	{
    private static int fNextSequenceNumber = 1;
    private long fVersion;
    private bool fHumanCommunication;
    private bool fMachine;
    private bool fConsidered;
    private bool fValueAdding;
    private bool fPaperTouch;
    private short fFlags;
    private double fReductionRatio;
    private System.Drawing.Color fColor;
    /// <summary>
    /// The colour as "r,g,b" text, written to the Color column. It is a separate field from fColor,
    /// so setting CategoryColor does not change it, and ColorOf does not write it.
    /// </summary>
    private string fColorStr;

    /// <summary>
    /// The counter is static, so every category shares it and it only grows. The first call gives
    /// "Category 1" and the next gives "Category 2", whichever instance makes the call.
    /// </summary>
    public override string DefaultName()
    {
      return "Category " + fNextSequenceNumber++;
    }

    /// <summary>
    /// Only the base Copy runs; the category's own flags, ratio and colours are not copied here.
    /// </summary>
    public virtual void Copy(BP_Category x, BP_Category y)
    {
      base.Copy(x, y);
    }

    public override object OnOpenRequest()
    {
      return base.OnOpenRequest();
    }


    public override BPTree.TreeIconIndex IconIndex()
    {
      return base.IconIndex();
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
    /// O'Neil becomes O''Neil. A null value becomes an empty string.
    /// </summary>
    private static string SqlLiteral(string value)
    {
      return (value == null) ? "" : value.Replace("'", "''");
    }

    public override bool DeleteFromStore()
    {
      ADODB.Connection newConnection = new ADODB.Connection();
      newConnection.ConnectionString = Tree.Settings.ConnectionString;
      string strSQL = "DELETE FROM AM_Categories WHERE ID='" + SqlLiteral(ID) + "'";
      try
      {
        Object Rec;
        newConnection.Open(newConnection.ConnectionString, null, null, 0);
        // The option 1 is ADO's adCmdText, which marks the text as a SQL statement. The
        // affected-row count returned in Rec is not checked, so deleting an ID that has no row
        // still returns true.
        ADODB.Recordset myRecordSet = newConnection.Execute(strSQL, out Rec, 1);
				
        newConnection.Close();
      } 
      catch(Exception e)
      {
        ShowException(e);
        return false;
      }
      return true;            
    }

    public static bool PersistFromDatabase(BPTree itsTree, string id)
    {
      bool all = (id == null);
      string strWhere = "";
      bool iRC = false;
      if (all)
      {
        itsTree.Categories.Clear();
        strWhere = "SELECT * FROM AM_Categories";
      }
      else
      {
        // The entry is removed before the query runs, so if the row no longer exists or the read
        // fails, the category stays out of the dictionary.
        itsTree.Categories.Remove(id);
        strWhere = "SELECT * FROM AM_Categories WHERE ID='" + SqlLiteral(id) + "'";
      }
      try
      {
        ADODB.Recordset myRecordSet = new ADODB.Recordset();
        // Reads through itsTree.DSN, and the final 1 is adCmdText, so the string runs as a SQL
        // query.
        myRecordSet.Open(strWhere, itsTree.DSN, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, 1);
        
        while (!myRecordSet.EOF)
        {
          BP_Category newCategory = new BP_Category();
          newCategory.ID = (string) newCategory.rsField(myRecordSet, "ID");
          newCategory.ColorString = (string) newCategory.rsField(myRecordSet, "Color");
          // A flag column counts as true when its value is greater than zero. Considered is cast
          // to double and the other flags to short. Each cast must match what rsField returns for
          // that column, or it throws and ends the whole load.
          newCategory.Considered = ((double) newCategory.rsField(myRecordSet, "Considered") > 0);
          newCategory.HumanCommunication = ((short) newCategory.rsField(myRecordSet, "HumanCommunication") > 0);
          newCategory.Name = (string) newCategory.rsField(myRecordSet, "Name");
          newCategory.Flags = (short) newCategory.rsField(myRecordSet, "Flags");
          newCategory.Machine = ((short) newCategory.rsField(myRecordSet, "Machine") > 0);
          newCategory.ValueAdding = ((short) newCategory.rsField(myRecordSet, "ValueAdding") > 0);
          newCategory.PaperTouch = ((short) newCategory.rsField(myRecordSet, "PaperTouch") > 0);
          newCategory.ReductionRatio = (double) newCategory.rsField(myRecordSet, "ReductionRatio");
          newCategory.CategoryColor = newCategory.ColorOf(newCategory.ColorString);
          
          itsTree.Categories.Add(newCategory.ID, newCategory);
          myRecordSet.MoveNext();
        }
        myRecordSet.Close();

        iRC = true;
      } 
      catch
      {
        // Errors are swallowed without being shown, unlike in LoadFromDatabase, and rows added
        // before the failure remain in Categories.
        iRC = false;
      }
      return iRC;
    }

    public virtual bool LoadFromDatabase()
    {
      bool iRC = false;
      try
      {
        ADODB.Recordset myRecordSet = new ADODB.Recordset();
        string strWhere = "SELECT * FROM AM_Categories WHERE ID = '" + SqlLiteral(this.ID) + "'";
        myRecordSet.Open(strWhere, Tree.Settings.ConnectionString, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, 1);

        // Only the first matching row is read. When no row has this ID, nothing changes and the
        // method returns false without an error.
        if (!myRecordSet.EOF)
        {
          ID = (string) rsField(myRecordSet, "ID");
          ColorString = (string) rsField(myRecordSet, "Color");
          Considered = ((double) rsField(myRecordSet, "Considered") > 0);
          HumanCommunication = ((short) rsField(myRecordSet, "HumanCommunication") > 0);
          Name = (string) rsField(myRecordSet, "Name");
          Flags = (short) rsField(myRecordSet, "Flags");
          Machine = ((short) rsField(myRecordSet, "Machine") > 0);
          ValueAdding = ((short) rsField(myRecordSet, "ValueAdding") > 0);
          PaperTouch = ((short) rsField(myRecordSet, "PaperTouch") > 0);
          ReductionRatio = (double) rsField(myRecordSet, "ReductionRatio");
          CategoryColor = ColorOf(ColorString);
          iRC = true;
        }
        myRecordSet.Close();
      }
      catch(Exception e)
      {
        ShowException(e);
        iRC = false;
      }
      return iRC;
    }

    /// <summary>
    /// Splits the text at its first and last comma and builds the colour with alpha 10 of 255. For
    /// "255,128,0" the commas are at 3 and 7, which gives "255", "128" and "0" and so FromArgb(10,
    /// 255, 128, 0). Text that is not exactly three comma-separated integers throws. The result is
    /// also stored in CategoryColor as a side effect.
    /// </summary>
    public System.Drawing.Color ColorOf(string strColour)
    {
      int i = strColour.IndexOf(",");
      int j = strColour.LastIndexOf(",");
      string a = strColour.Substring(0,i);
      string s = strColour.Substring(i+1, j-i-1);
      string z = strColour.Substring(j+1);
      int r = System.Convert.ToInt32(a);
      int g = System.Convert.ToInt32(s);
      int b = System.Convert.ToInt32(z);
      CategoryColor = System.Drawing.Color.FromArgb(10,r,g,b);
      return CategoryColor;
    }

    private void Add(string id, string name, System.Drawing.Color theColor,
      bool IsPaperTouch, bool IsMachineTouch, bool IsValueAdding, 
      bool IsNonValueAdding, bool IsHumanCommunication, bool IsConsidered,
      double ReductionRatio)
    {
    }

	  /// <summary>
	  /// Sets the defaults both constructors start from: version 1, every flag false, flag word 0,
	  /// reduction ratio 0.5 and white, whose text form is "255,255,255".
	  /// </summary>
	  public void XCategory()
    {
      fVersion = 1;
      fHumanCommunication = false;
      fMachine = false;
      fConsidered = false;
      fValueAdding = false;
      fPaperTouch = false;
      fFlags = 0;
      fReductionRatio = 0.5;
      fColor = new System.Drawing.Color();
      fColor = System.Drawing.Color.White;
      fColorStr = fColor.R + "," + fColor.G + "," + fColor.B;
    }

    public BP_Category(BPTree theTree, string itsID)
    {
      XCategory();
      ID = itsID;
      Tree = theTree;
    }
		
    public BP_Category()
		{
      XCategory();
		}

    public bool HumanCommunication
    {
      get
      {
        return fHumanCommunication;
      }
      set
      {
        fHumanCommunication = value;
      }
    }

    protected long Version
    {
      get
      {
        return fVersion;
      }
      set
      {
        fVersion = value;
      }
    }

    public bool Machine
    {
      get
      {
        return fMachine;
      }
      set
      {
        fMachine = value;
      }
    }

    public bool Considered
    {
      get
      {
        return fConsidered;
      }
      set
      {
        fConsidered = value;
      }
    }

    public bool ValueAdding
    {
      get
      {
        return fValueAdding;
      }
      set
      {
        fValueAdding = value;
      }
    }

    public bool PaperTouch
    {
      get
      {
        return fPaperTouch;
      }
      set
      {
        fPaperTouch = value;
      }
    }

    public double ReductionRatio
    {
      get
      {
        return fReductionRatio;
      }
      set
      {
        fReductionRatio = value;
      }
    }

    public System.Drawing.Color CategoryColor
    {
      get
      {
        return fColor;
      }
      set
      {
        fColor = value;
      }
    }

    public string ColorString
    {
      get
      {
        return fColorStr;
      }
      set
      {
        fColorStr = value;
      }
    }

    public short Flags
    {
      get
      {
        return fFlags;
      }
      set
      {
        fFlags = value;
      }
    }

    /// <summary>
    /// Column names and values are added in pairs, so the n-th name in vCols goes with the n-th
    /// value in vVals; a new column must go into both lists at the same position. ID is passed as
    /// the key column and value. The category row is written before base.PersistToDatabase runs,
    /// and true is returned whenever no exception escapes.
    /// </summary>
    public override bool PersistToDatabase()
    {
      System.Collections.ArrayList vCols = new System.Collections.ArrayList();
      System.Collections.ArrayList vVals = new System.Collections.ArrayList();

      vCols.Add("ID");                  vVals.Add(this.ID);
      vCols.Add("Name");                vVals.Add(this.Name);
      vCols.Add("Color");               vVals.Add(this.ColorString);
      vCols.Add("Considered");          vVals.Add(this.Considered);
      vCols.Add("Flags");               vVals.Add(this.Flags);
      vCols.Add("HumanCommunication");  vVals.Add(this.HumanCommunication);
      vCols.Add("Machine");             vVals.Add(this.Machine);
      vCols.Add("ValueAdding");         vVals.Add(this.ValueAdding);
      vCols.Add("PaperTouch");          vVals.Add(this.PaperTouch);
      vCols.Add("ReductionRatio");      vVals.Add(this.ReductionRatio);

      string strSQL = BPObject.GenerateUpdateSQL("AM_Categories", "ID", this.ID, vCols, vVals);
      ExecuteSQL(strSQL);

      base.PersistToDatabase();
      return true;
    }

  }

}
