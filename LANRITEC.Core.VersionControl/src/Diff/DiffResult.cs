using System.Collections.Generic;

namespace LANRITEC.Core.VersionControl.Diff
{
	/// <summary>
	/// How an item of the source (repository) version compares with the destination (own) one.
	/// </summary>
	public enum DiffResultSpanStatus
	{
		/// <summary>The span of all items, whatever their status.</summary>
		Unknown,
		Unchanged,
		/// <summary>The item is only in the source.</summary>
		DeleteSource,
		/// <summary>The item is only in the destination.</summary>
		AddDestination,
		/// <summary>The item differs between the versions.</summary>
		Replace,

		NoChange = Unchanged
	}

	/// <summary>
	/// A part of a comparison with one status.
	/// </summary>
	public class DiffResultSpan
	{
		private DiffResultSpanStatus status;

		public DiffResultSpan(DiffResultSpanStatus status)
		{
			this.status = status;
		}

		public DiffResultSpanStatus Status
		{
			get { return status; }
		}
	}

	/// <summary>
	/// The ids of the items with one status.
	/// </summary>
	public class DiffResultSpanById : DiffResultSpan
	{
		private List<string> idList = new List<string>();

		public DiffResultSpanById(DiffResultSpanStatus status) : base(status)
		{
		}

		public List<string> IdList
		{
			get { return idList; }
		}
	}

	/// <summary>
	/// The result of a comparison: for an id comparison one span by status, the Unknown span
	/// holding every id, parents first.
	/// </summary>
	public class DiffResultSpanList : List<DiffResultSpan>
	{
		/// <summary>
		/// Compares two versions item by item, by their ids.
		/// </summary>
		public static DiffResultSpanList ById(IIdDiffNode source, IIdDiffNode destination)
		{
			Dictionary<DiffResultSpanStatus, DiffResultSpanById> spans = new Dictionary<DiffResultSpanStatus, DiffResultSpanById>();
			DiffResultSpanList result = new DiffResultSpanList();
			foreach (DiffResultSpanStatus status in new DiffResultSpanStatus[] { DiffResultSpanStatus.Unknown, DiffResultSpanStatus.Unchanged,
				DiffResultSpanStatus.DeleteSource, DiffResultSpanStatus.AddDestination, DiffResultSpanStatus.Replace })
			{
				spans[status] = new DiffResultSpanById(status);
				result.Add(spans[status]);
			}
			List<IIdDiffItem> all = new List<IIdDiffItem>(source.Items);
			foreach (IIdDiffItem item in destination.Items)
				if (source.GetById(item.Id) == null)
					all.Add(item);
			all.Sort();
			foreach (IIdDiffItem item in all)
			{
				IIdDiffItem inSource = source.GetById(item.Id);
				IIdDiffItem inDestination = destination.GetById(item.Id);
				DiffResultSpanStatus status = inDestination == null ? DiffResultSpanStatus.DeleteSource
					: inSource == null ? DiffResultSpanStatus.AddDestination
					: inSource.Equals(inSource, inDestination) ? DiffResultSpanStatus.Unchanged
					: DiffResultSpanStatus.Replace;
				spans[DiffResultSpanStatus.Unknown].IdList.Add(item.Id);
				spans[status].IdList.Add(item.Id);
			}
			return result;
		}
	}

	/// <summary>
	/// A cell of the table of a list comparison.
	/// </summary>
	internal class DiffState
	{
	}
}
