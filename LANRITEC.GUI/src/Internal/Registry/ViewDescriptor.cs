/*
 * Describes views declared in plug-in manifests and the categories that group them. A
 * ViewDescriptor reads and checks a view element's attributes on construction, loads its icon only
 * on first request, and creates the view object on demand through the plug-in. A Category comes
 * either from a category element or as the fallback "Other" category, and it collects the elements
 * added to it. Category paths are slash-separated strings split into arrays.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// The registry of the views declared by the plug-ins.
	/// </summary>
	public interface IViewRegistry
	{
		/// <summary>
		/// Two lookups: by view id or by type.
		/// </summary>
		IViewDescriptor Find(string id);
		IViewDescriptor Find(Type type);
		IViewDescriptor[] Views { get; }
	}

	/// <summary>
	/// A view declared in a manifest.
	/// </summary>
	public interface IViewDescriptor
	{
		string Identifier { get; }
		string Name { get; }
		string Description { get; }
		ImageDescriptor Image { get; }
		Keys Accelerator { get; }
		string[] CategoryPath { get; }
		string RunClass { get; }
		IConfigurationElement ConfigurationElement { get; }
		IView CreateView();
	}

	/// <summary>
	/// Reads a <c>&lt;view id name class icon accelerator category&gt;</c> element; the category
	/// is a '/'-separated path whose first segment names the view category.
	/// </summary>
	public class ViewDescriptor : IViewDescriptor
	{
		private const string attId = "id";
		private const string attName = "name";
		private const string attClass = "class";
		private const string attIcon = "icon";
		private const string attAccelerator = "accelerator";
		private const string attCategory = "category";

		private IConfigurationElement element;
		private string description;
		private string identifier;
		private string name;
		private string runClass;
		private string[] categoryPath;
		/// <summary>
		/// Stays Keys.None when the element has no accelerator.
		/// </summary>
		private Keys accelerator = Keys.None;
		/// <summary>
		/// Loaded on first access to Image and cached from then on.
		/// </summary>
		private ImageDescriptor image;

		public ViewDescriptor(IConfigurationElement element, string description)
		{
			this.element = element;
			this.description = description;
			identifier = element.GetAttribute(attId);
			name = element.GetAttribute(attName);
			runClass = element.GetAttribute(attClass);
			// Both id and class are required, and a view missing either throws.
			if (identifier == null || identifier.Length == 0 || runClass == null || runClass.Length == 0)
				throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0,
					"Invalid view extension (missing id or class): " + identifier, null));
			// Without a name, the id is shown instead.
			if (name == null)
				name = identifier;
			string category = element.GetAttribute(attCategory);
			// For example, "general/tools" becomes { "general", "tools" }; with no category,
			// CategoryPath stays null, not empty.
			if (category != null && category.Length > 0)
				categoryPath = category.Split('/');
			string acc = element.GetAttribute(attAccelerator);
			// Parsing is delegated to Action.ParseAccelerator.
			if (acc != null && acc.Length > 0)
				accelerator = LANRITEC.GUI.Actions.Action.ParseAccelerator(acc);
		}

		public string Identifier
		{
			get { return identifier; }
		}

		public string Name
		{
			get { return name; }
		}

		public string Description
		{
			get { return description; }
		}

		public ImageDescriptor Image
		{
			get
			{
				if (image == null)
				{
					string icon = element.GetAttributeAsIs(attIcon);
					// A missing or empty icon attribute yields ImageDescriptor.Empty instead of
					// null.
					image = (icon == null || icon.Length == 0) ? ImageDescriptor.Empty :
						ImageDescriptor.FromXmlAttribute(element.Extension.PluginDescriptor.Identifier, icon);
				}
				return image;
			}
		}

		public Keys Accelerator
		{
			get { return accelerator; }
		}

		public string[] CategoryPath
		{
			get { return categoryPath; }
		}

		public string RunClass
		{
			get { return runClass; }
		}

		public IConfigurationElement ConfigurationElement
		{
			get { return element; }
		}

		/// <summary>
		/// Creates the view object through its plug-in.
		/// </summary>
		public IView CreateView()
		{
			// The object is created from the element's class attribute; if it is not an IView, the
			// as-cast gives null.
			return GUIPlugin.CreateObject(element, attClass) as IView;
		}

		public override string ToString()
		{
			return "ViewDescriptor(" + identifier + ")";
		}
	}

	/// <summary>
	/// A category of views (<c>&lt;category id name parentCategory&gt;</c>), or the
	/// miscellaneous category for views without one.
	/// </summary>
	public class Category
	{
		/// <summary>
		/// Id of the fallback category made by the parameterless constructor.
		/// </summary>
		public const string MiscId = "LANRITEC.GUI.Views.Other";
		private string id;
		private string name;
		private string[] parentPath;
		/// <summary>
		/// Created on the first AddElement and null until then.
		/// </summary>
		private ArrayList elements;

		public Category()
		{
			id = MiscId;
			// The fallback has a fixed name and no parent path.
			name = "Other";
		}

		public Category(IConfigurationElement element)
		{
			id = element.GetAttribute("id");
			name = element.GetAttribute("name");
			// The id is required; the name falls back to it.
			if (id == null || id.Length == 0)
				throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0,
					"Invalid view category (missing id)", null));
			if (name == null)
				name = id;
			string parent = element.GetAttribute("parentCategory");
			if (parent != null && parent.Length > 0)
				parentPath = parent.Split('/');
		}

		public string ID
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		public string[] ParentPath
		{
			get { return parentPath; }
		}

		/// <summary>
		/// The full path of the category: parent path and id.
		/// </summary>
		public string RootPath
		{
			// For example, parentCategory "a/b" and id "c" give "a/b/c"; without a parent, the
			// result is just "c".
			get { return parentPath == null ? id : string.Join("/", parentPath) + "/" + id; }
		}

		public void AddElement(object element)
		{
			if (elements == null)
				elements = new ArrayList();
			elements.Add(element);
		}

		public object[] Elements
		{
			// An empty category returns an empty array, never null. ToArray returns a copy, so
			// changing it does not change the category.
			get { return elements == null ? new object[0] : elements.ToArray(); }
		}
	}
}
