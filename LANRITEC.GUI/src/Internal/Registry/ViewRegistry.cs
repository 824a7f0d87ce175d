/*
 * Holds view descriptors and view categories contributed through the platform registry, with
 * linear lookups by id, by type name and by category root path. MapViewsToCategories assigns each
 * view to the category named by the first element of its category path, or to a miscellaneous
 * category created on first need, logging when a named category is not found. Categories and Views
 * return array copies, so callers cannot change the lists.
 */
using System;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Registry {
    /// <summary>
    /// View registry which reads the view definitions from the platform's registry.
    /// </summary>
    internal class ViewRegistry : IViewRegistry {
        //
        // Fields
        //
        private ArrayList views;
        private ArrayList categories;
        /// <summary>
        /// Stays null until MapViewsToCategories meets a view with no matching category, so
        /// MiscCategory returns null before then.
        /// </summary>
        private Category miscCategory;
        //
        // Properties
        //
        public virtual Category[] Categories {
            get {
                Category[] result = new Category[this.categories.Count];
                this.categories.CopyTo(result);
                return result;
            }
        }
        public virtual int CategoryCount {
            get {
                return this.categories.Count;
            }
        }
        public virtual Category MiscCategory {
            get {
                return this.miscCategory;
            }
        }
        public virtual int ViewCount {
            get {
                return this.views.Count;
            }
        }
        public virtual IViewDescriptor[] Views {
            get {
                IViewDescriptor[] result = new IViewDescriptor[this.views.Count];
                this.views.CopyTo(result);
                return result;
            }
        }
        //
        // Constructor
        //
        public ViewRegistry() {
            this.views = new ArrayList();
            this.categories = new ArrayList();
        }
        public virtual void Add(Category desc) {
            // Categories are kept unique by checking desc.ID against the RootPath of those already
            // held; views are added with no such check.
            if (this.FindCategory(desc.ID) == null)
                this.categories.Add(desc);
        }
        public virtual void Add(IViewDescriptor desc) {
            this.views.Add(desc);
        }
        public virtual IViewDescriptor Find(String id) {
            IEnumerator enumerator = this.views.GetEnumerator();
            while (enumerator.MoveNext()) {
                IViewDescriptor view = (IViewDescriptor)enumerator.Current;
                // The comparison is case-sensitive and the first match wins; a null id throws a
                // NullReferenceException.
                if (id.Equals(view.Identifier)) {
                    return view;
                }
            }
            return null;
        }
        public virtual IViewDescriptor Find(Type type) {
            String typeName = type.FullName;
            IEnumerator enumerator = this.views.GetEnumerator();
            while (enumerator.MoveNext()) {
                IViewDescriptor view = (IViewDescriptor)enumerator.Current;
                // Matches the type's full name, namespace included, against the descriptor's
                // RunClass string.
                if (typeName.Equals(view.RunClass)) {
                    return view;
                }
            }
            return null;
        }
        public virtual Category FindCategory(String id) {
            IEnumerator enumerator = this.categories.GetEnumerator();
            while (enumerator.MoveNext()) {
                Category category = (Category)enumerator.Current;
                if (id.Equals(category.RootPath)) {
                    return category;
                }
            }
            return null;
        }
        public virtual void MapViewsToCategories() {
            //
            // Get views
            //
            IEnumerator views = this.views.GetEnumerator();
            while (views.MoveNext()) {
                IViewDescriptor view = (IViewDescriptor)views.Current;
                Category category = null;
                String[] path = view.CategoryPath;
                // Only the first path element picks the category; further segments are not used
                // here.
                if (path != null) {
                    //
                    // Category path starts at index 0
                    //
                    String id = path[0];
                    category = this.FindCategory(id);
                }
                if (category != null) {
                    category.AddElement(view);
                    continue;
                }
                // The misc category is also added to the category list, so Categories and
                // CategoryCount include it from then on.
                if (this.miscCategory == null) {
                    this.miscCategory = new Category();
                    this.categories.Add(this.miscCategory);
                }
                // Views with no category path go to misc silently; only a named but unknown
                // category is logged.
                if (path != null)
                    GUIPlugin.Log(String.Format("Category {0} not found for view {1}.  This view added to ''{2}'' category.", path[0], view.Identifier, this.miscCategory.Name));
                this.miscCategory.AddElement(view);
            }
        }
    }
}
