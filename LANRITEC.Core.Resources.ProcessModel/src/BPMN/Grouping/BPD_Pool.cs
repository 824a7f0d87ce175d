/*
 * Models a BPMN pool whose only allowed parent is a BPD_Diagram. Attaching it through SetParentEx
 * adds it to that diagram's Pools list, and DetachFromParent removes it before the base detach
 * runs. The pool refers to its process and participant by ID. It resolves the process from the
 * tree's BPMN_Activities on every read and caches the participant found in BPMN_Participants.
 * BoundaryVisible coordinates with the other pools on the same diagram through InvisibleCount.
 * Pools report that they cannot be moved or copied and are never a drop destination.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping
{
  [Serializable] 
  public class BPD_Pool : BPD_Grouping 
	{

    public override void Accept(BP_BaseVisitor visitor)
    {
      Accept(this, visitor);
    }

    public enum PoolType {
      Private        = 0,
      Abstract       = 1,
      Collaboration  = 2
    };

    private static int fNextSequenceNumber = 1;
		private BPD_Process fProcess = null;
    private System.Collections.ArrayList fLanes;

    protected string ProcessID;
    private BPD_Participant fParticipant;
    protected string ParticipantID;
    /// <summary>
    /// Defaults to false, so a newly created pool counts as hidden in InvisibleCount until its
    /// boundary is turned on.
    /// </summary>
    private bool fBoundaryVisible;

    [XmlIgnore]
    public System.Collections.ArrayList Lanes
    {
      get
      {
        if (fLanes == null)
          fLanes = new ArrayList();
        return fLanes;
      }

      set
      {
        fLanes = value;
      }
    }

    /// <summary>
    /// Counts the pools in the tree's BPMN_Pools that have a hidden boundary and share this pool's
    /// diagram, this pool included. With no Tree it returns 0.
    /// </summary>
    private int InvisibleCount()
    {
      int iCount = 0;
      if (Tree != null)
      {
        foreach (DictionaryEntry x in (Tree as BPMNTree).BPMN_Pools)
        {
          if (x.Value is BPD_Pool)
          {
            BPD_Pool p = (x.Value as BPD_Pool);
            if ((p.fBoundaryVisible == false) && (p.ParentDiagram == this.ParentDiagram)) iCount++;
          }
        }
      }
      return iCount;
    }

    [XmlIgnore][Description("Indicates this is the main pool of the diagram"),Category("BPMN Pool")]
    public bool MainPool
    {
      get
      {
        // True for the pool that is first in the diagram's Pools list, which SetParentEx fills in
        // attach order.
        return (ParentDiagram.Pools[0] == this);
      }
    }

    [Description("Is the boundary of the pool drawn in the diagram.")][Category("BPMN Pool")]
    public bool BoundaryVisible 
    { 
      get
      {
        return fBoundaryVisible;
      }

      // Turning the boundary on is always accepted, but turning it off only takes effect while no
      // pool on the diagram is hidden. With pools A and B on one diagram and A already hidden,
      // setting B to false is ignored.
      set
      {
        if (InvisibleCount() == 0)
        {
          fBoundaryVisible = value;
        }
        else
        {
          if (value == true) fBoundaryVisible = value;
        }
      }
    }

    public override System.Type[] AllowableParentTypes()
    {
      System.Type[] types = new System.Type[1];
      types[0] = typeof(BPD_Diagram);
      return types;
    }

    public override void SetParentEx(BPObject itsParent)
    {
      base.SetParentEx(itsParent);
      if (itsParent is BPD_Diagram) (itsParent as BPD_Diagram).Pools.Add(this);
    }

    public override void DetachFromParent()
    {
      if ((Parent != null) && (Parent is BPD_Diagram)) (Parent as BPD_Diagram).Pools.Remove(this);
      base.DetachFromParent();
    }

    public override string DefaultName()
    {
      string s = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Pool");
      return s + " " + fNextSequenceNumber++;
    }

    /// <summary>
    /// y is the source and x the target, and only the IDs are copied.
    /// </summary>
    public virtual void Copy(BPD_Pool x, BPD_Pool y)
    {
      base.Copy(x, y);
      x.ParticipantID = y.ParticipantID;
      x.ProcessID = y.ProcessID;
    }

    public override void OnDeSerialize(BPTree theModel)
    {
    }

    public override void OnClone(BPObject source, BPObject clone)
    {
      // The clone gets its own empty lane list, so lanes are never shared between the source and
      // the clone.
      base.OnClone(source, clone);
      (clone as BPD_Pool).fLanes = new System.Collections.ArrayList();
    }

    protected override System.Drawing.Color getRenderColor()
    {
      return Color.Black;
    }

    protected override string getRenderName()
    {
      return base.getRenderName();
    }

    public override object OnOpenRequest()
    {
      return null;
    }

    public BPD_Pool(BPMNTree itsTree, string itsID) 
    {
      XBPD_Pool();
      ID = itsID;
      Tree = itsTree;
    }

    private void XBPD_Pool()
		{
		}

    public override string UniqueID()
    {
      return "po" + base.UniqueID();
    }

    public override bool IsMoveable()
    {
      return false;
    }

    public override bool IsCopyable()
    {
      return false;
    }

    public override bool OnCheckIsDropDestination(BPObject theObject)
    {
      return false;
    }

    public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
    {
      return base.Move(FromParentObject, ToParentObject);
    }
    
    public override BPTree.TreeIconIndex IconIndex()
    {
      return BPTree.TreeIconIndex.Pool;
    }
      
    public BPD_Pool()
		{
      XBPD_Pool();
		}

    /// <summary>
    /// Clears the cached fProcess. The Process getter looks the tree up by ProcessID on every read,
    /// so the new ID takes effect at once, and an activity that is not a BPD_Process gives null.
    /// </summary>
    public void SetProcessID(string theProcessID)
    {
      ProcessID = theProcessID;
      fProcess = null;
    }

    [XmlIgnore]
    public BPD_Process Process
    {
      get
      {
        if (ProcessID != null)
          return (Tree as BPMNTree).BPMN_Activities[ProcessID] as BPD_Process;
        else
          return null;
      }
      set
      {
        fProcess = value;
        if (fProcess != null) ProcessID = fProcess.ID;
      }
    }

    [Category("BPMN Pool"),XmlIgnore,Description("The Participant can be either a Role or an Entity")]
    public BPD_Participant Participant
    {
      get
      {
        // Looks the participant up and caches it on the first read. While fParticipant is set, a
        // later change to ParticipantID alone does not refresh it.
        if ((fParticipant == null) && (ParticipantID != null))
          fParticipant = (Tree as BPMNTree).BPMN_Participants[ParticipantID];
        return fParticipant;
      }
      set
      {
        fParticipant = value;
        if (fParticipant != null) ParticipantID = fParticipant.ID;
      }

    }

  }
}
