namespace LANRITEC.Core.AssociatedDocuments
{
	using System;
	using LANRITEC.Core.Runtime;

	/// <summary>
	/// A document (file path or web address) associated with a workspace node or a model element.
	/// </summary>
	public interface IAssociatedDocument
	{
		/// <summary>Stays the same while the document is loaded; not stored.</summary>
		string Identifier { get; }
		/// <summary>The URI of the document; relative paths are relative to the project.</summary>
		string Name { get; set; }
		string Type { get; set; }
		string Description { get; set; }
		string FullName { get; }
		/// <summary>The alias if set, else the file or page name.</summary>
		string ShortName { get; }
		string Alias { get; set; }
		/// <summary>The project object the URI names as an XPath, or null.</summary>
		object XPathObject { get; }
		bool IsPath { get; }
		bool IsWebAddress { get; }
		bool IsRelative { get; }
	}

	/// <summary>
	/// Raised by an adapter for a document added, changed or removed at the index.
	/// </summary>
	public delegate void AssociatedDocumentsEvent(IAssociatedDocumentsAdapter sender, IAssociatedDocument document, int index);

	/// <summary>
	/// The list of documents associated with one target. Load reads it from the target, Save
	/// writes it back.
	/// </summary>
	public interface IAssociatedDocumentsAdapter : IDisposable
	{
		IAssociatedDocument this[int index] { get; set; }
		int Count { get; }
		int Add(IAssociatedDocument document);
		void Insert(int index, IAssociatedDocument document);
		void Remove(IAssociatedDocument document);
		void RemoveAt(int index);
		bool Contains(IAssociatedDocument document);
		int IndexOf(IAssociatedDocument document);
		void CopyTo(Array array, int index);
		/// <summary>Creates a document for the URL and adds it.</summary>
		IAssociatedDocument CreateNew(string url);
		void Load();
		void Save();
		bool IsDirty { get; set; }
		bool IsInitialized { get; set; }
		/// <summary>The object whose documents these are.</summary>
		object Target { get; }
		void TriggerDocumentChanged(IAssociatedDocument document);
		event AssociatedDocumentsEvent DocumentAdded;
		event AssociatedDocumentsEvent DocumentChanged;
		event AssociatedDocumentsEvent DocumentRemoved;
	}

	/// <summary>
	/// The documents of a model element sorted by its connections to document artifacts.
	/// </summary>
	public interface IAssociatedDocumentManager : IDisposable
	{
		object Target { get; }
		/// <summary>The documents of the element itself.</summary>
		IAssociatedDocumentsAdapter BaseReference { get; }
		IAssociatedDocumentsAdapter[] ReferenceAdapters { get; }
		IAssociatedDocumentsAdapter[] InputAdapters { get; }
		IAssociatedDocumentsAdapter[] OutputAdapters { get; }
		void RefreshAdapters();
		/// <summary>True for a document artifact.</summary>
		bool IsDocumentContainer { get; }
		/// <summary>For a document artifact: how the elements it is associated with use it.</summary>
		ContainerTag Tag { get; }
	}

	/// <summary>
	/// How a document artifact is used by the elements associated with it.
	/// </summary>
	[Flags]
	public enum ContainerTag
	{
		None = 0,
		InputIO = 1,
		OutputIO = 2,
		ReferenceIO = 4
	}

	/// <summary>
	/// The role of a document for an element: its own (base), or one it references, reads or
	/// writes through a document artifact.
	/// </summary>
	public enum DocumentTag
	{
		Base,
		BaseReference,
		Reference,
		Input,
		Output,
		NONE,
		REFERENCE,
		INPUT,
		OUTPUT
	}
}
