namespace LANRITEC.Core.Categories.Transactions
{
    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Runtime.Command;

    /// <summary>
    /// Base for commands that change the categories of target objects: Execute keeps the category
    /// ids of each target that has a categories manager and lets the subclass change them;
    /// Unexecute puts the kept ids back.
    /// </summary>
    public abstract class CategoryTransactionBase : CommandBase
    {
        public CategoryTransactionBase(string cmdName) : base(cmdName)
        {
        }

        protected CategoryTransactionBase(string cmdName, Category category, object[] targets) : base(cmdName)
        {
            this.category = category;
            this.targets = targets != null ? targets : new object[0];
        }

        protected Category category;
        protected object[] targets = new object[0];
        private string[][] oldIds;

        /// <summary>
        /// Changes the categories of one target through its manager.
        /// </summary>
        protected abstract void Change(CategoriesManager manager, object target);

        /// <summary>
        /// False when no target has a categories manager.
        /// </summary>
        public override bool Execute()
        {
            oldIds = new string[targets.Length][];
            bool changed = false;
            for (int i = 0; i < targets.Length; i++)
            {
                CategoriesManager manager = CategoriesManager.GetManager(targets[i]);
                if (manager == null)
                    continue;
                oldIds[i] = (string[])manager.GetCategoryIds(targets[i]).Clone();
                Change(manager, targets[i]);
                changed = true;
            }
            return changed && base.Execute();
        }

        public override bool Unexecute()
        {
            for (int i = 0; oldIds != null && i < targets.Length; i++)
            {
                if (oldIds[i] != null)
                    CategoriesManager.GetManager(targets[i]).SetCategoryIds(targets[i], oldIds[i]);
            }
            return base.Unexecute();
        }
    }
}
