using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.XPDL.Conversion
{
  public class PoolsHelper
  {
    public PoolsHelper()
    {
    }

    /// <summary>
    /// Find the Pool whose ID is being referenced by the specified WorkflowProcess xpdl data object
    /// </summary>
    /// <param name="proc"></param>
    /// <returns></returns>
    public static BPD_Pool PoolOf(WorkflowProcess proc)
    {
      string id = proc.Id;
      // LastIndexOf returns -1 when the id has no '.', and Substring(0, -1) then throws; ids are
      // expected to look like "<pool id>.<suffix>", e.g. "P1.proc" gives "P1".
      int last = id.LastIndexOf(".");
      string poolShortID = id.Substring(0,last);
      // The 'as' cast yields null when the reverse lookup finds nothing or finds an object that is
      // not a BPD_Pool, so callers must check the result.
      return IDHelper.ReverseCanon(poolShortID) as BPD_Pool;
    }

    /// <summary>
    /// Each pool/black box expects to have a BPD_Process. In OVATION parlance, we have a pool
    /// inside of which is the process. In XPDL 2.0 parlance, each pool is seen as referencing
    /// a XPDL process (this function is the implementation). Therefore, if we are dealing with a
    /// a white pool, we have to build a black pool which points to the white pool as a kind of
    /// parent. This function does that.
    /// </summary>
    /// <param name="parentPool"></param>
    /// <param name="referencingPool"></param>
    /// <param name="pack"></param>
    /// <returns></returns>
    public static BPD_Process MakeBPDProcessForPool(BPD_Pool parentPool, Pool referencingPool, Package pack)
    {
      BPD_Process proc = null;
      // Every matching process gets a new BPD_Process, and the last one created is returned; with
      // no match the result is null.
      foreach (WorkflowProcess wp in pack.WorkflowProcesses.WorkflowProcess)
      {
        // A pool that carries no valid process reference matches nothing, so the method returns
        // null for it.
        if (referencingPool.IsValidProcess && wp.Id == referencingPool.Process)
        {
          BPD_CreateProcessTransaction t = null;
          // With ImportExternalIDs set, the XPDL process id is passed on so the created object
          // keeps the external id.
          if (Preferences.ImportExternalIDs)
            t = new BPD_CreateProcessTransaction("XPDL create default BPD_Process",
              parentPool.Tree as BPMNTree, wp.Name, parentPool, "", true, "", parentPool.ParentDiagram, wp.Id);
          else
            t = new BPD_CreateProcessTransaction("XPDL create default BPD_Process",
              parentPool.Tree as BPMNTree, wp.Name, parentPool, "", true, "", parentPool.ParentDiagram);
          t.Do();
          proc = t.TargetObject as BPD_Process;
          if (proc != null)
          {
            // The id is registered so later lookups through IDHelper.ReverseCanon can resolve
            // references to this process.
            IDHelper.Add(wp.Id, proc);
            if (wp.IsValidName)
              proc.Name = wp.Name;
          }
        }
      }
      return proc;
    }

    /// <summary>
    /// Each pool has to have a BPD_Process. If not, then give it one.
    /// </summary>
    /// <param name="diagram"></param>
    public static void EnsurePoolsHaveProcesses(BPD_Diagram diagram)
    {
      // A pool that already has a process is left alone, so running this twice adds nothing the
      // second time.
      foreach (BPD_Pool apool in diagram.Pools)
      {
        if (apool.Process == null)
        {
          BPD_CreateProcessTransaction pt = new BPD_CreateProcessTransaction(
            "XPDL create default BPD_Process",
            diagram.Tree as BPMNTree, apool.Name, apool, apool.ID, true, "", diagram);
          pt.Do();
          // The added process is only in memory until the model is saved, which is why the log
          // message asks the user to save.
          LogHelper.Info("XPDL: Added a default BPD_Process to a pool in your process diagram because there wasn't one. Be sure to save the model in order to retain it.");
        }
      }
    }

    /// <summary>
    /// Convert from XPDL2 Pool to BPD_Pool
    /// </summary>
    /// <param name="diagram"></param>
    /// <param name="pool"></param>
    /// <param name="useThisPool">If you don't want to create the BPD_Pool, give me one from  which I will just configure and return</param>
    /// <returns></returns>
    public static BPD_Pool ToPool(BPD_Diagram diagram, Pool pool, BPD_Pool useThisPool)
    {
      BPD_Swimlane swimlane = null;
      BPD_Pool bpmnPool = null;
      // A pool is created only when the caller did not supply one; a supplied pool keeps its
      // current name when the XPDL pool has no valid name.
      if (useThisPool == null)
      {
        // Create and configure the BPD_Pool
        BPD_CreatePoolTransaction tPool = null;
        if (Preferences.ImportExternalIDs)
          tPool = new BPD_CreatePoolTransaction("Create Pool", 
            diagram.Tree as BPMNTree, diagram, "", diagram, pool.Id);
        else
          tPool = new BPD_CreatePoolTransaction("Create Pool",
            diagram.Tree as BPMNTree, diagram, "", diagram);
        tPool.Do();
        if (tPool.TargetObject != null)
        {
          // A new pool falls back to the XPDL id as its name so it never stays unnamed.
          if (pool.IsValidName)
            tPool.TargetObject.Name = pool.Name;
          else
            tPool.TargetObject.Name = pool.Id;
          bpmnPool = tPool.TargetObject as BPD_Pool;
          IDHelper.Add(pool.Id, bpmnPool);
        }
      }
      else
      {
        if (pool.IsValidName)
          useThisPool.Name = pool.Name;
        IDHelper.Add(pool.Id, useThisPool);
        bpmnPool = useThisPool;
      }
      // If the create transaction gave no target object, bpmnPool is still null here and this line
      // throws a NullReferenceException.
      bpmnPool.BoundaryVisible = pool.BoundaryVisible;

      if (pool.Lanes != null)
      {
        foreach (Lane lane in pool.Lanes.Lane)
        {
          // Lanes default to the pool as parent; a ParentLane reference takes precedence over a
          // ParentPool reference.
          BPD_Base parent = bpmnPool;
          // The parent lookup only succeeds when the referenced lane or pool has already been
          // registered with IDHelper, so a parent lane must come before its children in the XPDL
          // lane list.
          if (lane.IsValidParentLane)
            parent = IDHelper.ReverseCanon(lane.ParentLane) as BPD_Base;
          else if (lane.IsValidParentPool)
            parent = IDHelper.ReverseCanon(lane.ParentPool) as BPD_Base;
          BPD_CreateLaneTransaction createLane = null;
          if (Preferences.ImportExternalIDs)
            createLane = new BPD_CreateLaneTransaction("create lane", 
              diagram.Tree as BPMNTree, parent, "", diagram, lane.Id);
          else
            createLane = new BPD_CreateLaneTransaction("create lane",
              diagram.Tree as BPMNTree, parent, "", diagram);
          createLane.Do();
          swimlane = createLane.TargetObject as BPD_Swimlane;
          if (swimlane != null)
          {
            if (lane.IsValidName)
              swimlane.Name = lane.Name;
            // Each lane is registered so that following lanes can name it as their ParentLane.
            IDHelper.Add(lane.Id, swimlane);
          }
        }
      }

      return (bpmnPool); 
    }

  }
}
