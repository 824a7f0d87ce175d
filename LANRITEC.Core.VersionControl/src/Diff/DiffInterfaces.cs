using System;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.VersionControl.Diff
{
	/// <summary>
	/// How the items of a compared version are laid out.
	/// </summary>
	public enum DiffNodeType
	{
		Binary,
		List,
		Tree
	}

	/// <summary>
	/// One version of a compared file.
	/// </summary>
	public interface IDiffNode
	{
		string Label { get; }
		DiffNodeType DiffType { get; }
	}

	/// <summary>
	/// A version whose items are found by id.
	/// </summary>
	public interface IIdDiffNode : IDiffNode
	{
		/// <summary>The items, parents before their children.</summary>
		IIdDiffItem[] Items { get; }
		/// <summary>The item of the id, or null.</summary>
		IIdDiffItem GetById(string id);
	}

	/// <summary>
	/// A version of a file that can be merged with another version of it: it reads the file and
	/// writes the merge. The merge classes of the FileTypes extension point implement it.
	/// </summary>
	public interface IMergeNode : IDiffNode
	{
		/// <summary>Reads the version from a file.</summary>
		void Load(string uri, string label);
		IDiffItem GetByIndex(int index);
		/// <summary>
		/// Writes to <paramref name="uri"/> this version with the items the merge takes from
		/// <paramref name="source"/>.
		/// </summary>
		void Merge(IMergeNode source, MergeOperation merge, string uri);
	}

	/// <summary>
	/// An item of a compared version.
	/// </summary>
	public interface IDiffItem
	{
		string RelativePath { get; }
		string Label { get; }
		/// <summary>The item's depth below the version's root.</summary>
		int Indent { get; }
	}

	/// <summary>
	/// An item with an id that is the same in every version; the parent's id is empty for an item
	/// at the top. Items order themselves for display and compare two versions of themselves.
	/// </summary>
	public interface IIdDiffItem : IDiffItem, IComparable, IAdaptable, IEqualityComparer<IIdDiffItem>
	{
		string Id { get; }
		string ParentId { get; }
	}
}
