using System;
using System.Drawing;
using System.Collections;


using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	/// <summary>
	/// Este layout adquiere un comportamiento parecido al del layout vertical,
	/// en el sentido de que lo primero que realiza es calcular las posiciones mínimas
	/// de cada uno de los objetos para poder realizar el autolayout.
	/// </summary>
	public class PoolPartialLayout : PoolFullLayout
	{
		/// <summary>
		/// indaica si pueden ser movidos los objetos que se encuentran en los limites de los carriles.
		/// </summary>
		public bool[] objectCanMove;
		/// <summary>
		/// Limites de los objetos.
		/// </summary>
		public Rectangle[] objectBounds;
		/// <summary>
		/// Posiciones izquierdas minimas de los objetos.
		/// </summary>
		public int[] objectMinLefts;
		/// <summary>
		/// Limites de los carriles.
		/// </summary>
		public Rectangle[] laneBounds;

		/// <summary>
		/// Constructor del layout para un parser pasado.
		/// </summary>
		public PoolPartialLayout(PoolParser parser) : base(parser) {}

		/// <summary>
		/// Incializa la estructura necesaria para poder calcular el layout del pool.
		/// </summary>
		protected void Init()
		{
			IParentDrawingAdapter parentAdapter = parser.ParentDrawingAdapter;
			// objectLanes is indexed by position in the topological order, while objectCanMove,
			// objectBounds and objectMinLefts are indexed by object id, so lookups mix
			// objectLanes[i] with objectX[objectOrder[i]].
			objectOrder = new Graph(parser.objectGraph).GetTopologicalOrder();
			objectLanes = new int[objectOrder.Length];
			objectCanMove = new bool[objectOrder.Length];
			objectBounds = new Rectangle[objectOrder.Length];
			for (int i=0, n=objectOrder.Length; i<n; ++i) {
				BPD_Object obj = (BPD_Object) parser.objects[parser.objectIds[objectOrder[i]]];
				string id = PoolParser.GetLaneId(obj);
				// BinarySearch gives a correct index only while laneIds is sorted; a lane id that
				// is not found yields a negative value, which then fails as an index into
				// laneBounds.
				objectLanes[i] = parser.laneIds.BinarySearch(id);
				// An object without an IDeDa adapter counts as movable and gets Rectangle.Empty
				// bounds, so its size adds nothing to column widths.
				IDeDa adapter = parentAdapter.GetChild(obj) as IDeDa;
				// por defecto se toma que puede ser movido
				objectCanMove[objectOrder[i]] = (adapter == null?true:adapter.IncludeInPartialAutoLayout);
				// se determina el limite del adaptador
				objectBounds[objectOrder[i]] = (adapter == null?Rectangle.Empty:adapter.Bounds);
			}
			ArrayList laneOrderIndices = new ArrayList(parser.laneIds.Count);
			for (int i=0, n=parser.laneIds.Count; i<n; ++i)
				laneOrderIndices.Add(i);
			// laneOrder lists lane indices in display order, top to bottom, while laneBounds stays
			// indexed by lane index.
			laneOrderIndices.Sort(new ParserLaneOrderIndexComparer(parser));
			laneOrder = (int[]) laneOrderIndices.ToArray(typeof(int));
			laneBounds = new Rectangle[laneOrder.Length];
			for (int i=0, n=laneOrder.Length; i<n; ++i) {
				string id = (string) parser.laneIds[laneOrder[i]];
				// The placeholder lane has no adapter, so it gets a minimum-size box, stacked
				// below the previous lane when it is not first.
				if ("<NoLaneId>".Equals(id)) {
					Rectangle laneBound = parser.parentAdapter.Bounds;
					laneBound.X +=LayoutManagerConstants.PoolLeftPadding;
					laneBound.Y += LayoutManagerConstants.PoolPadding;
					laneBound.Size = LayoutManagerConstants.MinSwimlaneSize;
					if (i > 0)
						laneBound.Y = laneBounds[laneOrder[i-1]].Bottom + LayoutManagerConstants.PoolPadding;
					laneBounds[laneOrder[i]] = laneBound;
				} else {
					BPD_Object obj = (BPD_Object) parser.lanes[id];
					IDrawingAdapter adapter = parentAdapter.GetChild(obj);
					laneBounds[laneOrder[i]] = (adapter == null?Rectangle.Empty:adapter.Bounds);
				}
			}
			// Minimum left of a movable object, in topological order: the lane left plus padding,
			// pushed right past any earlier linked object. For example, a predecessor with min
			// left 100, width 80 and spacing 30 forces a minimum of 210.
			objectMinLefts = new int[objectOrder.Length];
			for (int i=0, n=objectOrder.Length; i<n; ++i) {
				// para los objetos que no se puede mover el minimo lado izquierdo, es el limite izquierdo
				if (!objectCanMove[objectOrder[i]])
					objectMinLefts[objectOrder[i]] = objectBounds[objectOrder[i]].Left;
				else {
					Rectangle laneBound = laneBounds[objectLanes[i]];
					objectMinLefts[objectOrder[i]] = laneBounds[objectLanes[i]].Left + LayoutManagerConstants.SwimlaneLeftPadding;
					for (int j=0;j<i;++j) {
						// Links are checked in both directions, so an edge that runs against the
						// topological order still pushes the later object right.
						if (parser.objectGraph[objectOrder[j], objectOrder[i]] ||
							parser.objectGraph[objectOrder[i], objectOrder[j]]) {
							int minLeft = objectMinLefts[objectOrder[j]] +
								objectBounds[objectOrder[j]].Width + LayoutManagerConstants.ActivityHorizontalSpace;
							if (minLeft > objectMinLefts[objectOrder[i]])
								objectMinLefts[objectOrder[i]] = minLeft;
						}
					}
				}
			}
		}

		/// <summary>
		/// Este es el layout propiamente dicho. Primero se inicializa
		/// la estructura para poder hacer el layout, y luego se ordenan
		/// horizontalmente los objetos, para así, manteniendo el ordenamiento
		/// topológico de los objetos, se puedan ir asignando las columnas.
		/// A partir de esta ordenación se comienzan a crear los objetos
		/// de manera que los objetos que no son el primero no puedan ser
		/// colocados antes de sus antecesores en el grafo.
		/// </summary>
		public override void Layout()
		{
			IParentDrawingAdapter parentAdapter = parser.ParentDrawingAdapter;
			// Init must run before the sorter is built: it fills objectOrder, objectLanes and
			// laneOrder, and sets objectBounds and objectMinLefts, which every later step reads.
			Init();
			HorizontalLaneSorter sorter = new HorizontalLaneSorter(laneOrder, objectOrder, objectLanes, parser.objectGraph);
			sorter.Sort();

			Rectangle oldParentBounds = parser.parentAdapter.Bounds;
			Rectangle parentBounds = oldParentBounds;
			int columnCount = sorter.ColumnCount;
			int[] columnWidths = new int[columnCount];
			int[] columnLefts = new int[columnCount];
			// The first column starts inside both the pool and the lane padding; each later column
			// starts after the previous width plus ActivityHorizontalSpace.
			if (columnCount > 0)
				columnLefts[0] = oldParentBounds.Left + LayoutManagerConstants.PoolLeftPadding + LayoutManagerConstants.SwimlaneLeftPadding;
			for (int i=0; i<columnCount; ++i) {
				int maxWidth = 0;
				ArrayList partition = sorter.GetObjectsOnColumn(i);
				foreach (object o in partition) {
					HorizontalLaneSorter.ObjectInfo info = (HorizontalLaneSorter.ObjectInfo) o;
					Rectangle bounds = objectBounds[info.Object];
					bool canMove = objectCanMove[info.Object];
					// el minimo debe basarse sobretodo en el ancho
					int r = bounds.Width;
					if (r > maxWidth)
						maxWidth = r;
					// pero si es que no puede ser movido y la columna mas el tamaño maximo
					// no alcanzan a cubrir el derecho del objeto, se cambia
					if (!canMove && columnLefts[i] + maxWidth < bounds.Right)
						maxWidth = bounds.Right - columnLefts[i];
					// tambien l minimo Left, en caso de que existan flechas de arriba a abajo
					// que no se cumplen con el ordenamiento de la suma topologica y la ordenacion
					// por columnas
					if (columnLefts[i] + maxWidth < objectMinLefts[info.Object]+bounds.Width) {
						maxWidth = objectMinLefts[info.Object]+bounds.Width-columnLefts[i];
					}
				}
				columnWidths[i] = maxWidth;
				if (i+1 < columnCount)
					columnLefts[i+1] = columnLefts[i] + maxWidth + LayoutManagerConstants.ActivityHorizontalSpace;
			}

			int maxWidthFromParent = LayoutManagerConstants.SwimlaneLeftPadding
				+ LayoutManagerConstants.SwimlanePadding;
			// Content width is measured from the lane's left edge. With no columns it falls back
			// to the two paddings, and it is never below the minimum swimlane width.
			if (columnCount > 0)
				maxWidthFromParent = (columnLefts[columnCount-1] + columnWidths[columnCount-1])
					+ LayoutManagerConstants.SwimlanePadding
					- (oldParentBounds.Left + LayoutManagerConstants.PoolLeftPadding);
			maxWidthFromParent = Math.Max(maxWidthFromParent, LayoutManagerConstants.MinSwimlaneSize.Width);
			int parentHeight = oldParentBounds.Top + LayoutManagerConstants.PoolPadding;
			for (int i=0, n=objectOrder.Length; i<n; ++i) {
				if (objectCanMove[objectOrder[i]]) {
					HorizontalLaneSorter.ObjectInfo info = (HorizontalLaneSorter.ObjectInfo) sorter.objectInfos[objectOrder[i]];
					// Objects in column 0 or with no sorter info keep their bounds.
					if (info == null || info.Column <= 0)
						continue;
					HorizontalLaneSorter.LaneInfo lane = (HorizontalLaneSorter.LaneInfo) sorter.laneInfos[info.Lane];
					// se mueve el objeto a su columna correcta, tomando en cuenta
					// que los objeto anteriores en el carril ya fueron movidos correctamente
					for (int j=i-1; j>=0; --j) {
						if (parser.objectGraph[objectOrder[j], objectOrder[i]] ||
							parser.objectGraph[objectOrder[i], objectOrder[j]]) {
							HorizontalLaneSorter.ObjectInfo objInfo = (HorizontalLaneSorter.ObjectInfo) sorter.objectInfos[objectOrder[j]];
							Rectangle objBounds = objectBounds[objectOrder[j]];
							// For example, if the predecessor's right edge is 300, the spacing is
							// 30 and the min left is 250, the object moves so its left edge is at
							// 330.
							int offsetX = Math.Max(objectMinLefts[objectOrder[i]], objBounds.Right + LayoutManagerConstants.ActivityHorizontalSpace)
								- objectBounds[objectOrder[i]].Left;
							
							int offsetY = objBounds.Top
								+ (objBounds.Height - objectBounds[objectOrder[i]].Height)/2
								- objectBounds[objectOrder[i]].Top;

							if (objInfo.Lane != info.Lane)
								offsetY = laneBounds[info.Lane].Top + LayoutManagerConstants.SwimlanePadding - objectBounds[objectOrder[i]].Top;
							objectBounds[objectOrder[i]].Offset(offsetX, offsetY);
							break;
						}
					}
					// se asegura que no colisione con otro objeto del pool
					Rectangle bounds = Rectangle.Inflate(objectBounds[objectOrder[i]],
						LayoutManagerConstants.ActivityHorizontalSpace, LayoutManagerConstants.ActivityVerticalSpace);
					bool intersection = true;
					// The object is pushed down below any overlapping object until none intersect.
					// Only same-lane objects already placed (j < i) or fixed ones are checked,
					// since later movable ones have not been positioned yet.
					while (intersection) {
						intersection = false;
						for (int j=0; j<n; ++j) {
							HorizontalLaneSorter.ObjectInfo objInfo = (HorizontalLaneSorter.ObjectInfo) sorter.objectInfos[objectOrder[j]];
							if (objInfo.Lane != info.Lane || (j >= i && objectCanMove[objectOrder[j]]))
								continue;
							if (objectBounds[objectOrder[j]].IntersectsWith(bounds)) {
								intersection = true;
								objectBounds[objectOrder[i]].Offset(0,
									(objectBounds[objectOrder[j]].Bottom + LayoutManagerConstants.ActivityVerticalSpace)
									- objectBounds[objectOrder[i]].Top);
								bounds = Rectangle.Inflate(objectBounds[objectOrder[i]],
									LayoutManagerConstants.ActivityHorizontalSpace, LayoutManagerConstants.ActivityVerticalSpace);
							}
						}
					}
				}
			}
			// se mueven los carriles
			int maxLaneWidth = LayoutManagerConstants.MinSwimlaneSize.Width;
			for (int i=0, n=laneOrder.Length; i<n; ++i) {
				Rectangle bounds = laneBounds[laneOrder[i]];
				// Every lane is moved to the pool's left padding. It moves down only if it would
				// otherwise overlap the previous lane plus padding.
				int offsetX = oldParentBounds.Left + LayoutManagerConstants.PoolLeftPadding - bounds.Left;
				int offsetY = 0;
				if (i > 0) {
					Rectangle prevBounds = laneBounds[laneOrder[i-1]];
					if (bounds.Top + offsetY < prevBounds.Bottom + LayoutManagerConstants.PoolPadding)
						offsetY = prevBounds.Bottom + LayoutManagerConstants.PoolPadding
							- bounds.Top;
				}
				bounds.Offset(offsetX, offsetY);
				// se asegura que el ancho del carril no sea menor que el ancho maximo de las columnas
				if (bounds.Width < maxLaneWidth)
					bounds.Width = maxLaneWidth;
				// se asegura que el carril sea mayor o igual que el tamaño mínimo
				if (bounds.Height < LayoutManagerConstants.MinSwimlaneSize.Height)
					bounds.Height = LayoutManagerConstants.MinSwimlaneSize.Height;
				HorizontalLaneSorter.LaneInfo laneInfo = (HorizontalLaneSorter.LaneInfo) sorter.laneInfos[laneOrder[i]];
				for (int j=0, m=laneInfo.ObjectInfos.Count; j<m; ++j) {
					int id = ((HorizontalLaneSorter.ObjectInfo) laneInfo.ObjectInfos[j]).Object;
					// A lane's objects move by the same offset as the lane, so they keep their
					// position inside it; the lane then grows to hold each one plus
					// SwimlanePadding.
					objectBounds[id].Offset(offsetX, offsetY);
					// se asegura que el carril sea mas grande que el objeto
					if (bounds.Right < objectBounds[id].Right + LayoutManagerConstants.SwimlanePadding)
						bounds.Width += objectBounds[id].Right
							+ LayoutManagerConstants.SwimlanePadding
							- bounds.Right;
					// se asegura que el carril sea mas alto que el objeto
					if (bounds.Bottom < objectBounds[id].Bottom + LayoutManagerConstants.SwimlanePadding)
						bounds.Height += objectBounds[id].Bottom
							+ LayoutManagerConstants.SwimlanePadding
							- bounds.Bottom;
				}
				// An empty lane is reset to minimum height regardless of earlier growth.
				if (laneInfo.ObjectInfos.Count == 0)
					bounds.Height = LayoutManagerConstants.MinSwimlaneSize.Height;
				laneBounds[laneOrder[i]] = bounds;
				// maxLaneWidth se utiliza para que todos los carriles tengan
				// el mismo ancho, asi:
				if (bounds.Width > maxLaneWidth)
					maxLaneWidth = bounds.Width;
			}
			// una vez que los carriles tienen un ancho maximo
			// se ajustan todos los carriles para que tengan ese
			// mismo ancho
			this.movedObjects = new ArrayList();
			this.movedObjectsOffsets = new ArrayList();
			// Only adapters whose bounds actually changed are updated and recorded. Each move is
			// stored as a location offset paired by index with its target, and children of parent
			// adapters move along with it.
			for (int i=0, n=objectOrder.Length; i<n; ++i) {
				BPD_Object obj = (BPD_Object) parser.objects[parser.objectIds[objectOrder[i]]];
				IDrawingAdapter adapter = parentAdapter.GetChild(obj);
				if (adapter != null) {
					Rectangle oldBounds = adapter.Bounds;
					if (oldBounds != objectBounds[objectOrder[i]]) {
						adapter.Bounds = objectBounds[objectOrder[i]];

						Point offset = objectBounds[objectOrder[i]].Location - (Size) oldBounds.Location;

						movedObjects.Add(adapter.Target);
						movedObjectsOffsets.Add(offset);

						if (adapter is IParentDrawingAdapter)
							LayoutManager.OffsetAdapters(((IParentDrawingAdapter) adapter).AllChildren, offset);
					}
				}
			}

			// se cambia el ancho de los carriles, y ademas se le actualizan
			// los adaptadores de los carriles
			for (int i=0, n=laneOrder.Length; i<n; ++i) {
				// Every lane receives the widest lane width, so all lanes line up; the placeholder
				// lane has no adapter to update.
				laneBounds[laneOrder[i]].Width = maxLaneWidth;
				if (!((string) parser.laneIds[laneOrder[i]]).Equals("<NoLaneId>")) {
					BPD_Object obj = (BPD_Object) parser.lanes[parser.laneIds[laneOrder[i]]];
					IDrawingAdapter adapter = parentAdapter.GetChild(obj);
					if (adapter != null) {
						// se guarda el tamaño viejo
						Rectangle oldBounds = adapter.Bounds;
						if (oldBounds != laneBounds[laneOrder[i]]) {
							adapter.Bounds = laneBounds[laneOrder[i]];
							movedObjects.Add(adapter.Target);
							movedObjectsOffsets.Add(laneBounds[laneOrder[i]].Location - (Size) oldBounds.Location);
						}
					}
				}
			}

			// se cambia el tamaño del pool de acuerdo a los carriles,
			// se alamcena que se movio el pool y cuanto
			oldParentBounds.Width = maxLaneWidth + LayoutManagerConstants.PoolLeftPadding + LayoutManagerConstants.PoolPadding;
			// Pool height follows the last lane in display order; this assumes at least one lane
			// exists.
			oldParentBounds.Height = laneBounds[laneOrder[laneOrder.Length-1]].Bottom
				+ LayoutManagerConstants.PoolPadding - oldParentBounds.Top;
			// se trata de asegurar que el pool tenga al menos tamaño minimo
			oldParentBounds.Width = Math.Max(oldParentBounds.Width, LayoutManagerConstants.MinPoolSize.Width);
			oldParentBounds.Height = Math.Max(oldParentBounds.Height, LayoutManagerConstants.MinPoolSize.Height);
			if (oldParentBounds != parentBounds) {
				parser.parentAdapter.Bounds = oldParentBounds;
				movedObjects.Add(parser.parentAdapter.Target);
				movedObjectsOffsets.Add(oldParentBounds.Location - (Size) parentBounds.Location);
			}
			// Links are re-laid out last, after all object and lane bounds are final.
			ForceLinkLayout();
		}

	}
}
