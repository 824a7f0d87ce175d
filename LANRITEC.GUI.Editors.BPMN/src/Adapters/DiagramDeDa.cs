/*
 * Adapts a whole BPMN diagram to the drawing-adapter interfaces by forwarding most calls to the
 * DiagramControlBPMN given at construction, and child lookups to a ParentDrawingAdapterDeDaImpl.
 * The diagram has no parent and no shape of its own, and its bounds are the control's canvas
 * anchored at the origin. Persistence is read from and written to the control's model settings,
 * with printer properties folded in when they are dirty. The anchor and dock members compute
 * grid-aligned points inside the canvas, inset by the interior padding. GetAnchoredChildren,
 * GetClosestShapeLocation and GetClosestDockLocation build on those points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public class DiagramDeDa: BaseDeDa, IParentDrawingAdapter
	{
		#region Ctor and Private Fields
		ParentDrawingAdapterDeDaImpl parentImpl;
		private DiagramControlBPMN control = null;

		public DiagramDeDa(BPD_Object target, DiagramControlBPMN control)
			: base(target, null) 
		{
			// Child lookup, child listing and modified marking are all forwarded to this helper,
			// which is built around this adapter.
			parentImpl = new ParentDrawingAdapterDeDaImpl(this, true);
			this.control = control;
		}
		#endregion Ctor and Private Fields

		#region IDrawingAdapter Overrides
		public DiagramEditor Editor
		{
			get
			{
				return DiagramEditor.GetDiagramEditor(Target as BPD_Diagram);
			}
		}

		public override IParentDrawingAdapter Parent
		{
			get { return null; }
		}

		/// <summary>
		/// Creates nothing: the diagram has no shape of its own, which matches ShapeHandle
		/// returning -1.
		/// </summary>
		protected override void CreateShape() { }

		public override int ShapeHandle
		{
			get
			{
				return -1;
			}
		}

        public override DiagramControlBPMN Control
        {
            get
            {
                return control;
            }
        }

        public override string Persistence
        {
            get 
			{
				// The persistence string is the control's model settings. When the printer
				// properties are dirty, it is passed through Printer_Properties.Save, so unsaved
				// printer changes are included in the result.
				string persist = Control.GetModelPersistence();
				if (Editor.Printer_Properties_IsDirty)
					persist = Editor.Printer_Properties.Save(persist);
				// A null or empty result is returned as a single space rather than as empty.
				if (null != persist && !persist.Equals(String.Empty))
					return persist; 
				else
					return " ";
            }
            set { Control.SetModelSettings(value); }
        }

        public override void Load()
        {
			// Load reads the persistence already stored on the target and applies it to the
			// control, the same way the Persistence setter does.
			Control.SetModelSettings(((BPObject)Target).Persistence);
        }

        /// <summary>
        /// Always reports true, and the setter ignores its value.
        /// </summary>
        public override bool IsShapeInitialized
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

		public override bool ShowFocusRect
		{
			get
			{
				return Control.GetShowFocusRect(0);
			}
			set
			{
				Control.SetShowFocusRect(0, value);
			}
		}

		public override BPMNAdapterKind ShapeType
		{
			get { return BPMNAdapterKind.Diagram; }
		}

		public override Rectangle Bounds
		{
			get
			{
				Size size = control.CanvasSize;
				return new Rectangle(0, 0, size.Width, size.Height);
			}
			set
			{
				Size curSize = control.CanvasSize;
				// Only the size of the value is used, because the canvas always starts at the
				// origin. The canvas is reassigned only when the width or height actually changes.
				if (curSize.Width != value.Width || curSize.Height != value.Height)
					control.CanvasSize = new Size(value.Width, value.Height);
			}
		}

		public override Rectangle ClientBounds
		{
			get
			{
				return Bounds;
			}
			set
			{
				Bounds = value;
			}
		}

		public override Size MinSize
		{
			get
			{
				return LayoutManagerConstants.MinimumDiagramSize;
			}
		}

		public bool Tategaki
		{
			get
			{
				return control.GetTategaki();
			}
			set
			{
				control.SetTategaki(value);
			}
		}
		
		public bool Freeze
		{
			get
			{
				return control.CanvasFreeze;
			}
		}

		#endregion IDrawingAdapter Overrides

		#region Frome Old BPDBPDrawingAdapter.cs
		public void SetFreeze(bool bFreeze, UpdateType type)
		{
			// A true argument begins an update on the control, and a false argument ends one,
			// passing true to EndUpdate.
			if (bFreeze)
				control.BeginUpdate();
			else
				control.EndUpdate(true);
		}
		#endregion Frome Old BPDBPDrawingAdapter.cs

		#region IParentDrawingAdapter Members
		public IDrawingAdapter GetChild(BPD_Object obj)
		{
			return parentImpl.GetChild(obj);
		}

		public IDrawingAdapter[] Children
		{
			get { return parentImpl.Children; }
		}

		public IDrawingAdapter[] AllChildren
		{
			get { return parentImpl.AllChildren; }
		}
        /// <summary>
        /// Gets the pools in this view.
        /// </summary>
        /// <returns>Array of BpdBpDrawingAdapters representing pools.</returns>
        public IDeDa[] Pools
        {
            get
            {
                IDrawingAdapter[] children = Children;
                List<IDeDa> pools = new List<IDeDa>();
                // Keeps only the direct children that are GroupingDeDa adapters targeting a
                // BPD_Pool and that also implement IDeDa. The result keeps the order of Children.
                foreach (IDrawingAdapter c in children)
                    if (c is GroupingDeDa &&
                      c.Target is BPD_Pool &&
                      c is IDeDa)
                        pools.Add(c as IDeDa);
                return pools.ToArray();
            }
        }

        public void SetModified()
		{
			parentImpl.SetModified();
		}

        public string GetCachedPersistence(string key)
        {
            // Returns null for any key.
            return null;
        }
        #endregion IParentDrawingAdapter Members

        #region IAnchorParent Members

        public Point AnchorTopLeft
		{
			get
			{
				Rectangle r = Bounds;

				int pad = InteriorPadding;
				// The canvas is inset by the interior padding before snapping. If the snapped
				// point falls left of or above the inset corner, it is stepped one grid point
				// right or down, so the anchor never lies in the padding. For example, with an
				// inset left of 10 that snaps to 8, deltaX becomes 1 and the next grid point to
				// the right is used.
				r.Inflate(-pad, -pad);

				Point p = new Point(r.Left, r.Top);
				Point p2 = control.CanvasPointToGridPoint(p);
				int deltaX = (r.Left <= p2.X) ? 0 : 1;
				int deltaY = (r.Top <= p2.Y) ? 0 : 1;
				if (deltaX != 0 || deltaY != 0)
					p2 = control.GetNextGridPoint(p, deltaX, deltaY);
				return p2;
			}
		}

		public Point AnchorBottomRight
		{
			get
			{
				Rectangle r = Bounds;

				int pad = InteriorPadding;
				// This mirrors AnchorTopLeft. If snapping lands beyond the inset bottom-right
				// corner, the point is stepped one grid point left or up, so it stays inside the
				// padding.
				r.Inflate(-pad, -pad);

				Point p = new Point(r.Right, r.Bottom);
				Point p2 = control.CanvasPointToGridPoint(p);
				int deltaX = (r.Right >= p2.X) ? 0 : -1;
				int deltaY = (r.Bottom >= p2.Y) ? 0 : -1;
				if (deltaX != 0 || deltaY != 0)
					p2 = control.GetNextGridPoint(p, deltaX, deltaY);
				return p2;
			}
		}

		public AnchorPosition AnchorHitTest(Point point)
		{
			Rectangle r = Bounds;
			// Each anchor band runs from the canvas edge to one grid step inside the anchor
			// corner. A point in a band gets that edge's flag, and a point in a corner band gets
			// two flags ORed together. A point in the interior returns None.
			Point tl = control.GetNextGridPoint(AnchorTopLeft, 1, 1);
			Point br = control.GetNextGridPoint(AnchorBottomRight, -1, -1);
			AnchorPosition answer = AnchorPosition.None;
			if (point.X <= tl.X && point.X >= r.Left)
				answer |= AnchorPosition.Left;
			if (point.Y <= tl.Y && point.Y >= r.Top)
				answer |= AnchorPosition.Top;
			if (point.X >= br.X && point.X <= r.Right)
				answer |= AnchorPosition.Right;
			if (point.Y >= br.Y && point.Y <= r.Bottom)
				answer |= AnchorPosition.Bottom;
			return answer;
		}

		/// <summary>
		/// Returns an array of drawing adapters which are anchored to this
		/// anchor parent.
		/// </summary>
		/// <param name="position">Desired Anchoring Location</param>
		/// <param name="filterType">Only return IDrawingAdapters that are assignable to (instances of) this type.</param>
		/// <param name="recursive">True if children-of-children should be included</param>
		/// <returns></returns>
		public IDrawingAdapter[] GetAnchoredChildren(AnchorPosition position, Type filterType, bool recursive)
		{
			List<IDrawingAdapter> list = new List<IDrawingAdapter>();
			List<IAnchorParent> listChildren = new List<IAnchorParent>();
			// Only direct children are enumerated here, and children that are not instances of
			// filterType are skipped. Deeper levels are collected after the loop.
			DrawingAdapterEnumerator childEnum = new DrawingAdapterEnumerator(this, new DirectChildrenEnumerator(Target as BPObject));
			while (childEnum.MoveNext())
			{
				IDrawingAdapter adapter = childEnum.Current as IDrawingAdapter;
				if (adapter == null || !filterType.IsInstanceOfType(adapter))
					continue;

				Rectangle r = adapter.Bounds;
				AnchorPosition explicitPositions = AnchorPosition.None;
				// A child's top-left corner is tested only when a top or left position is
				// requested, and its bottom-right corner only when a bottom or right position is
				// requested.
				if ((position & AnchorPosition.TopLeft) != 0)
					explicitPositions |= AnchorHitTest(new Point(r.Left, r.Top));
				if ((position & AnchorPosition.BottomRight) != 0)
					explicitPositions |= AnchorHitTest(new Point(r.Right, r.Bottom));

				// A child is accepted when its hit flags overlap the requested ones, when All is
				// requested, or when both are equal. Tracing position None: neither corner is
				// tested, so explicitPositions stays None and equals position, and every child
				// that passes the filter is returned.
				if ((explicitPositions & position) != 0 || position == AnchorPosition.All || position == explicitPositions)
				{
					list.Add(adapter);

					if (recursive && adapter is IAnchorParent)
						listChildren.Add(adapter as IAnchorParent);
				}
			}

			// Add anchored children of children
			if (recursive)
			{
				// Results from nested anchor parents are appended after all direct matches, using
				// the same position and filter.
				foreach (IAnchorParent p in listChildren)
					list.AddRange(p.GetAnchoredChildren(position, filterType, true));
			}

			return list.ToArray();
		}
			#endregion IAnchorParent Members

        #region ILayoutDrawingAdapter Members

        public bool CanDock
        {
            get { return false; }
        }

        #endregion

        #region IDockParent Members

        public int InteriorPadding
        {
            get { return LayoutManagerConstants.InteriorDiagramPadding; }
        }

        public Point GetClosestShapeLocation(Point point)
        {
            // The point is clamped only from the top-left, never from the bottom-right. For
            // example, an anchor at (20,20) and a point at (5,100) give (20,100).
            Point origin = AnchorTopLeft;
            origin = new Point(
                origin.X > point.X ? origin.X : point.X,
                origin.Y > point.Y ? origin.Y : point.Y);
            return origin;
        }

        public Point GetClosestDockLocation(Point point)
        {
            int interiorPadding = InteriorPadding;
            Point origin = AnchorTopLeft;

            // Get all pools in this diagram
            DrawingAdapterEnumerator dae = new DrawingAdapterEnumerator(this, new TypeFilterEnumerator(Target as BPObject, typeof(BPD_Pool)));
            // Looks for the pools whose vertical span, extended downward by the padding, contains
            // point.Y, and keeps the lowest bottom among them. For example, with padding 10, pools
            // spanning 20–120 and 140–300, and a point at Y 125, the first pool matches, so
            // boundingTop becomes 120 and then 130.
            int boundingTop = -1;
            while (dae.MoveNext())
            {
                GroupingDeDa pool = dae.Current as GroupingDeDa;
                if (pool == null)
                    continue;
                Rectangle r = pool.Bounds;
                if (r.Top <= point.Y && r.Bottom + interiorPadding >= point.Y && r.Bottom >= boundingTop)
                    boundingTop = r.Bottom;
            }
            // A pool bottom of 0 counts as no match. With no match, the Y is the larger of the
            // anchor Y and point.Y. The X is always the anchor's X.
            if (boundingTop > 0)
                boundingTop += interiorPadding;
            else
                boundingTop = origin.Y > point.Y ? origin.Y : point.Y;

            // Return a point on the grid to the right and under the nearest pool
            Point newOrigin = new Point(origin.X, boundingTop);
            origin = control.CanvasPointToGridPoint(newOrigin);
            // If snapping moved the point above the computed top, it is stepped one grid point
            // down, so the dock point never overlaps the pool above.
            int deltaY = (newOrigin.Y <= origin.Y) ? 0 : 1;
            if (deltaY != 0)
                origin = control.GetNextGridPoint(newOrigin, 0, deltaY);
            return origin;           
        }


        #endregion
    }
}
