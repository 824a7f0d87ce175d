using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Adapter for drawing sub-processes.
	/// </summary>
	public class SubProcessDeDa : ActivityDeDa, IParentDrawingAdapter, IAnchorParent
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="target">Graph element</param>
		/// <param name="parent">Logical graph parent adapter</param>
		public SubProcessDeDa(BPD_Object target, IParentDrawingAdapter parent)
			: base(target, parent)
		{
			// Holds the children and the expanded state that this adapter passes calls to.
			parentImpl = new ParentDrawingAdapterDeDaImpl (this, false);
			DiagramDeDa diaDeDa = SuperParent as DiagramDeDa;
			if (diaDeDa != null)
				editor = diaDeDa.Editor;
			// An editor is required; the expand and collapse paths call it without checking for
			// null.
			LANRITEC.Util.Assert.IsNotNull (editor);
		}
		
		/// <summary>
		/// Flag indicating whether this sub-process has been opened/expanded.
		/// </summary>
		public bool IsExpanded
		{
			get
			{
				return parentImpl.Expanded;
			}
			set
			{						
				// External sub-processes refer to another diagram and never change their expanded
				// state.
				if(IsExternal)
					return;				
				
				bool oldValue = IsExpanded;
				if(value != oldValue)
				{
					if (value == true)
					{ // Expand
						// The collapsed size is kept before expanding so that collapsing can
						// restore it.
						collapsedBounds = Bounds;
						parentImpl.Expanded = value;
						// Layout runs after the state changes, so the children are placed for the
						// expanded shape.
						editor.ForceLayout (this); 
						UpdateShape ();
						
						IDrawingAdapter [] adapters = parentImpl.AllChildren;
						for (int m = 0, n = adapters.Length; m < n; m ++)
						{
							// A null value drops the cached persistence of each now-visible child,
							// here and in the parent sub-processes, since the live shape is now
							// the current source.
							SetCachedPersistence (((BPObject) adapters [m].Target).ID, null);
						}
					}
					else
					{ // Collapse					
						//-- purge the adapter cache of this subprocess's child adapters
						IDrawingAdapter [] adapters = parentImpl.AllChildren;
						// The child adapters are purged first, and their current persistence is
						// then kept in the cache so it outlives their shapes.
						editor.PurgeAdaptersCache (adapters);
                        
						//-- Collect any changed persistence from the child shapes when the
						//	shapes were expanded
						CollectPersistences ();
						
						Rectangle bounds = Bounds;

						//-- set the size to the original.
						parentImpl.Expanded = value;
						
						// Only the size is restored; the position stays where the expanded shape
						// was.
						if (collapsedBounds != Rectangle.Empty)
						{
							bounds.Width = collapsedBounds.Width;
							bounds.Height = collapsedBounds.Height;						
							//Set to size of the last collapsed state
							Bounds = bounds;
							// Cleared so that a later collapse without an expand in between keeps
							// the current size.
							collapsedBounds = Rectangle.Empty;
						}
						UpdateShape ();
					}
				}
			}
		}

		/// <summary>
		/// This function traverses all sub shapes and collects any persistence that was changed
		/// while the shapes were expanded.  This allows us to actually be able to save the
		/// said changes even when the shapes have been collapsed and cannot be accessed.
		/// </summary>
		protected void CollectPersistences()
		{
            IDrawingAdapter [] children = parentImpl.AllChildren;
			for (int i = 0, n = children.Length; i < n; i++)
			{
			    // Nested sub-processes give up their own cache too, so the whole subtree ends up
			    // cached here; expanded ones first refresh theirs.
			    SubProcessDeDa sp = children[i] as SubProcessDeDa;
				if (sp != null)
				{
					if (sp.IsExpanded)
						sp.CollectPersistences ();
					if (sp.collapsedPersistences != null)
					{
						foreach (DictionaryEntry entry in sp.collapsedPersistences)
						{
							SetCachedPersistence ((string) entry.Key, (string) entry.Value);
						}
					}
				}
				BaseDeDa sdda = children [i] as BaseDeDa;
				// Links are skipped; only initialized shapes have persistence to read.
				if (sdda != null
					&& sdda.IsShapeInitialized == true
					&& BPDUtil.IsLink (sdda.Target) == false)
				{
					SetCachedPersistence (((BPObject)sdda.Target).ID, Control.GetShapePersistence (sdda.ShapeHandle));
				}
			}
		}
		
        /// <summary>
        /// We want to reexpand our sub processes when control is deleted and recreated, so that
        /// we lay out our children again.
        /// </summary>
        public override bool IsShapeInitialized
        {
            get
            {
                return base.IsShapeInitialized;
            }
            set
            {
                // Only when going from initialized to not: the state is cached and the children
                // are marked uninitialized so they are laid out again when the shape is recreated.
                if ((value == false) && (base.IsShapeInitialized == true))
                {
                    CollectPersistences ();
                    parentImpl.SetChildrenInitializedState (false);
                }
                base.IsShapeInitialized = value;
            }
        }

        public override Rectangle Bounds
        {
            get
            {
                // A live shape's bounds come from the control; before the shape exists the stored
                // base value is used.
                Rectangle bounds = DrawingAdapter.EmptyBounds;
				if (IsShapeInitialized)
					bounds = Control.GetShapeBounds (ShapeHandle);
				else
					bounds = base.Bounds;

                return bounds;
            }
            set
            {
                // Unchanged bounds are not pushed to the control, which avoids needless updates.
                if (Bounds != value) // Changed
                {
					if (IsShapeInitialized) 
						Control.SetShapeBounds (ShapeHandle, value);
					else
						base.Bounds = value;
				}
			}
		}

        public override Size MinSize
        {
            get
            {
                return IsExpanded ? LayoutManagerConstants.MinExpandedSubProcessSize : LayoutManagerConstants.MinimumSubprocessSize;
            }
        }

		public override BPMNAdapterKind ShapeType
		{
			get { return BPMNAdapterKind.SubProcess; }
		}

		/// <summary>
		/// Create flags for sub-process.
		/// </summary>
		/// <returns></returns>
		protected override ShapeFlags ComputeFlagsFromTarget()
		{
			ShapeFlags flags = base.ComputeFlagsFromTarget ();
			BPD_SubProcess sp = Target as BPD_SubProcess;
			if (sp != null)
			{
				flags |= IsExpanded ? ShapeFlags.SubProcessExpanded : ShapeFlags.SubProcessNotExpanded;
				
				if (sp.AdHoc)
					flags |= ShapeFlags.SubProcessAdHoc;
				
				if (sp.IsATransaction)
					flags |= ShapeFlags.SubProcessTransaction;
			}
			
			return flags;
		}

		protected override void CreateShape()
		{
			bool wasInitialized = IsShapeInitialized;

			base.CreateShape ();
			
			// Only at first creation does the expanded state come from the control; the setter
			// then runs the full expand logic.
			if (wasInitialized == false && IsShapeInitialized)
			{
                bool wasCollapsed = !IsExpanded;
                IsExpanded = Control.GetSubprocessExpanded (ShapeHandle);
                // Its collapsed size is not stored: opened expanded, it collapses to a new
                // sub-process's size.
                if (wasCollapsed && IsExpanded)
                    collapsedBounds.Size = new Size (100, 60);
			}
		}
		
		/// <summary>
		/// If this subprocess is expanded, collapse it
		/// </summary>
		public void Clear ()
		{
			IsExpanded = false;
		}
		
		/// <summary>
		/// Make sure that persistence of this and children reflects that we're collapsed, not expanded (if collapsed, that is)
		/// </summary>
		public override void Save ()
		{
			base.Save ();
			// While collapsed, the children have no live shapes, so their cached persistence is
			// written back to the model after the base save.
			if (IsExpanded == false && collapsedPersistences != null)
			{
				ArrayList children = BPDUtil.GetChildren (Target, Int32.MaxValue);
				foreach (BPD_Object bpdo in children)
				{
					String id = bpdo.ID;
					String persistence = (String) collapsedPersistences [id];
					if (persistence != null)
						bpdo.Persistence = persistence;
				}
			}
		}
		
		public void SetCachedPersistence (String key, String value)
		{
			// The table is created only when there is something to store, and set back to null
			// when it empties.
			if (collapsedPersistences == null && value != null)
				collapsedPersistences = new Hashtable ();
			if (collapsedPersistences != null)
			{
				if (value != null)
					collapsedPersistences [key] = value;
				else
				{
					// Removing a key also removes it from every enclosing sub-process so that no
					// stale copy is left in a parent.
					SubProcessDeDa parent = Parent as SubProcessDeDa;
					if (parent != null)
						parent.SetCachedPersistence (key, value);
					collapsedPersistences.Remove (key);
					if (collapsedPersistences.Count == 0)
						collapsedPersistences = null;
				}
			}
		}
		
		/// <summary>
		/// Flag indicating whether this sub-process is external (an other diagram)
		/// </summary>
		public bool IsExternal
		{
			get
			{
				BPD_SubProcess sp = Target as BPD_SubProcess;
				if (sp == null)
					return false;
				if (sp.SubProcessType != BPD_SubProcess.SubProcessTypes.Independent)
					return false;
				// External counts only when there is a diagram reference or an id; without either
				// it is treated as internal.
				if (sp.DiagramRef != null)
					return true;
				if (sp.DiagramRefID != null)
					return true;
				
				return false;
			}
		}
		
		#region IParentDrawingAdapter Members
		public IDrawingAdapter GetChild (BPD_Object obj)
		{
			return parentImpl.GetChild (obj);
		}
		
		public IDrawingAdapter [] Children { get { return parentImpl.Children; } }
	
		public IDrawingAdapter [] AllChildren { get { return parentImpl.AllChildren; } }
		
		public void SetModified ()
		{
			parentImpl.SetModified ();
		}
		
		public string GetCachedPersistence (string key)
		{
			return collapsedPersistences != null ? ((string) collapsedPersistences [key]) : null;
		}		
		
		#endregion
		
		#region IAnchorParent
		#region ExtendedShape Anchors
		public Point AnchorTopLeft
		{
			//--get the top left anchor position for external use (do not mess with the base anchor position since we parent is not the one expanding
			get 
			{
				Rectangle bounds = ClientBounds;
				int padding = InteriorPadding;
				// Shrinks by the padding and then rounds up to the next grid point inside, so the
				// anchor never lies within the padding.
				bounds.Inflate (-padding, -padding);
				
				Point positionBefore = new Point (bounds.Left, bounds.Top);
				Point positionAfter = Control.CanvasPointToGridPoint (positionBefore);
				
				int xAdvance = (bounds.Left > positionAfter.X) ? 1 : 0;
				int yAdvance = (bounds.Top > positionAfter.Y) ? 1 : 0;
				
				if (xAdvance > 0 || yAdvance > 0)
					positionAfter = Control.GetNextGridPoint (positionBefore, xAdvance, yAdvance);
				
				return positionAfter;
			}
		}
		
		public Point AnchorBottomRight
		{
			//--get the bottom right anchor position for external use (do not mess with the base anchor position since we parent is not the one expanding
			get
			{
				Rectangle bounds = ClientBounds;
				int padding = InteriorPadding;
				bounds.Inflate (-padding, -padding);
				
				
				Point positionBefore = new Point (bounds.Right, bounds.Bottom);
				Point positionAfter = Control.CanvasPointToGridPoint (positionBefore);
				
				// Rounds down to the grid point at or inside the bottom right corner.
				int xAdvance = (bounds.Right < positionAfter.X) ? -1 : 0;
				int yAdvance = (bounds.Bottom < positionAfter.Y) ? -1 : 0;
				

				if (xAdvance != 0 || yAdvance != 0)
					positionAfter = Control.GetNextGridPoint (positionBefore, xAdvance, yAdvance);
				
				return positionAfter;
			}
		}
		#endregion		
		
		public AnchorPosition AnchorHitTest (Point point)
		{
			Rectangle bounds = Bounds;
			// One grid step inside each anchor, so the anchor bands are the edge strips between
			// the shape's border and those points.
			Point topLeft = Control.GetNextGridPoint (AnchorTopLeft, 1, 1);
			Point bottomRight = Control.GetNextGridPoint (AnchorBottomRight, -1, -1);
		
			AnchorPosition position = AnchorPosition.None;
			
			// A point may match several sides at once, so the flags are combined.
			if (point.X <= topLeft.X && point.X >= bounds.Left)
				position |= AnchorPosition.Left;
			
			if (point.Y <= topLeft.Y && point.Y >= bounds.Top)
				position |= AnchorPosition.Top;
			
			if (point.X >= bottomRight.X && point.X <= bounds.Right)
				position |= AnchorPosition.Right;
			
			if (point.Y >= bottomRight.Y && point.Y <= bounds.Bottom)
				position |= AnchorPosition.Bottom;
			
			return position;
			
		}
		
		public IDrawingAdapter [] GetAnchoredChildren (AnchorPosition position, Type filterType, bool recursive)
		{			
			List <IDrawingAdapter> childrenList = new List <IDrawingAdapter> ();
			List <IAnchorParent> recursiveChildrenList = new List <IAnchorParent> ();

			DrawingAdapterEnumerator e = new DrawingAdapterEnumerator (this, new ChildrenEnumerator (Target));
			while (e.MoveNext ())
			{
				IDrawingAdapter childAdapter = e.Current as IDrawingAdapter;
				
				if (childAdapter == null || filterType.IsInstanceOfType(childAdapter) == false)
					continue;
					
				Rectangle bounds = childAdapter.Bounds;
				AnchorPosition childAnchorPoisition = AnchorPosition.None;
				
				 // Top left and bottom right corners are tested separately so that a child
				 // touching either requested side counts.
				 if ((position & AnchorPosition.TopLeft) != 0)
				 	 childAnchorPoisition |= AnchorHitTest (new Point (bounds.Left, bounds.Top));
				
				 if ((position & AnchorPosition.BottomRight) != 0)
				 	 childAnchorPoisition |= AnchorHitTest (new Point (bounds.Right, bounds.Bottom));
				 
				 if ((childAnchorPoisition & position) != 0)//intersection was not none (there is a conjunction)
				 {						          	
						childrenList.Add (childAdapter);
						if ((childAdapter is IAnchorParent) && recursive)							
							recursiveChildrenList.Add (childAdapter as IAnchorParent);
				 }
			}
			
			//--collect all children recursively
			if (recursive)
			{
				// Nested anchor parents are searched after this level, so the result lists outer
				// children before inner ones.
				foreach (IAnchorParent recursiveChildren in recursiveChildrenList)
					childrenList.AddRange (recursiveChildren.GetAnchoredChildren(position, filterType, true));
			}

			return childrenList.ToArray ();
		}
		
		#endregion
		
		#region Docking
		/// <summary>
		/// Retuns the amount of inpadding based on the settings
		/// </summary>
		public int InteriorPadding 
        {
            get { return LayoutManagerConstants.InteriorSubprocessPadding; }
        }
		
		/// <summary>
		/// Retrieves the closest location for a shape placed in supplied location
		/// The shape is avoided to be placed in immediate proximity of another shape
		/// and the point is constrained to stay within a subprocess boundary
		/// </summary>
		/// <param name="point">the position at which user is attempting to drop the shape</param>
		/// <returns>closest grid position</returns>
		public Point GetClosestShapeLocation (Point point) 
		{
			int padding = InteriorPadding;
			Point location = AnchorTopLeft;
			// The drop point is clamped so it never lies above or left of the inner anchor.
			location = new Point (location.X > point.X ? location.X : point.X , location.Y > point.Y ? location.Y : point.Y);
			
			if (LayoutManagerConstants.EnableBlockOverlapping) 
			{
				//find the shape that is immediately to the right or to the bottom from the location
				{   
					int maxRight = -1;
					int maxBottom = -1;
					
					DrawingAdapterEnumerator e = new DrawingAdapterEnumerator (this, new ChildrenEnumerator (Target));
					while (e.MoveNext ())
					{
						IDeDa adapter = e.Current as IDeDa;
						
						if (adapter == null)
							continue;
						
						Rectangle bounds = adapter.Bounds;
						// Each child is enlarged by the padding so that drops next to it are
						// pushed clear of the padding gap.
						bounds.Height += padding;
						bounds.Width += padding;
						if (bounds.Contains (location) == false) 
						{
							continue;
						}
						else if ((bounds.Bottom - bounds.Height / 4 >= location.Y) && (bounds.Right >= maxRight))
							maxRight = bounds.Right;
						else if (bounds.Bottom >= maxBottom)
							maxBottom = bounds.Bottom;
					}
					
					// A result of 0 or less means no child was hit, so the clamped drop point is
					// kept.
					if (maxRight <= 0)
						maxRight = location.X;
					
					if (maxBottom <= 0)
						maxBottom = location.Y;
						
					Point newLocation = new Point (maxRight, maxBottom);
						
					//find the closest grid point after computing the point above
					location = Control.CanvasPointToGridPoint (newLocation);
					int xAdvance = (newLocation.X > location.X) ? 1 : 0;
					int yAdvance = (newLocation.Y > location.Y) ? 1 : 0;
	
					if (xAdvance > 0 || yAdvance > 0)
						location = Control.GetNextGridPoint (newLocation, xAdvance, yAdvance);
				}
			}
			
			return location;
		}
		
		public Point GetClosestDockLocation (Point point)
		{
			int padding = InteriorPadding;
			Point location = AnchorTopLeft;
			
			DrawingAdapterEnumerator e = new DrawingAdapterEnumerator (this, new ChildrenEnumerator (Target));
			int maxBottom = -1;
			while (e.MoveNext ())
			{
				IDeDa adapter = e.Current as IDeDa;
				
				if (adapter == null)
					continue;
				
				Rectangle bounds = adapter.Bounds;
				// Finds the lowest child whose band, including the padding below it, covers the
				// drop height; the new shape docks below it.
				if (bounds.Top <= point.Y && (bounds.Bottom + padding) >= point.Y && bounds.Bottom >= maxBottom)
					maxBottom = bounds.Bottom;
			}
			
			if (maxBottom > 0)
				maxBottom += padding;
			else
				maxBottom = location.Y > point.Y ? location.Y : point.Y;
				
			Point newLocation = new Point (location.X, maxBottom);
				
			//find the closest grid point after computing the point above
			location = Control.CanvasPointToGridPoint (newLocation);
			// Rounds down to the grid, then moves one grid step down if that ended above, so the
			// docked shape never overlaps the padding.
			int yAdvance = (newLocation.Y > location.Y) ? 1 : 0;

			if (yAdvance > 0)
				location = Control.GetNextGridPoint (newLocation, 0, yAdvance);
			
			return location;
		}
		
		/// <summary>
		/// Returns whether this shape can serve as a docking point for other shapes
		/// </summary>
		public bool CanDock 
		{
			get
			{
				return false;
			}
		}
		#endregion
				
		private ParentDrawingAdapterDeDaImpl parentImpl;
		private DiagramEditor editor = null;
		private Rectangle collapsedBounds = Rectangle.Empty;
		private Hashtable collapsedPersistences;
	}
}
