namespace LANRITEC.Core.Categories.Transactions
{
    /// <summary>
    /// Takes the category from the targets; undone, they have it again.
    /// </summary>
    public class RemoveCategoriesTransaction : CategoryTransactionBase
    {
        public RemoveCategoriesTransaction(Category category, object[] targets)
            : base(CategoriesPlugin.Message.Format("Transaction.RemoveCategory", category.Name), category, targets)
        {
        }

        protected override void Change(CategoriesManager manager, object target)
        {
            manager.RemoveCategory(target, category);
        }
    }
}
