using System;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	/// <summary>
	/// Reads the contents of a pool or expanded sub-process for the layouts: its flow objects
	/// (activities, events, gateways; not a pool's process, which is drawn as its pool) by id, its
	/// lanes by id (sorted, with "&lt;NoLaneId&gt;" for objects in no lane), the links between its
	/// objects and the graph of those links.
	/// </summary>
	public class PoolParser
	{
		public const string NoLaneId = "<NoLaneId>";

		public IDrawingAdapter parentAdapter;
		/// <summary>id -> flow object</summary>
		public Hashtable objects = new Hashtable();
		/// <summary>vertex index -> object id</summary>
		public ArrayList objectIds = new ArrayList();
		/// <summary>objectGraph[i, j]: a link runs from object i to object j</summary>
		public bool[,] objectGraph;
		/// <summary>lane id -> lane</summary>
		public Hashtable lanes = new Hashtable();
		/// <summary>lane ids, sorted</summary>
		public ArrayList laneIds = new ArrayList();
		public ArrayList links = new ArrayList();

		public PoolParser(IDrawingAdapter parentAdapter)
		{
			this.parentAdapter = parentAdapter;
		}

		/// <summary>
		/// The adapter the parsed objects' adapters are children of: the parsed adapter itself
		/// when it holds children (sub-process), else its parent (the diagram of a pool).
		/// </summary>
		public IParentDrawingAdapter ParentDrawingAdapter
		{
			get
			{
				IParentDrawingAdapter parent = parentAdapter as IParentDrawingAdapter;
				return parent ?? parentAdapter.Parent;
			}
		}

		public void Parse()
		{
			BPD_Object target = parentAdapter.Target;
			ArrayList children = BPDUtil.GetChildren(target, 0);
			laneIds.Add(NoLaneId);
			foreach (BPD_Object child in children)
			{
				if (child is BPD_Swimlane)
				{
					lanes[child.ID] = child;
					laneIds.Add(child.ID);
				}
				else if ((child is BPD_Activity || child is BPD_Gateway || child is BPD_Event) && !BPDUtil.IsBoundaryEvent(child)
					&& !(child is BPD_Process) && !objects.ContainsKey(child.ID))
				{
					objects[child.ID] = child;
					objectIds.Add(child.ID);
				}
			}
			laneIds.Sort();

			ArrayList candidates = new ArrayList(children);
			if (target.ParentDiagram != null && target.ParentDiagram != target)
				candidates.AddRange(BPDUtil.GetChildren(target.ParentDiagram, 0));
			objectGraph = new bool[objectIds.Count, objectIds.Count];
			foreach (object o in candidates)
			{
				BPD_Connection link = o as BPD_Connection;
				if (link == null || links.Contains(link) || link is BPD_Association)
					continue;
				BPD_Base source = GetLinkEnd(link.Source);
				BPD_Base targetEnd = GetLinkEnd(link.Target);
				if (source == null || targetEnd == null)
					continue;
				int from = objectIds.IndexOf(source.ID);
				int to = objectIds.IndexOf(targetEnd.ID);
				if (from < 0 || to < 0 || objects[source.ID] != source || objects[targetEnd.ID] != targetEnd)
					continue;
				links.Add(link);
				objectGraph[from, to] = true;
			}
		}

		/// <summary>
		/// The id of the lane an object lies in, or NoLaneId.
		/// </summary>
		public static string GetLaneId(BPD_Object obj)
		{
			for (BPObject p = obj == null ? null : obj.Parent; p != null; p = p.Parent)
			{
				if (p is BPD_Swimlane)
					return p.ID;
				if (p is BPD_Pool || p is BPD_SubProcess || p is BPD_Diagram)
					break;
			}
			return NoLaneId;
		}

		/// <summary>
		/// The object a link end stands for in the layout: a boundary event counts as the activity
		/// it is attached to.
		/// </summary>
		public static BPD_Base GetLinkEnd(BPD_Base end)
		{
			if (BPDUtil.IsBoundaryEvent(end) && end.Parent is BPD_Base)
				return (BPD_Base)end.Parent;
			return end;
		}
	}
}
