/*
 * Lays out a BPMN diagram and relays the diagram control's editing events to the rule engine. A
 * full layout gathers the diagram's pools, fits every expanded sub-process to its children, lays
 * out each pool with PoolParser and either a full or a partial pool layout, and then stacks the
 * pools vertically at one common width. Single expanded sub-processes can also be fitted on their
 * own. The constructor subscribes to the move, scale, insert, link and relink events, and Dispose
 * unsubscribes them. Each handler writes the event data into one shared context table, runs the
 * named rule set, and copies the adjusted values back onto the event args.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

using LANRITEC.GUI.Editors.BPMN.Layout;

using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN
{
	/// <summary>
	/// Owns the event subscriptions on its editor's control, so Dispose must be called to detach it
	/// from that control.
	/// </summary>
	public class LayoutManager : IDisposable
	{
		/// <summary>
		/// Editor whose diagram, adapters and control every layout and handler works on; set once
		/// in the constructor.
		/// </summary>
		private DiagramEditor diagramEditor = null;
		/// <summary>
		/// Rule context shared by all event handlers. A value that a handler does not set keeps
		/// whatever an earlier handler stored, so During and After phases see what the Before phase
		/// wrote, such as the operation and the selection.
		/// </summary>
		private Hashtable context = new Hashtable();

		public LayoutManager(DiagramEditor diagramEditor)
		{
			this.diagramEditor = diagramEditor;
			// The assert runs before Hook and CreateDefaultContext, because both read
			// diagramEditor.DiagramControl.
			Assert.IsNotNull(diagramEditor);

			Hook();
			CreateDefaultContext();
		}

		/// <summary>
		/// Fits each pool's expanded sub-processes and lays out each pool's content, then stacks
		/// the pools down the diagram at a shared width.
		/// </summary>
		public void Layout(bool force)
		{
			BPD_Diagram bpdDiagram = diagramEditor.Diagram;
			DiagramDeDa diagramAdapter = diagramEditor.DiagramAdapter;

			ArrayList bpObjects = new ArrayList();
			DiagramEditor.CollectChildren(diagramEditor.Diagram, bpObjects, 0);

			ArrayList drawingAdapters = new ArrayList();
			ArrayList linksAdapters = new ArrayList();
			ArrayList normalAdapters = new ArrayList();

			DiagramEditor.CollectChildrenAdapters(diagramAdapter, typeof(IDeDa), drawingAdapters);

			foreach(IDeDa drawingAdapter in drawingAdapters)
			{
				if(drawingAdapter is ConnectionDeDa)
					linksAdapters.Add(drawingAdapter);
				else
					normalAdapters.Add(drawingAdapter);
			}

			ArrayList pools = GetPools(bpdDiagram);
			// Each pool's interior is laid out first, because LayoutPools reads the pool bounds
			// that this step leaves behind.
			foreach(BPD_Pool pool in pools)
			{
				LayoutPool(pool, diagramAdapter);
			}
			LayoutPools(pools, diagramAdapter);
		}

		/// <summary>
		/// Fits an expanded sub-process around its children, leaving padding, or gives an empty one
		/// at least the minimum expanded size. Collapsed sub-processes and null are ignored.
		/// </summary>
		public void LayoutSubProcess(SubProcessDeDa subProcessAdapter)
		{
			if(subProcessAdapter == null || !subProcessAdapter.IsExpanded)
				return;

            IDrawingAdapter[] children = subProcessAdapter.AllChildren;
			if(children.Length > 0)
			{
                // check
				bool isNeedFullLayout = false;
				int children_length = children.Length;
				int countNullOffsetChildren = 0; // 2 childrens with Null Bounds can be after Subprocess expanding (start + end events : all other will be moved to other places by rules(before, after expand))  
				// A full layout runs only when two or more children sit at the origin. Example:
				// with three children, two of them at (0,0), the first sets the counter and the
				// second triggers the layout. With just one child at the origin, the children keep
				// their positions.
				for(int i = 0; i < children_length; i++)
				{
					if(children[i].Bounds.Location == Point.Empty)
					{
                        if (countNullOffsetChildren != 0)
                        {
                            isNeedFullLayout = true;
                            break;
                        }
                        countNullOffsetChildren = 1;
					}
				}

				// layout
				if(isNeedFullLayout)
				{
					// The parser reads the sub-process's children, and PoolFullLayout then
					// positions them from that parsed structure.
					PoolParser pp = new PoolParser(subProcessAdapter);
					pp.Parse();
					PoolFullLayout pfl = new PoolFullLayout(pp);
					pfl.Layout();
				}

                // check if scaling is needed 
				Rectangle unionBounds = Rectangle.Empty;
				// Unions the bounds of initialized, non-link children. Links are left out, so they
				// do not set the size of the sub-process.
				for(int i = 0; i < children_length; i++)
				{
					BaseDeDa chAdapter = children[i] as BaseDeDa;
					if(chAdapter != null && chAdapter.IsShapeInitialized && !( BPDUtil.IsLink(chAdapter.Target)) )
					{
						
						Rectangle chBounds = chAdapter.Bounds;
                        // Rectangle.Empty marks the first child found, so the union starts from
                        // that child's bounds and not from the origin.
                        if(unionBounds == Rectangle.Empty) 
                            unionBounds = chBounds;
                        else
                            unionBounds = Rectangle.Union(unionBounds, chBounds);
					}
				}

				if(unionBounds != Rectangle.Empty)
				{
					// Inflate grows every side by the amount given, so the margin on each side is
					// 2*SubProcessPadding. Example: with a padding of 10, a union at (30,40) of
					// size 100x50 becomes (10,20) of size 140x90.
					unionBounds.Inflate(2*LayoutManagerConstants.SubProcessPadding, 2*LayoutManagerConstants.SubProcessPadding);

					Rectangle targetBounds = subProcessAdapter.Bounds;
					// Shifts the children so the inflated union's top-left lands on the
					// sub-process's top-left. Example: a sub-process at (200,100) with the union
					// above gives an offset of (190,80).
					Point offset = new Point(targetBounds.Left - unionBounds.Left, targetBounds.Top - unionBounds.Top);
					// AllChildren, including links, is moved by the same offset, so links stay
					// with their shapes.
					OffsetAdapters(new ArrayList(subProcessAdapter.AllChildren), offset);

					// Only the size changes; the sub-process keeps its location and is resized to
					// the inflated union.
					targetBounds.Size = unionBounds.Size;
					subProcessAdapter.Bounds = targetBounds;
				}
 
			}
			else
			{
                // empty expanded subprocess found 
				Rectangle bounds = subProcessAdapter.Bounds;
				// Only grows the bounds; a sub-process already larger than the minimum keeps its
				// size.
				bounds.Width = Math.Max(bounds.Width, LayoutManagerConstants.MinExpandedSubProcessSize.Width);
				bounds.Height = Math.Max(bounds.Height, LayoutManagerConstants.MinExpandedSubProcessSize.Height);
				subProcessAdapter.Bounds = bounds;				
			}
		}

		/// <summary>
		/// Acts only on sub-process adapters whose target is a BPD_SubProcess; every other adapter
		/// is left as it is.
		/// </summary>
		public void Layout(IDrawingAdapter adapter)
		{
			BPD_SubProcess bpdSubProcess = adapter.Target as BPD_SubProcess; 
			if(bpdSubProcess != null)
				if(adapter is SubProcessDeDa)
					LayoutSubProcess((SubProcessDeDa)adapter);
		}

		#region Private Methods
		#region Layout IDrawingAdapter methods
        #region Offset
        /// <summary>
        /// Rectangle is a value type, so each adapter's bounds must be read, offset and assigned
        /// back for the move to take effect. Items that are not IDrawingAdapter are skipped.
        /// </summary>
        public static void OffsetAdapters(ICollection adapters, Point offset)
        {
            IEnumerator enumerator = adapters.GetEnumerator();
            while(enumerator.MoveNext())
            {
                IDrawingAdapter adapter = enumerator.Current as IDrawingAdapter;
                if(adapter != null)
                {
                    Rectangle adapterBounds = adapter.Bounds;
                    adapterBounds.Offset(offset);
                    adapter.Bounds = adapterBounds;
                }
            }
        }
		/// <summary>
		/// Moves the adapters of obj's children by the same offset as their parent, so they keep
		/// their positions relative to it.
		/// </summary>
		protected void OffsetChildren(BPD_Object obj, IParentDrawingAdapter parentAdapter, Point offset)
        {
            ArrayList chAdapters = BPDUtil.GetChildrenAdapters(obj, parentAdapter, true);
            OffsetAdapters(chAdapters, offset);                        
        }
		#endregion

		/// <summary>
		/// Fits the pool's sub-processes, lays out the pool's content, then fits the sub-processes
		/// again. The first pass gives the pool layout each sub-process's final size. The second
		/// pass re-fits each sub-process's children to the bounds that the pool layout left it
		/// with.
		/// </summary>
		protected void LayoutPool(BPD_Pool pool, IParentDrawingAdapter parentAdapter)
		{
			ArrayList chAdapters = BPDUtil.GetChildrenAdapters(pool, parentAdapter, true, typeof(SubProcessDeDa));
			foreach(object obj in chAdapters)
			{
				SubProcessDeDa subProcess = (SubProcessDeDa)obj;
				LayoutSubProcess(subProcess);
			}

		    string persist = diagramEditor.Diagram.Persistence;
		    // hasPersist is true when the diagram's Persistence string is null or blank. In that
		    // case PoolFullLayout positions everything; otherwise PoolPartialLayout is used.
		    bool hasPersist = persist == null || persist.Trim() == string.Empty;
            PoolParser pp = new PoolParser(parentAdapter.GetChild(pool));
			pp.Parse();

            IPoolLayout poolLayout = hasPersist ? (IPoolLayout)new PoolFullLayout(pp) : new PoolPartialLayout(pp);

            poolLayout.Layout();

			foreach(object obj in chAdapters)
			{
				SubProcessDeDa subProcess = (SubProcessDeDa)obj;
				LayoutSubProcess(subProcess);
			}
		}
		/// <summary>
		/// Stacks pools top to bottom at x = PoolPadding with PoolPadding between them, widens them
		/// all to the widest, and grows the parent to fit.
		/// </summary>
		protected void LayoutPools(ArrayList pools, IParentDrawingAdapter parentAdapter)
		{

			// Sorting by vertical position keeps the pools' existing top-to-bottom order, since
			// GetPools returns them in dictionary order.
			pools.Sort(new PoolFullLayout.ObjectVerticalBoundsComparer(parentAdapter));

			ArrayList poolsAdapters = new ArrayList(pools.Count);
			
			int maxPoolWidth = 0;

			foreach(BPD_Pool pool in pools)
			{
				IDrawingAdapter poolAdapter = parentAdapter.GetChild(pool);
				poolsAdapters.Add(poolAdapter);
				int width = poolAdapter.Bounds.Width;
				if(width > maxPoolWidth) maxPoolWidth = width;
			}

			int yOffset = LayoutManagerConstants.PoolPadding;

			for(int i = 0, count = pools.Count; i < count; i++)
			{
				BPD_Pool pool = (BPD_Pool)pools[i];
				IDrawingAdapter poolAdapter = (IDrawingAdapter)poolsAdapters[i];
				Rectangle poolBounds = poolAdapter.Bounds;

                #region LAYOUT Width
                // A narrower pool and its direct swimlane children grow by the same delta, so the
                // lanes stay as wide as their pool.
                if (poolBounds.Width < maxPoolWidth)
				{
					int delta = maxPoolWidth - poolBounds.Width;
					poolBounds.Width += delta;
					foreach(BPObject childObject in pool.Children.Values)
					{
						BPD_Swimlane childSwimlane = childObject as BPD_Swimlane;
						if(childSwimlane != null)
						{
							IDrawingAdapter childAdapter = parentAdapter.GetChild(childSwimlane);
							Rectangle childBounds = childAdapter.Bounds;
							childBounds.Width += delta;
							childAdapter.Bounds = childBounds;
						}
					}
				}
                #endregion

				// Moves the pool to the left margin and to the running y. Example: with a padding
				// of 20 and pool heights 100 and 60, the pools land at y = 20 and y = 140, and
				// yOffset ends at 220.
				Point deltaLocation = new Point(LayoutManagerConstants.PoolPadding - poolBounds.Left, yOffset - poolBounds.Top);
				poolBounds.Offset(deltaLocation);
				poolAdapter.Bounds = poolBounds;

				// The pool's children get the same delta so they keep their places inside the
				// moved pool.
				OffsetChildren(pool, parentAdapter, deltaLocation);

				yOffset += poolBounds.Height + LayoutManagerConstants.PoolPadding;
			}

			Rectangle bounds = parentAdapter.Bounds;
			Rectangle newBounds = bounds;
			// The parent only grows: its height reaches at least the final yOffset, and its width
			// at least the widest pool plus a padding on each side. It is assigned only when
			// something changed.
			if(newBounds.Height < yOffset)newBounds.Height = yOffset;
			if(newBounds.Width < maxPoolWidth + 2*LayoutManagerConstants.PoolPadding) newBounds.Width = maxPoolWidth + 2*LayoutManagerConstants.PoolPadding;
			if(!newBounds.Equals(bounds)) parentAdapter.Bounds = newBounds;
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Returns only the direct children of the diagram that are BPD_Pool. Children are
		/// enumerated as DictionaryEntry values, so their order follows the dictionary and not the
		/// drawing.
		/// </summary>
		public ArrayList GetPools(BPD_Diagram diagram)
		{
			ArrayList pools = new ArrayList();
			IEnumerator iter = (IEnumerator)diagram.Children.GetEnumerator();
			while(iter.MoveNext())
			{
				BPD_Pool pool = ((DictionaryEntry)iter.Current).Value as BPD_Pool;
				if(pool != null)
					pools.Add(pool);
			}
			
			return pools;
		}
		#endregion
		#endregion

		#region Hooks
		/// <summary>
		/// Stores the control and the editor under the keys "Control" and "Editor" so rules can
		/// reach them through the context.
		/// </summary>
		protected virtual void CreateDefaultContext()
		{
			context["Control"] = diagramEditor.DiagramControl;
			context["Editor"] = diagramEditor;
		}
		/// <summary>
		/// Handlers are attached as new delegates; UnHook removes them by building equal delegates
		/// for the same methods.
		/// </summary>
		protected virtual void Hook()
		{
			DiagramControlBPMN diagramControl = diagramEditor.DiagramControl;
            
			diagramControl.ShapesBeforeMoving += new BeforeMovingShapesEventHandler(Control_ShapesBeforeMoving);
			diagramControl.ShapesDuringMoving += new DuringMovingShapesEventHandler(Control_ShapesDuringMoving);
			diagramControl.ShapesAfterMoving += new AfterMovingShapesEventHandler(Control_ShapesAfterMoving);
            
			diagramControl.ShapesBeforeScaling += new BeforeScalingShapesEventHandler(Control_ShapesBeforeScaling);
			diagramControl.ShapesAfterScaling += new AfterScalingShapesEventHandler(Control_ShapesAfterScaling);
			diagramControl.ShapesDuringScaling += new DuringScalingShapesEventHandler(Control_ShapesDuringScaling);

			diagramControl.ShapesBeforeInserting += new BeforeInsertingShapesEventHandler(Control_ShapesBeforeInserting);
			diagramControl.ShapesDuringInserting += new DuringInsertingShapesEventHandler(Control_ShapesDuringInserting);
			diagramControl.ShapesAfterInserting += new AfterInsertingShapesEventHandler(Control_ShapesAfterInserting);
			
			diagramControl.ShapesBeforeLinking += new BeforeLinkingShapesEventHandler(Control_ShapesBeforeLinking);
			diagramControl.ShapesDuringLinking += new DuringLinkingShapesEventHandler(Control_ShapesDuringLinking);
			diagramControl.ShapesAfterLinking += new AfterLinkingShapesEventHandler(Control_ShapesAfterLinking);
    
			diagramControl.ShapesBeforeReLinking += new BeforeReLinkingShapesEventHandler(Control_ShapesBeforeReLinking);
			diagramControl.ShapesDuringReLinking += new DuringReLinkingShapesEventHandler(Control_ShapesDuringReLinking);
			diagramControl.ShapesAfterReLinking += new AfterReLinkingShapesEventHandler(Control_ShapesAfterReLinking);
			
			diagramControl.OperationCanceled += new OperationCancelEventHandler(Control_OperationCanceled);
		}
		protected virtual void UnHook()
		{
			DiagramControlBPMN diagramControl = diagramEditor.DiagramControl;

			diagramControl.ShapesBeforeMoving -= new BeforeMovingShapesEventHandler(Control_ShapesBeforeMoving);
			diagramControl.ShapesDuringMoving -= new DuringMovingShapesEventHandler(Control_ShapesDuringMoving);
			diagramControl.ShapesAfterMoving -= new AfterMovingShapesEventHandler(Control_ShapesAfterMoving);
            
			diagramControl.ShapesBeforeScaling -= new BeforeScalingShapesEventHandler(Control_ShapesBeforeScaling);
			diagramControl.ShapesAfterScaling -= new AfterScalingShapesEventHandler(Control_ShapesAfterScaling);
			diagramControl.ShapesDuringScaling -= new DuringScalingShapesEventHandler(Control_ShapesDuringScaling);

			diagramControl.ShapesBeforeInserting -= new BeforeInsertingShapesEventHandler(Control_ShapesBeforeInserting);
			diagramControl.ShapesDuringInserting -= new DuringInsertingShapesEventHandler(Control_ShapesDuringInserting);
			diagramControl.ShapesAfterInserting -= new AfterInsertingShapesEventHandler(Control_ShapesAfterInserting);
			
			diagramControl.ShapesBeforeLinking -= new BeforeLinkingShapesEventHandler(Control_ShapesBeforeLinking);
			diagramControl.ShapesDuringLinking -= new DuringLinkingShapesEventHandler(Control_ShapesDuringLinking);
			diagramControl.ShapesAfterLinking -= new AfterLinkingShapesEventHandler(Control_ShapesAfterLinking);
    
			diagramControl.ShapesBeforeReLinking -= new BeforeReLinkingShapesEventHandler(Control_ShapesBeforeReLinking);
			diagramControl.ShapesDuringReLinking -= new DuringReLinkingShapesEventHandler(Control_ShapesDuringReLinking);
			diagramControl.ShapesAfterReLinking -= new AfterReLinkingShapesEventHandler(Control_ShapesAfterReLinking);
		}

		/// <summary>
		/// Keeps an adapter inside the bounds of its BPD parent's adapter. The diagram, children of
		/// a task and boundary events are left alone, and adapters already inside are unchanged. A
		/// pool that overflows grows its parent, while any other shape is shrunk and moved into its
		/// parent.
		/// </summary>
		public static void NormalizeChildPosition(IDeDa adapter)
		{
			if (adapter == null || adapter.Target is BPD_Diagram) return;
			if (adapter.Target.Parent is BPD_Task) return;
            if( adapter.Target is BPD_Event )
                if( ( adapter.Target as BPD_Event ).IsBoundaryEvent )                 
                    return;
			
			IDrawingAdapter tpA = BPDUtil.GetBPDParentAdapter(adapter);
			Rectangle tpR  = tpA.Bounds;
			Rectangle area = adapter.Bounds;

			// Contains counts touching edges as inside, so a shape that exactly fills its parent
			// is left unchanged.
			if (tpR.Contains(area))return;

			if (adapter.Target is BPD_Pool)
			{
				// Only overflow to the right and bottom widens the parent, by the overflow plus
				// 10. A pool sticking out to the left or top changes nothing here.
				int delta = area.Right - tpR.Right;
				tpR.Width += (delta > 0) ? delta + 10 : 0;

				int deltaBottom = area.Bottom - tpR.Bottom;
				tpR.Height += (deltaBottom > 0) ? deltaBottom + 10 : 0;

				if (delta > 0 || deltaBottom > 0)
				{
                    // The freezer wraps the resize of the parent adapter on the adapter's control.
                    using(DiagramFreezer freeze = new DiagramFreezer(adapter.Control))
                    {
					    tpA.Bounds = tpR;
                    }
				}
			} 
			else 
			{
				// Caps the shape at the parent size less 10, which leaves room for the 5-pixel
				// margin applied below.
				if (area.Height > tpR.Height - 10) area.Height = tpR.Height - 10;
				if (area.Width > tpR.Width - 10) area.Width = tpR.Width - 10;

				if (!tpR.Contains(area))
				{
					int posL = area.Left;
					int posT = area.Top;

					// The right and bottom checks run after the left and top ones and win when
					// both apply. Example: parent (0,0,200,100) and child (190,20,40,30) give posL
					// = 200 - 5 - 40 = 155, so the child ends at (155,20).
					if (area.Left < tpR.Left) posL = tpR.Left + 5;
					if (area.Top < tpR.Top) posT = tpR.Top + 5;

					if (area.Left + area.Width > tpR.Left + tpR.Width - 5) posL = tpR.Left + tpR.Width - 5 - area.Width;
					if (area.Top + area.Height > tpR.Top + tpR.Height - 5) posT = tpR.Top + tpR.Height - 5 - area.Height;

					area.Location = new Point(posL, posT);
				}

				// Last resort: if the shape still does not fit, it takes the parent's full bounds.
				if (!tpR.Contains(area)) area = tpR;
				
				adapter.Bounds = area;
			}
		}
		/// <summary>
		/// Removes the event handlers so the control no longer calls into this manager.
		/// </summary>
		public void Dispose()
		{
			UnHook();
		}
		#endregion

		#region Control Event Handlers

		/// <summary>
		/// Starts a move. It records the editor's selection, clears the tracking selection and sets
		/// the operation. The "Move" rules may then change the offset, the validity and the
		/// tracking selection, which are passed back to the control.
		/// </summary>
		private void Control_ShapesBeforeMoving(object sender, ShapesMovingEventArgs args)
		{
			DrawingRuleContext.SetEditorSelection(context, diagramEditor.SelectionAdapters);
			DrawingRuleContext.SetTrackingSelection(context, new int[]{});
			DrawingRuleContext.SetMoment(context, Moment.Before);
			DrawingRuleContext.SetOperation(context, Operation.Move);
			DrawingRuleContext.SetOffset(context, args.Offset);
			DrawingRuleContext.SetIsValidMove(context, args.IsValidMove);
			DrawingRuleContext.SetKeys(context, args.Keys);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Move", context);

			args.Offset = DrawingRuleContext.GetOffset(context);
			args.TrackingSelection = DrawingRuleContext.GetTrackingSelection(context);
			args.IsValidMove = DrawingRuleContext.GetIsValidMove(context);
		}
		/// <summary>
		/// During a move only the offset, keys, moment and validity are refreshed; the selection
		/// and operation set by the Before handler stay in the context.
		/// </summary>
		private void Control_ShapesDuringMoving(object sender, ShapesMovingEventArgs args)
		{
			DrawingRuleContext.SetOffset(context, args.Offset);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetMoment(context, Moment.During);
			DrawingRuleContext.SetIsValidMove(context, args.IsValidMove);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Move", context);

			args.Offset = DrawingRuleContext.GetOffset(context);
			args.IsValidMove = DrawingRuleContext.GetIsValidMove(context);
		}
		/// <summary>
		/// Adds the command id so After-phase rules know which command the move belongs to.
		/// </summary>
		private void Control_ShapesAfterMoving(object sender, ShapesMovingEventArgs args)
		{
			DrawingRuleContext.SetOffset(context, args.Offset);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetCommandId(context, args.CommandId);
			DrawingRuleContext.SetMoment(context, Moment.After);
			DrawingRuleContext.SetIsValidMove(context, args.IsValidMove);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Move", context);

			args.Offset = DrawingRuleContext.GetOffset(context);
			args.IsValidMove = DrawingRuleContext.GetIsValidMove(context);
		}

		/// <summary>
		/// Starts a scale with the operation set to Modify. Rules may change either scale factor
		/// and the tracking selection.
		/// </summary>
		private void Control_ShapesBeforeScaling(object sender, ShapesScalingEventArgs args)
		{
			DrawingRuleContext.SetEditorSelection(context, diagramEditor.SelectionAdapters);
			DrawingRuleContext.SetTrackingSelection(context, new int[]{});
			DrawingRuleContext.SetMoment(context, Moment.Before);
			DrawingRuleContext.SetOperation(context, Operation.Modify);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetScaleX(context, args.ScaleX);
			DrawingRuleContext.SetScaleY(context, args.ScaleY);
			DrawingRuleContext.SetScaleControlPoint( context, args.ScaleControlPoint );
            
			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Scaling", context);

			args.ScaleY = DrawingRuleContext.GetScaleY(context);
			args.ScaleX = DrawingRuleContext.GetScaleX(context);
			args.TrackingSelection = DrawingRuleContext.GetTrackingSelection(context);
		}
		/// <summary>
		/// The editor selection is rebuilt from the control's tracking selection, so After-phase
		/// rules see the shapes that were actually scaled.
		/// </summary>
		private void Control_ShapesAfterScaling(object sender, ShapesScalingEventArgs args)
		{
			DrawingRuleContext.SetEditorSelection(context, diagramEditor.ShapeHandlersToAdapters(args.TrackingSelection));
			DrawingRuleContext.SetScaleX(context, args.ScaleX);
			DrawingRuleContext.SetScaleY(context, args.ScaleY);
			DrawingRuleContext.SetScaleControlPoint( context, args.ScaleControlPoint );
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetCommandId(context, args.CommandId);
			DrawingRuleContext.SetMoment(context, Moment.After);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Scaling", context);

			args.ScaleY = DrawingRuleContext.GetScaleY(context);
			args.ScaleX = DrawingRuleContext.GetScaleX(context);
		}
		/// <summary>
		/// Runs on each step of a scale and refreshes the selection from the tracking selection, as
		/// the After handler does.
		/// </summary>
		private void Control_ShapesDuringScaling(object sender, ShapesScalingEventArgs args)
		{
			DrawingRuleContext.SetEditorSelection(context, diagramEditor.ShapeHandlersToAdapters(args.TrackingSelection));
			DrawingRuleContext.SetScaleX(context, args.ScaleX);
			DrawingRuleContext.SetScaleY(context, args.ScaleY);
			DrawingRuleContext.SetScaleControlPoint( context, args.ScaleControlPoint );
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetMoment(context, Moment.During);
            
			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Scaling", context);
            
			args.ScaleY = DrawingRuleContext.GetScaleY(context);
			args.ScaleX = DrawingRuleContext.GetScaleX(context);
		}
		
		/// <summary>
		/// The shape type is converted from the control's resource id to the BPMN adapter kind that
		/// the rules use. Nothing is copied back, so inserting rules can only work through the
		/// context.
		/// </summary>
		private void Control_ShapesBeforeInserting(object sender, ShapesInsertingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.Before);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetInsertSize(context, args.Size);
			DrawingRuleContext.SetInsertShapeType(context, DiagramEditor.ShapeResIdToBPMNAdapterKind((ShapeResourceId)args.ShapeType));

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Inserting", context);
		}
		/// <summary>
		/// Insert data is refreshed on every step of the insert.
		/// </summary>
		private void Control_ShapesDuringInserting(object sender, ShapesInsertingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.During);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetInsertSize(context, args.Size);
			DrawingRuleContext.SetInsertShapeType(context, DiagramEditor.ShapeResIdToBPMNAdapterKind((ShapeResourceId)args.ShapeType));

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Inserting", context);
		}
		/// <summary>
		/// Final phase of an insert, with the same fields as the Before and During phases.
		/// </summary>
		private void Control_ShapesAfterInserting(object sender, ShapesInsertingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.After);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetInsertSize(context, args.Size);
			DrawingRuleContext.SetInsertShapeType(context, DiagramEditor.ShapeResIdToBPMNAdapterKind((ShapeResourceId)args.ShapeType));

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Inserting", context);
		}
		
		/// <summary>
		/// The link type is cast straight to BPMNAdapterKind. Rules can veto the link through the
		/// valid-linking flag, which is copied back to args.IsValid.
		/// </summary>
		private void Control_ShapesBeforeLinking(object sender, ShapesLinkingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.Before);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetInsertShapeType(context, (BPMNAdapterKind)args.LinkType);
			DrawingRuleContext.SetSourceId(context, args.SourceId);
			DrawingRuleContext.SetTargetId(context, args.SourceId);
			DrawingRuleContext.SetValidLinking(context, args.IsValid);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Linking", context);

			args.IsValid = DrawingRuleContext.GetValidLinking(context);
		}
		/// <summary>
		/// Refreshes the insert point, the source and target ids and the validity while the link is
		/// being drawn.
		/// </summary>
		private void Control_ShapesDuringLinking(object sender, ShapesLinkingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.During);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetInsertShapeType(context, (BPMNAdapterKind)args.LinkType);
			DrawingRuleContext.SetSourceId(context, args.SourceId);
			DrawingRuleContext.SetTargetId(context, args.TargetId);
			DrawingRuleContext.SetValidLinking(context, args.IsValid);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Linking", context);

			args.IsValid = DrawingRuleContext.GetValidLinking(context);
		}
		/// <summary>
		/// Only the After phase passes the sides and port indices of both ends to the rules.
		/// </summary>
		private void Control_ShapesAfterLinking(object sender, ShapesLinkingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.After);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetInsertShapeType(context, (BPMNAdapterKind)args.LinkType);
			DrawingRuleContext.SetSourceId(context, args.SourceId);
			DrawingRuleContext.SetSourceSide(context, args.SourceSide);
			DrawingRuleContext.SetSourcePortIndex(context, args.SourcePortIndex);
			DrawingRuleContext.SetTargetId(context, args.TargetId);
			DrawingRuleContext.SetTargetSide(context, args.TargetSide);
			DrawingRuleContext.SetTargetPortIndex(context, args.TargetPortIndex);
			DrawingRuleContext.SetValidLinking(context, args.IsValid);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.Linking", context);
			
			args.IsValid = DrawingRuleContext.GetValidLinking(context);
		}

		/// <summary>
		/// Passes the moving handle and the link id so relinking rules know which link and which
		/// end are being dragged.
		/// </summary>
		private void Control_ShapesBeforeReLinking(object sender, ShapesReLinkingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.Before);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetLinkMovingHandle(context, args.MovingHandle);
			DrawingRuleContext.SetSourceId(context, args.SourceId);
			DrawingRuleContext.SetTargetId(context, args.SourceId);
			DrawingRuleContext.SetValidLinking(context, args.IsValid);
			DrawingRuleContext.SetLinkId(context, args.LinkId);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.ReLinking", context);

			args.IsValid = DrawingRuleContext.GetValidLinking(context);
		}
		/// <summary>
		/// Runs on each step of a relink; the result is again read back into args.IsValid.
		/// </summary>
		private void Control_ShapesDuringReLinking(object sender, ShapesReLinkingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.During);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetLinkMovingHandle(context, args.MovingHandle);
			DrawingRuleContext.SetSourceId(context, args.SourceId);
			DrawingRuleContext.SetTargetId(context, args.TargetId);
			DrawingRuleContext.SetValidLinking(context, args.IsValid);
			DrawingRuleContext.SetLinkId(context, args.LinkId);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.ReLinking", context);

			args.IsValid = DrawingRuleContext.GetValidLinking(context);
		}
		/// <summary>
		/// Passes the full set of end data, including sides and port indices, once the relink ends.
		/// </summary>
		private void Control_ShapesAfterReLinking(object sender, ShapesReLinkingEventArgs args)
		{
			DrawingRuleContext.SetMoment(context, Moment.After);
			DrawingRuleContext.SetKeys(context, args.Keys);
			DrawingRuleContext.SetInsertPoint(context, args.Point);
			DrawingRuleContext.SetLinkMovingHandle(context, args.MovingHandle);
			DrawingRuleContext.SetSourceId(context, args.SourceId);
			DrawingRuleContext.SetSourceSide(context, args.SourceSide);
			DrawingRuleContext.SetSourcePortIndex(context, args.SourcePortIndex);
			DrawingRuleContext.SetTargetId(context, args.TargetId);
			DrawingRuleContext.SetTargetSide(context, args.TargetSide);
			DrawingRuleContext.SetTargetPortIndex(context, args.TargetPortIndex);
			DrawingRuleContext.SetValidLinking(context, args.IsValid);
			DrawingRuleContext.SetLinkId(context, args.LinkId);

			RuleManager.Instance.Accept("LANRITEC.GUI.Editors.BPMN.Drawing.ReLinking", context);
			
			args.IsValid = DrawingRuleContext.GetValidLinking(context);
		}

		/// <summary>
		/// Maps each cancel type to the name of its rule set so that rule set can clear its state.
		/// Cancel types not listed are ignored.
		/// </summary>
		private void Control_OperationCanceled(object sender, OperationCancelType cancelType)
		{
			switch(cancelType)
			{
				case OperationCancelType.Linking: RuleManager.Instance.CleanOnCancel("LANRITEC.GUI.Editors.BPMN.Drawing.Linking"); break;
				case OperationCancelType.Inserting: RuleManager.Instance.CleanOnCancel("LANRITEC.GUI.Editors.BPMN.Drawing.Inserting"); break;
				case OperationCancelType.ReLinking: RuleManager.Instance.CleanOnCancel("LANRITEC.GUI.Editors.BPMN.Drawing.ReLinking"); break;
				case OperationCancelType.Moving: RuleManager.Instance.CleanOnCancel("LANRITEC.GUI.Editors.BPMN.Drawing.Move"); break;
				case OperationCancelType.Scaling: RuleManager.Instance.CleanOnCancel("LANRITEC.GUI.Editors.BPMN.Drawing.Scaling"); break;
			}
		}

		#endregion
	}
}
