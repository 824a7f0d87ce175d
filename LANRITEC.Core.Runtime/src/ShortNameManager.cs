using System;
using System.Collections;
using System.Collections.Generic;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// ShortNameManager
	/// </summary>
	public class ShortNameManager
	{
		// ReSharper disable InconsistentNaming
		public const string ExtensionPoint = "LANRITEC.Core.Runtime.ShortName";
		// ReSharper restore InconsistentNaming

		private const string XmlElemId = "id";
		private const string XmlElemLabel = "label";
		private const string XmlElemClass = "class";
		private const string XmlElemAncestors = "ancestors";
		private const char XmlElemAncestorsSeparator = ';';

		/// <summary>
		/// The lazy singleton has no lock, so two threads calling first at the same time may each
		/// build an instance.
		/// </summary>
		private static ShortNameManager instance;
		private readonly Hashtable shortNames;
		private ShortNameManager()
		{
			this.shortNames = new Hashtable();

			// Load Extensions.
			this.Load();
		}
		/// <summary>
		/// Return the singleton instance of ShortNameManager
		/// </summary>
		public static ShortNameManager Instance
		{
			get
			{
				if (instance == null)
					instance = new ShortNameManager();

				return instance;
			}
		}
		/// <summary>
		/// Clear the table
		/// </summary>
		protected void Clear()
		{
			this.shortNames.Clear();
		}
		/// <summary>
		/// Load the extensions from the registry and store them in a table. This
		/// method also resolves ancestors of the articles so that the Article
		/// objects are directly usable
		/// </summary>
		private void Load()
		{
			this.Clear();
			IConfigurationElement[] elements = Platform.PluginRegistry.GetConfigurations(ExtensionPoint);

			foreach (IConfigurationElement element in elements) {

				string id = element.GetAttribute(XmlElemId);
				string label = element.GetAttribute(XmlElemLabel);
				string type = element.GetAttribute(XmlElemClass);

				// Entries missing id, label or class are skipped without any status entry.
				if (id == null || label == null || type == null) {
					continue;
				}

				ShortNameType shortNameType = new ShortNameType(id, label, type);

				// A duplicate id replaces the earlier entry, but types that already listed the
				// earlier entry as an ancestor keep pointing to that object.
				this.shortNames[id] = shortNameType;

				string ancestors = element.GetAttribute(XmlElemAncestors);
				if (!String.IsNullOrEmpty(ancestors)) {

					string[] atAncestors = ancestors.Split(XmlElemAncestorsSeparator);

					foreach (string atAncestor in atAncestors) {
						// An ancestor is only found if it was declared earlier in the
						// configuration order; forward references are dropped silently.
						ShortNameType ancestor = (ShortNameType)this.shortNames[atAncestor];
						if (ancestor != null)
							shortNameType.AddAncestor(ancestor);
					}
				}
			}

			// Ancestors are first expanded to the full transitive set, because PopulateChildrenByDepth
			// relies on the count of ancestors as the depth.
			this.PopulateAncestors();
			this.PopulateChildrenByDepth();
		}
		/// <summary>
		/// Without populating ancestor list, sometimes get the wrong result.
		/// </summary>
		private void PopulateAncestors()
		{
			// Continue searching until no more changes occur.
			Boolean changed = true;

			// Repeats until a fixed point: e.g. C->B, B->A gives C {B}, then C {B, A}; a pass
			// adding nothing ends the loop.
			while (changed) {
				changed = false;
				foreach (ShortNameType item in this.shortNames.Values) {
					ShortNameType[] ancestors = item.Ancestors;
					if (ancestors.Length == 0)
						continue;

					// Create a list that can be easily extended.
					List<ShortNameType> list = new List<ShortNameType>(ancestors);

					// Iterate
					for (int i = 0; i < list.Count; i++) {
						// The list grows during the loop, so ancestors of ancestors that were just
						// added are walked in the same pass.
						foreach (ShortNameType ancestor in list[i].Ancestors) {
							if (!list.Contains(ancestor))
								list.Add(ancestor);
						}
					}

					// Check if more ancestors were added.
					if (list.Count > ancestors.Length) {
						item.Ancestors = list.ToArray();
						changed = true;
					}
				}
			}
		}
		/// <summary>
		/// Assumes ancestor list is fully populated.
		/// Assumes there is an inconsistency between ancestor list and
		/// children.
		/// Almost always searches the entire ShortNames table for every
		/// node.
		/// Can possibly search three or more times for the same node.,
		/// </summary>
		private void PopulateChildrenByDepth()
		{
			foreach (ShortNameType item in this.shortNames.Values) {
				if (item.Ancestors.Length != 0)
					continue;

				// Only root types, those with no ancestors, start the recursion.
				this.PopulateChildrenByDepth(item);
			}
		}

		/// <summary>
		/// Recursive helper method for PopulateChildrenByDepth.
		/// </summary>
		private void PopulateChildrenByDepth(ShortNameType type)
		{
			// A direct child has exactly one more ancestor than its parent: a root at depth 0
			// takes children with 1 ancestor.
			int level = type.Ancestors.Length + 1;
			List<ShortNameType> list = new List<ShortNameType>();

			foreach (ShortNameType item in this.shortNames.Values) {
				// It is a child if one of the ancestors is 'type'
				if (Array.IndexOf(item.Ancestors, type) < 0)
					continue;

				// To break ties, assign it to another 'type' only if it
				// is of a lower level.
				if (item.Ancestors.Length != level)
					continue;

				list.Add(item);
				// Recursion descends before the child list is assigned; children are only set when
				// at least one is found, otherwise the existing list is left as is.
				this.PopulateChildrenByDepth(item);
			}

			if (list.Count > 0)
				type.Children = list.ToArray();
		}

		/// <summary>
		/// Assumes ancestor list is fully populated.
		/// Miraculous it worked correctly most of the time!
		/// </summary>
		private void PopulateChildrenInAncestorOrder()
		{
			// Generic List allows AddRange(shortNames)
			List<ShortNameType> other = new List<ShortNameType>(this.shortNames.Count);

			foreach (Object item in this.shortNames.Values) {
				ShortNameType type = (ShortNameType)item;
				other.Add(type);
			}

			// You can only call contains and indexOf
			List<ShortNameType> inserted = new List<ShortNameType>();

			Boolean not_changed;

			do {

				// Guard against infinite loop.
				not_changed = true;

				// Iterating backwards keeps the remaining indexes valid after RemoveAt.
				for (int a = other.Count - 1; a >= 0; a--) {

					ShortNameType type = other[a];

					// Decide if we exercise this or not.
					// If exercise, then do it now.

					// The rule is this:
					// If more than two ancestors are not contained, then
					// we cannot be visited yet.

					// DO NOTE THE SEMANTICS: ORDER OF THE LIST IS IMPORTANT.
					int checksPresent = 0;
					ShortNameType parent = null;
					ShortNameType[] ancestors = type.Ancestors;

					foreach (ShortNameType ancestor in ancestors) {

						if (inserted.Contains(ancestor))
							continue;

						// Else
						parent = ancestor;
						checksPresent++;
					}

					// Fix parent to be the deepest ancestor.
					Boolean go = false;
					// A type is placed once at most one of its ancestors is still missing; that
					// missing ancestor, or else the latest placed one, becomes its parent.
					if (ancestors.Length == 0 || checksPresent <= 1) {
						// Indicate that it has all the dependencies met.
						go = true;
						if (ancestors.Length > 0 && parent == null) {
							int deepestIndex = -1;
							foreach (ShortNameType ancestor in ancestors) {
								int an = inserted.IndexOf(ancestor);
								if (an > deepestIndex) {
									deepestIndex = an;
									parent = ancestor;
								}
							}
						}
					}

					if (go) {

						inserted.Add(type);
						if (parent != null)
							parent.AddChild(type);

						// Clean up here.
						other.RemoveAt(a);
						not_changed = false;
					}
				}
			} while (!not_changed);
		}
		/// <summary>
		/// Return the list of artible objects
		/// </summary>
		public string[] LabelList
		{
			get
			{
				List<string> labels = new List<string>();

				foreach (ShortNameType shortNameType in this.shortNames.Values) {
					labels.Add(shortNameType.Label);
				}

				return labels.ToArray();
			}
		}

		/// <summary>
		/// Return the list of ids of article objects
		/// </summary>
		public string[] Identifiers
		{
			get
			{
				ICollection keys = this.shortNames.Keys;
				string[] identifiers = new string[keys.Count];
				keys.CopyTo(identifiers, 0);
				return identifiers;
			}
		}

		/// <summary>
		/// Return the list of ArticleType objects
		/// </summary>
		public ShortNameType[] ShortNameTypes
		{
			get
			{
				List<ShortNameType> types = new List<ShortNameType>();

				foreach (ShortNameType type in this.shortNames.Values) {
					types.Add(type);
				}

				return types.ToArray();
			}
		}

		/// <summary>
		/// Returns the label (short name) for an article object if the
		/// identifier is a valid id.
		/// Otherwise null is returned.
		/// </summary>
		/// <param name="id">The article identifier</param>
		/// <returns>the article identifier or null</returns>
		public string GetLabelById(string id)
		{
			if (id == null || !this.shortNames.ContainsKey(id))
				return null;

			ShortNameType row = this.shortNames[id] as ShortNameType;

			return row == null ? null : row.Label;
		}

		/// <summary>
		/// Get Type name.
		/// </summary>
		/// <param name="type">Class name</param>
		/// <returns>Id or Null</returns>
		public string GetIdByType(string type)
		{
			if (type == null) 
				return null;

			foreach (ShortNameType item in this.shortNames.Values) {

				// Matches the stored class name exactly, with ordinal string comparison.
				if (item.Type == type)
					return item.Id;
			}

			return null;
		}

		/// <summary>
		/// Get Type name.
		/// </summary>
		/// <param name="type">Class name</param>
		/// <returns>Id or Null</returns>
		public string GetIdByType(Type type)
		{
			if (type == null)
				return null;

			foreach (ShortNameType item in this.shortNames.Values) {

				// might be null
				string other = item.Type;

				// The first match in Hashtable order wins, so with several matching base types or
				// interfaces the id returned is not fixed.
				if (IsSubclassOf(type, other))
					return item.Id;
			}

			return null;
		}

		/// <summary>
		/// Return the most derived id in the hierarchy.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public string GetMostDerivedId(Type type)
		{
			if (type == null)
				return null;

			// Get all subtypes
			List<Type> subTypes = GetAllSubTypes(type);

			// Iterate through them
			for (int i = 0, count = subTypes.Count; i < count; i++) {

				// Get its class name.
				string itemTypeName = subTypes[i].FullName;

				// Search short name manager for this name
				foreach (ShortNameType found in this.shortNames.Values) {

					// If we actually find it, return
					if (found.Type == itemTypeName)
						return found.Id;
				}
			}

			return null;
		}

		/// <summary>
		/// Given the identifier, return the given a class name associated with it.
		/// </summary>
		/// <param name="identifier">The article identifier</param>
		public string GetTypeById(string identifier)
		{
			if (identifier == null)
				return null;

			foreach (ShortNameType item in this.shortNames.Values) {

				if (item.Id == identifier)
					return item.Type;
			}

			return null;
		}

		/// <summary>
		/// Determines if an article type exists with the input type.
		/// </summary>
		/// <param name="type">Article Type</param>
		/// <returns>True/False</returns>
		public bool TypeExists(Type type)
		{
			if (type == null)
				return false;

			foreach (ShortNameType item in this.shortNames.Values) {
				if (item.Type == type.FullName)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Return whether type is a subclass of name.
		/// </summary>
		/// <param name="type">Type</param>
		/// <param name="name">Name</param>
		/// <returns>True/False</returns>
		public static Boolean IsSubclassOf(Type type, String name)
		{
			if (type == null || name == null)
				return false;

			// ReSharper disable ConditionIsAlwaysTrueOrFalse
			if (type.GetInterface(name) != null)
				return true;
			// ReSharper restore ConditionIsAlwaysTrueOrFalse

			do {
				if (type.FullName == name)
					return true;

				type = type.BaseType;
				// The type object itself is never compared against the name, and neither is an
				// interface's own name.
				if (type == null || type == typeof(object))
					break;

			} while (true);

			return false;
		}

		/// <summary>
		/// Return all subtypes of the input type.
		/// </summary>
		/// <param name="type">The type to gather subtypes for.</param>
		/// <returns>List of types, from most base to most specific.</returns>
		public static List<Type> GetAllSubTypes(Type type)
		{
			if (type == typeof(object)) {

				List<Type> types1 = new List<Type>();
				types1.Add(typeof(object));
				return types1;
			}

			// Recursion toward object; interface types have a null base type, so passing one fails
			// before the object check is reached.
			List<Type> types = GetAllSubTypes(type.BaseType);

			Type[] other = type.GetInterfaces();
			for (int i = 0, count = other.Length; i < count; i++) {
				if (!types.Contains(other[i]))
					types.Add(other[i]);
			}

			// The type is placed at the front, giving e.g. [Derived, IFoo, Base, object]: the type
			// first, then interfaces and bases as collected.
			types.Insert(0, type);
			return types;
		}
	}
}
