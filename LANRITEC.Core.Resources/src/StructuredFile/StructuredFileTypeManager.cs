using System;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.StructuredFile
{
	/// <summary>
	/// Chooses the structured file manager of a file by its extension. The managers are the
	/// contributions to the extension point <see cref="ExtensionPointId"/>:
	/// <c>&lt;manager id="..." extension=".model" class="..."/&gt;</c>; the id names the editor of
	/// the files.
	/// </summary>
	public class StructuredFileTypeManager
	{
		public const string ExtensionPointId = ResourcesPlugin.Identifier + ".StructuredFileManagers";
		public const string XmlAttrId = "id";
		public const string XmlAttrExtension = "extension";
		public const string XmlAttrClass = "class";

		private static StructuredFileTypeManager instance = null;

		/// <summary>
		/// Manager entries by upper-case extension.
		/// </summary>
		private Dictionary<string, Entry> entries = null;

		private class Entry
		{
			public string Id;
			public IConfigurationElement Element;
			public IStructuredFileManager Manager;
		}

		public static StructuredFileTypeManager Instance
		{
			get
			{
				if (instance == null)
					instance = new StructuredFileTypeManager();
				return instance;
			}
		}

		/// <summary>
		/// Raised after a manager opened a file.
		/// </summary>
		public event StructuredFileEventHandler AfterOpen;

		/// <summary>
		/// Raised before a manager writes a file, so that what edits it (an open editor) puts its
		/// state into the file's content first.
		/// </summary>
		public event StructuredFileEventHandler BeforeSave;

		/// <summary>
		/// The manager of the file's type, or null when no manager handles its extension.
		/// </summary>
		public IStructuredFileManager GetManager(IFile file)
		{
			Entry entry = GetEntry(file);
			return entry == null ? null : GetManager(entry);
		}

		private IStructuredFileManager GetManager(Entry entry)
		{
			if (entry.Manager == null)
			{
				try
				{
					entry.Manager = entry.Element.InstantiateExtension(XmlAttrClass) as IStructuredFileManager;
				}
				catch (Exception e)
				{
					ResourcesPlugin.Instance.Log(ResourcesPlugin.CreateError(0, ResourcesPlugin.Message.Format("StructuredFile.CreateError", entry.Id), e));
				}
			}
			return entry.Manager;
		}

		/// <summary>
		/// The manager contributed under <paramref name="id"/>, or null.
		/// </summary>
		public IStructuredFileManager GetManager(string id)
		{
			if (entries == null)
				entries = ReadEntries();
			foreach (Entry entry in entries.Values)
				if (entry.Id == id)
					return GetManager(entry);
			return null;
		}

		/// <summary>
		/// The id of the manager of the file's type, or null.
		/// </summary>
		public string GetManagerId(IFile file)
		{
			Entry entry = GetEntry(file);
			return entry == null ? null : entry.Id;
		}

		internal void OnAfterOpen(IStructuredFileManager manager, IFile file)
		{
			Raise(AfterOpen, manager, file);
		}

		internal void OnBeforeSave(IStructuredFileManager manager, IFile file)
		{
			Raise(BeforeSave, manager, file);
		}

		private static void Raise(StructuredFileEventHandler handler, IStructuredFileManager manager, IFile file)
		{
			if (handler == null)
				return;
			IStatus status = EventInvocationHelper<StructuredFileEventHandler>.Invoke<object, StructuredFileEventArgs>(handler, manager, new StructuredFileEventArgs(file));
			if (!status.IsOK)
				ResourcesPlugin.Instance.Log(status);
		}

		private Entry GetEntry(IFile file)
		{
			if (file == null || string.IsNullOrEmpty(file.FileExtension))
				return null;
			if (entries == null)
				entries = ReadEntries();
			Entry entry;
			return entries.TryGetValue(file.FileExtension.ToUpperInvariant(), out entry) ? entry : null;
		}

		private static Dictionary<string, Entry> ReadEntries()
		{
			Dictionary<string, Entry> result = new Dictionary<string, Entry>();
			IExtensionPoint point = Platform.PluginRegistry.GetExtensionPoint(ExtensionPointId);
			IConfigurationElement[] elements = point == null ? null : point.GetConfigurations();
			if (elements == null)
				return result;
			foreach (IConfigurationElement element in elements)
			{
				string extension = element.GetAttribute(XmlAttrExtension);
				if (string.IsNullOrEmpty(extension))
					continue;
				Entry entry = new Entry();
				entry.Id = element.GetAttribute(XmlAttrId);
				entry.Element = element;
				result[extension.ToUpperInvariant()] = entry;
			}
			return result;
		}
	}
}
