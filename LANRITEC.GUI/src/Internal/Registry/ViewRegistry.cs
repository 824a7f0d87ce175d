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
        private Category miscCategory;
        //
        // Properties
        //
        public virtual Category[] Categories {
            get {
                Category[] a = new Category[this.categories.Count];
                this.categories.CopyTo(a);
                return a;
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
                IViewDescriptor[] a = new IViewDescriptor[this.views.Count];
                this.views.CopyTo(a);
                return a;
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
            // Categories are unique by id; a second category with an id already present is
            // silently dropped. FindCategory compares the id against RootPath.
            if (this.FindCategory(desc.ID) == null)
                this.categories.Add(desc);
        }
        public virtual void Add(IViewDescriptor desc) {
            // Views are not checked for duplicates, so Find returns the first one added with a
            // given id.
            this.views.Add(desc);
        }
        public virtual IViewDescriptor Find(String id) {
            IEnumerator a = this.views.GetEnumerator();
            while (a.MoveNext()) {
                IViewDescriptor b = (IViewDescriptor)a.Current;
                // The id is the receiver, so a null id throws rather than returning null.
                if (id.Equals(b.Identifier)) {
                    return b;
                }
            }
            return null;
        }
        public virtual IViewDescriptor Find(Type type) {
            String a = type.FullName;
            IEnumerator b = this.views.GetEnumerator();
            while (b.MoveNext()) {
                IViewDescriptor c = (IViewDescriptor)b.Current;
                // Views are matched by the type's full name against RunClass, so a type from
                // another assembly with the same full name also matches.
                if (a.Equals(c.RunClass)) {
                    return c;
                }
            }
            return null;
        }
        public virtual Category FindCategory(String id) {
            IEnumerator a = this.categories.GetEnumerator();
            while (a.MoveNext()) {
                Category b = (Category)a.Current;
                if (id.Equals(b.RootPath)) {
                    return b;
                }
            }
            return null;
        }
        /// <summary>
        /// Call after all categories are added: a view whose first path segment names no known
        /// category goes to the misc category, which is created once on first need.
        /// </summary>
        public virtual void MapViewsToCategories() {
            //
            // Get views
            //
            IEnumerator views = this.views.GetEnumerator();
            while (views.MoveNext()) {
                IViewDescriptor view = (IViewDescriptor)views.Current;
                Category c = null;
                String[] path = view.CategoryPath;
                if (path != null) {
                    //
                    // Category path starts at index 0
                    //
                    String id = path[0];
                    c = this.FindCategory(id);
                }
                if (c != null) {
                    c.AddElement(view);
                    continue;
                }
                if (this.miscCategory == null) {
                    this.miscCategory = new Category();
                    this.categories.Add(this.miscCategory);
                }
                // Views with no category path go to misc silently; only a path naming an unknown
                // category is logged.
                if (path != null)
                    GUIPlugin.Log(String.Format("Category {0} not found for view {1}.  This view added to ''{2}'' category.", path[0], view.Identifier, this.miscCategory.Name));
                this.miscCategory.AddElement(view);
            }
        }
    }
}
