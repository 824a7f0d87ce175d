/*
 * Wraps a process-model object as a diff entry identified by the path of ancestor IDs below the
 * model root. Id and ParentId let entries from two models be matched up, CompareTo orders them by
 * indent and then by a shared comparer, and Equals decides whether matched entries differ in
 * content.
 */
using System;
using System.IO;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using static LANRITEC.Core.Runtime.Platform;
using LANRITEC.Core.Runtime.ProgressMonitors;

namespace LANRITEC.Core.VersionControl.Diff
{
	public class DiffNodeBPDItem : IIdDiffItem
	{
		BPObject bpObject = null;
		int indent = -1;
		string relativePath = string.Empty;
		string id = string.Empty;
		string parentId = string.Empty;

		public DiffNodeBPDItem(BPObject bpObject, int indent) {
			this.indent = indent;
			this.bpObject = bpObject;
			// The relative path doubles as the Id, and the parent's path as ParentId, so an item
			// and its parent link by equal strings.
			this.relativePath = GetRelativePath(bpObject);
			id = relativePath;
			parentId = GetRelativePath(bpObject.Parent);
		}

		protected virtual string GetRelativePath(BPObject bpObject)
		{
			string rootId = ((BPMNTree)bpObject.Tree).ProcessModelRoot.ID;
			// The root itself gets an empty path, and ancestor IDs are prepended until the root is
			// reached: for root R with child A and grandchild B, B yields "A", a separator, then
			// "B", and A yields "A".
			string path = bpObject.ID == ((BPMNTree)bpObject.Tree).ProcessModelRoot.ID ? string.Empty : bpObject.ID;
			BPObject ancestor = bpObject;
			while ((ancestor = ancestor.Parent) != null && ancestor.ID != rootId)
			{
				path = string.Format("{0}{1}{2}", ancestor.ID, System.IO.Path.DirectorySeparatorChar, path);
			}
			return path;
		}

		public BPObject TheBPObject
		{
			get { return bpObject; }
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region DiffItem Members

		public string RelativePath {
			get { return relativePath; }
		}

		public string Label {
			get { return bpObject.Name; }
		}

		public int Indent {
			get { return indent; }
		}

		#endregion

		#region IComparable Members

		public virtual int CompareTo(object obj) {
			DiffNodeBPDItem thisBPDItem = this;
			DiffNodeBPDItem thatBPDItem = obj as DiffNodeBPDItem;

			if (thatBPDItem == null)
				return 1; // no comparison possible so thisBPDItem is greater

			// Shallower items sort first: indents 1 and 3 give -2.
			int cmp = thisBPDItem.indent - thatBPDItem.indent;

			if (cmp == 0)
				cmp = DiffModelSorter.Comparer.Compare(thisBPDItem.bpObject, thatBPDItem.bpObject);

			return cmp;
		}

		#endregion

		#region IAdaptable Members

		public object GetAdapter(Type adapterType) {
			return AdapterManager.GetAdapter(this, adapterType);
		}

		#endregion

		#region IIdDiffItem Members

		public string Id {
			get { return id; }
		}

		public string ParentId {
			get { return parentId; }
		}

		#endregion

		#region IEqualityComparer<IIdDiffItem> Members

		public virtual bool Equals(IIdDiffItem x, IIdDiffItem y)
		{
			DiffNodeBPDItem nx = (DiffNodeBPDItem)x;
			DiffNodeBPDItem ny = (DiffNodeBPDItem)y;
			BPEquals bpEq = new BPEquals();
			bool equal = true;
			try
			{
				// Objects that pass the granularity check are compared with the extra argument 0.
				// If the comparison throws, the error goes to debug output and the items count as
				// equal.
				equal = DiffNodeModelFile.GranularityLevelOK(nx.TheBPObject) ? bpEq.Equals(nx.TheBPObject, ny.TheBPObject, 0) : bpEq.Equals(nx.TheBPObject, ny.TheBPObject);
			}
			catch (Exception e) { System.Diagnostics.Debug.WriteLine(e.ToString()); }

			return equal;
		}

		public int GetHashCode(IIdDiffItem obj)
		{
			// Items with the same Id share a hash code, so hash-based lookups group them by path.
			return id.GetHashCode();
		}

		#endregion
	}
}
