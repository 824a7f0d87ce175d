/*
 * Creates a group artifact under a diagram or subprocess as an undoable tree transaction. The
 * constructors work out the container, Execute builds the artifact once, attaches it and queues it
 * as an addition, and Unexecute detaches it and queues its removal.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
  public class BPD_CreateGroupingTransaction : BPTreeTransactionBase
  {
    String fName;
    BPObject fParent = null;
    BPD_Artifact fNewObject = null;
    ArrayList fGroupingList = null;
    string fid = null;

    public BPD_CreateGroupingTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, ArrayList itsGroupingList, Object itsContext)

      : base(CmdName, itsTree, itsContext)
    {
      // A subprocess parent holds the group itself; any other BPD_Base hands it to its enclosing
      // diagram.
      BPD_Base asBPD = itsParent as BPD_Base;
      if (asBPD != null)
        fParent = (asBPD is BPObjects.BPMN.Process.BPD_SubProcess) ? asBPD : asBPD.ParentDiagram;

      // Falls back to the given parent when it is not a BPD_Base or has no enclosing diagram.
      if (fParent == null) fParent = itsParent;
      fTree = itsTree;
      fName = itsName;
      fGroupingList = itsGroupingList;
    }

    public BPD_CreateGroupingTransaction(string CmdName, BPMNTree itsTree, BPObject itsParent, string itsName, ArrayList itsGroupingList, Object itsContext, string id)
      : base(CmdName, itsTree, itsContext)
    {
      BPD_Base asBPD = itsParent as BPD_Base;
      if (asBPD != null)
        fParent = (asBPD is BPObjects.BPMN.Process.BPD_SubProcess) ? asBPD : asBPD.ParentDiagram;

      if (fParent == null) fParent = itsParent;
      fTree = itsTree;
      fName = itsName;
      fGroupingList = itsGroupingList;
      fid = id;
    }

    public override bool Execute()
    {

      // Built only on the first Execute, so a later Execute after Unexecute re-adds the same group
      // with the same ID.
      if (fNewObject == null)
      {
        fNewObject = new BPD_Artifact(fTree as BPMNTree, "");
        if (fid == null)
          fNewObject.ID = fNewObject.UniqueID();
        else
          fNewObject.ID = fid;

        fNewObject.ArtifactType = BPD_Artifact.ArtifactKind.Group;

        // The default name is kept only when fName is exactly ""; any other value, including null,
        // replaces it.
        fNewObject.Name = fNewObject.DefaultName();
        if (fName != "")
          fNewObject.Name = fName;
      }

      fNewObject.SetParentEx(fParent);

      fTree.EnqueueAddition(fNewObject);
      TargetObject = fNewObject;
      return base.Execute();
    }

    public override bool Unexecute()
    {
      // Relies on Execute having created fNewObject; the object stays in the field so it can be
      // reattached.
      fNewObject.DetachFromParent();
       (fTree as BPMNTree).EnqueueRemoval(fNewObject);
      return base.Unexecute();
    }
  }
}
