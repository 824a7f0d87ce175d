using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.VersionControl.Diff
{
	/// <summary>
	/// A version of a process model (.model file): its diagrams, pools and lanes, each compared
	/// by its own fields, and the objects in the lanes, each compared with all it holds. The
	/// merge is written through the file's XML, where every object is an element with its ID
	/// and ParentID.
	/// </summary>
	public class DiffNodeModelFile : IMergeNode, IIdDiffNode
	{
		private string label = string.Empty;
		private BPMNTree tree;
		private XmlDocument document;
		private List<IIdDiffItem> items = new List<IIdDiffItem>();
		private Dictionary<string, IIdDiffItem> itemsById = new Dictionary<string, IIdDiffItem>();

		/// <summary>
		/// True for the objects whose children are compared one by one (so the object itself only
		/// by its own fields); the others are compared with everything below them.
		/// </summary>
		public static bool GranularityLevelOK(BPObject bpObject)
		{
			return bpObject is BPD_MeasurePoint || bpObject is BPD_Diagram || bpObject is BPD_Pool || bpObject is BPD_Swimlane;
		}

		public void Load(string uri, string label)
		{
			this.label = label;
			tree = new BPMNTree();
			tree.URI = uri;
			if (!tree.Open(null))
				throw new XmlException("Cannot read the model " + uri);
			document = new XmlDocument();
			document.Load(uri);
			AddItems();
			items.Sort();
		}

		protected BPMNTree Tree
		{
			get { return tree; }
		}

		/// <summary>
		/// Adds the items of the model: the process model with all it holds.
		/// </summary>
		protected virtual void AddItems()
		{
			AddItems(tree.BPMNRoot, 0);
		}

		protected void AddItems(BPObject bpObject, int indent)
		{
			AddItem(bpObject, indent);
			if (IsGranular(bpObject))
				foreach (BPObject child in bpObject.Children.Values)
					AddItems(child, indent + 1);
		}

		protected void AddItem(BPObject bpObject, int indent)
		{
			IIdDiffItem item = CreateItem(bpObject, indent);
			items.Add(item);
			itemsById[item.Id] = item;
		}

		protected virtual IIdDiffItem CreateItem(BPObject bpObject, int indent)
		{
			return new DiffNodeBPDItem(bpObject, indent);
		}

		protected virtual bool IsGranular(BPObject bpObject)
		{
			return GranularityLevelOK(bpObject);
		}

		#region IIdDiffNode, IMergeNode

		public string Label
		{
			get { return label; }
		}

		public DiffNodeType DiffType
		{
			get { return DiffNodeType.Tree; }
		}

		public IIdDiffItem[] Items
		{
			get { return items.ToArray(); }
		}

		public IIdDiffItem GetById(string id)
		{
			IIdDiffItem item;
			return id != null && itemsById.TryGetValue(id, out item) ? item : null;
		}

		public IDiffItem GetByIndex(int index)
		{
			return items[index];
		}

		/// <summary>
		/// For each item the merge takes from <paramref name="source"/>: the own version of the
		/// object goes (with all below it when it stands for all of that, or when it is only
		/// here) and the source's version comes in (likewise).
		/// </summary>
		public void Merge(IMergeNode source, MergeOperation merge, string uri)
		{
			DiffNodeModelFile from = (DiffNodeModelFile)source;
			XmlElement objects = Objects(document);
			XmlElement fromObjects = Objects(from.document);
			foreach (string id in merge.GetAllIds())
			{
				DiffResultSpanStatus status = merge.GetIdStatus(id);
				if (merge.GetKeepDestination(id) || status == DiffResultSpanStatus.Unchanged)
					continue;
				DiffNodeBPDItem own = GetById(id) as DiffNodeBPDItem;
				DiffNodeBPDItem theirs = from.GetById(id) as DiffNodeBPDItem;
				if (own != null)
					foreach (XmlElement element in Elements(objects, own.TheBPObject.ID, theirs == null || !IsGranular(own.TheBPObject)))
						objects.RemoveChild(element);
				if (theirs != null)
					foreach (XmlElement element in Elements(fromObjects, theirs.TheBPObject.ID, !IsGranular(theirs.TheBPObject)))
						objects.AppendChild(document.ImportNode(element, true));
			}
			document.Save(uri);
		}

		#endregion

		#region The model's XML

		private static XmlElement Objects(XmlDocument document)
		{
			return document.DocumentElement["BPTreeObjects"];
		}

		private static string Field(XmlElement element, string name)
		{
			XmlElement field = element[name];
			return field == null ? null : field.InnerText;
		}

		/// <summary>
		/// The elements of the object <paramref name="id"/>, and of all objects below it when
		/// <paramref name="withDescendants"/>.
		/// </summary>
		private static List<XmlElement> Elements(XmlElement objects, string id, bool withDescendants)
		{
			List<XmlElement> result = new List<XmlElement>();
			List<string> ids = new List<string>();
			ids.Add(id);
			for (bool added = true; added; )
			{
				added = false;
				foreach (XmlNode node in objects.ChildNodes)
				{
					XmlElement element = node as XmlElement;
					if (element == null || result.Contains(element))
						continue;
					string elementId = Field(element, "ID");
					if (elementId == id || withDescendants && ids.Contains(Field(element, "ParentID")))
					{
						result.Add(element);
						ids.Add(elementId);
						added = withDescendants;
					}
				}
			}
			return result;
		}

		#endregion
	}

	/// <summary>
	/// A version of an organisation structure (.orgstructure file): its departments, each
	/// compared by its own fields, and the roles in them, each compared whole.
	/// </summary>
	public class MergeOrgStructure : DiffNodeModelFile
	{
		public static new bool GranularityLevelOK(BPObject bpObject)
		{
			return bpObject is BP_Department;
		}

		/// <summary>
		/// The model's root (whose item stands at the top) with the organisation below it.
		/// </summary>
		protected override void AddItems()
		{
			AddItem(Tree.ProcessModelRoot, 0);
			AddItems(Tree.OrganizationRoot, 1);
		}

		protected override IIdDiffItem CreateItem(BPObject bpObject, int indent)
		{
			return new DiffItemOrgStructure(bpObject, indent);
		}

		protected override bool IsGranular(BPObject bpObject)
		{
			return GranularityLevelOK(bpObject);
		}
	}

	/// <summary>
	/// Orders the objects of a model for display: by kind, then by name.
	/// </summary>
	public class DiffModelSorter : IComparer
	{
		public static readonly IComparer Comparer = new DiffModelSorter();

		public int Compare(object x, object y)
		{
			BPObject one = (BPObject)x, other = (BPObject)y;
			int result = string.CompareOrdinal(one.GetType().Name, other.GetType().Name);
			if (result == 0)
				result = string.Compare(one.Name, other.Name, StringComparison.CurrentCulture);
			return result != 0 ? result : string.CompareOrdinal(one.ID, other.ID);
		}
	}
}
