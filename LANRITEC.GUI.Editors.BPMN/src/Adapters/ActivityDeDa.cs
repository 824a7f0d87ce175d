/*
 * Drawing adapter for BPMN activities. On each shape update it runs the base update, then derives
 * bit flags for loop type and compensation from the target activity and passes them to the shape
 * through Control.SetActivityShapeAppearance. It also reports a fixed minimum size and the Task
 * shape kind, and finds the adapter that a boundary event's connection leads to.
 */
using System;
using System.Collections;
using System.Drawing;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
  public class ActivityDeDa : BaseDeDa
  {
    public ActivityDeDa( BPD_Object target, IParentDrawingAdapter parent )
      : base( target, parent )
    {
    }

    /// <summary>
    /// Each value is a separate power of two, so flags can be combined and passed to the shape
    /// control as one int.
    /// </summary>
    [Flags]
    protected enum ShapeFlags
    {
      None = 0,
      SubProcessAdHoc = 1,
      SubProcessNotExpanded = 2,
      SubProcessExpanded = 4,
      Compensation = 8,
      LoopMultiInstance = 16,
      LoopStandard = 32,
      SubProcessTransaction = 64
    }

    protected virtual ShapeFlags ComputeFlagsFromTarget()
    {
      ShapeFlags flags = ShapeFlags.None;

      BPD_Activity activity = this.Target as BPD_Activity;
      if( activity != null )
      {
        // Loop types other than Standard and MultiInstance add no bit; for example, a compensating
        // standard loop gives 32 | 8 = 40.
        switch( activity.LoopType )
        {
          case BPD_Activity.LoopTypes.Standard:
            flags |= ShapeFlags.LoopStandard;
            break;
          case BPD_Activity.LoopTypes.MultiInstance:
            flags |= ShapeFlags.LoopMultiInstance;
            break;
        }
        if( activity.IsCompensationActivity() )
          flags |= ShapeFlags.Compensation;
      }

      return flags;
    }

    public override void UpdateShape()
    {
      base.UpdateShape();

      // The appearance is applied only once the shape exists; the last argument is true only when
      // the SubProcessExpanded bit is set.
      if( this.IsShapeInitialized )
      {
        ShapeFlags flags = this.ComputeFlagsFromTarget();
        Control.SetActivityShapeAppearance(
          this.ShapeHandle,
          ( int )flags,
          ( flags & ShapeFlags.SubProcessExpanded ) == ShapeFlags.SubProcessExpanded );
      }
    }

    public override Size MinSize
    {
      get { return LayoutManagerConstants.MinimumActivitySize; }
    }

    public override BPMNAdapterKind ShapeType
    {
      get { return BPMNAdapterKind.Task; }
    }

    /// <summary>
    /// The parent looks up the adapter for the target of the first connection among the event's
    /// children; the result is null if there is no such connection or the found child is not a
    /// BaseDeDa.
    /// </summary>
    public BaseDeDa GetBoundaryEventTarget( BPD_Event bpEvent )
    {
      foreach( DictionaryEntry entry in bpEvent.Children )
      {
        BPD_Object bpObject = entry.Value as BPD_Object;
        if( ( bpObject != null ) && ( bpObject is BPD_Connection ) )
        {
          BPD_Object boundaryObject = ( bpObject as BPD_Connection ).Target;
          return this.Parent.GetChild( boundaryObject ) as BaseDeDa;
        }
      }
      return null;
    }
  }
}
