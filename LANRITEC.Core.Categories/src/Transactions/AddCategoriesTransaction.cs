namespace LANRITEC.Core.Categories.Transactions
{
    /// <summary>
    /// Gives the category to the targets (replacing a category of the same set); undone, the
    /// targets keep the categories they had.
    /// </summary>
    public class AddCategoriesTransaction : CategoryTransactionBase
    {
        public AddCategoriesTransaction(Category category, object[] targets)
            : base(CategoriesPlugin.Message.Format("Transaction.AddCategory", category.Name), category, targets)
        {
        }

        protected override void Change(CategoriesManager manager, object target)
        {
            manager.AddCategory(target, category);
        }
    }
}
