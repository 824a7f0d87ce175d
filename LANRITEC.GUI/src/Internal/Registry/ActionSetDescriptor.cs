/*
 * Turns actionSet elements of plug-in manifests into descriptors and registers them. The reader
 * goes through the configuration elements of the GUI plug-in's action-set extension point and
 * builds a descriptor for each actionSet element, logging and skipping invalid ones. It then asks
 * the registry to map the sets to categories. Each descriptor keeps its element, so
 * CreateActionSet can build a PluginActionSet later.
 */
using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// An action set declared in a manifest.
	/// </summary>
	public interface IActionSetDescriptor
	{
		string Identifier { get; }
		string Label { get; }
		string Description { get; }
		bool IsInitiallyVisible { get; }
		/// <summary>
		/// The only settable member: it is not read from the manifest and stays null until
		/// assigned.
		/// </summary>
		string Category { get; set; }
		IConfigurationElement ConfigElement { get; }
		IActionSet CreateActionSet();
	}

	/// <summary>
	/// Reads <c>&lt;actionSet id label visible="true" description&gt;</c>.
	/// </summary>
	public class ActionSetDescriptor : IActionSetDescriptor
	{
		private IConfigurationElement element;
		private string identifier;
		private string label;
		private string description;
		private bool visible;
		private string category;

		public ActionSetDescriptor(IConfigurationElement element)
		{
			this.element = element;
			identifier = element.GetAttribute("id");
			// The id is the only required attribute. A missing or empty one throws, and the reader
			// logs and skips that element.
			if (identifier == null || identifier.Length == 0)
				throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0,
					"Invalid action set (missing id)", null));
			label = element.GetAttribute("label");
			// "label" is read first, with "name" as the fallback; if both are missing, the label
			// is null.
			if (label == null)
				label = element.GetAttribute("name");
			description = element.GetAttribute("description");
			// Only "true", in any letter case, makes the set visible at start; an absent or other
			// value means hidden.
			visible = "true".Equals(element.GetAttribute("visible"), StringComparison.OrdinalIgnoreCase);
		}

		public string Identifier
		{
			get { return identifier; }
		}

		public string Label
		{
			get { return label; }
		}

		public string Description
		{
			get { return description; }
		}

		public bool IsInitiallyVisible
		{
			get { return visible; }
		}

		public string Category
		{
			get { return category; }
			set { category = value; }
		}

		public IConfigurationElement ConfigElement
		{
			get { return element; }
		}

		public IActionSet CreateActionSet()
		{
			return new PluginActionSet(this);
		}

		public override string ToString()
		{
			return "ActionSetDescriptor(" + identifier + ")";
		}
	}

	/// <summary>
	/// Reads the action sets of the ActionSets extensions into the registry.
	/// </summary>
	internal class ActionSetRegistryReader : RegistryReader
	{
		private const string tagActionSet = "actionSet";
		/// <summary>
		/// Assigned in ReadRegistry before any element is read, so ReadElement depends on it.
		/// </summary>
		private ActionSetRegistry registry;

		protected override bool ReadElement(IConfigurationElement element)
		{
			// Elements with other names are not handled here and return false.
			if (element.Name != tagActionSet)
				return false;
			try
			{
				registry.AddActionSet(new ActionSetDescriptor(element));
			}
			catch (CoreException e)
			{
				GUIPlugin.Log("Unable to create action set descriptor.", e.Status);
			}
			// Returns true even after a failure, so the element counts as handled though no
			// descriptor was added.
			return true;
		}

		public virtual void ReadRegistry(IPluginRegistry pluginRegistry, ActionSetRegistry registry)
		{
			this.registry = registry;
			ReadRegistry(pluginRegistry, GUIPlugin.Identifier, GUIPlugin.extActionSets);
			// Runs after all elements are read, so every set is present before mapping.
			registry.MapActionSetsToCategories();
		}
	}
}
