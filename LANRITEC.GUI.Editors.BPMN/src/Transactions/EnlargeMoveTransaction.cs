/*
 * Transaction that recomputes the bounds of moved shapes, their children and their BPMN parents
 * after a move. At construction it snapshots the bounds of each moved shape and its children into
 * modifiedAdaptersBounds. CalculateNewBounds later pairs those snapshots with current bounds,
 * docks top-anchored shapes, clamps shapes into their parent's anchor area, enforces minimum sizes
 * under forced layout, moves the contents of grouping and subprocess shapes, and passes each shape
 * to CalculateBoundsForChild. IsDirty decides whether the wrapped move command did more than a
 * plain offset.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using LANRITEC.Core.Runtime.Command;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;

using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.GUI.Editors.BPMN.Rules;

#endregion Using

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
public class EnlargeMoveTransaction: EnlargeAndAdjustBase
    {
        /// <summary>
        /// The shapes that were moved; SortOnY is given this array before the bounds are
        /// snapshotted.
        /// </summary>
        private Adapters.IDeDa[] topMovingAdapters= null;
        /// <summary>
        /// Set in CalculateNewBounds when no forced layout is requested and CheckSameParent holds
        /// for the moved shapes; it enables docking and removes the moved shapes from
        /// ConsiderOffsetShape.
        /// </summary>
        private bool skipTopAdapters = false;
        /// <summary>
        /// Holds the shape most recently passed to CalculateBoundsForChild.
        /// </summary>
        private Adapters.IDeDa currentAdapter = null;

        private bool forceLayout = false;
        private bool isNudge = false;
        /// <summary>
        /// Move delta, set only by the Size constructor; with the other constructors it stays
        /// (0,0), so snapshots are compared with the new bounds directly.
        /// </summary>
        private Point moveOffset;

        public EnlargeMoveTransaction(DiagramEditor editor, Adapters.IDeDa[] topMovingAdapters,
            Size offset, CommandBase wrrapped)
            : this(editor, topMovingAdapters, false, wrrapped)
        {
            this.moveOffset = new Point(offset.Width, offset.Height);
        }
        public EnlargeMoveTransaction(DiagramEditor editor, Adapters.IDeDa[] topMovingAdapters, 
            CommandBase wrrapped)
            : this(editor, topMovingAdapters, wrrapped, false)
        {}
        /// <summary>
        /// isNudge reaches GetClosestDockLocation as ignoreGrid, so a nudged shape keeps its exact
        /// docked Y instead of a grid-snapped one.
        /// </summary>
        public EnlargeMoveTransaction(DiagramEditor editor, Adapters.IDeDa[] topMovingAdapters,
            CommandBase wrrapped, bool isNudge)
            : this(editor, topMovingAdapters, false, wrrapped)
        {
            this.isNudge = isNudge;
        }

        /// <summary>
        /// The snapshot taken here becomes the old bounds that CalculateNewBounds and IsDirty
        /// compare against.
        /// </summary>
        public EnlargeMoveTransaction(DiagramEditor editor, Adapters.IDeDa[] topMovingAdapters,
            bool forceLayout, CommandBase wrrapped)
            : base(editor)
        {
            wrappedCommand = wrrapped;
            this.topMovingAdapters= topMovingAdapters;
            this.forceLayout = forceLayout;

            InitializeModifiedAdapters();
        }

        private void InitializeModifiedAdapters()
        {
            modifiedAdapters= new List<IDrawingAdapter>();
            modifiedAdaptersBounds= new Dictionary<IDrawingAdapter, Rectangle>();

            SortOnY(topMovingAdapters, false);

            // The moved shapes are recorded first and their children afterwards, and a child
            // already in the list is not added again.
            foreach (Adapters.IDeDa adapter in topMovingAdapters)
            {
                if(!ConsiderShape(adapter))
                    continue;

                modifiedAdapters.Add(adapter);
                modifiedAdaptersBounds[adapter]= adapter.Bounds;
            }

            foreach (Adapters.IDeDa adapter in topMovingAdapters)
            {
                ArrayList children= BPDUtil.GetChildrenAdapters(adapter);
                foreach (object o in children)
                {
                    if(!ConsiderShape(adapter))
                        continue;

                    Adapters.IDeDa child= o as Adapters.IDeDa;

                    if(!ConsiderShape(child))
                        continue;
                    
                    if(modifiedAdapters.Contains(child))
                        continue;

                    modifiedAdapters.Add(child);
                    modifiedAdaptersBounds[child]= child.Bounds;
                }
            }
        }

        protected override void CalculateNewBounds()
        {
            // Runs only once: any later call returns because targetAdapters already exists.
            if(targetAdapters != null)
                return;

            if(this.editor == null)
                return;

            targetAdapters= new List<IDrawingAdapter>();
            hashOldBounds= new Dictionary<IDrawingAdapter, Rectangle>();
            hashNewBounds= new Dictionary<IDrawingAdapter, Rectangle>();

            // check if we can simply move the shape(s)
            skipTopAdapters = !forceLayout && CheckSameParent(topMovingAdapters);
            // For each target, old bounds come from the construction snapshot and new bounds from
            // the current Bounds; a child already listed is skipped.
            foreach (Adapters.IDeDa adapter in topMovingAdapters)
            {
                if(!ConsiderShape(adapter))
                    continue;

                targetAdapters.Add(adapter);
                hashOldBounds[adapter]= modifiedAdaptersBounds[adapter];
                hashNewBounds[adapter]= adapter.Bounds;

                ArrayList children= BPDUtil.GetChildrenAdapters(adapter);
                foreach (object o in children)
                {
                    Adapters.IDeDa child= o as Adapters.IDeDa;

                    if(!ConsiderShape(child) || targetAdapters.Contains(child))
                        continue;

                    targetAdapters.Add(child);
                    hashOldBounds[child]= modifiedAdaptersBounds[child];
                    hashNewBounds[child]= child.Bounds;
                }
            }

            // Each considered shape with a BPMN parent is processed in this order: docking,
            // clamping to the anchor area, the shift-up check, the forced minimum size, and then
            // offsetting its contents.
            foreach (IDrawingAdapter adapter in modifiedAdapters)
            {
                Adapters.IDeDa deda= (Adapters.IDeDa)adapter;

                if(!ConsiderShape(deda))
                    continue;

                Rectangle r, r2;
                r= r2= hashNewBounds[adapter];

                Adapters.IDeDa p= BPDUtil.GetBPDParentAdapter(deda) as Adapters.IDeDa;

                if(p != null)
                {
                    Point boundTopLeft= GetAnchorTopLeft(p as IAnchorParent);
                    Point boundBottomRight= GetAnchorBottomRight(p as IAnchorParent);
                    if (skipTopAdapters && deda is IAnchorShape &&
                            ((deda as IAnchorShape).Anchor & AnchorPosition.Top) == AnchorPosition.Top)
                    {
                        r.Location = GetClosestDockLocation(p as IAnchorParent, r.Location, deda, this.isNudge);
                    }
                    // Only the top-left corner is clamped; e.g. an anchor area starting at (20,30)
                    // and r at (10,50) gives r at (20,50).
                    if(r.X < boundTopLeft.X)
                        r.X = boundTopLeft.X;
                    if(r.Y < boundTopLeft.Y)
                        r.Y= boundTopLeft.Y;

                    // The snapshot is moved back by moveOffset.Y and compared with r.Y; e.g.
                    // snapshot Y 100, moveOffset.Y 40 and r.Y 60 give an offset of 0, so no
                    // shift-up is considered.
                    Rectangle oldRect= modifiedAdaptersBounds[deda];
                    oldRect.Offset(0, -this.moveOffset.Y);
                    int offset = oldRect.Y - r.Y;
                    if (skipTopAdapters && Array.IndexOf<Adapters.IDeDa>(this.topMovingAdapters, deda) >= 0 && offset != 0)
                    {
                        if (ShouldShiftUp(p, deda, r))
                            ShiftUp(p, deda, oldRect);
                    }
                    // Under forced layout r grows to at least MinSize, and a grouping shape is
                    // pinned to the anchor area's left edge and widened to fill it; e.g. an area
                    // spanning X 20 to 420 and a 300-wide group give X 20 and width 400.
                    if(this.forceLayout)
                    {
                        Size size= deda.MinSize;
                        r.Size= new Size(Math.Max(size.Width, r.Width), Math.Max(size.Height, r.Height));

                        if (deda is GroupingDeDa)
                        {
                            r.X= boundTopLeft.X;
                            r.Width = Math.Max(r.Width, boundBottomRight.X - boundTopLeft.X);
                        }
                    }

                    // This is the net shift from the current bounds to the adjusted ones; only a
                    // non-zero shift moves the contents of grouping and subprocess shapes, and a
                    // change of size alone moves nothing.
                    Point offsetPoint= new Point(r.X - r2.X, r.Y - r2.Y);

                    if(!offsetPoint.IsEmpty)
                    {
                        if(deda is GroupingDeDa)
                            OffsetGroupping(deda as GroupingDeDa, offsetPoint);

                        if(deda is SubProcessDeDa)
                            OffsetSubprocess(deda as SubProcessDeDa, offsetPoint);
                    }

                    hashNewBounds[deda]= r;
                }

                // Every considered shape is passed on here; a shape with no BPMN parent keeps its
                // current bounds in hashNewBounds.
                currentAdapter= deda;
                CalculateBoundsForChild(deda, GetShapeBounds(deda));
            }
        }

        /// <summary>
        /// Returns a dock point at the left edge of the parent's anchor area. Each other direct
        /// grouping child whose span from Top to Bottom plus padding contains point.Y proposes its
        /// bottom plus padding if the point lies past its vertical middle, or its top otherwise,
        /// and the largest proposal wins. E.g. Top 100, Height 80, padding 10 and point.Y 150: 50
        /// is more than 40, so Y is 190. With no such child, Y is the greater of the anchor top and
        /// point.Y.
        /// </summary>
        public Point GetClosestDockLocation(IAnchorParent parent, Point point,
                Adapters.IDeDa skipAdapter, bool ignoreGrid)
        {
            Adapters.IDeDa parentObj = parent as Adapters.IDeDa;
            if (parent == null || parentObj == null)
                return point;
            int padding = parent.InteriorPadding;

            Point topLeft= GetAnchorTopLeft(parent);

            DrawingAdapterEnumerator enumerator =
                new DrawingAdapterEnumerator(parentObj, new DirectChildrenEnumerator(parentObj.Target));

            int nextY = -1;
            Adapters.IDeDa child;
            while (enumerator.MoveNext())
            {
                child = enumerator.Current as GroupingDeDa;
                if (child == null || child == skipAdapter)
                    continue;

                Rectangle childShape = GetShapeBounds(child);
                if (childShape.Top <= point.Y && childShape.Bottom + padding > point.Y)
                {
                    nextY = Math.Max(nextY, childShape.Height / 2 < point.Y - childShape.Top ? childShape.Bottom + padding : childShape.Top);
                }
            }
            if (nextY < 0) nextY = Math.Max(topLeft.Y, point.Y);
            Point nextPosition = new Point(topLeft.X, nextY);
            //adjust Y to docking grid
            topLeft = this.editor.DiagramControl.CanvasPointToGridPoint(nextPosition);
            int lowbound = nextPosition.Y <= topLeft.Y ? 0 : 1;
            if (lowbound != 0) topLeft = this.editor.DiagramControl.GetNextGridPoint(nextPosition, 0, lowbound);
            
            topLeft.Y = ignoreGrid ? nextY : topLeft.Y;
            return topLeft;
        }

        public override bool ConsiderOffsetShape(Adapters.IDeDa deda)
        {
            // While docking is active the moved shapes are excluded from offset handling;
            // otherwise the base class decides.
            return (!this.skipTopAdapters || Array.IndexOf<Adapters.IDeDa>(this.topMovingAdapters, deda) < 0) && base.ConsiderOffsetShape(deda);
        }

        protected override bool IsDirty
        {
            // The transaction counts as dirty unless the wrapped command is a MoveCommandMacro
            // holding no command or a single Move GUI command; in that case it is dirty only if a
            // moved shape lacks bounds or its new bounds plus moveOffset differ from the snapshot.
            get
            {
                // check if the target command is dirty
                if (this.wrappedCommand as MoveCommandMacro == null ||
                    (this.wrappedCommand as MoveCommandMacro).Count > 1)
                    return true;

                if ((this.wrappedCommand as MoveCommandMacro).Count == 1)
                {
                    EditorControlGuiCommand command =
                        (this.wrappedCommand as MoveCommandMacro).GetAt(0) as EditorControlGuiCommand;

                    if (command == null || command.GuiCmdType != GuiCommandType.Move)
                        return true;
                }

                int count= topMovingAdapters.Length;
                bool isDirty= false;
                for(int i= 0; i < count && !isDirty; i++)
                {
                    if(!modifiedAdaptersBounds.ContainsKey(topMovingAdapters[i]) ||
                        !hashNewBounds.ContainsKey(topMovingAdapters[i]))
                        isDirty= true;
                    else
                    {
                        // E.g. new bounds at (10,40) plus a moveOffset of (40,40) give (50,80); if
                        // the snapshot is also at (50,80) with the same size, the shape is not
                        // dirty.
                        Rectangle newRect= hashNewBounds[topMovingAdapters[i]];
                        newRect.Offset(this.moveOffset);
                        isDirty= newRect != modifiedAdaptersBounds[topMovingAdapters[i]];
                    }
                }
                return isDirty;
            }
        }
    }
}
