/*
 * Maps one tree object to another, storing both ends as ID strings. The From and To getters look
 * up the ID through the BPMNTree on every read and take the first match. OnCollect and OnUnCollect
 * keep the mapping registered under its own ID in the tree's BPMN_CoMaps. Mappings finds every
 * source mapped onto a given object.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
  using System.Collections;
  using System.Xml.Serialization;
  using ADODB;

  public class CoMap : BPObject
  {
    public string FromID;
    private BPObject from;
    private BPObject to;
    public string ToID;

    [XmlIgnore]
    public BPObject From
    {
      // Overwrites the cached field on every read, so an object assigned earlier is replaced by
      // the lookup result and becomes null if FromID no longer resolves. The Tree must be a
      // BPMNTree, because the as-cast otherwise yields null and the call throws.
      get
      {
        from = null;
        if (FromID != null && FromID != "")
        {
          ArrayList objs = (Tree as BPMN.BPMNTree).FindByID(FromID);
          if (objs != null && objs.Count > 0)
            from = objs[0] as BPObject;
        }
        return from;
      }
      // Assigning null clears the cached object but leaves FromID unchanged, so the next read
      // resolves the old ID again.
      set
      {
        from = value;
        if (from != null)
          FromID = from.ID;
      }
    }

    [XmlIgnore]
    public BPObject To
    {
      get
      {
        to = null;
        if (ToID != null && ToID != "")
        {
          ArrayList objs = (Tree as BPMN.BPMNTree).FindByID(ToID);
          if (objs != null && objs.Count > 0)
            to = objs[0] as BPObject;
        }
        return to;
      }
      set
      {
        to = value;
        if (to != null)
          ToID = to.ID;
      }
    }

    public CoMap() : base()
    {
    }

    /// <summary>
    /// Scans every registered mapping and adds the From of each one whose To is the same object
    /// instance as root. An unresolvable From is added as null.
    /// </summary>
    public static ArrayList Mappings(BPObject root)
    {
      ArrayList theResultSet = new ArrayList();
      foreach (DictionaryEntry entry in (root.Tree as BPMN.BPMNTree).BPMN_CoMaps)
      {
        CoMap cm = entry.Value as CoMap;
        if (cm != null)
        {
          if (cm.To == root)
            theResultSet.Add(cm.From);
        }
      }
			return theResultSet;
    }

    public override BPTree.TreeIconIndex IconIndex()
    {
      if (To != null)
        return To.IconIndex();
      else
        return base.IconIndex();
    }

    public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
    {
      return new ArrayList();
    }

    public override void OnCollect()
    {
      (Tree as BPMN.BPMNTree).BPMN_CoMaps.Add(ID, this);                      
    }

    public override void OnUnCollect()
    {
      (Tree as BPMN.BPMNTree).BPMN_CoMaps.Remove(ID);
    }

    /// <summary>
    /// Shows the target's CanonicalName, or the target's Name when CanonicalName is empty. Without
    /// a target, the base name is used. Assigned values are discarded.
    /// </summary>
    public override string Name
    {
      get
      {
        if (To != null)
        {
          if (To.CanonicalName == "")
            return To.Name;
          else
            return To.CanonicalName;
        }
        else
          return base.Name;
      }
      set
      {
        // ignore
      }
    }
  }
}
