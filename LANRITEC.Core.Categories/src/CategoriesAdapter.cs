/*
 * Binds one target object to a CategoriesManager, so callers can query and edit that object's
 * categories without passing the target each time. The category members forward to the manager
 * method of the same name, with the stored target as the first argument. The adapter keeps no
 * category state of its own.
 */
namespace LANRITEC.Core.Categories
{
    public class CategoriesAdapter
    {
        /// <summary>
        /// Gets the gategories manager
        /// </summary>
        public CategoriesManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// Gets the target
        /// </summary>
        public object Target
        {
            get { return target; }
        }

        /// <inheritdoc/>
        public int CategoriesCount
        {
            get { return manager.GetCategoriesCount(target); }
        }

        /// <inheritdoc/>
        public Category[] Categories
        {
            get { return manager.GetCategories(target); }
            // Setting replaces the target's categories through the manager, and the getter returns
            // whatever array the manager hands back.
            set { manager.SetCategories(target, value); }
        }

        /// <summary>
        /// Creates a new categories adapter
        /// </summary>
        public CategoriesAdapter(CategoriesManager manager, object target)
        {
            this.manager = manager;
            this.target = target;
        }

        /// <inheritdoc/>
        public bool HasCategory(Category category)
        {
            return manager.HasCategory(target, category);
        }

        /// <inheritdoc/>
        public void AddCategory(Category category)
        {
            manager.AddCategory(target, category);
        }

        /// <inheritdoc/>
        public void RemoveCategory(Category category)
        {
            manager.RemoveCategory(target, category);
        }

        /// <inheritdoc/>
        public void ClearCategories()
        {
            manager.ClearCategories(target);
        }

        /// <summary>
        /// Both fields are set only by the constructor.
        /// </summary>
        CategoriesManager manager;
        object target;
    }
}
