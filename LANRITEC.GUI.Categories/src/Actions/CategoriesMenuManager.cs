namespace LANRITEC.GUI.Categories.Actions
{
    using LANRITEC.Util.Collections;
    using LANRITEC.Core.Categories;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects;
    using LANRITEC.Core.Runtime;

    using LANRITEC.GUI.Actions;
    using LANRITEC.GUI.Viewers;
    using LANRITEC.GUI.Workbench;

    using System.Collections;

    /// <summary>
    /// Implements the menu manager for Categories
    /// </summary>
    public class CategoriesMenuManager : MenuManager
    {
        private IStructuredSelection selection;

        /// <summary>
        /// Constructs categories menu manager
        /// </summary>
        /// <param name="selection">the selection for which the menu manager manges the menu items</param>
        public CategoriesMenuManager(IStructuredSelection selection) : 
            base("Categories", CategoriesEditorPlugin.Message.GetString("Menu.Categories.Name"))
        {
            this.selection = selection;
        }

        /// <summary>
        /// This function updates the menu items before the Categories menu is shown. Because the user
        /// may interactively add and remove categories from an object model while the editor is opened, the
        /// updating must be done before the menu is shown. 
        /// </summary>
        /// <param name="menu">the menu manager</param>
        protected override void OnAboutToShow(IMenuManager menu)
        {
            base.OnAboutToShow(menu);
            CategoriesManager manager = CategoriesManager.GetManager(selection.FirstElement);
            // With no manager or no category sets the menu keeps its current items.
            if (manager == null || manager.CategorySets.Length == 0)
                return;

            // actions in Checked State are those that already belong to a category
            // stating that all of the objects belong to it already.
            //
            // Note: The intersect at the end ensures that, if a category is added/removed
            // to all of the selected objects then the action will be marked as checked.
            //
            HashedSet checkedCategories = new HashedSet(),
                      categories = new HashedSet();
            bool first = true;
            IEnumerator e = selection.Enumerator;
            // Objects that do not adapt to CategoriesAdapter, or whose adapter uses a different
            // manager than the first element's, are skipped and affect neither set.
            while (e.MoveNext())
            {
                IAdaptable adapter = e.Current as IAdaptable;
                if (adapter != null)
                {
                    CategoriesAdapter ca = adapter.GetAdapter(typeof(CategoriesAdapter)) as CategoriesAdapter;
                    if (ca != null && ca.Manager == manager)
                    {
                        Category[] categoriesOfObject = ca.Categories;
                        // The union is collected but the items below are built from the manager's
                        // category sets, not from this set.
                        categories.AddAll(categoriesOfObject);
                        // The first matching object seeds the checked set and every later one
                        // narrows it, so a category is ticked only when all matching objects carry
                        // it. Example: objects tagged {A,B} and {B,C} tick only B.
                        if (first)
                        {
                            checkedCategories.AddAll(categoriesOfObject);
                            first = false;
                        }
                        else
                            checkedCategories.RetainAll(categoriesOfObject);
                    }
                }
            }

            // Items are rebuilt on every show, so previous items, including the placeholder added
            // by the contributor, are dropped first.
            this.Clear();
            foreach (CategorySet categorySet in manager.CategorySets)
            {
                // One submenu per category set, holding one checkbox action per category of that
                // set.
                IMenuManager mm = new MenuManager(
                    categorySet.Id, categorySet.Name
                );

                foreach (Category category in categorySet.Categories)
                    mm.Add(new ActionItem(
                        new CategoriesAction(category, selection,
                            checkedCategories.Contains(category)
                        )
                    ));

                this.Add(mm);
            }
        }
    }
}
