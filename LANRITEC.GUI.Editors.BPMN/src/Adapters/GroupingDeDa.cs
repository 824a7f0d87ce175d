using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors.BPMN.FlatModel;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Summary description for GroupingDeDa.
	/// </summary>
	public class GroupingDeDa: BaseDeDa, IAnchorParent, IAnchorShape
	{
		public GroupingDeDa( BPD_Object target, IParentDrawingAdapter parent ) : base( target, parent )
		{
			if( target is BPD_Swimlane )
			{
				BPD_Pool pool = ((BPD_Swimlane)target).ParentPool;
				if( pool != null )
				{
					BaseDeDa poolAdapter = parent.GetChild( pool ) as BaseDeDa;
					if( poolAdapter != null )
						poolAdapter.PropertyChanged += new PropertyChangedHandler( PoolAdapter_PropertyChanged );
				}
			}
		}
		
		/// <summary>
		/// Grows the container around its visible, non-connection children, adds a 15-pixel margin
		/// and clamps the corner to zero. If no child counts, the 200x130 default at the origin is
		/// used, inflated to 230x160 at (-15,-15), then moved to (0,0).
		/// </summary>
		public Rectangle CalculateNewBounds()
		{
			ArrayList alkids = BPDUtil.GetChildrenAdapters( Target, Parent, true );
			int nChildCount = alkids.Count;
			Rectangle combined = new Rectangle( 0, 0, 0, 0 );
			Rectangle combinedCopy = new Rectangle( 0, 0, 200, 130 );
			Rectangle rcThisChild = new Rectangle( 0, 0, 0, 0 );
			bool bFoundChild = false;

			// combine the interior children's bounding rectangles to make up the 
			// new bounding rectangle for the grouping container.
			for( int i = 0; i < nChildCount; ++i )
			{
				IDeDa childDeDa = alkids[i] as IDeDa;

				// Ignore all non-visible and connection adapters
				if( childDeDa == null || !childDeDa.IsShapeVisible || childDeDa is ConnectionDeDa )
					continue;

				rcThisChild = childDeDa.Bounds;
				// The first counted child replaces the default outright, so a skipped child
				// never leaves a stray default in the union.
				if( !bFoundChild )
				{
					combinedCopy = rcThisChild;
					bFoundChild = true;
				}
				else
				{
					// While combinedCopy still equals the all-zero rectangle, a union would
					// wrongly stretch it to the origin, so the first real child is copied instead.
					if( combinedCopy == combined )
						combinedCopy = new System.Drawing.Rectangle( rcThisChild.Location, rcThisChild.Size );
					
					combinedCopy = Rectangle.Union( combinedCopy, rcThisChild );
				}
			}

			//expand the girth
			combinedCopy.Inflate( 15, 15 );

			// Only the location is clamped, not the size, so a child at x=5 gives left -10 clamped
			// to 0 and a right edge shifted 10 pixels past the children.
			int left = combinedCopy.Left;
			int top = combinedCopy.Top;

			//we don't handle negative bounds yet
			if( left < 0 )
				left = 0;

			if( top < 0 )
				top = 0;

			combinedCopy.Location = new System.Drawing.Point( left, top );

			return combinedCopy;
		}
		
		/// <summary>
		/// A pool whose boundary was hidden is resized to fit its children as it becomes visible
		/// again, before the visibility flag changes; otherwise the stale bounds would be shown.
		/// </summary>
		public override void UpdateShape()
		{
			BPD_Object shape = Target;
			BPD_Pool pool = shape as BPD_Pool;
			bool bVisible = pool != null ? pool.BoundaryVisible : true;

			// resize the container to contain all the adapter's schtuff
			if( pool != null && !IsShapeVisible && bVisible )
				Bounds = CalculateNewBounds();
			
			IsShapeVisible = bVisible;

			// A hidden pool skips the base update, so its shape is not refreshed while hidden.
			if( bVisible )
				base.UpdateShape();
		}
		
		public override Size MinSize
		{
			get
			{
				return	(target is BPD_Swimlane) ?
						LayoutManagerConstants.MinimumSwimlaneSize :
						LayoutManagerConstants.MinimumPoolSize;
			}
		}

		public override BPMNAdapterKind ShapeType
		{
			get
			{
				if( target is BPD_Pool )
					return BPMNAdapterKind.Pool;
				else
					return BPMNAdapterKind.Lane;
			}
		}

		/// <summary>
		/// Lanes listen to their pool's adapter, wired in the constructor, so they hide and show
		/// together with it.
		/// </summary>
		private void PoolAdapter_PropertyChanged( object sender, PropertyChangedArgs pca )
		{
			switch( pca.Name )
			{
				case PropIsShapeVisible :
					UpdateShape();
					break;
			}
		}

		#region IAnchorParent Members and helper methods 

		/// <summary>
		/// First grid point inside the padded client area, rounding up when the snapped point falls
		/// left or above the padded corner.
		/// </summary>
		public Point AnchorTopLeft
		{
			get
			{
				// change its corners for our interior padding
				Rectangle rc = ClientBounds;
				int interor = InteriorPadding;
				rc.Inflate( -interor, -interor );
				Point point = new Point( rc.Left, rc.Top );
				Point ret = Control.CanvasPointToGridPoint( point );

				// return the next point on the grid
				int dx = rc.Left <= ret.X ? 0 : 1;
				int dy = rc.Top <= ret.Y ? 0 : 1;

				if( dx != 0 || dy != 0 )
					ret = Control.GetNextGridPoint( point, dx, dy );

				return ret;
			}
		}

		/// <summary>
		/// Mirror of AnchorTopLeft: rounds down so the point never lies beyond the padded
		/// bottom-right corner.
		/// </summary>
		public Point AnchorBottomRight
		{
			get
			{
				// change its corners for our interior padding
				Rectangle rc = ClientBounds;
				int interor = InteriorPadding;
				rc.Inflate( -interor, -interor );
				Point point = new Point( rc.Right, rc.Bottom );
				Point ret = Control.CanvasPointToGridPoint( point );

				// return the next point on the grid
				int dx = rc.Right >= ret.X ? 0 : -1;
				int dy = rc.Bottom >= ret.Y ? 0 : -1;

				if( dx != 0 || dy != 0 )
					ret = Control.GetNextGridPoint( point, dx, dy );

				return ret;
			}
		}

		/// <summary>
		/// A point anchors to an edge when it lies between the outer bounds and one grid step
		/// inside the padded interior; flags combine, so a corner point can yield TopLeft.
		/// </summary>
		public AnchorPosition AnchorHitTest( Point point )
		{
			Rectangle bounds = Bounds;

			// are they in the interior?
			Point topleft = Control.GetNextGridPoint( AnchorTopLeft, 1, 1 );
			Point bottomright = Control.GetNextGridPoint( AnchorBottomRight, -1, -1 );

			AnchorPosition a = AnchorPosition.None;

			if( point.X <= topleft.X && point.X >= bounds.Left )
				a |= AnchorPosition.Left;

			if( point.Y <= topleft.Y && point.Y >= bounds.Top )
				a |= AnchorPosition.Top;

			if( point.X >= bottomright.X && point.X <= bounds.Right )
				a |= AnchorPosition.Right;
			
			if( point.Y >= bottomright.Y && point.Y <= bounds.Bottom )
				a |= AnchorPosition.Bottom;

			return a;
		}

		/// <summary>
		/// Collects direct children of filterType whose top-left or bottom-right corner hits a
		/// requested edge; with recursive, anchored children that are anchor parents add their own
		/// matches after all direct ones.
		/// </summary>
		public IDrawingAdapter[] GetAnchoredChildren( AnchorPosition position, Type filterType, bool recursive )
		{
			List<IDrawingAdapter> list = new List<IDrawingAdapter>();
			List<IAnchorParent> deepList = new List<IAnchorParent>();

			DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator( this, 
				new DirectChildrenEnumerator( Target ) );
			while( enumerator.MoveNext() )
			{
				IDrawingAdapter adapter = enumerator.Current as IDrawingAdapter;
				if( adapter == null || !filterType.IsInstanceOfType( adapter ) )
					continue;

				Rectangle bounds = adapter.Bounds;
				AnchorPosition anchored = AnchorPosition.None;

				// Only the corner facing a requested edge is tested, so a Top request checks just
				// each child's top-left.
				if( ( position & AnchorPosition.TopLeft ) != 0 )
					anchored |= ( AnchorHitTest( new Point( bounds.Left, bounds.Top ) ) );

				if( ( position & AnchorPosition.BottomRight ) != 0 )
					anchored |= ( AnchorHitTest( new Point( bounds.Right, bounds.Bottom ) ) );

				if( ( anchored & position ) != 0 )
				{
					list.Add( adapter );
					if( adapter is IAnchorParent && recursive )
						deepList.Add( adapter as IAnchorParent );
				}
			}

			if( recursive )
			{
				foreach( IAnchorParent anchorParent in deepList )
					list.AddRange( anchorParent.GetAnchoredChildren( position, filterType, true ) );
			}

			return list.ToArray();
		}

		public int InteriorPadding
		{
			get
			{
				return target is BPD_Pool ? LayoutManagerConstants.InteriorPoolPadding
					: LayoutManagerConstants.InteriorSwimlanePadding;
			}
		}

        /// <summary>
		/// Gets the first valid location for an activity.
        /// </summary>
        public Point GetClosestShapeLocation( Point point )
        {
			// return what we return from IDrawingAdapter
			// if this is a swimlane, then we return from our interior
			int interior = InteriorPadding;

			// move the point over our interior bounds
			Point ret = AnchorTopLeft;
			// Clamps the requested point so it is never above or left of the interior.
			ret = new Point( ret.X > point.X ? ret.X : point.X, ret.Y > point.Y ? ret.Y : point.Y );

			if( LayoutManagerConstants.EnableBlockOverlapping )
			{
				int maxRight = -1;
				int maxBottom = -1;

				// build up bounds
				DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator( this, new DirectChildrenEnumerator( Target ) );
				while( enumerator.MoveNext() )
				{
					IDeDa child = enumerator.Current as IDeDa;
					if( child == null )
						continue;

					Rectangle bounds = child.Bounds;
					// Padding is added to each child's size so a point in the gap right of or
					// below a child still counts as inside it.
					bounds.Height += interior;
					bounds.Width += interior;

					// skip all children that don't intersect
					if( !bounds.Contains( ret ) )
						continue;

					//skip all children that are docked
					AnchorPosition anchor = child is IAnchorShape ? ((IAnchorShape)child).Anchor : AnchorPosition.None;
                    // Children docked to a side span the width, so stepping right of them would
                    // leave the container; they are skipped.
                    if ((anchor & AnchorPosition.Left) > 0 || (anchor & AnchorPosition.Right) > 0)
                        continue;
					
					// if its bottom is below us, then choose max right
					if( bounds.Bottom - bounds.Height / 4 >= ret.Y && bounds.Right >= maxRight )
						maxRight = bounds.Right;
					// else we look at its bottom - affects our Y
					else if( bounds.Bottom >= maxBottom )
						maxBottom = bounds.Bottom;
				}

				// No overlapping child leaves the value at -1, so the clamped point is kept.
				if( maxRight <= 0 )
					maxRight = ret.X;
				if( maxBottom <= 0 )
					maxBottom = ret.Y;

				// get the closest point on the grid
				Point unsnapped = new Point( maxRight, maxBottom );
				ret = Control.CanvasPointToGridPoint( unsnapped );

				// Rounds up to the next grid point so the shape never starts inside the child it
				// steps past.
				int dx = unsnapped.X <= ret.X ? 0 : 1;
				int dy = unsnapped.Y <= ret.Y ? 0 : 1;

				if( dx != 0 || dy != 0 )
					ret = Control.GetNextGridPoint( unsnapped, dx, dy );
			}

			return ret;
		}

		/// <summary>
		/// Places a docked shape at the interior's left edge, directly below the lowest nested
		/// container whose vertical span, plus padding, covers point.Y.
		/// </summary>
		public Point GetClosestDockLocation( Point point )
		{
			int interior = InteriorPadding;

			// move the point over our interior bounds
			Point ret = AnchorTopLeft;

			// loop through our children, find one that is within the point
			// if it is within the point then we place ourselves in from of it
			int maxBottom = -1;
			DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator( this, new DirectChildrenEnumerator( Target ) );
			while( enumerator.MoveNext() )
			{
				// Only nested containers are considered, since only they stack as docked bands.
				IDeDa child = enumerator.Current as GroupingDeDa;
				if( child == null )
					continue;

				Rectangle bounds = child.Bounds;
				if( bounds.Top <= point.Y && bounds.Bottom + interior >= point.Y )
					if( bounds.Bottom >= maxBottom )
						maxBottom = bounds.Bottom;
			}

			// Padding leaves a gap below that container; with no match the point is clamped to the
			// interior top.
			if( maxBottom > 0 )
				maxBottom += interior;
			else
				maxBottom = ret.Y > point.Y ? ret.Y : point.Y;

			// get the closest point on the grid
			Point unsnapped = new Point( ret.X, maxBottom );
			ret = Control.CanvasPointToGridPoint( unsnapped );

			int dy = unsnapped.Y <= ret.Y ? 0 : 1;

			if( dy != 0 )
				ret = Control.GetNextGridPoint( unsnapped, 0, dy );

			return ret;
		}

		public bool CanDock
		{
			get { return true; }
		}

		#endregion

		#region IAnchorShape Members

		public AnchorPosition Anchor
		{
			get
			{
				AnchorPosition anchor = AnchorPosition.None;
				IAnchorParent	anchorParent = AnchorParent;
				if( anchorParent != null )
				{
					Rectangle bounds = Bounds;
					anchor |= anchorParent.AnchorHitTest( new Point( bounds.Left, bounds.Top ) )
							| anchorParent.AnchorHitTest( new Point( bounds.Right, bounds.Bottom ) );
				}

				return anchor;
			}
		}

		public IAnchorParent AnchorParent
		{
			get
			{
				return BPDUtil.GetBPDParentAdapter( this ) as IAnchorParent;
			}
		}

		#endregion
	}
}
