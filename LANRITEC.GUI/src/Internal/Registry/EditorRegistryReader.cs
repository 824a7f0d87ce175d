using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Reads the Editors extensions into the editor registry:
	/// <c>&lt;editor id name icon class extensions=".a,.b" types="Full.Type.Name" default="true"
	/// hidden="true" actionContribuitor="Contributor.Class"/&gt;</c>.
	/// </summary>
	internal class EditorRegistryReader : RegistryReader
	{
		private const string tagEditor = "editor";
		private EditorRegistry registry;

		public EditorRegistryReader(EditorRegistry registry)
		{
			this.registry = registry;
			ReadRegistry(Platform.PluginRegistry, GUIPlugin.Identifier, GUIPlugin.extEditors);
		}

		protected override bool ReadElement(IConfigurationElement element)
		{
			if (element.Name != tagEditor)
				return false;
			string id = element.GetAttribute("id");
			string className = element.GetAttribute("class");
			if (id == null || id.Length == 0 || className == null || className.Length == 0)
			{
				LogMissingAttribute(element, id == null || id.Length == 0 ? "id" : "class");
				return true;
			}
			EditorDescriptor desc = new EditorDescriptor(element);
			desc.Identifier = id;
			string name = element.GetAttribute("name");
			desc.Name = name == null ? id : name;
			desc.ClassName = className;
			desc.PluginId = element.Extension.PluginDescriptor.Identifier;
			desc.Hidden = "true".Equals(element.GetAttribute("hidden"), StringComparison.OrdinalIgnoreCase);
			string icon = element.GetAttribute("icon");
			if (icon != null && icon.Length > 0)
				desc.Image = ImageDescriptor.FromXmlAttribute(desc.PluginId, icon);

			ArrayList types = new ArrayList();
			AddList(types, element.GetAttribute("extensions"));
			AddList(types, element.GetAttribute("types"));
			bool isDefault = "true".Equals(element.GetAttribute("default"), StringComparison.OrdinalIgnoreCase);
			registry.AddEditorFromPlugin(desc, (string[])types.ToArray(typeof(string)), isDefault);
			return true;
		}

		private static void AddList(ArrayList list, string value)
		{
			if (value == null)
				return;
			foreach (string part in value.Split(','))
			{
				string type = part.Trim();
				if (type.Length > 0)
					list.Add(type);
			}
		}
	}

	/// <summary>
	/// The editors registered for one type (a file extension or a .NET type name).
	/// </summary>
	internal class TypeEditorMapping : ITypeEditorMapping
	{
		private string typeName;
		private ArrayList editors = new ArrayList();
		private IEditorDescriptor defaultEditor;

		public TypeEditorMapping(string typeName)
		{
			this.typeName = typeName;
		}

		public void AddEditor(IEditorDescriptor editor)
		{
			if (!editors.Contains(editor))
				editors.Add(editor);
		}

		/// <summary>
		/// The default editor: the one marked so, else the first registered.
		/// </summary>
		public IEditorDescriptor DefaultEditor
		{
			get
			{
				if (defaultEditor != null)
					return defaultEditor;
				return editors.Count > 0 ? (IEditorDescriptor)editors[0] : null;
			}
			set { defaultEditor = value; }
		}

		public IEditorDescriptor[] Editors
		{
			get { return (IEditorDescriptor[])editors.ToArray(typeof(IEditorDescriptor)); }
		}

		public string TypeName
		{
			get { return typeName; }
		}

		public ImageDescriptor Image
		{
			get
			{
				IEditorDescriptor editor = DefaultEditor;
				return editor != null ? editor.Image : EditorRegistry.DefaultImage;
			}
		}
	}

	/// <summary>
	/// Reads the ImageRegistry extensions. Each <c>&lt;imageRegistry name resource baseName&gt;</c>
	/// registers an image strip (with its names in <c>resource.Names</c>, '|'-separated, each image
	/// as wide as the strip is high) under <c>name</c>. With <c>baseName</c> the strip is read from
	/// that embedded resource table of the plug-in's assembly (e.g. <c>baseName="Main"</c>);
	/// without it <c>resource</c> is a <c>pr:</c> name of the plug-in's plugin.resources.
	/// </summary>
	internal class ImageRegistryReader : RegistryReader
	{
		private const string tagImageRegistry = "imageRegistry";

		protected override bool ReadElement(IConfigurationElement element)
		{
			if (element.Name != tagImageRegistry)
				return false;
			string name = element.GetAttribute("name");
			string resource = element.GetAttributeAsIs("resource");
			if (name == null || name.Length == 0 || resource == null || resource.Length == 0)
			{
				LogMissingAttribute(element, name == null || name.Length == 0 ? "name" : "resource");
				return true;
			}
			IPluginDescriptor plugin = element.Extension.PluginDescriptor;
			string baseName = element.GetAttribute("baseName");
			try
			{
				if (baseName != null && baseName.Length > 0)
				{
					GUIPlugin.Instance.AddImageRegistry(name, new ImageListImageRegistry(baseName, plugin.Plugin.GetType().Assembly, resource));
					return true;
				}
				System.Drawing.Image strip = plugin.GetResourceObject(resource) as System.Drawing.Image;
				string names = plugin.GetResourceString(resource + ImageListImageRegistry.ImageNamesResourceNameSuffix);
				if (strip == null)
					LogError(element, "Image strip not found: " + resource);
				else
					GUIPlugin.Instance.AddImageRegistry(name, new ImageListImageRegistry(strip, names));
			}
			catch (Exception e)
			{
				LogError(element, "Cannot read image strip " + resource + ": " + e.Message);
			}
			return true;
		}

		public virtual void ReadImageRegistries(IPluginRegistry pluginRegistry)
		{
			ReadRegistry(pluginRegistry, GUIPlugin.Identifier, GUIPlugin.extImageRegistry);
		}
	}
}
