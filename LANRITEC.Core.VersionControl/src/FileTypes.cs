using System;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.VersionControl
{
	/// <summary>
	/// How CVS keeps the files of a kind.
	/// </summary>
	public enum FileTypeInfo
	{
		Binary,
		Text,
		TextUnicode
	}

	/// <summary>
	/// A kind of file (by extension) contributed to the extension point
	/// LANRITEC.Core.VersionControl.FileTypes.
	/// </summary>
	public interface IFileTypeDescriptor
	{
		string Extension { get; }
		FileTypeInfo Type { get; }
		/// <summary>The class that merges two versions of such a file, or null.</summary>
		string MergeClass { get; }
		string Description { get; }
	}

	/// <summary>
	/// A file-type element: &lt;file-type extension="model" type="Text" merge-class="..."&gt; with an
	/// optional description child.
	/// </summary>
	public class FileTypeDescriptor : IFileTypeDescriptor
	{
		public const string AttrExtension = "extension";
		public const string AttrType = "type";
		public const string AttrMergeClass = "merge-class";

		private IConfigurationElement element;
		private string extension;
		private FileTypeInfo type;
		private string description;

		/// <exception cref="CoreException">The element has no extension or an unknown type.</exception>
		public FileTypeDescriptor(IConfigurationElement element, string description)
		{
			this.element = element;
			this.description = description;
			extension = element.GetAttribute(AttrExtension);
			if (string.IsNullOrEmpty(extension))
				throw new CoreException(new Status(StatusSeverities.Error, CvsCorePlugin.Identifier, 0, "A file type has no extension.", null));
			try
			{
				type = (FileTypeInfo)Enum.Parse(typeof(FileTypeInfo), element.GetAttribute(AttrType), true);
			}
			catch (Exception e)
			{
				throw new CoreException(new Status(StatusSeverities.Error, CvsCorePlugin.Identifier, 0, "The file type of '" + extension + "' has no known type.", e));
			}
		}

		public string Extension
		{
			get { return extension; }
		}

		public FileTypeInfo Type
		{
			get { return type; }
		}

		public string MergeClass
		{
			get { return element.GetAttribute(AttrMergeClass); }
		}

		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// A new object of the merge class.
		/// </summary>
		public object CreateMergeClass()
		{
			return element.InstantiateExtension(AttrMergeClass);
		}
	}

	/// <summary>
	/// The contributed file types by extension (without the dot, case ignored).
	/// </summary>
	public class FileTypesRegistry
	{
		private Dictionary<string, FileTypeDescriptor> types = new Dictionary<string, FileTypeDescriptor>(StringComparer.OrdinalIgnoreCase);

		public void Add(FileTypeDescriptor descriptor)
		{
			types[descriptor.Extension] = descriptor;
		}

		/// <summary>
		/// The file type of the extension, or null.
		/// </summary>
		public IFileTypeDescriptor Find(string extension)
		{
			FileTypeDescriptor descriptor;
			return extension != null && types.TryGetValue(extension.TrimStart('.'), out descriptor) ? descriptor : null;
		}
	}
}
