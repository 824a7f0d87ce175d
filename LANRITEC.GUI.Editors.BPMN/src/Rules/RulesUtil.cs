/*
 * Static helpers that align rectangles and points to the drawing grid, and that compute the usable
 * interior of container shapes. Grid alignment is done with two calls on DiagramControlBase:
 * CanvasPointToGridPoint snaps a point, and GetNextGridPoint moves a snapped result one grid step
 * per axis when the snap landed on the wrong side. Interior sizes come from adapter client bounds
 * shrunk by the per-type paddings in LayoutManagerConstants. GetDockingLanes combines both steps
 * to find the swimlanes that touch a given side of a pool's interior. The class keeps no state of
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
    /// <summary>
    /// Utility class for BPMN Rules helper stuff.
    /// </summary>
    internal sealed class RulesUtil
    {
#region Static helper methods
        /// <summary>
        /// GetFWGridPoint.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static Point GetFWGridPoint(DiagramControlBase control, Point pt)
        {
            // Snaps pt, then on any axis where the snapped coordinate fell below pt, asks for the
            // next grid point from pt with a +1 step. The result therefore lies on the forward
            // side of pt.
            Point gp = control.CanvasPointToGridPoint(pt);
            int stX = pt.X <= gp.X ? 0 : 1;
            int stY = pt.Y <= gp.Y ? 0 : 1;
            if (stX != 0 || stY != 0)
                gp = control.GetNextGridPoint(pt, stX, stY);
            return gp;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static Point GetBKGridPoint(DiagramControlBase control, Point pt)
        {
            // Mirror of GetFWGridPoint: on any axis where the snapped coordinate lies past pt, it
            // steps -1 from pt so the result is on the backward side.
            Point gp = control.CanvasPointToGridPoint(pt);
            int stX = pt.X >= gp.X ? 0 : -1;
            int stY = pt.Y >= gp.Y ? 0 : -1;
            if (stX != 0 || stY != 0)
                gp = control.GetNextGridPoint(pt, stX, stY);
            return gp;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="topLeft"></param>
        /// <param name="bottomRight"></param>
        /// <returns></returns>
        public static Rectangle GetRectangle(Point topLeft, Point bottomRight)
        {
            // No normalization is done, so a bottomRight above or left of topLeft gives a negative
            // width or height.
            return new Rectangle(topLeft.X, topLeft.Y,
                bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="rect"></param>
        public static Rectangle GetGridRectangle(DiagramControlBase control, Rectangle rect)
        {
            // Snaps both corners by default.
            return GetGridRectangle(control, rect, true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="adapter"></param>
        /// <returns></returns>
        public static bool CanDock(IDrawingAdapter da)
        {
            // Only GroupingAdapters can dock.
            GroupingDeDa ga = da as GroupingDeDa;
            // True only for a GroupingDeDa whose target is a pool or swimlane and whose kind has
            // snapping enabled in LayoutManagerConstants. Every other adapter, including null,
            // returns false.
            return ga != null && (
                (ga.Target is BPD_Pool && LayoutManagerConstants.EnablePoolSnapping) || 
                (ga.Target is BPD_Swimlane && LayoutManagerConstants.EnableSwimlaneSnapping));
        }

        /// <summary>
        /// Returns the grid rectangle based on the current grid setting.
        /// The bottom right goes always outside the current point.
        /// 
        /// (000)
        /// (000)
        /// (00.)
        /// 
        /// In the example above the rectangle starts at (0, 0) (Diagram that
        /// starts from (0,0)) and ends outside the first grid (i.e. (1;1))
        /// </summary>
        /// <param name="control"></param>
        /// <param name="rect"></param>
        public static Rectangle GetGridRectangle(DiagramControlBase control, Rectangle rect, bool includeBottomRight)
        {
            // With no control or with grid snapping turned off, the rectangle is returned
            // unaltered.
            if (control == null || !control.SnapToGrid)
                return rect;

            // Round up to upper left grid coordinates.
            Point topLeft = control.CanvasPointToGridPoint(rect.Location);
            // Only the location is snapped here and the size is kept, so the right and bottom
            // edges may end up off the grid.
            if (!includeBottomRight)
                return new Rectangle(topLeft, rect.Size);

            // Round up to lower right grid coordinates.
            Point bottomRight = control.CanvasPointToGridPoint(
                new Point(rect.Right, rect.Bottom));

            // Both corners are snapped independently and the size is taken from their difference.
            // The snapped width can therefore differ from rect.Width by up to one grid cell.
            return new Rectangle(topLeft,
                new Size(bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y));
        }

        /// <summary>
        /// Get the interior padding of an adapter.
        /// </summary>
        /// <param name="adapter"></param>
        /// <returns></returns>
        public static int GetInteriorPaddingFor(IDrawingAdapter adapter)
        {
            // A null adapter is passed on as a null target, which yields DefaultInteriorPadding.
            return GetInteriorPaddingFor(adapter == null ? null : adapter.Target);
        }

        /// <summary>
        /// Get the interior padding of an object.
        /// </summary>
        /// <param name="adapter"></param>
        /// <returns></returns>
        public static int GetInteriorPaddingFor(BPObject parent)
        {
            int padding = LayoutManagerConstants.DefaultInteriorPadding;
            // These are separate ifs rather than an else chain, so the last matching type wins.
            // Null matches none of them and keeps the default. Example: a pool target gives
            // InteriorPoolPadding, 5 by default.
            if (parent is BPD_Diagram)
                padding = LayoutManagerConstants.InteriorDiagramPadding;
            if (parent is BPD_Pool)
                padding = LayoutManagerConstants.InteriorPoolPadding;
            if (parent is BPD_Swimlane)
                padding = LayoutManagerConstants.InteriorSwimlanePadding;
            if (parent is BPD_SubProcess)
                padding = LayoutManagerConstants.InteriorSubprocessPadding;
            return padding;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="parent"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        public static Rectangle EnlargeForParent(DiagramControlBase control,
            Rectangle parent, Rectangle child)
        {
            // Snaps the parent's top-left and bottom-right, and the child's bottom-right. The
            // child's location plays no part.
            Point stPt = control.CanvasPointToGridPoint(parent.Location);
            Point paBR = control.CanvasPointToGridPoint(new Point(parent.Right, parent.Bottom));
            Point chBR = control.CanvasPointToGridPoint(new Point(child.Right, child.Bottom));

            // If child is on line, go outside grid.
            int stepX = paBR.X == chBR.X ? 1 : 0;
            // When the child's snapped bottom-right coincides with the parent's on an axis, the
            // parent's bottom-right moves one grid cell outward on that axis. Axes that already
            // differ are left alone.
            int stepY = paBR.Y == chBR.Y ? 1 : 0;
            if (stepX != 0 || stepY != 0)
                paBR = control.GetNextGridPoint(paBR, stepX, stepY);

            return new Rectangle(stPt, new Size(paBR.X - stPt.X, paBR.Y - stPt.Y));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="child"></param>
        /// <param name="direction"></param>
        /// <remarks>Rectangle may have size 0 if width or height equals 0.</remarks>
        /// <returns></returns>
        public static Rectangle InflateToGrid(DiagramControlBase control, Rectangle rect,
            Direction direction, int stepX, int stepY, bool force)
        {
            // The non-forced variant uses strict comparisons, so it leaves edges that already sit
            // exactly on a grid line unmoved.
            if (!force)
                return InflateToGrid(control, rect, direction, stepX, stepY);
            // An edge named in direction moves by -step, so with stepX = 1 the left edge moves
            // outward (left). An edge not named in direction has a zero move and never steps.
            int moveLeft = (direction & Direction.Left) != 0 ? -stepX : 0;
            int moveTop = (direction & Direction.Top) != 0 ? -stepY : 0;
            Point cp1 = control.CanvasPointToGridPoint(rect.Location);
            // The comparisons are inclusive, so an edge already on the grid still moves. Example:
            // stepX = 1 with Left set, and cp1.X == rect.X: the condition holds, sx = -1, and the
            // left edge goes one cell further left.
            int sx = (cp1.X >= rect.X && stepX > 0) ||
                (cp1.X <= rect.X && stepX < 0) ? moveLeft : 0;
            int sy = (cp1.Y >= rect.Y && stepY > 0) ||
                (cp1.Y <= rect.Y && stepY < 0) ? moveTop : 0;
            if (sx != 0 || sy != 0)
                cp1 = control.GetNextGridPoint(cp1, sx, sy);

            // On the right and bottom edges the step sign is used as given, so a positive step
            // expands outward and a negative step shrinks inward.
            int moveRight = (direction & Direction.Right) != 0 ? stepX : 0;
            int moveBottom = (direction & Direction.Bottom) != 0 ? stepY : 0;
            Point cp2 = control.CanvasPointToGridPoint(
                new Point(rect.Right, rect.Bottom));
            sx = ((cp2.X >= rect.Right && stepX < 0) ||
                (cp2.X <= rect.Right && stepX > 0)) ? moveRight : 0;
            sy = ((cp2.Y >= rect.Bottom && stepY < 0) ||
                (cp2.Y <= rect.Bottom && stepY > 0)) ? moveBottom : 0;
            if (sx != 0 || sy != 0)
                cp2 = control.GetNextGridPoint(cp2, sx, sy);
            // The size is the difference of the two adjusted corners; per the remarks it can be
            // zero.
            return new Rectangle(cp1, new Size(cp2.X - cp1.X, cp2.Y - cp1.Y));
        }

        // This works for stepX and stepY 1 and -1
        public static Rectangle InflateToGrid(DiagramControlBase control, Rectangle rect,
            Direction direction, int stepX, int stepY)
        {
            // The strict comparisons mean an edge moves only when snapping changed its coordinate.
            // Example: stepX = -1 with Left set makes moveLeft = +1, and it applies only when
            // cp1.X < rect.X, stepping the left edge one cell to the right, toward the inside.
            int moveLeft = (direction & Direction.Left) != 0 ? -stepX : 0;
            int moveTop = (direction & Direction.Top) != 0 ? -stepY : 0;
            Point cp1 = control.CanvasPointToGridPoint(rect.Location);
            int sx = (cp1.X > rect.X && stepX > 0) ||
                (cp1.X < rect.X && stepX < 0) ? moveLeft : 0;
            int sy = (cp1.Y > rect.Y && stepY > 0) ||
                (cp1.Y < rect.Y && stepY < 0) ? moveTop : 0;
            if (sx != 0 || sy != 0)
                cp1 = control.GetNextGridPoint(cp1, sx, sy);

            int moveRight = (direction & Direction.Right) != 0 ? stepX : 0;
            int moveBottom = (direction & Direction.Bottom) != 0 ? stepY : 0;
            Point cp2 = control.CanvasPointToGridPoint(
                new Point(rect.Right, rect.Bottom));
            // For stepX = -1, moveRight is -1 and applies only when the snapped right edge passed
            // rect.Right, pulling it back one cell. Calls with -1 steps therefore tend to shrink
            // the rectangle onto grid lines inside rect.
            sx = ((cp2.X > rect.Right && stepX < 0) ||
                (cp2.X < rect.Right && stepX > 0)) ? moveRight : 0;
            sy = ((cp2.Y > rect.Bottom && stepY < 0) ||
                (cp2.Y < rect.Bottom && stepY > 0)) ? moveBottom : 0;
            if (sx != 0 || sy != 0)
                cp2 = control.GetNextGridPoint(cp2, sx, sy);
            return new Rectangle(cp1, new Size(cp2.X - cp1.X, cp2.Y - cp1.Y));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="daParent"></param>
        /// <returns></returns>
        public static Rectangle GetInteriorBounds(IDrawingAdapter daParent)
        {
            return GetInteriorBounds(daParent, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="daParent"></param>
        /// <param name="includePadding"></param>
        /// <returns></returns>
        public static Rectangle GetInteriorBounds(IDrawingAdapter daParent, bool applyPadding)
        {
            // The interior is the ClientBounds of a grouping adapter or of an expanded subprocess.
            // Any other adapter, including a collapsed subprocess, uses its full Bounds.
            Rectangle interior = daParent is GroupingDeDa ?
                ((GroupingDeDa)daParent).ClientBounds :
                (daParent is SubProcessDeDa && ((SubProcessDeDa)daParent).IsExpanded ?
                ((SubProcessDeDa)daParent).ClientBounds : daParent.Bounds);
            if (applyPadding)
            {
                int padding = GetInteriorPaddingFor(daParent == null ?
                    null : daParent.Target);
                // Negative inflation shrinks each side by the padding. Example: a pool with
                // padding 5 and interior (0, 0, 100, 50) becomes (5, 5, 90, 40).
                interior.Inflate(-padding, -padding);
            }
            return interior;
        }

        /// <summary>
        /// Get the bounds for child we predict it will have to be place inside of the
        /// given padding and newBounds.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="newBounds"></param>
        /// <param name="applyPadding"></param>
        public static Rectangle GetInteriorBounds(IDrawingAdapter parentAdapter,
            Rectangle newBounds, bool applyPadding)
        {
            // Predicts the interior the parent would have after being resized from its current
            // Bounds to newBounds, starting from its current unpadded interior.
            Rectangle parentBounds = parentAdapter.Bounds;
            Rectangle interior = GetInteriorBounds(GetInteriorBounds(parentAdapter), parentBounds, newBounds);

            if (applyPadding)
            {
                // The padding is looked up from the parent adapter's target type, as in the
                // two-argument overload.
                int padding = GetInteriorPaddingFor(parentAdapter);
                interior.Inflate(-padding, -padding);
            }
            return interior;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="oldClientBounds"></param>
        /// <param name="oldBounds"></param>
        /// <param name="newBounds"></param>
        /// <returns></returns>
        private static Rectangle GetInteriorBounds(Rectangle oldClientBounds, Rectangle oldBounds, Rectangle newBounds)
        {
            // Shifts the old client rectangle by the change in location and grows it by the change
            // in size, so the offset between outer and client top-left is kept and all added size
            // goes to the client area. Example: old bounds (0, 0, 100, 100), client (20, 0, 80,
            // 100), new bounds (10, 0, 120, 100) give dl = 10 and dw = 20, so the client becomes
            // (30, 0, 100, 100).
            int dw = newBounds.Width - oldBounds.Width;
            int dh = newBounds.Height - oldBounds.Height;
            int dl = newBounds.Left - oldBounds.Left;
            int dt = newBounds.Top - oldBounds.Top;

            Point pt = new Point(oldClientBounds.Left + dl,
                oldClientBounds.Top + dt);
            Size sz = new Size(dw + oldClientBounds.Width,
                dh + oldClientBounds.Height);
            return new Rectangle(pt, sz);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="adapter"></param>
        /// <returns></returns>
        public static Rectangle GetAnchorBounds(IAnchorParent anchorParent)
        {
            // A missing anchor parent yields Rectangle.Empty.
            if (anchorParent == null)
                return Rectangle.Empty;

            Point topLeft = anchorParent.AnchorTopLeft;
            Point bottomRight = anchorParent.AnchorBottomRight;
            return new Rectangle(topLeft, new Size(
                bottomRight.X-topLeft.X, bottomRight.Y-topLeft.Y));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="anchorParent"></param>
        /// <returns></returns>
        public static Rectangle GetAnchorBounds(IAnchorParent anchorParent, Rectangle newBounds)
        {
            // Without an anchor parent the requested bounds are returned as they are.
            if (anchorParent == null)
                return newBounds;

            // We compute the client bounds we would have if we were enlarging newBounds,
            // hen we take the space that we need from it.
            IDeDa adapter = anchorParent as IDeDa;
            // The predicted client area for newBounds is shrunk on every side by the anchor
            // parent's own InteriorPadding.
            Rectangle anchor = RulesUtil.GetInteriorBounds(
                adapter.ClientBounds, adapter.Bounds, newBounds);

            int p = anchorParent.InteriorPadding;
            anchor.Inflate(-p, -p);

            // Round up to the grid.
            Point topLeft = new Point(anchor.Left, anchor.Top);
            Point nTopLeft = adapter.Control.
                CanvasPointToGridPoint(topLeft);

            // The top-left is rounded toward the inside the same way GetFWGridPoint does, stepping
            // +1 from the unsnapped point on any axis where the snap fell short.
            int stepX = (anchor.Left <= nTopLeft.X) ? 0 : 1;
            int stepY = (anchor.Top <= nTopLeft.Y) ? 0 : 1;
            if (stepX != 0 || stepY != 0)
                nTopLeft = adapter.Control.
                    GetNextGridPoint(topLeft, stepX, stepY);
            // Round down to the grid.
            Point bottomRight = new Point(anchor.Right, anchor.Bottom);
            Point nBottomRight = adapter.Control.
                CanvasPointToGridPoint(bottomRight);
            // The bottom-right is rounded backward, as in GetBKGridPoint, so both corners end up
            // on grid points within the padded area.
            stepX = (anchor.Right >= nBottomRight.X) ? 0 : -1;
            stepY = (anchor.Bottom >= nBottomRight.Y) ? 0 : -1;
            if (stepX != 0 || stepY != 0)
                nBottomRight = adapter.Control.
                    GetNextGridPoint(bottomRight, stepX, stepY);

            // If the padded area is smaller than one grid cell, the rounded corners can cross and
            // the size comes out zero or negative.
            return new Rectangle(nTopLeft,
                new Size(nBottomRight.X - nTopLeft.X,
                nBottomRight.Y - nTopLeft.Y));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="parentPool"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static List<GroupingDeDa> GetDockingLanes(DiagramControlBase control, 
            GroupingDeDa parentPool, DockingDirection direction)
        {
            // Returns the swimlanes inside parentPool whose edge on the requested side lies within
            // InteriorPoolPadding of the same edge of the pool's padded interior.
            List<GroupingDeDa> dl = new List<GroupingDeDa>();

            // The padded interior is pulled onto grid lines inside it, using All directions with
            // -1 steps, and serves as the reference edge for every lane.
            Rectangle r = RulesUtil.InflateToGrid(control, 
                RulesUtil.GetInteriorBounds(parentPool, true),
                Direction.All, -1, -1);
            if (parentPool != null && parentPool.Target is BPD_Pool)
            {
                System.Collections.ArrayList lanes = new System.Collections.ArrayList();
                // The loop below keeps only GroupingDeDa entries whose target is a swimlane; any
                // other entry is skipped.
                DiagramEditor.CollectChildrenAdapters(parentPool,
                    typeof(GroupingDeDa), lanes);

                for (int i = 0, count = lanes.Count; i < count; i++)
                {
                    GroupingDeDa ga = lanes[i] as GroupingDeDa;
                    if (ga == null || !(ga.Target is BPD_Swimlane))
                        continue;

                    Rectangle l = ga.Bounds;
                    // Starting at padding + 1 means a direction not handled by the switch never
                    // passes the threshold, so no lane is added for it.
                    int min = LayoutManagerConstants.InteriorPoolPadding + 1;
                    switch (direction)
                    {
                        case (DockingDirection.Left):
                            min = Math.Abs(l.Left - r.Left);
                            break;
                        case (DockingDirection.Right):
                            min = Math.Abs(l.Right - r.Right);
                            break;
                        case (DockingDirection.Top):
                            min = Math.Abs(l.Top - r.Top);
                            break;
                        case (DockingDirection.Bottom):
                            min = Math.Abs(l.Bottom - r.Bottom);
                            break;
                    }
                    // Example: InteriorPoolPadding 5, direction Left, lane Left 103, r.Left 100;
                    // the distance 3 is at most 5, so the lane docks. A distance of 6 would
                    // exclude it.
                    if (min <= LayoutManagerConstants.InteriorPoolPadding)
                        dl.Add(ga);
                }
            }
            return dl;
        }
        #endregion Static helper methods
    }
}
