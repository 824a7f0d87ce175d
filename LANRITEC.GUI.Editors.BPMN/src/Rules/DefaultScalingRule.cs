/*
 * Drawing rule that limits interactive scaling of diagram shapes. AcceptBefore gathers the visible
 * selected shapes plus the children anchored to the dragged side, keeps them in scalingAdapters
 * and the tracking selection, and stores the starting scale in the context. AcceptDuring computes
 * each shape's grid-snapped bounds with ApplyScale and checks them against minimum sizes and
 * IsValidSize. On failure it writes the last accepted scale back, so the drag holds at the last
 * valid size. AcceptAfter drops the list; the phases share state only through scalingAdapters and
 * the Prev* context keys.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
  /// <summary>
  /// Implements default behavior when scaling a node.
  /// </summary>
  
  internal class DefaultScalingRule : DrawingRule
  {
    /// <summary>
    /// Context keys holding the last accepted scale, which AcceptDuring falls back to when a new
    /// scale fails.
    /// </summary>
    public const string PrevScaleX = "PrevScaleX";
    public const string PrevScaleY = "PrevScaleY";
    public const string PrevSymmetric = "PrevSymmetric";

    /// <summary>
    /// Bit tested in the key state; when it is set, scaling is symmetric.
    /// </summary>
    private const int SymmetricKeyMask = 131072;

    /// <summary>
    /// Built in AcceptBefore, read in AcceptDuring and cleared in AcceptAfter, so AcceptDuring
    /// depends on AcceptBefore having filled it.
    /// </summary>
    private List<IDeDa> scalingAdapters;

    /// <summary>
    /// The edge under the handle moves and the opposite edge stays put, unless bSymmetric is set,
    /// in which case the opposite edge moves by the same amount the other way. dx and dy shift the
    /// location whenever the top or left edge moves, and every result is rounded to whole pixels.
    /// </summary>
    public static Rectangle ApplyScale(
      Rectangle src,
      double sx, double sy,
      Controls.ScaleControlPointEnum scp,
      bool bSymmetric)
    {
      Point p = src.Location;
      Size s = src.Size;
      double h = src.Height;
      double w = src.Width;
      double dx = 0, dy = 0;

      switch (scp)
      {
        case Controls.ScaleControlPointEnum.S:
          h *= sy;
          if (bSymmetric)
          {
            // Example: height 100, sy 1.2 gives h 120 and dy -20, then h becomes 140, so the top
            // moves up 20 and the bottom moves down 20.
            dy = s.Height - h;
            h -= dy;
          }
          break;

        case Controls.ScaleControlPointEnum.SW:
          h *= sy;
          w *= sx;
          dx = s.Width - w;
          if (bSymmetric)
          {
            dy = s.Height - h;
            h -= dy;
            w -= dx;
          }
          break;

        case Controls.ScaleControlPointEnum.SE:
          h *= sy;
          w *= sx;
          if (bSymmetric)
          {
            dy = s.Height - h;
            h -= dy;
            dx = s.Width - w;
            w -= dx;
          }
          break;

        case Controls.ScaleControlPointEnum.N:
          h *= sy;
          // Example: height 100, sy 1.2 gives h 120 and dy -20, so Y moves up 20 while the bottom
          // edge keeps its place.
          dy = s.Height - h;
          if (bSymmetric)
          {
            h -= dy;
          }
          break;

        case Controls.ScaleControlPointEnum.NW:
          h *= sy;
          w *= sx;
          dx = s.Width - w;
          dy = s.Height - h;
          if (bSymmetric)
          {
            h -= dy;
            w -= dx;
          }
          break;

        case Controls.ScaleControlPointEnum.NE:
          h *= sy;
          w *= sx;
          dy = s.Height - h;
          if (bSymmetric)
          {
            h -= dy;
            dx = s.Width - w;
            w -= dx;
          }
          break;

        case Controls.ScaleControlPointEnum.W:
          w *= sx;
          dx = s.Width - w;
          if (bSymmetric)
          {
            w -= dx;
          }
          break;

        case Controls.ScaleControlPointEnum.E:
          w *= sx;
          if (bSymmetric)
          {
            dx = s.Width - w;
            w -= dx;
          }
          break;

      }

      p.X += (int)Math.Round(dx, 0);
      p.Y += (int)Math.Round(dy, 0);
      s.Width = (int)Math.Round(w, 0);
      s.Height = (int)Math.Round(h, 0);

      return new Rectangle(p, s);
    }

    /// <summary>
    /// Only visible expanded subprocesses and groupings count as containers whose children must
    /// stay inside them.
    /// </summary>
    public static bool IsValidScaleParent(IDeDa adapter)
    {
      bool isValid = (adapter != null) && adapter.IsShapeVisible &&
        ((adapter is SubProcessDeDa && ((SubProcessDeDa)adapter).IsExpanded) ||
        (adapter is GroupingDeDa));

      return isValid;
    }

    /// <summary>
    /// Connections and boundary events are left out of the size checks.
    /// </summary>
    public static bool IsValidScaleChild(IDeDa adapter)
    {
      bool isValid = (adapter != null) && adapter.IsShapeVisible &&
        !(adapter is ConnectionDeDa) &&
        !(BPDUtil.IsBoundaryEvent(adapter.Target));

      return isValid;
    }

    /// <summary>
    /// newSize is paired by position with shapeCollection. The first pass checks each scalable
    /// shape against MinSize and records its proposed rectangle. The second pass requires each
    /// recorded, grid-snapped rectangle to fit in its BPD parent's anchor bounds, and each
    /// container's new interior to still hold all of its scalable children.
    /// </summary>
    public static bool IsValidSize(Controls.DiagramControlBase control, ICollection shapeCollection, ICollection newSize)
    {
      bool isValid = true;

      int i;
      int length = shapeCollection.Count;
      IDeDa[] dedaArray = new IDeDa[length];
      shapeCollection.CopyTo(dedaArray, 0);

      Rectangle r;
      Hashtable htSize = new Hashtable();
      IEnumerator sizeEnum = newSize.GetEnumerator();

      // Validate potential child sizes
      for (i=0; (i < length) && isValid != false && sizeEnum.MoveNext(); i++)
      {
        // Skipped shapes still advance sizeEnum in the loop condition, so the i-th rectangle stays
        // paired with the i-th shape.
        if (IsValidScaleChild(dedaArray[i]) == false)
          continue;

        r = (Rectangle) sizeEnum.Current;
        Size minSize = dedaArray[i].MinSize;
        isValid = (r.Width >= minSize.Width) && (r.Height >= minSize.Height);
        htSize[dedaArray[i]] = r;
      }

      // Validate potential parent bounds
      for (i=0; i < length && isValid; i++)
      {
        // Shapes that were skipped or left unchecked after a failure have no entry and are not
        // checked again.
        if (htSize[dedaArray[i]] == null)
          continue;

        r = RulesUtil.GetGridRectangle(control, (Rectangle)htSize[dedaArray[i]]);

        IDrawingAdapter anchorParent = BPDUtil.GetBPDParentAdapter(dedaArray[i]);
        Rectangle anchorBounds;
        // When the parent is being scaled too, its proposed rectangle is used instead of its
        // current bounds.
        if (htSize[anchorParent] == null)
          anchorBounds = RulesUtil.GetAnchorBounds(anchorParent as IAnchorParent);  
        else
          anchorBounds = RulesUtil.GetAnchorBounds(anchorParent as IAnchorParent, (Rectangle)htSize[anchorParent]);
        
        isValid = anchorBounds.Contains(r);

        if (IsValidScaleParent(dedaArray[i]) == false || !isValid)
          continue;

        ArrayList children = BPDUtil.GetChildrenAdapters(dedaArray[i]);
        // Children are compared with the interior of the proposed container bounds, not its outer
        // rectangle.
        r = RulesUtil.GetInteriorBounds((IDrawingAdapter)dedaArray[i], r, true);  
        
        // Validate each child bounds with respect to parent
        for (int childIndex=0, childLength=children.Count 
          ; (childIndex < childLength) && isValid; childIndex++)
        {
          IDeDa child = children[childIndex] as IDeDa;

          if (IsValidScaleChild(child) == false)
            continue;

          // A child that is not being scaled keeps its current Bounds for the check.
          Rectangle childRect = ((htSize[child] == null) ? 
            child.Bounds : RulesUtil.GetGridRectangle(control, (Rectangle)htSize[child]));          
          isValid = r.Contains(childRect);
        }
      }

      return isValid;
    }

    public override IStatus AcceptBefore(Hashtable context)
    {
      DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
      Controls.ScaleControlPointEnum scaleControlPoint = DrawingRuleContext.GetScaleControlPoint(context);
      IDeDa[] selection = DrawingRuleContext.GetEditorSelection(context);

      // With nothing selected the rule accepts at once and sets no tracking selection.
      if (selection.Length == 0)
        return Status.OK_STATUS;

      scalingAdapters = new List<IDeDa>();

      // The starting scale is stored as the first fallback for AcceptDuring.
      context[PrevScaleY] = DrawingRuleContext.GetScaleY(context);
      context[PrevScaleX] = DrawingRuleContext.GetScaleX(context);
      context[PrevSymmetric] =
        (((int)DrawingRuleContext.GetKeys(context) & SymmetricKeyMask) > 0);

      List<int> shapeCollection = new List<int>();
      List<IDrawingAdapter> anchoredCollection = new List<IDrawingAdapter>();
      for (int i = 0, length = selection.Length; i < length; i++)
      {
        IDeDa adapter = selection[i];

        if ((adapter == null) || !adapter.IsShapeVisible)
          continue;

        // Handles form the tracking selection, and the adapters are kept in the same order for
        // AcceptDuring.
        shapeCollection.Add(adapter.ShapeHandle);
				scalingAdapters.Add(adapter);

        IAnchorParent anchorParent = adapter as IAnchorParent;
        if (anchorParent == null)
          continue;

        LANRITEC.GUI.Editors.BPMN.Adapters.AnchorPosition anchor = LANRITEC.GUI.Editors.BPMN.Adapters.AnchorPosition.None;

        // Left-side handles anchor Left and right-side handles anchor Right; N and S leave None,
        // so vertical-only drags add no anchored children.
        if ((scaleControlPoint == Controls.ScaleControlPointEnum.NW) ||
           (scaleControlPoint == Controls.ScaleControlPointEnum.W) ||
           (scaleControlPoint == Controls.ScaleControlPointEnum.SW))
          anchor = LANRITEC.GUI.Editors.BPMN.Adapters.AnchorPosition.Left;
        if ((scaleControlPoint == Controls.ScaleControlPointEnum.NE) ||
           (scaleControlPoint == Controls.ScaleControlPointEnum.E) ||
           (scaleControlPoint == Controls.ScaleControlPointEnum.SE))
          anchor = LANRITEC.GUI.Editors.BPMN.Adapters.AnchorPosition.Right;

        if (anchor != LANRITEC.GUI.Editors.BPMN.Adapters.AnchorPosition.None)
          anchoredCollection.AddRange(anchorParent.GetAnchoredChildren(anchor, typeof(GroupingDeDa), 
            true));
      }

      for (int i=0, length=anchoredCollection.Count; i < length; i++)
      {
        IDeDa child = anchoredCollection[i] as IDeDa;

        if (child == null)
          continue;

        // Deduplicated by ShapeHandle, so a child that is already selected or anchored to two
        // selected parents is added only once.
        if (!(shapeCollection.Contains(child.ShapeHandle)))
        {
          shapeCollection.Add(child.ShapeHandle);
					scalingAdapters.Add(child);
        }
      }

      DrawingRuleContext.SetTrackingSelection(context, shapeCollection.ToArray());
      return base.AcceptBefore(context);
    }

    public override IStatus AcceptDuring(Hashtable context)
    {
      DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
      IDeDa[] selection = scalingAdapters.ToArray();

      if (selection.Length == 0)
        return Status.OK_STATUS;

      double newScaleX = DrawingRuleContext.GetScaleX(context);
      double newScaleY = DrawingRuleContext.GetScaleY(context);
      Controls.ScaleControlPointEnum scaleControlPoint = DrawingRuleContext.GetScaleControlPoint(context);
      bool newSymmetric =
        (((int)DrawingRuleContext.GetKeys(context) & SymmetricKeyMask) > 0);
      double prevScaleX = (double)context[PrevScaleX];
      double prevScaleY = (double)context[PrevScaleY];

      int i = 0, length = selection.Length;
      Rectangle[] newRect = new Rectangle[length];
      bool isValid = true;

      // The loop stops at the first shape below its minimum size; IsValidSize is then not called,
      // so the unfilled entries are never read.
      for (i = 0; i < length && isValid; i++)
      {
        // The symmetric flag from the key state is passed, so the checked bounds match the drag.
        newRect[i] = RulesUtil.GetGridRectangle(control, ApplyScale(selection[i].Bounds,
          newScaleX, newScaleY,
          scaleControlPoint,
          newSymmetric));
        Size minSize = selection[i].MinSize;
        isValid = (newRect[i].Width >= minSize.Width) && (newRect[i].Height >= minSize.Height);
      }

      if (isValid)
        isValid = IsValidSize(control, selection, newRect);

      // A rejected step restores the last accepted scale, so the shapes stay at the last valid
      // size rather than following the pointer.
      if (!isValid)
      {
        newScaleX = prevScaleX;
        newScaleY = prevScaleY;
      }

      // The scale accepted here becomes the fallback for the next drag step.
      context[PrevScaleX] = newScaleX;
      context[PrevScaleY] = newScaleY;
      context[PrevSymmetric] = newSymmetric;

      DrawingRuleContext.SetScaleX(context, newScaleX);
      DrawingRuleContext.SetScaleY(context, newScaleY);

      return base.AcceptDuring(context);
    }

    public override IStatus AcceptAfter(Hashtable context)
    {
      // Cleared once scaling ends; the next AcceptBefore builds a new list.
      scalingAdapters = null;
      return base.AcceptAfter(context);
    }
  }
}
