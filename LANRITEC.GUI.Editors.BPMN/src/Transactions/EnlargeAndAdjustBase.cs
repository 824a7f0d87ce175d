/*
 * Grows containers and moves sibling shapes in a diagram so that an enlarged or moved shape fits
 * inside its parents. Subclasses compute the proposed layout in CalculateNewBounds, using
 * CalculateBoundsForChild, ShiftUp and the offset helpers. Every proposal goes through
 * AddToTargetAdapters into targetAdapters and hashNewBounds, and GetShapeBounds reads those
 * pending bounds back, so later steps build on earlier ones within one calculation. None of the
 * helpers write live bounds. Execute runs an optional wrapped command, then the calculation, then
 * SaveState and ApplyCommand write the new bounds. Unexecute puts the saved bounds back and undoes
 * the wrapped command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Layout;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
    public abstract class EnlargeAndAdjustBase : CommandBase
    {
        /// <summary>
        /// ApplyCommand writes these adapters' bounds, taken from modifiedAdaptersBounds, before
        /// the target bounds. Adapters without an entry in the dictionary are skipped. Nothing in
        /// this class fills either collection.
        /// </summary>
        protected List<IDrawingAdapter> modifiedAdapters = null;
        protected Dictionary<IDrawingAdapter, Rectangle> modifiedAdaptersBounds = null;
        /// <summary>
        /// Ordered, duplicate-free list of every shape whose bounds this command changes.
        /// EnlageAnchoredChildren also uses membership here to tell whether a parent was resized.
        /// It and the two bound dictionaries are dereferenced without null checks, so they must be
        /// assigned before any calculation helper runs.
        /// </summary>
        protected List<IDrawingAdapter> targetAdapters = null;
        /// <summary>
        /// Filled with live bounds by SaveState right before the new bounds are applied.
        /// RestoreState reads it, so the old bounds passed to AddToTargetAdapters are replaced at
        /// execute time.
        /// </summary>
        protected Dictionary<IDrawingAdapter, Rectangle> hashOldBounds = null;
        /// <summary>
        /// Pending bounds per shape. GetShapeBounds, GetAnchorTopLeft and GetAnchorBottomRight
        /// prefer these over live bounds, so they see moves already proposed in this command.
        /// </summary>
        protected Dictionary<IDrawingAdapter, Rectangle> hashNewBounds = null;
        /// <summary>
        /// Optional command that Execute runs before the calculation and Unexecute undoes after the
        /// bounds are restored.
        /// </summary>
        protected CommandBase wrappedCommand = null;
        protected DiagramEditor editor = null;

        protected EnlargeAndAdjustBase(DiagramEditor editor) : base("enlarge and adjust base")
        {
            this.editor = editor;
        }

        /// <summary>
        /// Runs only after the wrapped command succeeded, so it sees that command's effects. It
        /// must record every change through AddToTargetAdapters.
        /// </summary>
        protected abstract void CalculateNewBounds();

        /// <summary>
        /// Walks up the ancestors starting at the child's parent. At each anchor-parent level it
        /// pushes overlapping or following siblings out of the child's padded area. If the enlarged
        /// content no longer fits, it grows that ancestor. It then repeats with the grown ancestor
        /// as the new child. The loop ends when content fits, when a parent is not an
        /// IAnchorParent, or after a DiagramDeDa.
        /// </summary>
        protected virtual void CalculateBoundsForChild(IDrawingAdapter childAdapter, Rectangle childBounds)
        {
            BaseDeDa drawingAdapter = BPDUtil.GetBPDParentAdapter(childAdapter) as BaseDeDa;

            while (drawingAdapter != null)
            {
                // Evaluated per level, because childAdapter becomes the previous ancestor on each
                // pass.
                bool shouldDockChild = RulesUtil.CanDock(childAdapter);
                IAnchorParent anchorParent = drawingAdapter as IAnchorParent;
                if (anchorParent == null)
                {
                    break;
                }

                int interiorPadding = anchorParent.InteriorPadding;
                Rectangle fwRect = drawingAdapter.Bounds;
                Rectangle newRect = GetShapeBounds(drawingAdapter);
                Rectangle childRect = childBounds;

                // Example: a child at (100,100) sized 50x40 with padding 10 becomes 60x50, so its
                // corner is (160,150) before grid snapping.
                childRect.Height += interiorPadding;
                childRect.Width += interiorPadding;

                childRect = RulesUtil.GetRectangle(childRect.Location, RulesUtil.GetFWGridPoint(editor.DiagramControl, new Point(childRect.Right, childRect.Bottom)));

                Dictionary<IDeDa, ModifyType> shapesToOffset = new Dictionary<IDeDa, ModifyType>();
                // Fills shapesToOffset with the siblings to move and returns the largest overlap
                // depth per axis. The offset is zero when nothing overlaps.
                Point offset = GetOffset(drawingAdapter, childAdapter, childRect, shouldDockChild, shapesToOffset);

                // Starts at the unpadded child corner. Padding is added later, once, to the final
                // maximum.
                Point maxAnchoredChild = new Point(childBounds.Right, childBounds.Bottom);

                foreach (KeyValuePair<IDeDa, ModifyType> kvp in shapesToOffset)
                {
                    IDeDa shape = kvp.Key;
                    ModifyType modifyType = kvp.Value;

                    Rectangle rect = GetShapeBounds(shape);

                    // Each axis is applied only when its flag is set. A cxMove-only sibling keeps
                    // its Y, and a cyMove-only sibling keeps its X.
                    Point offsetPoint = new Point(((modifyType & ModifyType.cxMove) > 0 ? offset.X : 0), ((modifyType & ModifyType.cyMove) > 0 ? offset.Y : 0));

                    // Anchored siblings are moved and then stretched back to the parent's anchor
                    // edges. Other siblings just move, with the location snapped to the grid.
                    Rectangle movedRect = (shape is IAnchorShape) ? OffsetAnchorShape(anchorParent, shape as IAnchorShape, offsetPoint) : OffsetLocation(rect, offsetPoint);

                    AddToTargetAdapters(shape, rect, movedRect);

                    maxAnchoredChild.X = Math.Max(maxAnchoredChild.X, movedRect.Right);
                    maxAnchoredChild.Y = Math.Max(maxAnchoredChild.Y, movedRect.Bottom);

                    if (shape is SubProcessDeDa)
                        OffsetSubprocess(shape as SubProcessDeDa, offsetPoint);

                    if (shape is GroupingDeDa)
                        OffsetGroupping(shape as GroupingDeDa, offsetPoint);
                }

                Point anchorBottomRight = GetAnchorBottomRight(anchorParent);

                // Example: if the anchor corner is (200,200) and the farthest moved content ends
                // at (160,150), nothing here or above needs to grow, so the walk stops.
                if (anchorBottomRight.X >= maxAnchoredChild.X && anchorBottomRight.Y >= maxAnchoredChild.Y)
                    break; // The child fits the parent

                anchorBottomRight.X = Math.Max(anchorBottomRight.X, maxAnchoredChild.X);
                anchorBottomRight.Y = Math.Max(anchorBottomRight.Y, maxAnchoredChild.Y);

                // Padding is added after taking the maximum, so the grown parent keeps a gap below
                // and right of its farthest content.
                anchorBottomRight.Offset(interiorPadding, interiorPadding);

                anchorBottomRight = RulesUtil.GetFWGridPoint(editor.DiagramControl, anchorBottomRight);

                newRect = RulesUtil.GetRectangle(newRect.Location, anchorBottomRight);

                AddToTargetAdapters(drawingAdapter, fwRect, newRect);

                // Right-anchored children are stretched only when the right edge grew. This runs
                // after the parent was recorded, so their new width follows the parent's pending
                // anchor area.
                if (newRect.Right > fwRect.Right)
                    EnlageAnchoredChildren(anchorParent);

                childAdapter = drawingAdapter;
                childBounds = newRect;
                // A DiagramDeDa is the last level handled. Its parent is never looked up.
                drawingAdapter = (drawingAdapter is DiagramDeDa) ? null : BPDUtil.GetBPDParentAdapter(drawingAdapter) as BaseDeDa;
            }
        }

        #region SortShapes

        /// <summary>
        /// Orders shapes by ascending top edge, read from live Bounds and not from pending bounds.
        /// </summary>
        class CompareOnY : IComparer<IDeDa>
        {
            public int Compare(IDeDa x, IDeDa y)
            {
                return x.Bounds.Y - y.Bounds.Y;
            }
        }

        /// <summary>
        /// Sorts the array in place by top edge when forced or when CheckSameParent holds. The
        /// return value reports whether a sort happened.
        /// </summary>
        protected virtual bool SortOnY(IDeDa[] adapters, bool force)
        {
            force =  force || CheckSameParent(adapters);

            if (force)
            {
                Array.Sort(adapters, new CompareOnY());
            }

            return force;
        }

        protected static bool CheckSameParent(IDeDa[] adapters)
        {
            return CheckSameParent(adapters, null);
        }

        /// <summary>
        /// Returns true for an empty array. Otherwise the first element must be an instance of
        /// filterType, which defaults to object. Every later element must share the first element's
        /// parent and be a GroupingDeDa. The loop stops at the first failure.
        /// </summary>
        protected static bool CheckSameParent(IDeDa[] adapters, Type filterType)
        {
            filterType = filterType ?? typeof(object);

            int i;
            int nAdapters = adapters.Length;
            IDrawingAdapter curParent = nAdapters > 0 ? BPDUtil.GetBPDParentAdapter(adapters[0]) : null;
            bool retVal = nAdapters > 0 ? filterType.IsInstanceOfType(adapters[0]) : true;

            for(i = 1; i < nAdapters && retVal; i++)
            {
                retVal = curParent == BPDUtil.GetBPDParentAdapter(adapters[i]) && adapters[i] is GroupingDeDa;
            }

            return retVal;
        }

        #endregion

        #region ShiftUpLogic

        /// <summary>
        /// Applies only to a shape docked on both left and right inside an anchor parent. It
        /// returns true as soon as newBounds intersects the pending bounds of any other considered
        /// direct child of the parent.
        /// </summary>
        protected virtual bool ShouldShiftUp(IDeDa parentAdapter, IDeDa adapter, Rectangle newBounds)
        {
            IAnchorParent anchorParent = parentAdapter as IAnchorParent;
            IAnchorShape anchorShape = adapter as IAnchorShape;

            if (!CheckIsDocked(anchorParent, anchorShape))
                return false;

            // Found a block overlapping.
            Rectangle intersectRect = newBounds;

            DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator(parentAdapter, new DirectChildrenEnumerator(parentAdapter.Target));
            bool shouldShiftUp = false;

            while (enumerator.MoveNext() && !shouldShiftUp)
            {
                IDeDa child = enumerator.Current as IDeDa;

                if (!ConsiderOffsetShape(child) || child == adapter)
                    continue;

                Rectangle childBounds = GetShapeBounds(child);
                shouldShiftUp = intersectRect.IntersectsWith(childBounds);
            }

            return shouldShiftUp;
        }

        /// <summary>
        /// Closes the vertical gap left by a docked shape. Every considered sibling whose top lies
        /// below the shape's old bottom moves up by the old height plus padding, grid-snapped.
        /// Nested contents of groupings and expanded subprocesses move along with it. The method
        /// returns false, changing nothing, when the shape is not docked.
        /// </summary>
        protected virtual bool ShiftUp(IDeDa parentAdapter, IDeDa adapter, Rectangle oldBounds)
        {
            IAnchorParent anchorParent = parentAdapter as IAnchorParent;
            IAnchorShape anchorShape = adapter as IAnchorShape;

            if (!CheckIsDocked(anchorParent, anchorShape))
                return false;

            int interiorPadding = anchorParent.InteriorPadding;
            Rectangle bottomOverlapArea = oldBounds;
            bottomOverlapArea = RulesUtil.GetRectangle(bottomOverlapArea.Location, RulesUtil.GetFWGridPoint(editor.DiagramControl, new Point(bottomOverlapArea.Right, bottomOverlapArea.Bottom + interiorPadding)));

            // Example: old bounds at y=100 with height 40 and padding 10 give a bottom of 150,
            // snapped to the grid, so siblings move up by about 50.
            Point shiftOffset = new Point(0, -bottomOverlapArea.Height);

            DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator(parentAdapter, new DirectChildrenEnumerator(parentAdapter.Target));

            while (enumerator.MoveNext())
            {
                IDeDa child = enumerator.Current as IDeDa;

                if (!ConsiderShape(child) || child == adapter)
                    continue;
                Rectangle oldChildBounds;
                Rectangle childBounds = oldChildBounds = GetShapeBounds(child);

                // Siblings starting at or above the old bottom edge stay in place.
                if (childBounds.Top <= oldBounds.Bottom)
                    continue;

                childBounds = OffsetLocation(oldChildBounds, shiftOffset);

                AddToTargetAdapters(child, oldChildBounds, childBounds);

                if (child is GroupingDeDa)
                    OffsetGroupping(child as GroupingDeDa, shiftOffset);

                if (child is SubProcessDeDa)
                    OffsetSubprocess(child as SubProcessDeDa, shiftOffset);
            }

            return true;
        }

        #endregion

        #region AnchoredChildren

        /// <summary>
        /// Docked means both the Left and Right anchor flags are set, not just one of them.
        /// </summary>
        private static bool CheckIsDocked(IAnchorParent anchorParent, IAnchorShape anchorShape)
        {
            if (anchorParent == null || anchorShape == null)
                return false;

            return ((anchorShape.Anchor & AnchorPosition.LeftRight) == AnchorPosition.LeftRight);
        }

        /// <summary>
        /// A null shape yields Rectangle.Empty rather than throwing.
        /// </summary>
        protected Rectangle GetShapeBounds(IDrawingAdapter shape)
        {
            if (shape == null)
                return Rectangle.Empty;

            return (hashNewBounds.ContainsKey(shape)) ? hashNewBounds[shape] : shape.Bounds;
        }

        /// <summary>
        /// Without pending bounds, the parent's live anchor area is used. Otherwise the area is
        /// recomputed from the pending rectangle. A non-IDeDa anchor yields Point.Empty.
        /// </summary>
        protected Point GetAnchorTopLeft(IAnchorParent anchor)
        {
            if (anchor == null || !(anchor is IDeDa))
                return Point.Empty;

            return (!hashNewBounds.ContainsKey(anchor as IDeDa)) ?
                anchor.AnchorTopLeft : RulesUtil.GetAnchorBounds(anchor, hashNewBounds[anchor as IDeDa]).Location;
        }

        protected Point GetAnchorBottomRight(IAnchorParent anchor)
        {
            if (anchor == null || !(anchor is IDeDa))
                return Point.Empty;

            if (!hashNewBounds.ContainsKey(anchor as IDeDa))
                return anchor.AnchorBottomRight;

            Rectangle rect = RulesUtil.GetAnchorBounds(anchor, hashNewBounds[anchor as IDeDa]);
            return new Point(rect.Right, rect.Bottom);
        }

        /// <summary>
        /// Offsets the shape's pending bounds. A Left anchor then pins the left edge to the
        /// parent's anchor left. A Right anchor pins the right edge to the anchor right. Vertical
        /// position follows the offset in both cases.
        /// </summary>
        protected virtual Rectangle OffsetAnchorShape(IAnchorParent anchorParent, IAnchorShape anchorShape, Point offset)
        {
            if (anchorParent == null || !(anchorParent is IDeDa) || anchorShape == null || !(anchorShape is IDeDa))
                return Rectangle.Empty;

            Point anchorTopLeft = GetAnchorTopLeft(anchorParent);
            Point anchorBottomRight = GetAnchorBottomRight(anchorParent);

            Rectangle newShapeBounds = GetShapeBounds(anchorShape as IDeDa);

            newShapeBounds.Offset(offset);
            Point point1 = (anchorShape.Anchor & AnchorPosition.Left) == AnchorPosition.Left ? new Point(anchorTopLeft.X, newShapeBounds.Top) : newShapeBounds.Location;
            Point point2 = (anchorShape.Anchor & AnchorPosition.Right) == AnchorPosition.Right ? new Point(anchorBottomRight.X, newShapeBounds.Bottom) : new Point(newShapeBounds.Right, newShapeBounds.Bottom);

            return RulesUtil.GetRectangle(point1, point2);
        }

        /// <summary>
        /// Stretches the anchored children returned by GetAnchoredChildren so their right edges
        /// reach their parent's pending anchor right. Left-anchored children also get their left
        /// edge pinned to the anchor left.
        /// </summary>
        protected virtual void EnlageAnchoredChildren(IAnchorParent anchorParent)
        {
            IDrawingAdapter[] adaptors = anchorParent.GetAnchoredChildren(AnchorPosition.Right, typeof(GroupingDeDa), true);

            foreach (IDrawingAdapter selectedAdapter in adaptors)
            {
                IDrawingAdapter parentAdapter = BPDUtil.GetBPDParentAdapter(selectedAdapter);
                // Only children of a parent already resized in this command are touched. For any
                // other parent, the live anchor area is unchanged.
                if (!targetAdapters.Contains(parentAdapter))
                    continue;

                IAnchorShape anchorShape = selectedAdapter as IAnchorShape;
                Point anchorTopLeft = GetAnchorTopLeft(parentAdapter as IAnchorParent);
                Point anchorBottomRight = GetAnchorBottomRight(parentAdapter as IAnchorParent);
                Rectangle selectedAdapterBounds = GetShapeBounds(selectedAdapter);
                Point point2 = new Point(anchorBottomRight.X, selectedAdapterBounds.Bottom);
                Point point1 = (anchorShape != null && (anchorShape.Anchor & AnchorPosition.Left) == AnchorPosition.Left) ? new Point(anchorTopLeft.X, selectedAdapterBounds.Top) : selectedAdapterBounds.Location;

                Rectangle selectedAdapterNewRect = RulesUtil.GetRectangle(point1, point2);

                AddToTargetAdapters(selectedAdapter, selectedAdapterBounds, selectedAdapterNewRect);
            }
        }

        #endregion

        #region OffsetChilds

        /// <summary>
        /// Collapsed subprocesses keep their children untouched. For expanded ones, each movable
        /// direct child moves by the same offset, and nested subprocesses are handled recursively.
        /// Groupings inside a subprocess are moved but their own contents are not recursed into
        /// here.
        /// </summary>
        protected virtual void OffsetSubprocess(SubProcessDeDa subprocessDeda, Point offset)
        {
            if (subprocessDeda == null || !subprocessDeda.IsExpanded)
                return;

            DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator(subprocessDeda, new DirectChildrenEnumerator(subprocessDeda.Target));

            while (enumerator.MoveNext())
            {
                IDeDa child = enumerator.Current as IDeDa;

                if (!DefaultMovingRule.IsValidMoveChild(child))
                    continue;

                Rectangle oldBounds = GetShapeBounds(child);
                Rectangle newRect = OffsetLocation(oldBounds, offset);

                AddToTargetAdapters(child, oldBounds, newRect);

                if (child is SubProcessDeDa)
                    OffsetSubprocess(child as SubProcessDeDa, offset);
            }
        }

        /// <summary>
        /// Moves every movable direct child of the grouping by the offset. The method recurses into
        /// nested groupings and expanded subprocesses so whole subtrees stay together.
        /// </summary>
        protected virtual void OffsetGroupping(GroupingDeDa gdeda, Point offset)
        {
            if (gdeda == null)
                return;

            DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator(gdeda, new DirectChildrenEnumerator(gdeda.Target));

            while (enumerator.MoveNext())
            {
                IDeDa child = enumerator.Current as IDeDa;

                if (!DefaultMovingRule.IsValidMoveChild(child))
                    continue;

                Rectangle oldBounds = GetShapeBounds(child);
                Rectangle newRect = OffsetLocation(oldBounds, offset);

                AddToTargetAdapters(child, oldBounds, newRect);

                if (child is SubProcessDeDa)
                    OffsetSubprocess(child as SubProcessDeDa, offset);

                if (child is GroupingDeDa)
                    OffsetGroupping(child as GroupingDeDa, offset);
            }
        }

        /// <summary>
        /// Movable shapes count, except artifacts, which count only when they are annotations.
        /// </summary>
        public virtual bool ConsiderShape(IDeDa deda)
        {
            return DefaultMovingRule.IsValidMoveChild(deda) && (!(deda is ArtifactDeDa) || (((BPD_Artifact)deda.Target).ArtifactType == BPD_Artifact.ArtifactKind.Annotation));
        }

        public virtual bool ConsiderOffsetShape(IDeDa deda)
        {
            return ConsiderShape(deda);
        }

        /// <summary>
        /// Only the location is snapped to the grid; the size is kept exactly.
        /// </summary>
        protected Rectangle OffsetLocation(Rectangle rect, Point offset)
        {
            Point locationPoint = rect.Location;
            locationPoint.Offset(offset);
            return new Rectangle(RulesUtil.GetFWGridPoint(editor.DiagramControl, locationPoint), rect.Size);
        }

        /// <summary>
        /// Classifies each other considered sibling of the child in parent pa against the padded
        /// child rectangle. Qualifying siblings go into shapesToOffset with the axes they should
        /// move along. The returned offset is the largest overlap depth per axis, so one offset
        /// clears every recorded overlap.
        /// </summary>
        protected virtual Point GetOffset(IDrawingAdapter pa, IDrawingAdapter childAdapter, Rectangle childRect, bool shouldDockChild, Dictionary<IDeDa, ModifyType> shapesToOffset)
        {
            Point offset = Point.Empty;

            shapesToOffset.Clear();
            if (!ConsiderShape(childAdapter as IDeDa))
                return offset;

            // A 5-pixel tolerance, so a sibling aligned almost exactly with the child's left or
            // top edge still counts as in the same column or row.
            Point tempChildPoint = new Point(childRect.X + 5, childRect.Y + 5);

            DrawingAdapterEnumerator enumerator = new DrawingAdapterEnumerator(pa, new DirectChildrenEnumerator(pa.Target));

            while (enumerator.MoveNext())
            {
                IDeDa child = enumerator.Current as IDeDa;

                if (!ConsiderOffsetShape(child) || child == childAdapter)
                    continue;

                Rectangle shapeBounds = GetShapeBounds(child);
                Rectangle intersectBounds = Rectangle.Intersect(childRect, shapeBounds);

                // Rectangle.Intersect returns an empty rectangle when there is no overlap, so
                // either dimension above zero means an overlap.
                bool hasIntercept = intersectBounds.Width > 0 || intersectBounds.Height > 0;

                ModifyType type = ModifyType.None;
                // Without overlap, siblings extending right of the child's left and below its top
                // move down. The next test overrides this for siblings wholly to the right within
                // the child's vertical span, which move sideways instead.
                if (shapeBounds.Right > childRect.Left && shapeBounds.Bottom > childRect.Top) type = ModifyType.cyMove;
                if (shapeBounds.Left > childRect.Right && shapeBounds.Bottom <= childRect.Bottom && shapeBounds.Top >= childRect.Top) type = ModifyType.cxMove;

                // Overlapping siblings are reclassified. A left edge within the tolerance of the
                // child's left means moving down. A top within the tolerance of the child's top
                // means moving right. If neither holds, the sibling is flagged Move.
                if (hasIntercept)
                {
                    type = ModifyType.None;

                    if (shapeBounds.Location.X <= tempChildPoint.X)
                        type |= ModifyType.cyMove;

                    if (shapeBounds.Location.Y <= tempChildPoint.Y)
                        type |= ModifyType.cxMove;

                    type |= (type == ModifyType.None) ? ModifyType.Move : type;
                }

                AnchorPosition otherAnchorPos = (AnchorPosition)((child is IAnchorShape) ? ((IAnchorShape)child).Anchor : AnchorPosition.None);

                // A docked child, or a left-anchored sibling, only allows vertical shifts.
                // Example: padded child bottom 150 and sibling top 130 give offset.Y of at least
                // 20.
                if (shouldDockChild || (otherAnchorPos & AnchorPosition.Left) != 0)
                {
                    // movement is restricted to the same column
                    if (hasIntercept)
                        offset.Y = Math.Max(offset.Y, childRect.Bottom - shapeBounds.Top);

                    if ((type & ModifyType.cyMove) != 0 || hasIntercept)
                        shapesToOffset.Add(child, ModifyType.cyMove);
                }
                else if (LayoutManagerConstants.EnableBlockOverlapping || childAdapter is SubProcessDeDa && ((SubProcessDeDa)childAdapter).IsExpanded)
                {
                    // Sideways and combined shifts apply only when block overlapping is enabled or
                    // the child is an expanded subprocess. Otherwise no sibling is recorded on
                    // this branch.
                    if (hasIntercept && ((type & ModifyType.cxMove) > 0))
                        offset.X = Math.Max(offset.X, childRect.Right - shapeBounds.Left);

                    if (hasIntercept && ((type & ModifyType.cyMove) > 0))
                        offset.Y = Math.Max(offset.Y, childRect.Bottom - shapeBounds.Top);

                    if (type != ModifyType.None)
                        shapesToOffset.Add(child, type);
                }
            }

            return offset;
        }

        #endregion

        #region TargetAdapters

        /// <summary>
        /// The list keeps first-insertion order without duplicates. Both dictionaries are
        /// overwritten, so the latest call for a shape wins.
        /// </summary>
        public virtual void AddToTargetAdapters(IDrawingAdapter da, Rectangle oldBounds, Rectangle newBounds)
        {
            if (!targetAdapters.Contains(da))
                targetAdapters.Add(da);
            
            hashOldBounds[da] = oldBounds;
            hashNewBounds[da] = newBounds;
        }
        #endregion

        /// <summary>
        /// The base always reports a change. An override returning false makes Execute undo the
        /// wrapped command and report failure without applying anything.
        /// </summary>
        protected virtual bool IsDirty
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Captures live bounds right before ApplyCommand, so RestoreState returns exactly what the
        /// diagram had at that moment. Null entries are skipped.
        /// </summary>
        protected virtual void SaveState()
        {
            if (targetAdapters == null)
                return;

            int i, nCount = targetAdapters.Count;
            for (i = 0; i < nCount; i++)
            {
                IDrawingAdapter da = targetAdapters[i];

                if (da == null)
                    continue;
                hashOldBounds[da] = da.Bounds;
            }
        }

        protected virtual void RestoreState()
        {
            if (targetAdapters == null)
                return;

            int i, nCount = targetAdapters.Count;
            for (i = 0; i < nCount; i++)
            {
                IDrawingAdapter da = targetAdapters[i];

                if (da == null)
                    continue;
                // Every target adapter must have an entry here. SaveState provides it during
                // Execute, and the indexer throws otherwise.
                Rectangle bounds = hashOldBounds[da];
                da.Bounds = bounds;
            }
        }

        protected virtual void ApplyCommand()
        {
            // Nothing is applied, target bounds included, unless modifiedAdapters holds at least
            // one adapter.
            if (modifiedAdapters == null || modifiedAdapters.Count <= 0)
                return;

            int i, nCount = modifiedAdapters.Count;
            for (i = 0; i < nCount; i++)
            {
                if (modifiedAdaptersBounds.ContainsKey(modifiedAdapters[i]))
                    modifiedAdapters[i].Bounds = modifiedAdaptersBounds[modifiedAdapters[i]];
            }
            if (targetAdapters == null)
                return;

            // Target bounds are written after the modified ones, so a shape in both lists ends
            // with its hashNewBounds value. Each target must have a pending entry.
            int nSize = targetAdapters.Count;
            for (i = 0; i < nSize; i++)
            {
                Rectangle bounds = hashNewBounds[targetAdapters[i]];
                targetAdapters[i].Bounds = bounds;
            }
        }
        
        /// <summary>
        /// The order matters. The wrapped command runs first so the calculation sees its result.
        /// The live state is saved only after calculating and just before applying.
        /// </summary>
        public override bool Execute()
        {
            bool success = wrappedCommand != null ? wrappedCommand.Execute() : true;

            if (success)
            {
                CalculateNewBounds();

                if (!IsDirty)
                {
                    if (wrappedCommand != null)
                        wrappedCommand.Unexecute();
                    return false;
                }

                SaveState();
                ApplyCommand();
            }

            // base.Execute is reached only on success, because the && short-circuits.
            return success && base.Execute();
        }

        public override bool Unexecute()
        {
            // Restores bounds before undoing the wrapped command, which reverses the order used by
            // Execute.
            RestoreState();
            return (wrappedCommand != null ? wrappedCommand.Unexecute() : true) && base.Unexecute();
        }

        /// <summary>
        /// Hands itself to a DiagramEditorCommandWrapper bound to the editor and returns that
        /// wrapper's result.
        /// </summary>
        public override bool Do()
        {
            DiagramEditorCommandWrapper wrapper = new DiagramEditorCommandWrapper(editor, this);
            return wrapper.Do();
        }
    }
}
