/*
 * Deletes a department from a BPTree as an undoable transaction, either softly by setting Ghost to
 * 1 or permanently by removing it from its parent's Children and detaching it. Execute applies the
 * chosen path and queues a removal or a modification with the tree before calling the base
 * Execute. Unexecute sets the parent again and queues a modification, plus an addition after a
 * permanent delete. It also resets Ghost after a soft delete and marks both the department and its
 * parent changed.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Transactions
{
    public class DeleteDepartmentTransaction : BPTreeTransactionBase
    {
        private bool fDeletePermanently;
        private BP_Department dept;

        public DeleteDepartmentTransaction(string cmdName, BPTree itsTree,
                                           bool DeletePermanently, BP_Department theDept)
            : base(cmdName, itsTree, null)
        {
            fDeletePermanently = DeletePermanently;
            dept = theDept;
            TargetObject  = dept;

            // An already ghosted department is always deleted permanently, whatever the caller
            // asked for.
            if ( dept.Ghost > 0 )
                fDeletePermanently = true;

            fTree = itsTree;
        }

        public override bool Execute()
        {
            dept.Changed = true;

            if ( fDeletePermanently )
            {
                dept.Parent.Children.Remove(dept.ID);
                dept.DetachFromParent();
                dept.Tree.EnqueueRemoval(dept);
            }
            else
            {
                dept.Ghost = 1;
                dept.Tree.EnqueueModification(dept);
            }

            return base.Execute();
        }

        public override bool Unexecute()
        {
            dept.SetParentEx(dept.Parent);

            if ( fDeletePermanently )
            {
                fTree.EnqueueModification(dept);
                dept.Tree.EnqueueAddition(dept);
            }
            else
            {           
                dept.Ghost = 0;
                fTree.EnqueueModification(dept);
            }

            dept.Parent.Changed = true;
            dept.Changed        = true;

            return base.Unexecute();
        }
    }
}
