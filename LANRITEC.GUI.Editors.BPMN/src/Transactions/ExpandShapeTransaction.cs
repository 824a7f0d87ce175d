/*
 * Undoable transaction that expands or collapses a sub-process shape and rearranges the shapes
 * around it. Execute snapshots the bounds of every child adapter and of the diagram, then runs the
 * expand or collapse pass inside a DiagramFreezer. Unexecute restores those snapshots. The expand
 * pass sorts each neighbour into scale, move or untouched, derives one shared horizontal and
 * vertical shift from the largest overlap, applies it, and enlarges the diagram to fit.
 */
using System;
using System.Drawing;
using System.Collections;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{

	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

	public class ExpandShapeTransaction : ShapeTransactionBase 
	{
		/// <summary>
		/// Margin added to the right and bottom of the shape's new bounds before neighbours are
		/// tested against it.
		/// </summary>
		protected const int nPadding = 20;
		private SubProcessDeDa expandoShape;
		private bool bExpand = false;
		private IDrawingAdapter[] adapters = null;
		private Rectangle oldExpandoBounds ;
		/// <summary>
		/// Parallel to adapters: oldBounds[i] is the bounds adapters[i] had when SaveOldState ran,
		/// and UnDo relies on that pairing.
		/// </summary>
		private Rectangle[] oldBounds = null;
		private Rectangle oldDiagramBounds;


		public ExpandShapeTransaction(  SubProcessDeDa targetObject, 
										LANRITEC.GUI.Editors.BPMN.DiagramEditor editor,
										bool bExpand) 
			: base("ExpandShape", targetObject , editor )
		{
			this.expandoShape = targetObject;
			this.bExpand = bExpand;
		}

		/// <summary>
		/// This method gets the old shape bounds for all adjacent
		/// shapes and therefore provides the undo functionality.
		/// </summary>
		protected virtual void SaveOldState( )
		{
			this.oldExpandoBounds = this.expandoShape.Bounds;
			this.adapters = this.editor.DiagramAdapter.AllChildren;
			this.oldDiagramBounds = this.editor.DiagramAdapter.Bounds;

			int i = 0;
			int n = this.adapters.Length;
			this.oldBounds = new Rectangle[n];
			for ( i = 0; i < n; ++i )
			{
				// Rectangle is a struct, so the ref local writes straight into the array slot
				// instead of into a copy.
				ref Rectangle old = ref this.oldBounds[i];
				old = this.adapters[i].Bounds; 
			}
		}

		/// <summary>
		/// This method calcualtes the size of the expanded Shape and accordingly
		/// adjusts the other intersecting shapes. 
		/// </summary>
		protected virtual void DoExpand( )
		{
			// The flag is set before Bounds is read, so r2 holds the bounds the shape reports in
			// its new state.
			this.expandoShape.IsExpanded = true;
			Rectangle r2 = this.expandoShape.Bounds;
			Size deltaSize =  r2.Size - this.oldExpandoBounds.Size;
			Point center = new Point( this.oldExpandoBounds.X + this.oldExpandoBounds.Width / 2, 
				this.oldExpandoBounds.Y + this.oldExpandoBounds.Height / 2 );
			// Only width and height grow, so the padding lands on the right and bottom. For
			// example, 100x50 at (10,10) becomes (10,10,120,70), with Right 130 and Bottom 80.
			r2.Height += nPadding;
			r2.Width += nPadding;

			int i;
			int adapterCount = this.adapters.Length;
			ModifyType[] modifyTypes = new ModifyType[adapterCount];
			Array.Clear( modifyTypes , 0 , adapterCount );

			// Starting at int.MinValue lets the first candidate win Max. If no neighbour
			// contributes, the clamp below turns the value into 0.
			int nMaxDiffX = int.MinValue;
			int nMaxDiffY = int.MinValue;

			for ( i = 0 ; i < adapterCount ; ++i )
			{
				IDeDa da = this.adapters[i] as IDeDa;
				if ( !DefaultMovingRule.IsValidMoveChild( da ) )
					continue;

				if ( da == this.expandoShape )
					continue;

				Rectangle adapterShapeBounds = da.Bounds;
				Point adapterShapeCenter = new Point(adapterShapeBounds.X + adapterShapeBounds.Width / 2, 
					adapterShapeBounds.Y + adapterShapeBounds.Height / 2);
				/* Store */
				ModifyType modifyType = ModifyType.None;
				// A shape enclosing the old bounds is a container to be scaled. It needs r2.Right
				// minus its own Right in extra width, for example 230 - 200 = 30.
				if ( adapterShapeBounds.Contains( oldExpandoBounds ) )
				{
					nMaxDiffX = Math.Max( nMaxDiffX , r2.Right - adapterShapeBounds.Right );
					nMaxDiffY = Math.Max( nMaxDiffY , r2.Bottom - adapterShapeBounds.Bottom );
					modifyType = ModifyType.Scale;
				}
				else
				{
					Rectangle inter = Rectangle.Intersect( oldExpandoBounds, adapterShapeBounds );
					// Rectangle.Intersect yields an empty rectangle when there is no overlap. Any
					// non-zero side therefore means the neighbour already overlapped the shape's
					// old bounds, and it is left alone.
					if ( inter.Width > 0 || inter.Height > 0 )
					{//the shapes cannot intersect
						continue;
					}
					
					inter = Rectangle.Intersect( r2, adapterShapeBounds );
					bool bIntersect = inter.Width > 0 || inter.Height > 0;

					// A neighbour that reaches right of r2.Left and below r2.Top moves down. One
					// lying fully right of r2 and within its vertical span moves right instead.
					// Non-overlapping neighbours are shifted but never raise the shift amount.
					if ( (adapterShapeBounds.Right > r2.Left && adapterShapeBounds.Bottom > r2.Top ))
						modifyType = ModifyType.cyMove; 
					if ( (adapterShapeBounds.Left > r2.Right && adapterShapeBounds.Bottom <= r2.Bottom && adapterShapeBounds.Top >= r2.Top) )
						modifyType = ModifyType.cxMove;

					// A neighbour overlapping r2 is reclassified from its top-left corner against
					// the old centre. A left edge not right of the centre means move down, and a
					// top not below the centre means move right. Both can apply; if neither does,
					// the type is Move.
					if ( bIntersect )
					{
						modifyType = ModifyType.None;
						if ( !(adapterShapeBounds.Location.X > center.X) ) modifyType |= ModifyType.cyMove;
						if ( !(adapterShapeBounds.Location.Y > center.Y) ) modifyType |= ModifyType.cxMove;
						modifyType |= ( (int) modifyType == 0 ? ModifyType.Move : modifyType );
					}
					// Overlapping movers set the shared shift to the largest overlap. For example,
					// r2.Right 130 against a neighbour's Left 110 asks for 20.
					if ( bIntersect && ((modifyType & ModifyType.cxMove) > 0) )
						nMaxDiffX = Math.Max( nMaxDiffX , r2.Right - adapterShapeBounds.Left );
					if ( bIntersect && ((modifyType & ModifyType.cyMove) > 0) )
						nMaxDiffY = Math.Max( nMaxDiffY , r2.Bottom - adapterShapeBounds.Top );
				}
				modifyTypes[i] = modifyType;
			}

			// Clamp so a negative or untouched maximum never shifts or shrinks anything.
			nMaxDiffX = Math.Max( 0, nMaxDiffX );
			nMaxDiffY = Math.Max( 0, nMaxDiffY );

			ArrayList resizedAdapters = new ArrayList();
			ArrayList modifyAdapters = new ArrayList();

			Rectangle diaBounds = this.editor.DiagramAdapter.Bounds;

			for( i = 0 ; i < adapterCount ; ++ i )
			{
				ModifyType modifyType = modifyTypes[i];
				if ( modifyType == ModifyType.None )
					continue;

				IDeDa da = this.adapters[i] as IDeDa;
				
				Rectangle adapterBounds = da.Bounds;
				// Entries with cxMove or cyMove bits get the shared offset and are queued so
				// DefaultMovingRule.ApplyMove moves them together. All other entries get the shift
				// added to width or height according to their cxScale and cyScale bits, and are
				// resized at once.
				if ( (modifyType & ( ModifyType.cxMove | ModifyType.cyMove )) > 0 )
				{
					if ( ( modifyType & ModifyType.cxMove) > 0 )
						adapterBounds.Offset( nMaxDiffX , 0 );
					if ( ( modifyType & ModifyType.cyMove) > 0 )
						adapterBounds.Offset( 0 , nMaxDiffY );
					resizedAdapters.Add( da );
					modifyAdapters.Add( adapterBounds );
				}
				else
				{
					if ( ( modifyType & ModifyType.cxScale ) > 0 )
						adapterBounds.Width += nMaxDiffX;
					if ( ( modifyType & ModifyType.cyScale ) > 0 )
						adapterBounds.Height += nMaxDiffY;
					da.Bounds = adapterBounds;
				}
				// The diagram grows to cover the new bounds plus 10. For example, a neighbour now
				// ending at 520 in a diagram ending at 500 widens the diagram by 30.
				if ( !diaBounds.Contains(adapterBounds ))
				{
					if ( diaBounds.Right < adapterBounds.Right )
						diaBounds.Width += adapterBounds.Right - diaBounds.Right + 10;
					if ( diaBounds.Bottom < adapterBounds.Bottom )
						diaBounds.Height += adapterBounds.Bottom - diaBounds.Bottom + 10;
				}
			}

			this.editor.DiagramAdapter.Bounds = diaBounds;
			DefaultMovingRule.ApplyMove(resizedAdapters,modifyAdapters);
			this.editor.IsDirty = true;
		}

		/// <summary>
		/// This method provides the Collapse action for the 
		/// shape
		/// </summary>
		protected virtual void DoCollapse( )
		{
			this.expandoShape.IsExpanded = false;
			Rectangle r2 = this.expandoShape.Bounds;
			Size deltaSize =  r2.Size - this.oldExpandoBounds.Size;
			Point center = new Point( this.oldExpandoBounds.X + this.oldExpandoBounds.Width / 2, 
				this.oldExpandoBounds.Y + this.oldExpandoBounds.Height / 2 );
			r2.Height += nPadding;
			r2.Width += nPadding;

			int i;
			int adapterCount = this.adapters.Length;
			ModifyType[] modifyTypes = new ModifyType[adapterCount];
			Array.Clear( modifyTypes , 0 , adapterCount );

			// The collapse pass uses Min starting from int.MaxValue. For a container, its Right
			// minus r2.Right is the room freed, for example 200 - 120 = 80.
			int nMaxDiffX = int.MaxValue;
			int nMaxDiffY = int.MaxValue;

			for ( i = 0 ; i < adapterCount ; ++i )
			{
				IDeDa da = this.adapters[i] as IDeDa;
				if ( !DefaultMovingRule.IsValidMoveChild( da ) )
					continue;

				if ( da == this.expandoShape )
					continue;

				Rectangle adapterShapeBounds = da.Bounds;
				Point adapterShapeCenter = new Point(adapterShapeBounds.X + adapterShapeBounds.Width / 2, 
					adapterShapeBounds.Y + adapterShapeBounds.Height / 2);
				/* Store */
				ModifyType modifyType = ModifyType.None;
				if ( adapterShapeBounds.Contains( oldExpandoBounds ) )
				{
					nMaxDiffX = Math.Min( nMaxDiffX , adapterShapeBounds.Right - r2.Right );
					nMaxDiffY = Math.Min( nMaxDiffY , adapterShapeBounds.Bottom - r2.Bottom );
					modifyType = ModifyType.Scale;
				}
				else
				{
					Rectangle inter = Rectangle.Intersect( oldExpandoBounds, adapterShapeBounds );
					if ( inter.Width > 0 || inter.Height > 0 )
					{//the shapes cannot intersect
						continue;
					}
					
					inter = Rectangle.Intersect( r2, adapterShapeBounds );
					bool bIntersect = inter.Width > 0 || inter.Height > 0;

					// The collapse pass has its own tests for non-overlapping neighbours. A shape
					// that starts left of r2 or ends before its right, and starts below its top,
					// moves down. One that starts above r2 or ends above its bottom, and starts
					// right of its left, moves right.
					if ( (adapterShapeBounds.Left < r2.Left || (adapterShapeBounds.Right < r2.Right)) 
						&& adapterShapeBounds.Top > r2.Top )
						modifyType = ModifyType.cyMove; 
					if ( ( adapterShapeBounds.Top < r2.Top || (adapterShapeBounds.Bottom < r2.Bottom) ) 
						&& adapterShapeBounds.Left > r2.Left )
						modifyType = ModifyType.cxMove;

					if ( bIntersect )
					{
						modifyType = ModifyType.None;
						if ( !(adapterShapeBounds.Location.X > center.X) ) modifyType |= ModifyType.cyMove;
						if ( !(adapterShapeBounds.Location.Y > center.Y) ) modifyType |= ModifyType.cxMove;
						modifyType = ( (int) modifyType == 0 ? ModifyType.Move : modifyType );
					}
					if ( bIntersect && ((modifyType & ModifyType.cxMove) > 0) )
						nMaxDiffX = Math.Max( nMaxDiffX , r2.Right - adapterShapeBounds.Left );
					if ( bIntersect && ((modifyType & ModifyType.cyMove) > 0) )
						nMaxDiffY = Math.Max( nMaxDiffY , r2.Bottom - adapterShapeBounds.Top );
				}
				modifyTypes[i] = modifyType;
			}
			nMaxDiffX = Math.Max( 0, nMaxDiffX );
			nMaxDiffY = Math.Max( 0, nMaxDiffY );

			this.editor.IsDirty = true;
		}

		/// <summary>
		/// Flips only the expanded flag, without the neighbour pass or a snapshot.
		/// </summary>
		protected void DoExpandX()
		{
			this.expandoShape.IsExpanded = true;
		}

		protected void DoCollapseX( )
		{
			this.expandoShape.IsExpanded = false;
		}
	 
		/// <summary>
		/// This method un executes the transaction, i.e., restores the old state of the 
		/// related adapters.
		/// </summary>
		protected virtual void UnDo()
		{
			// Puts back the expanded state from before Execute, then restores each saved bound on
			// the adapter its object has now (a collapse purges the adapters of the children).
			this.expandoShape.IsExpanded = !this.bExpand;

			// Indexes adapters and oldBounds together, so SaveOldState must already have run
			// through Execute.
			int i = 0;
			int adapterCount = this.adapters.Length;
			for ( i = 0 ; i < adapterCount ; ++i )
			{
				IDrawingAdapter adapter = this.editor.GetDrawingAdapter( this.adapters[i].Target ) ?? this.adapters[i];
				if ( !DefaultMovingRule.IsValidMoveChild(adapter as IDeDa) )
					continue;

				adapter.Bounds = this.oldBounds[i];
			}

			// Diagram bounds are restored after the children, back to the size saved before any
			// growth.
			this.editor.DiagramAdapter.Bounds = this.oldDiagramBounds;
			this.editor.IsDirty = true;
		}

		/// <summary>
		/// This method invokes the method that expands/collapses according to the state
		/// of the bool variable.
		/// </summary>
		/// <returns>True if the operation is successful, else false .</returns>
		public override bool Execute()
		{ 
			using ( DiagramFreezer freezer = new DiagramFreezer( this.editor ) )
			{
				try
				{
					this.SaveOldState();
					if ( this.bExpand )
						this.DoExpand();
					else this.DoCollapse();
				}
				catch( Exception )
				{
					// Any exception makes Execute return false without reaching base.Execute.
					// Changes already made stay in place.
					return false;
				}
			}
			return base.Execute ();
		}

	 
		/// <summary>
		/// Undoes the operation performed .
		/// </summary>
		/// <returns>True if the operation is successful, else false.</returns>
		public override bool Unexecute()
		{
			using ( DiagramFreezer freezer = new DiagramFreezer( this.editor ) )
			{
				try
				{
					this.UnDo();
				}
				catch( Exception )
				{
					return false;
				}
			}
			return base.Unexecute();
		}
	}
}
