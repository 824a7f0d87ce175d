/*
 * Validates and applies drag moves of selected BPMN diagram shapes, in three phases plus a set of
 * static helpers. AcceptBefore reduces the selection to its top-level shapes and records each
 * one's start bounds and its parent's anchor corners in arrays that share the index of
 * topMovingAdapters. AcceptDuring then either clamps the shared drag offset to those anchor
 * limits, or, while Control is held, looks up a valid new parent under each shape and marks the
 * move valid or not. AcceptAfter turns the result into one command macro with optional docking
 * alignment and parent changes, and runs it. The prevParents field carries the set of parents
 * showing a focus rectangle from one phase to the next, so AcceptBefore must run first in each
 * drag.
 */
using LANRITEC.GUI.Editors.BPMN.Adapters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
    /// <summary>
    /// This rule will only allow moving after it is verified by BPD's parent rule,
    /// which means the shapes location and parents will be valid for BPD also.
    ///
    /// Additionally, no containment will be allowed for any non-boundary events,
    /// i.e. will be no transfer from one parent to another.
    ///
    /// It is important to note that this rules is "single" for multiple.
    /// Multiple moving rule will check if each is valid BEFORE it moves any shape around,
    /// which allows to ignore dependencies between shape parenting when checking for gaps/space.
    /// </summary>
    public class DefaultMovingRule : DrawingRule
    {
        #region Constants
        /// <summary>
        /// This constant is the default frame changing rate for X axis
        /// </summary>
        protected const int cxLimit = 1;
        /// <summary>
        /// This constant is the default frame changing rate for Y axis
        /// </summary>
        protected const int cyLimit = 1;
        #endregion

        /// <summary>
        /// Parallel to topMovingAdapters and filled in AcceptBefore; an index whose shape has no
        /// BPD parent or no IAnchorParent parent keeps the default Point and Rectangle values.
        /// </summary>
        protected Point[] topMovingAdaptersTopLeft = null;
        protected Point[] topMovingAdaptersBottomRight = null;
        protected Rectangle[] topMovingAdaptersBounds = null;
        protected List<IDeDa> topMovingAdapters;

        /// <summary>
        /// Parents that currently show a focus rectangle; only the ResetPrevParents overloads
        /// change it, so the next call knows which rectangles to turn off.
        /// </summary>
        private IDeDa[] prevParents = null;
        /// <summary>
        /// Cleared in AcceptBefore and captured on the first AcceptDuring of a drag, so the cursor
        /// from before the drag can be restored after Control showed Cursors.No.
        /// </summary>
        private Cursor defaultMovingCursor = null;

        #region Static Methods
        /// <summary>
        /// Check if the DeDa shape is allowed to be a parent for something.
        /// </summary>
        public static bool IsValidMoveParent(IDeDa adapter)
        {
            // A null or hidden adapter is never a parent; among visible ones, only expanded
            // SubProcessDeDa shapes and any GroupingDeDa qualify.
            bool retStatus = adapter != null && adapter.IsShapeVisible &&
                             ((adapter is SubProcessDeDa &&
                               ((SubProcessDeDa)adapter).IsExpanded) ||
                              adapter is GroupingDeDa);

            return retStatus;
        }

        /// <summary>
        /// Check if the DeDa shape is allowed to be a child by its type
        /// </summary>
        public static bool IsValidMoveChild(IDeDa adapter)
        {
            // Connections and boundary events are excluded, so they are neither given new bounds
            // nor carried along with a moving parent.
            bool retStatus = adapter != null && adapter.IsShapeVisible && 
                             !(adapter is ConnectionDeDa) &&
                             !BPDUtil.IsBoundaryEvent(adapter.Target);

            return retStatus;
        }

        /// <summary>
        /// This function to be called before apply move to check if the all shapes will be valid in the new location.
        /// </summary>
        public static bool IsValidMove(ICollection shapeCollection, Size offset)
        {
            // Checks a move by a single offset in two passes: first it collects the offset bounds
            // of every valid shape and of the children of valid parents, then it tests each
            // against its parent's anchor bounds.
            bool retStatus = true;
            int i = 0;
            int shapeCnt = shapeCollection.Count;
            IDeDa[] shapesArray = new IDeDa[shapeCnt];
            shapeCollection.CopyTo(shapesArray, 0);

            ArrayList updatedCollection = new ArrayList();
            updatedCollection.AddRange(shapesArray);

            Rectangle newShapeBounds = new Rectangle(0, 0, 0, 0);
            Hashtable affectedBounds = new Hashtable();

            // The bound is the original selection count, so children appended to updatedCollection
            // in this loop are not searched for children of their own here.
            for (i = 0; i < shapeCnt; i++)
            {
                if (IsValidMoveChild(shapesArray[i]))
                {
                    newShapeBounds = shapesArray[i].Bounds;
                    newShapeBounds.Offset(offset.Width, offset.Height);
                    affectedBounds[shapesArray[i]] = newShapeBounds;

                    if (!IsValidMoveParent(shapesArray[i]))
                        continue;
                    ArrayList children = BPDUtil.GetChildrenAdapters(shapesArray[i]);

                    foreach (object childobject in children)
                    {
                        IDeDa child = childobject as IDeDa;
                        if (!IsValidMoveChild(child))
                            continue;
                        // A child that is already in the list, for example because it was selected
                        // itself, is not added twice; it would receive the same offset bounds
                        // anyway.
                        if (updatedCollection.Contains(child))
                            continue;

                        updatedCollection.Add(childobject);
                        newShapeBounds = child.Bounds;
                        newShapeBounds.Offset(offset.Width, offset.Height);
                        affectedBounds[child] = newShapeBounds;
                    }
                }
            }

            // The second pass covers the appended children too; entries that failed
            // IsValidMoveChild were never given bounds and are skipped by the ContainsKey test.
            shapeCnt = updatedCollection.Count;
            Rectangle parentBounds = new Rectangle(0, 0, 0, 0);
            for (i = 0; i < shapeCnt && retStatus; i++)
            {
                IDeDa da = updatedCollection[i] as IDeDa;
                if (!affectedBounds.ContainsKey(da))
                    continue;

                IDrawingAdapter parentDa = BPDUtil.GetBPDParentAdapter(da);
                // Hashtable returns null for a missing key, so a parent that is not moving is
                // checked at its current anchor bounds, and a moving parent at its moved bounds.
                if (affectedBounds[parentDa] == null)//indicate if the resizing was really done
                    parentBounds = RulesUtil.GetAnchorBounds(parentDa as IAnchorParent);
                else
                    parentBounds = RulesUtil.GetAnchorBounds(parentDa as IAnchorParent, (Rectangle)affectedBounds[parentDa]);

                newShapeBounds = (Rectangle)affectedBounds[da];

                // Every check that applies to the offset must pass. When the offset moves on both
                // axes, both the vertical and the horizontal check decide the shape.
                if (offset.Height > 0)
                    retStatus &= newShapeBounds.Bottom <= parentBounds.Bottom;// Skip the border.
                // Only the edges facing the direction of travel are checked. For offset (5,-3),
                // only Top >= parent Top and Right <= parent Right are tested, and an offset of
                // (0,0) passes every shape.
                if (offset.Height < 0)
                    retStatus &= newShapeBounds.Top >= parentBounds.Top;// Skip the  border.
                if (offset.Width > 0)
                    retStatus &= newShapeBounds.Right <= parentBounds.Right;// Skip the  border.
                if (offset.Width < 0)
                    retStatus &= newShapeBounds.Left >= parentBounds.Left;// Skip the border.
            }

            return retStatus;
        }

        /// <summary>
        /// This function is to be called after the "IsValidMove(ICollection shapeCollection, ICollection newBounds)" which returned true.
        /// </summary>
        public static void ApplyMove(ICollection shapeCollection, ICollection newBounds)
        {
            // Pairs each shape with the bound at the same position in newBounds and stops at the
            // shorter of the two collections. Children of moved parents follow by the same shift,
            // and all recorded bounds are then written in one pass.
            ArrayList updatedCollection;
            Hashtable affectedBounds = new Hashtable();
            Point movedBy = new Point(0, 0);
            Rectangle newShapeBounds = new Rectangle(0, 0, 0, 0);
            int i = 0;
            int shapeCnt = shapeCollection.Count;
            IDeDa[] shapesArray = new IDeDa[shapeCnt];
            shapeCollection.CopyTo(shapesArray, 0);
            IEnumerator myEnumerator = newBounds.GetEnumerator();

            //Create for early access later
            for (i = 0; i < shapeCnt && myEnumerator.MoveNext(); i++)
            {
                if (!IsValidMoveChild(shapesArray[i]))
                    continue;

                newShapeBounds = (Rectangle)myEnumerator.Current;
                affectedBounds[shapesArray[i]] = newShapeBounds;

                if (!IsValidMoveParent(shapesArray[i]))
                    continue;

                // The shift is the new location minus the old one: old (10,20) and new (40,15)
                // give (30,-5), and each child is offset by that.
                movedBy = (Point)(((Size)newShapeBounds.Location) - ((Size)shapesArray[i].Bounds.Location));
                updatedCollection = BPDUtil.GetChildrenAdapters(shapesArray[i]);
                foreach (object childobject in updatedCollection)
                {
                    IDeDa child = childobject as IDeDa;
                    if (!IsValidMoveChild(child))
                        continue;
                    // A child already recorded keeps its bounds. A selected child that comes later
                    // overwrites the derived bounds, so an explicitly given bound wins in either
                    // order.
                    if (affectedBounds.ContainsKey(child))
                        continue;
                    newShapeBounds = child.Bounds;
                    newShapeBounds.Offset(movedBy);
                    affectedBounds[child] = newShapeBounds;
                }
            }

            //Apply after preview on all cases
            foreach (DictionaryEntry entry in affectedBounds)
            {
                IDrawingAdapter da = entry.Key as IDrawingAdapter;
                newShapeBounds = (Rectangle)entry.Value;

                da.Bounds = newShapeBounds;

                // Moved shapes are taken out of partial auto layout.
                if (da is IDeDa)
                    (da as IDeDa).IncludeInPartialAutoLayout = false;
            }
        }

        /// <summary>
        /// This function to be called before apply move to check if the all shapes will be valid in the new location.
        /// The bounds in newBounds are taken in the same order as the shapes in shapeCollection.
        /// </summary>
        public static bool IsValidMove(ICollection shapeCollection, ICollection newBounds)
        {
            // Builds the same bounds table as ApplyMove, but then requires every recorded
            // rectangle to lie fully inside its parent's anchor bounds, whatever the direction of
            // travel.
            bool retStatus = true;
            ArrayList updatedCollection;
            Hashtable affectedBounds = new Hashtable();
            Point movedBy = new Point(0, 0);
            Rectangle newShapeBounds = new Rectangle(0, 0, 0, 0);
            int i = 0;
            int shapeCnt = shapeCollection.Count;
            IDeDa[] shapesArray = new IDeDa[shapeCnt];
            shapeCollection.CopyTo(shapesArray, 0);
            IEnumerator myEnumerator = newBounds.GetEnumerator();

            //Create for early access later
            for (i = 0; i < shapeCnt && retStatus != false && myEnumerator.MoveNext(); i++)
            {
                if (!IsValidMoveChild(shapesArray[i]))
                    continue;

                newShapeBounds = (Rectangle)myEnumerator.Current;
                affectedBounds[shapesArray[i]] = newShapeBounds;

                if (!IsValidMoveParent(shapesArray[i]))
                    continue;

                movedBy = (Point)(((Size)newShapeBounds.Location) - ((Size)shapesArray[i].Bounds.Location));
                updatedCollection = BPDUtil.GetChildrenAdapters(shapesArray[i]);
                foreach (object childobject in updatedCollection)
                {
                    IDeDa child = childobject as IDeDa;
                    if (!IsValidMoveChild(child))
                        continue;
                    if (affectedBounds.ContainsKey(child))
                        continue;
                    newShapeBounds = child.Bounds;
                    newShapeBounds.Offset(movedBy);
                    affectedBounds[child] = newShapeBounds;
                }
            }

            Rectangle parentBounds = new Rectangle(0, 0, 0, 0);
            // An empty table leaves retStatus true; otherwise the loop stops at the first shape
            // that does not fit.
            foreach (DictionaryEntry entry in affectedBounds)
            {
                IDeDa da = entry.Key as IDeDa;
                IDrawingAdapter parentDa = BPDUtil.GetBPDParentAdapter(da);
                // When no BPD parent adapter is found, the adapter's own drawing parent is used
                // for the bounds check.
                if (parentDa == null)
                    parentDa = da.Parent;
                if (affectedBounds[parentDa] == null)//indicate if the resizing was really done
                    parentBounds = RulesUtil.GetAnchorBounds(parentDa as IAnchorParent);
                else
                    parentBounds = RulesUtil.GetAnchorBounds(parentDa as IAnchorParent, (Rectangle)affectedBounds[parentDa]);

                newShapeBounds = (Rectangle)entry.Value;
                // Rectangle.Contains includes the edges, so a shape lying exactly on the parent's
                // anchor border still passes.
                retStatus = parentBounds.Contains(newShapeBounds);
                if (retStatus == false)
                    break;
            }

            return retStatus;
        }
        #endregion

        #region Accept For Each Phase
        /// <summary>
        /// This method is invoked on the each accept method.
        /// </summary>
        /// <param name="context">Drawing rule context.</param>
        public override IStatus AcceptBefore(Hashtable context)
        {
            // Clearing the cursor makes AcceptDuring capture the current cursor again for this
            // drag.
            defaultMovingCursor = null;

            // Focus rectangles left over from an earlier drag are turned off before the new
            // selection is analysed.
            ResetPrevParents();
            IDeDa[] daAdapters = DrawingRuleContext.GetEditorSelection(context);
            topMovingAdapters = GetTopAdapters(daAdapters);

            int i;
            int topCount = topMovingAdapters.Count;
            topMovingAdaptersTopLeft = new Point[topCount];
            topMovingAdaptersBottomRight = new Point[topCount];
            topMovingAdaptersBounds = new Rectangle[topCount];
            for (i = 0; i < topCount; i++)
            {
                IDrawingAdapter topda = topMovingAdapters[i];
                IDrawingAdapter parentda = BPDUtil.GetBPDParentAdapter(topda);
                if (topda == null || parentda == null)
                    continue;

                if (daAdapters[i] != null)
                    daAdapters[i].IncludeInPartialAutoLayout = false;

                IAnchorParent da = parentda as IAnchorParent;
                if (da == null)
                    continue;

                // The anchor corners of the parent and the shape's start bounds become the
                // clamping limits that AcceptDuring uses on every step.
                topMovingAdaptersTopLeft[i] = da.AnchorTopLeft;
                topMovingAdaptersBottomRight[i] = da.AnchorBottomRight;
                topMovingAdaptersBounds[i] = topda.Bounds;
            }

            // The move starts as valid; only the Control branch of AcceptDuring can set it to
            // false.
            DrawingRuleContext.SetIsValidMove(context, true);

            return base.AcceptBefore(context);
        }

        /// <summary>
        /// This method is invoked on the each accept method.
        /// </summary>
        /// <param name="context">Drawing rule context.</param>
        public override IStatus AcceptDuring(Hashtable context)
        {
            IDeDa[] daAdapters = DrawingRuleContext.GetEditorSelection(context);
            Size offset = DrawingRuleContext.GetOffset(context);
            Keys keys = DrawingRuleContext.GetKeys(context);
            DiagramEditor editor = DrawingRuleContext.GetEditor(context);
            DiagramControlBPMN control = DrawingRuleContext.GetControl(context);

            if (daAdapters.Length == 0)
                return Status.OK_STATUS;
            
            IList<IDeDa> moveTopAdapters = topMovingAdapters;
            if (moveTopAdapters.Count == 0)
                return Status.OK_STATUS;

            int i;
            int topCount = moveTopAdapters.Count;
            // Captured only once per drag, because the Control branch may change control.Cursor to
            // Cursors.No.
            if (defaultMovingCursor == null)
                defaultMovingCursor = control.Cursor;

            List<IDeDa> daParents = new List<IDeDa>();

            // With Control held, the offset is not clamped; instead each top shape's offset
            // top-left corner must land on a valid parent. The loop stops at the first shape that
            // has none.
            if ((keys & Keys.Control) > 0)
            {
                bool isValid = true;
                for (i = 0; i < topCount && isValid; i++)
                {
                    Point newLocation = topMovingAdaptersBounds[i].Location;
                    newLocation.Offset(offset.Width, offset.Height);
                    IDeDa[] arrayat = DefaultInsertingRule.GetAdaptersAt(newLocation, editor);
                    IDeDa newParent = DefaultInsertingRule.GetValidParent(topMovingAdapters[i].ShapeType, arrayat);

                    daParents.Add(newParent);
                    isValid = newParent != null;
                }

                // A failed search shows Cursors.No, marks the move invalid and clears every focus
                // rectangle; success highlights the candidate parents.
                control.Cursor = isValid ? defaultMovingCursor : Cursors.No;
                DrawingRuleContext.SetIsValidMove(context, isValid);

                ResetPrevParents(isValid ? daParents.ToArray() : null);
                return Status.OK_STATUS;
            }

            // Without Control, the cursor is restored and the single shared offset is narrowed
            // shape after shape against each shape's recorded anchor limits.
            control.Cursor = defaultMovingCursor;
            for (i = 0; i < topCount; i++)
            {
                IDrawingAdapter topda = moveTopAdapters[i];
                IDrawingAdapter parentda = BPDUtil.GetBPDParentAdapter(topda);
                if (topda == null || parentda == null)
                    continue;

                IAnchorParent da = parentda as IAnchorParent;
                if (da == null)
                    continue;

                daParents.Add(parentda as IDeDa);

                Point topLeft = topMovingAdaptersTopLeft[i];
                Point bottomRight = topMovingAdaptersBottomRight[i];
                Rectangle bounds = topMovingAdaptersBounds[i];

                // For example, with an anchor left of 100, a shape left of 120 and an offset width
                // of -30, the new left would be 90, so the width becomes -20 and the edge lands on
                // 100. The right-hand check runs afterwards and wins when both apply.
                if (bounds.Left + offset.Width < topLeft.X)
                    offset.Width = topLeft.X - bounds.Left;
                if (bottomRight.X < bounds.Right + offset.Width)
                    offset.Width = bottomRight.X - bounds.Right;

                if (bounds.Top + offset.Height < topLeft.Y)
                    offset.Height = topLeft.Y - bounds.Top;
                if (bottomRight.Y < bounds.Bottom + offset.Height)
                    offset.Height = bottomRight.Y - bounds.Bottom;
            }

            // The clamped offset is written back into the context so that the caller and
            // AcceptAfter use it, and the move is always valid in this branch.
            DrawingRuleContext.SetOffset(context, offset);
            DrawingRuleContext.SetIsValidMove(context, true);

            // The current BPD parents of the moving shapes are highlighted while dragging.
            ResetPrevParents(daParents.ToArray());
            return Status.OK_STATUS;
        }

        /// <summary>
        /// This method is invoked on the each accept method.
        /// </summary>
        /// <param name="context">Drawing rule context.</param>
        public override IStatus AcceptAfter(Hashtable context)
        {
            DiagramEditor editor = DrawingRuleContext.GetEditor(context);
            DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
            IDeDa[] daAdapters = DrawingRuleContext.GetEditorSelection(context);
            Size offset = DrawingRuleContext.GetOffset(context);
            Keys keys = DrawingRuleContext.GetKeys(context);

            // Focus rectangles from the drag are removed before anything else, even when the
            // method returns early.
            ResetPrevParents();

            if (daAdapters.Length == 0)
            {
                return Status.OK_STATUS;
            }

            Hashtable parentTable = new System.Collections.Hashtable();

            IList<IDeDa> moveTopAdapters = topMovingAdapters;
            if (moveTopAdapters.Count == 0)
            {
                return Status.OK_STATUS;
            }

            int i;
            control.Cursor = defaultMovingCursor;
            int topCount = moveTopAdapters.Count;

            // A move marked invalid by the Control branch ends here, after the cursor is restored,
            // without issuing any command.
            if (!DrawingRuleContext.GetIsValidMove(context))
            {
                return Status.OK_STATUS;
            }

            for (i = 0; i < topCount; i++)
            {
                IDeDa topda = moveTopAdapters[i];
                IDrawingAdapter parentda = BPDUtil.GetBPDParentAdapter(topda);
                if (topda == null || parentda == null)
                    continue;

                // Pools are never reparented here; the following steps apply only to other shapes.
                if (!(topda.Target is BPD_Pool))
                {
                    // On the diagram level, the first pool grouping without a visible boundary
                    // stands in as the current parent, so a shape placed on it is not counted as a
                    // parent change.
                    if (parentda.Target is BPD_Diagram)
                    {
                        ArrayList findAdapters = BPDUtil.GetChildrenAdapters(parentda, typeof(GroupingDeDa), 0);
                        for (int j = 0, cnt = findAdapters.Count; j < cnt; j++)
                        {
                            BPD_Pool pool = ((GroupingDeDa)findAdapters[j]).Target as BPD_Pool;

                            if (pool == null)
                                continue;
                            if (pool.BoundaryVisible)
                                continue;
                            parentda = (GroupingDeDa)findAdapters[j];
                            break;
                        }
                    }

                    // Non-grouping shapes are always checked for a new parent, while groupings are
                    // checked only when Control is held.
                    if (!(topda is GroupingDeDa) || ((((int)keys) & (int)Keys.Control) > 0))
                    {
                        Point newLocation = topMovingAdaptersBounds[i].Location;
                        newLocation.Offset(offset.Width, offset.Height);
                        IDeDa[] arrayat = DefaultInsertingRule.GetAdaptersAt(newLocation, editor);
                        IDeDa newParent = DefaultInsertingRule.GetValidParent(topda.ShapeType, arrayat, topda);

                        //If the shape has moved and the parents are different, when adjust the z index of the new parent.
                        if (newParent != null && newParent.Target != null && newParent.Target != parentda.Target)
                        {
                            parentTable[topda.Target] = newParent.Target;
                            control.AdjustParentChildZOrder(newParent.ShapeHandle, topda.ShapeHandle);
                        }

                        continue;
                    }
                }
            }

            IDeDa dockingAdapter = null;
            Size dockingMovedBy = Size.Empty;
            
            // Docking is tried only for a single top shape, and only when the first selected
            // adapter is neither an artifact nor a grouping. It is aligned with its sequence-flow
            // neighbours.
            if (topCount == 1 && (!(daAdapters[0] is ArtifactDeDa)) && (!(daAdapters[0] is GroupingDeDa)))
            {
                Rectangle curBounds = daAdapters[0].Bounds;
                Rectangle newBounds = Rectangle.Empty;

                if (GetTheDockingBounds(daAdapters[0], GetConectingAdapters(daAdapters[0]), ref newBounds))
                {
                    dockingAdapter = daAdapters[0];
                    // The docking shift is the aligned location minus the current one; an empty
                    // shift means the shape was already aligned.
                    dockingMovedBy = ((Size)newBounds.Location) - ((Size)curBounds.Location);
                }
            }

            // When there is a non-zero docking shift and no parent change, the macro runs on its
            // own through DiagramEditorCommandWrapper; otherwise it runs inside
            // EnlargeMoveTransaction together with the offset.
            bool apply = dockingAdapter == null || dockingMovedBy.IsEmpty;
            CommandMacro moveCommandMacro = new MoveCommandMacro("MoveAndChangeParent");

            // The macro's first command refreshes the editor control, tagged with the context's
            // command id.
            moveCommandMacro.AddCommand(new EditorControlGuiCommand(editor, GuiCommandType.RefreshEditorControl,
                                            DrawingRuleContext.GetCommandId(context)));

            if (dockingAdapter != null && !dockingMovedBy.IsEmpty)
                moveCommandMacro.AddCommand(new MoveShapesTransaction(dockingAdapter, editor, dockingMovedBy));

            // One change-parent transaction is added for each reparented target; any entry makes
            // the macro go through EnlargeMoveTransaction.
            foreach (BPD_Object da in parentTable.Keys)
            {
                moveCommandMacro.AddCommand(new BPD_ChangeParentTransaction("change parent",
                                                    da, parentTable[da] as BPObject, da.Tree, null));
                apply = true;
            }

            if (apply)
            {
                new EnlargeMoveTransaction(editor, topMovingAdapters.ToArray(), offset, moveCommandMacro).Do();
            }
            else
            {
                new DiagramEditorCommandWrapper(editor, moveCommandMacro).Do();
            }
            
            DrawingRuleContext.SetOffset(context, offset);
            // With auto layout on, the editor re-lays out after the move.
            if (editor.AutoLayout)
                editor.ForceLayout();

            return Status.OK_STATUS;
        }
        #endregion

        #region Utility Static Methods
        /// <summary>
        /// Returns a pool's parent directly. For any other adapter, it scans the shapes at the
        /// location from the end of the array and takes the first grouping or expanded subprocess
        /// that is not the adapter itself. It returns null when none matches or when the adapter or
        /// its target is null.
        /// </summary>
        public static BPD_Base GetNewPossibleParent(DiagramEditor editor, DiagramControlBase control, IDrawingAdapter daObject, Point location)
        {
            if (daObject == null || daObject.Target == null)
                return null;

            BPD_Base parent = daObject.Target is BPD_Pool ? ((BPD_Pool)daObject.Target).Parent as BPD_Base : null;

            int[] shapes = ((DiagramControlBPMN)control).GetBPMNShapesAt(location.X, location.Y);
            for (int ind = shapes.Length - 1; ind >= 0 && parent == null; ind--)
            {
                IDrawingAdapter da = editor.FindDrawingAdapter(shapes[ind]);
                if (da == null || da == daObject || !(da is GroupingDeDa || da is SubProcessDeDa))
                    continue;

                if (daObject is BPD_Grouping && da is BPD_SubProcess)
                    continue;
                if (da is SubProcessDeDa && !((SubProcessDeDa)da).IsExpanded)
                    continue;

                parent = da.Target as BPD_Base;
            }

            return parent;
        }

        /// <summary>
        /// Looks for the connected shape closest to being aligned with the adapter on one axis.
        /// That shape's center must be less than MARGIN away on that axis and clear of the adapter
        /// on the other axis. Example: adapter center (100,50), neighbour center (110,150), both 40
        /// high: dx is 10 &lt; 21 and dy is 100 &gt; 40, so newBounds moves only the left edge to
        /// 110 minus half the width. Any later candidate must then come closer than 10. An empty
        /// list returns false and leaves newBounds untouched.
        /// </summary>
        public static bool GetTheDockingBounds(IDeDa adapter, List<IDeDa> bulkAdapters, ref Rectangle newBounds)
        {
            if (adapter == null)
                throw new ArgumentNullException("adapter");

            const int MARGIN = 21;
            IDeDa dockingAdapter = null;

            Rectangle adapterBounds = adapter.Bounds;
            Point adapterCenterPt = GetCenterPoint(adapterBounds);

            int diffAB = MARGIN;
            Rectangle bulkBounds;
            Point bulkCenterPt;
            foreach (IDeDa elem in bulkAdapters)
            {
                bulkBounds = elem.Bounds;
                bulkCenterPt = GetCenterPoint(bulkBounds);

                if (Math.Abs(bulkCenterPt.X - adapterCenterPt.X) < diffAB
                    && Math.Abs(bulkCenterPt.Y - adapterCenterPt.Y) > (bulkBounds.Height + adapterBounds.Height) / 2)
                {
                    if (diffAB > Math.Abs(bulkCenterPt.X - adapterCenterPt.X))
                    {
                        diffAB = Math.Abs(bulkCenterPt.X - adapterCenterPt.X);

                        dockingAdapter = elem;

                        newBounds = new Rectangle(bulkCenterPt.X - adapterBounds.Width / 2, adapterBounds.Top,
                                                        adapterBounds.Width, adapterBounds.Height);
                    }
                }
                // The vertical alignment test shares diffAB with the horizontal one, so it
                // replaces a horizontal match only when it is strictly closer.
                if (Math.Abs(bulkCenterPt.Y - adapterCenterPt.Y) < diffAB
                    && Math.Abs(bulkCenterPt.X - adapterCenterPt.X) > (bulkBounds.Width + adapterBounds.Width) / 2)
                {
                    if (diffAB > Math.Abs(bulkCenterPt.Y - adapterCenterPt.Y))
                    {
                        diffAB = Math.Abs(bulkCenterPt.Y - adapterCenterPt.Y);

                        dockingAdapter = elem;

                        newBounds = new Rectangle(adapterBounds.Left, bulkCenterPt.Y - adapterBounds.Height / 2,
                                                        adapterBounds.Width, adapterBounds.Height);
                    }
                }
            }

            return dockingAdapter != null;
        }

        public static Point GetCenterPoint(Rectangle rect)
        {
            // Uses integer halves: (10,10,5,5) gives (12,12).
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        /// <summary>
        /// Collects the shapes at the other end of the adapter's sequence flows: the sources in the
        /// supplier list and the targets in the target list. Only activities, events and gateways
        /// are kept, looked up through the adapter's own parent with GetChild. Endpoints that yield
        /// no IDeDa are dropped, and the list is empty when the adapter, its parent or its target
        /// is null.
        /// </summary>
        public static List<IDeDa> GetConectingAdapters(IDeDa adapter)
        {
            List<IDeDa> retList = new List<IDeDa>();

            IParentDrawingAdapter parentAdapter = adapter != null ? adapter.Parent : null;

            if (adapter == null || parentAdapter == null || adapter.Target == null)
                return retList;

            ArrayList sourceList = adapter.Target.GetSupplierList();
            foreach (object connObj in sourceList)
            {
                BPD_SequenceFlow seqFlow = connObj as BPD_SequenceFlow;
                if (seqFlow == null)
                    continue;

                BPD_Base source = seqFlow.Source;
                if (!(source is BPD_Activity || source is BPD_Event || source is BPD_Gateway))
                    continue;

                IDeDa da = parentAdapter.GetChild(source) as IDeDa;
                if (da == null)
                    continue;

                retList.Add(da);
            }

            ArrayList targetList = adapter.Target.GetTargetList();
            foreach (object connObj in targetList)
            {
                BPD_SequenceFlow seqFlow = connObj as BPD_SequenceFlow;
                if (seqFlow == null)
                    continue;

                BPD_Base target = seqFlow.Target;
                if (!(target is BPD_Activity || target is BPD_Event || target is BPD_Gateway))
                    continue;

                IDeDa da = parentAdapter.GetChild(target) as IDeDa;
                if (da == null)
                    continue;

                retList.Add(da);
            }

            return retList;
        }
        #endregion

        #region Private Static Methods
        /// <summary>
        /// The selected DeDa adapters are analized to see which are top rated:
        /// an adapter is skipped when it is a connection or a boundary event, or when another
        /// selected adapter is the same element or contains it.
        /// </summary>
        /// <returns>List of IDrawingAdapter</returns>
        public static List<IDeDa> GetTopAdapters(IDeDa[] adapters)
        {
            // The result keeps selection order. With duplicates of one element, only the last
            // occurrence survives, because the inner loop finds the later copy.
            List<IDeDa> retList = new List<IDeDa>();


            int i, j, num = adapters.Length;
            bool isFound = false;

            for (i = 0; i < num; i++)
            {
                if (adapters[i] == null || adapters[i] is ConnectionDeDa)
                    continue;

                BPD_Base currentBPDBase = adapters[i].Target as BPD_Base;
                if (currentBPDBase == null || BPDUtil.IsBoundaryEvent(currentBPDBase))
                    continue;

                isFound = false;
                // Entries after i are compared to the current element; a later adapter whose
                // Target is not a BPD_Base also counts as a match and causes the current one to be
                // skipped.
                for (j = i + 1; j < num && !isFound; j++)
                {
                    if (adapters[j] == null)
                        continue;

                    BPD_Base tempBPDBase = adapters[j].Target as BPD_Base;
                    isFound =
                            (tempBPDBase == null || tempBPDBase.Equals(currentBPDBase))
                            || tempBPDBase.HasChild(currentBPDBase, true);
                }

                // Shapes already accepted are checked as well, so an earlier selected container
                // also removes its contents. For example, the selection [task, subprocess holding
                // the task] keeps only the subprocess.
                for (j = 0; j < retList.Count && !isFound; j++)
                {
                    BPD_Base tempBPDBase = retList[j].Target as BPD_Base;
                    isFound =
                            (tempBPDBase == null || tempBPDBase.Equals(currentBPDBase))
                            || tempBPDBase.HasChild(currentBPDBase, true);
                }

                if (isFound)
                    continue;
                retList.Add(adapters[i]);
            }

            return retList;
        }
        #endregion

        #region Reset Focus Rect
        /// <summary>
        ///  Reset the last drawer focus rect.
        /// </summary>
        private void ResetPrevParents()
        {
            // Turns off every previously marked focus rectangle and forgets the set.
            if (prevParents != null && prevParents.Length > 0)
            {
                foreach (IDeDa element in prevParents)
                    element.ShowFocusRect = false;
            }
            prevParents = null;
        }

        /// <summary>
        /// Reset the last drawer focus rect and mark the new ones.
        /// </summary>
        private void ResetPrevParents(IDeDa[] parents)
        {

            // Only parents leaving the set are turned off and only new ones are turned on, so a
            // parent kept across drag steps is not toggled. A null array clears everything.
            if (prevParents != null && prevParents.Length > 0)
            {
                foreach (IDeDa element in prevParents)
                {
                    if (parents == null || Array.IndexOf<IDeDa>(parents, element) < 0)
                        element.ShowFocusRect = false;
                }
            }

            if (parents != null && parents.Length > 0)
            {
                foreach (IDeDa element in parents)
                    if (prevParents == null || Array.IndexOf<IDeDa>(prevParents, element) < 0)
                        element.ShowFocusRect = true;
            }

            // The passed array becomes the current set, and the next call compares against it.
            prevParents = parents;
        }
        #endregion
    }
}
