using System;
using System.Collections.Generic;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl.Diff
{
	/// <summary>
	/// The comparison of two versions of a workspace file: the source (the repository's) and
	/// the destination (the own one).
	/// </summary>
	public class DiffOperation
	{
		private IWorkspaceNode node;
		private IDiffNode source;
		private IDiffNode destination;
		private DiffResultSpanList result;

		protected DiffOperation(IWorkspaceNode node)
		{
			this.node = node;
		}

		public DiffOperation(IWorkspaceNode node, IDiffNode source, IDiffNode destination) : this(node)
		{
			Compare(source, destination);
		}

		/// <summary>
		/// Compares the versions; versions with ids item by item.
		/// </summary>
		protected void Compare(IDiffNode source, IDiffNode destination)
		{
			this.source = source;
			this.destination = destination;
			result = source is IIdDiffNode && destination is IIdDiffNode
				? DiffResultSpanList.ById((IIdDiffNode)source, (IIdDiffNode)destination)
				: null;
		}

		public IWorkspaceNode TheWorkspaceNode
		{
			get { return node; }
		}

		public IDiffNode Source
		{
			get { return source; }
		}

		public IDiffNode Destination
		{
			get { return destination; }
		}

		public DiffResultSpanList Result
		{
			get { return result; }
		}

		public bool IsValid
		{
			get { return result != null; }
		}

		/// <summary>
		/// Every compared id, parents first.
		/// </summary>
		public string[] GetAllIds()
		{
			return IsValid ? Span(DiffResultSpanStatus.Unknown).IdList.ToArray() : new string[0];
		}

		public DiffResultSpanStatus GetIdStatus(string id)
		{
			foreach (DiffResultSpan span in result)
				if (span.Status != DiffResultSpanStatus.Unknown && ((DiffResultSpanById)span).IdList.Contains(id))
					return span.Status;
			return DiffResultSpanStatus.Unknown;
		}

		private DiffResultSpanById Span(DiffResultSpanStatus status)
		{
			return (DiffResultSpanById)result.Find(delegate (DiffResultSpan span) { return span.Status == status; });
		}
	}

	/// <summary>
	/// The merge of the repository's version of a file (source) into the own one (destination),
	/// item by item: each item keeps the own version unless the user takes the repository's.
	/// The merge class of the file's type (FileTypes extension point) reads and writes the
	/// versions.
	/// </summary>
	public class MergeOperation : DiffOperation
	{
		private string currentUri;
		private Dictionary<string, bool> keepDestination = new Dictionary<string, bool>();

		/// <exception cref="ArgumentException">The file's type has no merge class.</exception>
		public MergeOperation(IWorkspaceNode node, string repositoryUri, string repositoryName, string currentUri, string currentName) : base(node)
		{
			this.currentUri = currentUri;
			FileTypeDescriptor fileType = CvsManager.GetFileTypeDescriptor(node.URI) as FileTypeDescriptor;
			if (fileType == null || string.IsNullOrEmpty(fileType.MergeClass))
				throw new ArgumentException("No merge class for " + node.URI);
			IMergeNode source = (IMergeNode)fileType.CreateMergeClass();
			IMergeNode destination = (IMergeNode)fileType.CreateMergeClass();
			source.Load(repositoryUri, repositoryName);
			destination.Load(currentUri, currentName);
			Compare(source, destination);
		}

		public new IMergeNode Source
		{
			get { return (IMergeNode)base.Source; }
		}

		public new IMergeNode Destination
		{
			get { return (IMergeNode)base.Destination; }
		}

		/// <summary>
		/// True when the versions do not differ, so that nothing is left to choose.
		/// </summary>
		public bool CanBeAutomated
		{
			get
			{
				foreach (string id in GetAllIds())
					if (GetIdStatus(id) != DiffResultSpanStatus.Unchanged)
						return false;
				return true;
			}
		}

		public bool GetKeepDestination(string id)
		{
			bool keep;
			return !keepDestination.TryGetValue(id, out keep) || keep;
		}

		/// <summary>
		/// The choice for the id at <paramref name="index"/> of GetAllIds.
		/// </summary>
		public bool GetKeepDestination(int index)
		{
			string[] ids = GetAllIds();
			return index < 0 || index >= ids.Length || GetKeepDestination(ids[index]);
		}

		public void SetKeepDestination(string id, bool keep)
		{
			keepDestination[id] = keep;
		}

		/// <summary>
		/// Writes the merge over the own file, when any item is taken from the repository.
		/// </summary>
		public void ExecuteMerge()
		{
			foreach (string id in GetAllIds())
			{
				if (!GetKeepDestination(id) && GetIdStatus(id) != DiffResultSpanStatus.Unchanged)
				{
					Destination.Merge(Source, this, currentUri);
					return;
				}
			}
		}
	}
}
