/*
 * Lays out a parsed pool in several stages. It orders the objects topologically over the parser's
 * object graph, maps each object to its lane and orders the lanes. It then hands these to a
 * HorizontalLaneSorter, which assigns columns and lines. Columns are sized by their widest object
 * and lines by their tallest, and each object is centered in its cell. Lanes are stacked and
 * resized, and the pool is refitted to enclose them, no smaller than the minimum pool size. Each
 * adapter whose bounds change is recorded with its offset, and ForceLinkLayout uses that record to
 * decide which connections the control must re-route.
 */
using System;
using System.Collections;
using System.Drawing;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	/// <summary>
	/// Layout of a pool with all of its swimlanes.
	/// </summary>
	public class PoolFullLayout : IPoolLayout
	{
		public PoolParser parser;
		/// <summary>
		/// objectOrder holds object indices in topological order, and objectLanes[i] is the lane
		/// index of objectOrder[i]. laneOrder lists lane indices from top to bottom. movedObjects
		/// and movedObjectsOffsets are parallel lists, and all five stay null until Layout runs.
		/// </summary>
		public int[] objectOrder;
		public int[] objectLanes;
		public int[] laneOrder;
		public ArrayList movedObjects;
		public ArrayList movedObjectsOffsets;

		public PoolFullLayout(PoolParser parser)
		{
			this.parser = parser;
			objectOrder = null;
			objectLanes = null;
			laneOrder = null;
			movedObjects = null;
			movedObjectsOffsets = null;
		}

		#region IPoolLayout Members

		public virtual void Layout()
		{
			IParentDrawingAdapter parentAdapter = parser.ParentDrawingAdapter;

			// Calculate object order
			objectOrder = new Graph(parser.objectGraph).GetTopologicalOrder();
			// Calculate object lanes
			objectLanes = new int[objectOrder.Length];			
			for (int i = 0, n = objectOrder.Length; i < n; ++i)
			{
				string laneId = PoolParser.GetLaneId(parser.objects[parser.objectIds[objectOrder[i]]]
					as BPD_Object);
				// BinarySearch only finds the id if laneIds is kept sorted. An id that is not
				// present yields a negative index.
				objectLanes[i] = parser.laneIds.BinarySearch(laneId);
			}
			// Calculate lane order
			ComputeLaneOrder();

			// Sort
			HorizontalLaneSorter sorter = new HorizontalLaneSorter(laneOrder, objectOrder,
				objectLanes, parser.objectGraph);
			sorter.Sort();

			// Layout objects horizontally, column by column
			Rectangle poolBounds = parser.parentAdapter.Bounds;
			Rectangle originalPoolBounds = poolBounds;

			int columnCount = sorter.ColumnCount;
			int[] columnWidths = new int[columnCount];
			int[] columnX = new int[columnCount];
			if (columnCount > 0)
				columnX[0] = poolBounds.Left + LayoutManagerConstants.PoolLeftPadding + LayoutManagerConstants.SwimlaneLeftPadding;
			for (int column = 0; column < columnCount; ++column)
			{
				// Get column width
				int width = 0;
				ArrayList objectInfos = sorter.GetObjectsOnColumn(column);
				foreach (object obj in objectInfos)
				{
					HorizontalLaneSorter.ObjectInfo objectInfo = (HorizontalLaneSorter.ObjectInfo)obj;
					BPD_Object target = parser.objects[parser.objectIds[objectInfo.Object]] as BPD_Object;
					IDrawingAdapter adapter = parentAdapter.GetChild(target);
					int boundsWidth = adapter.Bounds.Width;
					if (boundsWidth > width)
						width = boundsWidth;
				}
				columnWidths[column] = width;
				if (column + 1 < columnCount)
					columnX[column + 1] = columnX[column] + width + LayoutManagerConstants.ActivityHorizontalSpace;
			}

			// Layout objects vertically, lane by lane
			movedObjects = new ArrayList();
			movedObjectsOffsets = new ArrayList();
			// With no columns, the lane width is just the padding. Otherwise it runs from the
			// lane's left edge to the last column's right edge plus the padding. In both cases it
			// is at least the minimum swimlane width.
			int swimlaneWidth = LayoutManagerConstants.SwimlanePadding
				+ LayoutManagerConstants.SwimlaneLeftPadding;
			if (columnCount > 0)
				swimlaneWidth = columnX[columnCount - 1] + columnWidths[columnCount - 1]
					+ LayoutManagerConstants.SwimlanePadding
					- (poolBounds.Left + LayoutManagerConstants.PoolLeftPadding);
			swimlaneWidth = Math.Max(swimlaneWidth, LayoutManagerConstants.MinSwimlaneSize.Width);
			int swimlaneY = poolBounds.Top + LayoutManagerConstants.PoolPadding;
			for (int laneIndex = 0, n = laneOrder.Length; laneIndex < n; ++laneIndex)
			{
				Rectangle swimlaneBounds = new Rectangle(poolBounds.Left
					+ LayoutManagerConstants.PoolLeftPadding, swimlaneY, swimlaneWidth, 0);
				HorizontalLaneSorter.LaneInfo laneInfo = (HorizontalLaneSorter.LaneInfo)
					sorter.laneInfos[laneOrder[laneIndex]];
				// An empty "<NoLaneId>" lane is skipped entirely and takes no vertical space.
				if (parser.laneIds[laneInfo.Lane].Equals("<NoLaneId>")
					&& laneInfo.ObjectInfos.Count == 0)
					continue;
				swimlaneY += LayoutManagerConstants.SwimlanePadding;
				// For each line
				for (int line = 0, linesCount = laneInfo.LineCount; line < linesCount; ++line)
				{
					ArrayList objectInfos = laneInfo.GetObjectsOnLine(line);
					int objectCount = objectInfos.Count;
					if (objectCount == 0)
						continue;
					ArrayList adapters = new ArrayList(objectCount);
					int maxHeight = 0;
					for (int objectIndex = 0; objectIndex < objectCount; ++objectIndex)
					{
						HorizontalLaneSorter.ObjectInfo objectInfo
							= (HorizontalLaneSorter.ObjectInfo)objectInfos[objectIndex];
						BPD_Object target = parser.objects[parser.objectIds[objectInfo.Object]]
							as BPD_Object;
						IDrawingAdapter adapter = parentAdapter.GetChild(target);
						int height = adapter.Bounds.Height;
						if (height > maxHeight)
							maxHeight = height;
						adapters.Add(adapter);
					}
					for (int objectIndex = 0; objectIndex < objectCount; ++objectIndex)
					{
						HorizontalLaneSorter.ObjectInfo objectInfo
							= (HorizontalLaneSorter.ObjectInfo)objectInfos[objectIndex];
						IDrawingAdapter adapter = (IDrawingAdapter)adapters[objectIndex];
						Rectangle bounds = adapter.Bounds;
						// Centers the object within its column and line. For example, a column X
						// of 200 and width of 100 with an object 40 wide gives newX 230. The Y is
						// centered the same way within the line's tallest height.
						int newX = columnX[objectInfo.Column]
							+ (columnWidths[objectInfo.Column] - bounds.Width) / 2;
						int newY = swimlaneY + (maxHeight - bounds.Height) / 2;
						Point offset = new Point(newX - bounds.Left, newY - bounds.Top);
						// Only adapters that actually move are recorded. Children of a parent
						// adapter are shifted by the same offset, so nested content moves with it.
						if (!offset.IsEmpty)
						{
							bounds.Offset(offset);
							adapter.Bounds = bounds;
							movedObjects.Add(adapter.Target);
							movedObjectsOffsets.Add(offset);

							if (adapter is IParentDrawingAdapter)
								LayoutManager.OffsetAdapters(((IParentDrawingAdapter)adapter).AllChildren, offset);
						}
					}
					swimlaneY += maxHeight + LayoutManagerConstants.ActivityVerticalSpace;
				}
				// If any line was placed, the trailing vertical space after the last line is taken
				// back before the bottom padding is added.
				if (swimlaneY != swimlaneBounds.Top + LayoutManagerConstants.SwimlanePadding)
					swimlaneY -= LayoutManagerConstants.ActivityVerticalSpace;
				swimlaneY += LayoutManagerConstants.SwimlanePadding;
				swimlaneBounds.Height = swimlaneY - swimlaneBounds.Top;
				swimlaneY += LayoutManagerConstants.PoolPadding;
				// "<NoLaneId>" has no lane adapter, so it only occupies space. A resized lane is
				// recorded with an empty offset, because its bounds changed without a uniform
				// shift.
				if (!parser.laneIds[laneOrder[laneIndex]].Equals("<NoLaneId>"))
				{
					IDrawingAdapter laneAdapter = parentAdapter.GetChild(parser.lanes[parser.laneIds[laneOrder[laneIndex]]] as BPD_Object);
					Rectangle laneBounds = laneAdapter.Bounds;
					if (laneBounds != swimlaneBounds)
					{
						laneAdapter.Bounds = swimlaneBounds;
						movedObjects.Add(laneAdapter.Target);
						movedObjectsOffsets.Add(Point.Empty);
					}
				}
			}
			// When no lane consumed space, the pool still gets the height of one empty lane.
			if (swimlaneY == poolBounds.Top + LayoutManagerConstants.PoolPadding)
				swimlaneY += 2 * LayoutManagerConstants.SwimlanePadding + LayoutManagerConstants.PoolPadding;

			// Fit new bounds to pool
			poolBounds.Width = swimlaneWidth + LayoutManagerConstants.PoolLeftPadding + LayoutManagerConstants.PoolPadding;
			poolBounds.Height = swimlaneY - poolBounds.Top;

			poolBounds.Width = Math.Max(poolBounds.Width, LayoutManagerConstants.MinPoolSize.Width);
			poolBounds.Height = Math.Max(poolBounds.Height, LayoutManagerConstants.MinPoolSize.Height);

			if (poolBounds != originalPoolBounds)
			{
				parser.parentAdapter.Bounds = poolBounds;
				movedObjects.Add(parser.parentAdapter.Target);
				movedObjectsOffsets.Add(Point.Empty);
			}

			// Layout links
			ForceLinkLayout();
		}

		protected void ForceLinkLayout()
		{
			IParentDrawingAdapter parentAdapter = parser.ParentDrawingAdapter;
			DiagramControlBPMN control = ((BaseDeDa)parser.parentAdapter).Control;

			/* It must not be that control is null, since the parentAdapter 
			 * belongs to a control.  But just in case, if it is null, then 
			 * the adapter hasn't been added to the control and probably won't be
			 * (we're probably opening a file) and the backend will make all
			 * of these calculations when we first add it.
			 */
			if (null == control)
				return;

			// A link is re-routed when either end moved, unless both ends moved by the same
			// offset. For example, offsets (10,0) and (10,0) need no layout, while a moved source
			// with an unmoved target does. Lanes and the pool carry an empty offset, so two such
			// ends also count as unchanged.
			foreach (BPD_Connection link in parser.links)
			{
				IDeDa linkAdapter = parentAdapter.GetChild(link) as ConnectionDeDa;

				if (linkAdapter == null)
					continue;

				int sourceIndex = movedObjects.IndexOf(PoolParser.GetLinkEnd(link.Source));
				int targetIndex = movedObjects.IndexOf(PoolParser.GetLinkEnd(link.Target));
				bool needLayout = (sourceIndex >= 0 || targetIndex >= 0);
				if (sourceIndex >= 0 && targetIndex >= 0
					&& (Point)movedObjectsOffsets[sourceIndex] == (Point)movedObjectsOffsets[targetIndex])
					needLayout = false;
				if (needLayout)
					control.LayoutLink(linkAdapter.ShapeHandle);
			}
		}

		protected void ComputeLaneOrder()
		{
			ArrayList list = new ArrayList(parser.laneIds.Count);
			// Without SortLanes, every lane is ordered by the top of its lane adapter. With
			// SortLanes, lanes are taken in order of first use along the topological object order,
			// then unused lanes are added by vertical position, and "<NoLaneId>" is moved last.
			if (!LayoutManagerConstants.SortLanes)
			{
				// Parser order
				for (int i = 0, n = parser.laneIds.Count; i < n; ++i)
					list.Add(i);
				list.Sort(new ParserLaneOrderIndexComparer(parser));
			}
			else
			{
				int defaultLaneOrdinal = -1;	// for "<NoLaneId>"
				for (int i = 0, n = objectLanes.Length; i < n; ++i)
				{
					if (!list.Contains(objectLanes[i]))
					{
						list.Add(objectLanes[i]);
						if ("<NoLaneId>".Equals(parser.laneIds[objectLanes[i]]))
							defaultLaneOrdinal = list.Count - 1;
					}
				}
				ArrayList unusedLanes = new ArrayList();

				for (int i = 0, n = parser.laneIds.Count; i < n; ++i)
				{
					if (!list.Contains(i) && !"<NoLaneId>".Equals(parser.laneIds[i]))
						unusedLanes.Add(i);
				}
				if (unusedLanes.Count > 1)
					unusedLanes.Sort(new ParserLaneOrderIndexComparer(parser));
				if (unusedLanes.Count > 0)
					list.AddRange(unusedLanes);
				// Move <NoLaneId> to the bottom of the lanes but keep other lanes:
				// append it to the end and remove the default spot
				if (defaultLaneOrdinal >= 0)
				{
					// For example, the list [2, 0, 1], where 0 is "<NoLaneId>" at ordinal 1,
					// becomes [2, 0, 1, 0] after the append and [2, 1, 0] after the removal.
					list.Add(list[defaultLaneOrdinal]);
					list.RemoveAt(defaultLaneOrdinal);
				}
			}

			laneOrder = (int[])list.ToArray(typeof(int));
		}
		#endregion IPoolLayout Members

		public class ObjectVerticalBoundsComparer : IComparer
		{
			private IParentDrawingAdapter parentAdapter;

			public ObjectVerticalBoundsComparer(IParentDrawingAdapter parentAdapter)
			{
				this.parentAdapter = parentAdapter;
			}

			#region IComparer Members
			/// <summary>
			/// Orders objects by the top of their adapter's bounds. An object without an adapter,
			/// or any value that is not a BPD_Object, sorts after one with an adapter, and two such
			/// values compare equal.
			/// </summary>
			public int Compare(object x, object y)
			{
				BPD_Object objx = x as BPD_Object;
				BPD_Object objy = y as BPD_Object;
				if (objx == objy)
					return 0;
				IDrawingAdapter adapterx = objx != null ? parentAdapter.GetChild(objx) : null;
				IDrawingAdapter adaptery = objy != null ? parentAdapter.GetChild(objy) : null;
				if (adapterx != null)
					return adaptery != null ? adapterx.Bounds.Top - adaptery.Bounds.Top : -1;
				else
					return adaptery != null ? 1 : 0;
			}
			#endregion IComparer Members
		}

		protected class ParserLaneOrderIndexComparer : IComparer
		{
			private PoolParser parser;
			private ObjectVerticalBoundsComparer objectComparer;

			public ParserLaneOrderIndexComparer(PoolParser parser)
			{
				this.parser = parser;
				this.objectComparer = new ObjectVerticalBoundsComparer(parser.ParentDrawingAdapter);
			}

			#region IComparer Members
			/// <summary>
			/// Compares two lane indices by the vertical position of their lane objects' adapters.
			/// </summary>
			public int Compare(object x, object y)
			{
				int ix = (int)x;
				int iy = (int)y;
				if (ix == iy)
					return 0;
				return objectComparer.Compare(
					parser.lanes[parser.laneIds[ix]], 
					parser.lanes[parser.laneIds[iy]]);
			}
			#endregion IComparer Members
		}
	}
}
