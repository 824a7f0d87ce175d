using System;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;


namespace LANRITEC.GUI.Internal.Registry
{
    /// <summary>This class represents the Action Set Registry used by the GUI.
    /// </summary>
    /// <remarks>Clients must not extend or implement this class.</remarks>
    internal class ActionSetRegistry
    {
        #region Constants

        /// <summary>Category identifier is used for a category that contains all available
        /// action sets.</summary>
        public const String otherCategoryId = "LANRITEC.GUI.ActionSetCategory";

        /// <summary>Category name is used for a category that contains all available
        /// action sets.</summary>
        public const String otherCategoryName = "Other";

        #endregion

        #region Instance Fields

        private ArrayList children;
        private ArrayList categories;
        private Hashtable mapPartToActionSets;

        #endregion

        #region Constructors

        /// <summary>Creates a new action set registry.
        ///</summary>
        public ActionSetRegistry()
        {
            this.children = new ArrayList();
            this.categories = new ArrayList(1);
            this.mapPartToActionSets = new Hashtable();
            // Populates children and the part associations, so both collections must be created
            // before this call.
            ReadFromRegistry();
        }

        #endregion

        #region Public Methods

        /// <summary>Gets the action sets.
        /// </summary>
        /// <returns>Arrays of action set descriptors.</returns>
        public virtual IActionSetDescriptor[] ActionSets
        {
            get
            {
                // Returns a copy, so callers can change the array without touching the registry.
                IActionSetDescriptor[] result = new IActionSetDescriptor[children.Count];
                children.CopyTo(result);
                return result;
            }
        }

        /// <summary>Gets the categories.
        /// </summary>
        /// <returns>Arrays of action set categories.</returns>
        public virtual ActionSetCategory[] Categories
        {
            get
            {
                ActionSetCategory[] result = new ActionSetCategory[categories.Count];
                categories.CopyTo(result);
                return result;
            }
        }

        /// <summary>Adds the action set.</summary>
        /// <param name="desc">The action set</param>
        public virtual void AddActionSet(ActionSetDescriptor desc)
        {
            children.Add(desc);
        }

        /// <summary>Adds the association.</summary>
        /// <param name="actionSetId">The action set id.</param>
        /// <param name="partId">The part id.</param>
        public virtual void AddAssociation(String actionSetId, String partId)
        {
            // A part gets its list on first use, even if the action set lookup below fails, so the
            // part ends up with an empty list rather than no entry.
            ArrayList actionSets = mapPartToActionSets[partId] as ArrayList;
            if (actionSets == null)
            {
                actionSets = new ArrayList();
                mapPartToActionSets[partId] = actionSets;
            }
            // Lookup is linear over children, so action sets must be added before any association
            // that refers to them.
            IActionSetDescriptor descriptor = FindActionSet(actionSetId);
            if (descriptor == null)
            {
                GUI.Plugin.GUIPlugin.Log("Unable to associate action set with part: " + partId +
                    ". Action set " + actionSetId + " not found.");
                return;
            }
            // The same action set is listed only once per part, however many association files
            // name it.
            if (!actionSets.Contains(descriptor))
            {
                actionSets.Add(descriptor);
            }
        }

        /// <summary>Searches and returns the action set with the given id.</summary>
        /// <param name="id">The search id.</param>
        /// <returns>The action set with the given id.</returns>
        public virtual IActionSetDescriptor FindActionSet(String id)
        {
            // Entries that are not IActionSetDescriptor are skipped; the first match in insertion
            // order wins when identifiers repeat.
            foreach (object obj in children)
            {
                IActionSetDescriptor desc = obj as IActionSetDescriptor;
                if (desc != null && desc.Identifier.Equals(id))
                {
                    return desc;
                }
            }
            return null;
        }

        /// <summary>Searches and returns the category set with the given id.</summary>
        /// <param name="id">The search id.</param>
        /// <returns>The action set category with the given id.</returns>
        public virtual ActionSetCategory FindCategory(String id)
        {
            foreach (object obj in categories)
            {
                ActionSetCategory descriptor = obj as ActionSetCategory;
                // Calls Equals on id, so a null id throws here, while FindActionSet compares the
                // other way round.
                if (descriptor != null && id.Equals(descriptor.Identifier))
                {
                    return descriptor;
                }
            }
            return null;
        }

        /// <summary>Gets the Action sets for the given part.</summary>
        /// <param name="partId">The part id.</param>
        /// <returns>The array of action set descriptors.</returns>
        public virtual IActionSetDescriptor[] GetActionSetsFor(String partId)
        {
            // Unknown parts give an empty array, never null.
            ArrayList actionSets = mapPartToActionSets[partId] as ArrayList;
            IActionSetDescriptor[] result;
            if (actionSets != null)
            {
                result = new IActionSetDescriptor[actionSets.Count];
                actionSets.CopyTo(result);
            }
            else
            {
                result = new IActionSetDescriptor[0];
            }
            return result;
        }

        /// <summary>Maps the action sets to categories.</summary>
        public virtual void MapActionSetsToCategories()
        {
            // Create an action set category that contains all available action sets
            ActionSetCategory theOtherCategory = new ActionSetCategory(otherCategoryId, otherCategoryId);
            // Each call adds another category holding every current action set; action sets added
            // after the call are not in it.
            categories.Add(theOtherCategory);

            // Map action sets
            foreach (object child in children)
            {
                // A hard cast, so a child that is not an IActionSetDescriptor throws here.
                IActionSetDescriptor actionSet = (IActionSetDescriptor)child;
                theOtherCategory.AddActionSet(actionSet);
            }
        }

        /// <summary>Reads the action sets and the action set part associations from the
        /// plug-in registry.</summary>
        public virtual void ReadFromRegistry()
        {
            // Read action sets
            ActionSetRegistryReader cReader = new ActionSetRegistryReader();
            // Action sets are read before associations because AddAssociation can only resolve
            // action sets already registered.
            cReader.ReadRegistry(Platform.PluginRegistry, this);
            // each contributor to the action set registry can provide a xml file that contains
            // action part associations. Those xml files will be loaded here
            ActionSetPartAssociationsReader asReader = new ActionSetPartAssociationsReader();
            asReader.ReadRegistry(Platform.PluginRegistry, this);
        }
        #endregion
    }
}
