/*
 * Performs the same undoable soft-or-permanent delete for a BP_Role. A soft delete sets Ghost to
 * 1; a permanent delete removes the role from its parent's Children, detaches it and queues its
 * removal. Unexecute restores the parent link and queues the matching tree updates. Unlike the
 * department delete, this constructor does not set TargetObject.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
    public class DeleteRoleTransaction : BPTreeTransactionBase
    {
        private bool fDeletePermanently;
        private BP_Role fRole;

        public DeleteRoleTransaction(string cmdName, BPTree itsTree, bool DeletePermanently, BP_Role theRole)
             : base(cmdName, itsTree, null)
        {
            fRole = theRole;
            fDeletePermanently = DeletePermanently;

            // A role whose Ghost is already above zero is always deleted permanently.
            if ( fRole.Ghost > 0 )
                fDeletePermanently = true;

            fTree = itsTree;
        }

        public override bool Execute()
        {
            fRole.Changed = true;

            if ( fDeletePermanently )
            {
                fRole.Parent.Children.Remove(fRole.ID);
                fRole.DetachFromParent();
                fRole.Tree.EnqueueRemoval(fRole);
            }
            else
            {
                fRole.Ghost = 1;
                fRole.Tree.EnqueueModification(fRole);
            }

            return base.Execute();
        }

        public override bool Unexecute()
        {
            fRole.SetParentEx(fRole.Parent);

            if (fDeletePermanently)
            {
                fRole.Tree.EnqueueModification(fRole);
                fRole.Tree.EnqueueAddition(fRole);
            }
            else
            {
                fRole.Ghost = 0;
                fTree.EnqueueModification(fRole);
            }

            fRole.Parent.Changed = true;
            fRole.Changed        = true;

            // Posts the queued tree changes before the base Unexecute runs.
            fRole.Tree.PostChanges();

            return base.Unexecute();
        }
    }
}
