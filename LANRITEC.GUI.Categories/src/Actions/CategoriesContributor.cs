/*
 * Adds a Categories submenu to an object's context menu when the first selected element has a
 * categories manager with at least one category set. The submenu starts with one placeholder
 * action, and CategoriesMenuManager clears and refills it each time it is about to show. Plain
 * object actions are never contributed.
 */
namespace LANRITEC.GUI.Categories.Actions
{
    using System;
    using System.Collections;

    using LANRITEC.Core.Categories;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
    using LANRITEC.Core.Runtime.Properties;

    using LANRITEC.GUI.Actions;
    using LANRITEC.GUI.Internal;
    using LANRITEC.GUI.Viewers;
    using LANRITEC.GUI.Workbench;

    /// <summary>
    /// Object action contributor for categories
    /// </summary>
    public class CategoriesContributor : IObjectActionContributor
    {
        public const string CategoriesMenuId = "Categories";
        public const string AdditionsMenuId = "Additions";

        public CategoriesContributor()
        {
        }

        public bool ContributeObjectActions(IWorkbenchPart part, IMenuManager menu, 
            ISelection sel, ArrayList actionIdOverrides)
        {
            return false;
        }

        public void ContributeObjectActionIdOverrides(ArrayList actionIdOverrides)
        {
        }

        public bool IsApplicableTo(object obj)
        {
            return CategoriesManager.CanHaveCategories(obj);
        }

        public bool ContributeObjectMenus(IMenuManager menu, ISelection sel)
        {
            IStructuredSelection selection = sel as IStructuredSelection;
            if (selection == null || selection.IsEmpty)
                return false;

            // If the menu already holds an item with this id, nothing is added again, so repeated
            // calls can't duplicate the submenu.
            if (menu.Find(CategoriesMenuId) != null)
                return false;

            // Only the first selected element decides which manager is used.
            CategoriesManager mgr = CategoriesManager.GetManager(selection.FirstElement);
            if (mgr == null || mgr.CategorySets.Length == 0)
                return false;

            IMenuManager categoriesMenu = new CategoriesMenuManager(selection);
            categoriesMenu.Add(new ActionItem(new CategoriesAction(null, null, false)));

            // The submenu must be appended first, since the separators below are placed by looking
            // up its id, which matches the id CategoriesMenuManager passes to its base.
            menu.AppendToGroup(AdditionsMenuId, categoriesMenu);
            menu.InsertBefore(CategoriesMenuId, new SeparatorItem());
            menu.InsertAfter(CategoriesMenuId, new SeparatorItem());

            return true;
        }
    }
}
