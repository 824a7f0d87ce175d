using System.Collections;

namespace LANRITEC.GUI.Internal.Registry {
	/**
	 * Represents a single ActionSet category.
	 */
	public class ActionSetCategory {
		
		//=============================================
		//  PUBLIC METHODS
		//=============================================

		/**
		 * Class constructor
		 * 
		 * @date Aug 13, 2003
		 * @param id Identifier to uniquely identify this ActionSet category object
		 * @param name Name of this ActionSet category object
		 * @product AM.GUI.SDK + Templates
		 * @since AM 1.2.2
		 */
		public ActionSetCategory(string id, string name) {
			identifier = id;
			this.name = name;
		}

		/**
		 * Gets this ActionSet category's list of ActionSets.
		 * @product AM.GUI.SDK
		 * @since AM 1.2.2
		 */		
		public virtual ArrayList ActionSets {			
			get {				
				// Stays null until the first AddActionSet call, so callers get null rather than an
				// empty list for a category with no action sets.
				return actionSets;
			}
		}

		/**
		 * Gets the identifier of this ActionSet category's.
		 * @product AM.GUI.SDK
		 * @since AM 1.2.2
		 */		
		public virtual string Identifier {			
			get {				
				return identifier;
			}
		}

		/**
		 * Gets the name of this ActionSet category.
		 * @product AM.GUI.SDK
		 * @since AM 1.2.2
		 */		
		public virtual string Name {			
			get {				
				return name;
			}
		}

		/**
		 * Adds an ActionSetDescriptor to this ActionSet category's
		 * list of ActionSets.
		 * 
		 * @product AM.GUI.SDK
		 * @since AM 1.2.2
		 * @param desc The ActionSetDescriptor object to add to the
		 * list
		 */
		public virtual void AddActionSet(IActionSetDescriptor desc) {
			// The list is created lazily with a small initial capacity; the same descriptor can be
			// added more than once because duplicates are not checked.
			if(actionSets == null) {
				actionSets = new ArrayList(5);
			}
			
			actionSets.Add(desc);
			// The back-reference stores the category identifier, not the category object, so a
			// descriptor points to this category through the string id only.
			desc.Category = this.identifier;
		}

		//=============================================
		//  PRIVATE ATTRIBUTES
		//=============================================

		/**
		 * Identifier to uniquely identify this ActionSet category object
		 * @since AM 1.2.2
		 */
		private string identifier;

		
		
		/**
		 * Name of this ActionSet category object
		 * @since AM 1.2.2
		 */
		private string name;
		
		
		
		/**
		 * List of ActionSets that is in this ActionSet category
		 * @since AM 1.2.2
		 */
		private ArrayList actionSets;

	}
}
