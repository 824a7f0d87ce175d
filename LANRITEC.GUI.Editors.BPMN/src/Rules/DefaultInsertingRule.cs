/*
 * Drives interactive insertion of a new BPMN shape. While the pointer moves, it finds an adapter
 * under the point that may hold the chosen shape kind, highlights it with a focus rectangle and
 * sets the cursor. On release, it runs an enlarge-insert transaction at a snapped rectangle.
 * AcceptBefore, AcceptDuring and AcceptAfter share state through the context hashtable (previous
 * keys, track-control flag) and through prevParent, the highlighted adapter. Holding Control on
 * release leaves insert mode on. Releasing Control during a tracked insert ends it.
 */
namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	using System;
	using System.Collections;
	using LANRITEC.Core.Runtime;

	using BPObjects = LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

	/// <summary>
	/// Drawing rule that inserts a new shape into a valid parent.
	/// </summary>
	internal class DefaultInsertingRule : DrawingRule
	{
		/// <summary>
		/// Maps each supported shape kind to the file name of its cursor resource. It is filled on
		/// the first GetInsertCursor call, together with cursors.
		/// </summary>
		private static Hashtable cursorName;
		/// <summary>
		/// Cursors loaded so far, keyed by shape kind, so a loaded cursor is reused rather than
		/// read from resources again.
		/// </summary>
		private static Hashtable cursors;

		public static System.Windows.Forms.Cursor GetInsertCursor(BPMNAdapterKind shapeType)
		{
			if (cursors == null)
			{				
				cursors = new Hashtable();
				cursorName = new Hashtable();

				cursorName[BPMNAdapterKind.TextAnnotation] = "ArtifactAnnotation.cur";
				cursorName[BPMNAdapterKind.DataObject] = "ArtifactDataObject.cur";
				cursorName[BPMNAdapterKind.Group] = "ArtifactGroup.cur";
				cursorName[BPMNAdapterKind.Start] = "EventStart.cur";
				cursorName[BPMNAdapterKind.Intermediate] = "EventIntermediate.cur";
				cursorName[BPMNAdapterKind.End] = "EventEnd.cur";
				cursorName[BPMNAdapterKind.And] = "GatewayAnd.cur";
				cursorName[BPMNAdapterKind.Complex] = "GatewayComplex.cur";
				cursorName[BPMNAdapterKind.Or] = "GatewayOr.cur";
				cursorName[BPMNAdapterKind.XOR] = "GatewayXor.cur";
				cursorName[BPMNAdapterKind.Task] = "Task.cur";
				cursorName[BPMNAdapterKind.SubProcess] = "SubProcess.cur";
				cursorName[BPMNAdapterKind.Pool] = "Pool.cur";
				cursorName[BPMNAdapterKind.Lane] = "Swimlane.cur";
			}
			if (cursors[shapeType] == null)
			{
				System.Windows.Forms.Cursor cursor;				
				// The resource name is the cursor namespace plus the file name from the table,
				// e.g. a Task gives "LANRITEC.GUI.Editors.BPMN.Cursors.Task.cur".
				cursor = LANRITEC.Util.ResourceHelper.LoadCursor("LANRITEC.GUI.Editors.BPMN.Cursors." + (string)cursorName[shapeType]);				
				cursors[shapeType] = cursor;
			}
			return cursors[shapeType] as System.Windows.Forms.Cursor;
		}

		public static BPObjects.BPTreeTransactionBase CreateShapeTransaction(BPMNAdapterKind shapeType, BPD_Object parent)
		{
			// Without a parent, no transaction is built. The caller gets null, as it also does for
			// any kind with no case below.
			if (parent == null)
				return null;

			BPObjects.BPTreeTransactionBase ret = null;
			// Each case builds the matching create transaction on the parent's tree (cast to
			// BPMNTree), with the parent object, an empty string and the parent's diagram. Start
			// also passes a None trigger, the annotation an extra empty string and the grouping a
			// null ArrayList.
			switch (shapeType)
			{
				case BPMNAdapterKind.Task:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateTaskTransaction("Create Task", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.SubProcess:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateSubProcessTransaction("Create Subprocess", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.And:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateANDGatewayTransaction("Create AND Gateway", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Or:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateORGatewayTransaction("Create OR Gateway", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.XOR:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateXORGatewayTransaction("Create XOR Gateway", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Complex:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateComplexGatewayTransaction("Create Complex Gateway", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Start:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateStartEventTransaction("Create Start Event", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", BPD_EventTrigger.BPD_Triggers.None, parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Intermediate:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateIntermediateEventTransaction("Create Intermediate Event", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.End:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateEndEventTransaction("Create End Event", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Pool:
					ret = new BPObjects.BPMN.Transactions.BPD_CreatePoolTransaction("Create Pool", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Lane:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateLaneTransaction("Create Lane", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.TextAnnotation:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateAnnotationTransaction("Create Annotation", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.DataObject:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateDataObjectArtifactTransaction("Create Data Object", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", parent.ParentDiagram); 
					break;
				case BPMNAdapterKind.Group:
					ret = new BPObjects.BPMN.Transactions.BPD_CreateGroupingTransaction("Create Grouping", ((BPObjects.BPObject)parent).Tree as BPMNTree, (BPObjects.BPObject)parent, "", (ArrayList)null, parent.ParentDiagram);
					break;
			}

			return ret;
		}

		/// <summary>
		/// returns true if shapes can be inserted into the adapter's shape:
		/// a visible, expanded subprocess or a visible grouping
		/// </summary>
		public static bool IsValidInsertParent(Adapters.IDeDa adapter)
		{
			// A collapsed subprocess or any hidden adapter gives false. So does every other
			// adapter type, DiagramDeDa included.
			bool ret = adapter != null && adapter.IsShapeVisible &&
				(
					(adapter is Adapters.SubProcessDeDa && (adapter as Adapters.SubProcessDeDa).IsExpanded) || 
					adapter is Adapters.GroupingDeDa
				);
			return ret;
		}

		public static bool IsValidInsertChild(Adapters.IDeDa adapter)
		{
			// all are, except connections, and boundary events
			bool ret = 
				adapter != null && adapter.IsShapeVisible && 
				!(adapter is Adapters.ConnectionDeDa) && 
				!BPDUtil.IsBoundaryEvent(adapter.Target);
			return ret;
		}

		/// <summary>
		/// used to determine where a shape of shapeType gets inserted
		/// the closest drawing adapter is chosen if it supports
		/// containing a drawing of shapeType
		/// </summary>
		public static Adapters.IDeDa GetValidParent(BPMNAdapterKind shapeType, Adapters.IDeDa[] adapters)
		{
			// This overload excludes no adapter.
			return GetValidParent(shapeType, adapters, null);
		}

		public static Adapters.IDeDa GetValidParent(BPMNAdapterKind shapeType, Adapters.IDeDa[] adapters, Adapters.IDeDa skipAdapter)
		{			
			// assume the first is the diagram
			Adapters.IDeDa ret = null;
			int i;
			// adapters[0] is expected to be the diagram adapter, as GetAdaptersAt builds it. Later
			// entries come from the shape lookup and may be null.
			int n = adapters.Length;
			
			switch (shapeType)
			{
				case BPMNAdapterKind.Pool:
					// Pools go into the diagram. Scanning forward, index 0 wins when it is a
					// DiagramDeDa other than skipAdapter.
					for (i = 0; i < n && ret == null; ++i)
					{
						if (adapters[i] != null && adapters[i] is Adapters.DiagramDeDa && adapters[i] != skipAdapter)
						{
							ret = adapters[i];
						}
					}
					break;

				case BPMNAdapterKind.Lane:
					// Lanes need a grouping parent. Scanning backward picks the last GroupingDeDa
					// in the array that is not skipAdapter.
					for (i = n - 1; i >= 0 && ret == null; --i)
					{
						if (adapters[i] != null && adapters[i] is Adapters.GroupingDeDa && adapters[i] != skipAdapter)
						{
							ret = adapters[i];
						}
					}
					break;

				case BPMNAdapterKind.TextAnnotation:
				case BPMNAdapterKind.Group:
					for (i = n - 1; i >= 0 && ret == null; --i)
					{
						// Annotations and groups accept an expanded subprocess or the diagram,
						// again preferring later entries.
						if ((adapters[i] is Adapters.SubProcessDeDa && ((Adapters.SubProcessDeDa)adapters[i]).IsExpanded) ||
							adapters[i] is Adapters.DiagramDeDa)
						{
							ret = adapters[i];
						}
					}
					break;

				default:
					// Other kinds take the last entry accepted by IsValidInsertParent. For
					// example, for [diagram, expanded subprocess, grouping] the grouping is
					// chosen.
					for (i = n - 1; i >= 0 && ret == null; --i)
					{
						if (IsValidInsertParent(adapters[i]) && adapters[i] != skipAdapter)
						{
							ret = adapters[i];
						}
					}
					break;
			}

			// if no valid parent found, the drawing goes into the last pool without a visible boundary
			if (ret == null)
			{
				// The diagram comes from adapters[0], and the pool's adapter is found through the
				// diagram adapter's GetChild. ret stays null when every pool shows its boundary.
				BPObjects.BPMN.Document.BPD_Diagram diagram = adapters[0].Target as BPObjects.BPMN.Document.BPD_Diagram;
				n = diagram.Pools.Count;
				for (i = 0; i < n; ++i)
				{
					if (!(diagram.Pools[i] as BPD_Pool).BoundaryVisible)
					{
						ret = (adapters[0] as Adapters.IParentDrawingAdapter).GetChild(diagram.Pools[i] as BPD_Pool) as Adapters.IDeDa;
					}
				}
			}

			return ret;
		}

		public static Adapters.IDeDa[] GetAdaptersAt(System.Drawing.Point pt, DiagramEditor editor)
		{
			// Asks the control for the shape ids at the point, then maps each id to its drawing
			// adapter.
			int[] orderedEditorChildren = editor.DiagramControl.GetBPMNShapesAt(pt.X, pt.Y);

			int i;
			// One extra slot holds the diagram adapter, so three shapes under the point give an
			// array of four.
			int n = orderedEditorChildren.Length + 1;
			
			// first is editor's diagram adapter
			Adapters.IDeDa[] parents = new Adapters.IDeDa[n];
			parents[0] = editor.DiagramAdapter;
			
			for (i = 0; i < n - 1; ++i) 
			{
				// Indexes are shifted by one because slot 0 holds the diagram. A result that is
				// not an IDeDa leaves a null entry.
				parents[i + 1] = editor.FindDrawingAdapter(orderedEditorChildren[i]) as Adapters.IDeDa;
			}

			return parents;
		}


		public override IStatus AcceptBefore(Hashtable context)
		{
			DiagramEditor editor = DrawingRuleContext.GetEditor(context);
			Controls.BPMN.DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
			BPMNAdapterKind shapeType = DrawingRuleContext.GetInsertShapeType(context);
			System.Windows.Forms.Keys keys = DrawingRuleContext.GetKeys(context);
			// Seeds the key history, so AcceptDuring can detect a Control release from this point
			// on.
			DrawingRuleContext.SetPreviousKeys(context, keys);
			// Tracking is on only if the editor was already in an insert state before this
			// gesture. Only then can releasing Control end the insert.
			DrawingRuleContext.SetTrackControl(context, (editor.InsertState != RubberbandType.None));
			// The shape kind is stored as its int value.
			editor.InsertState = (int)shapeType;
			control.Cursor = GetInsertCursor(shapeType);
			// No adapter is highlighted yet for this gesture.
			prevParent = null;
			return base.AcceptBefore(context);
		}

		public override IStatus AcceptDuring(Hashtable context)
		{
			DiagramEditor editor = DrawingRuleContext.GetEditor(context);
			Controls.BPMN.DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
			System.Drawing.Point pt = DrawingRuleContext.GetInsertPoint(context);
			BPMNAdapterKind shapeType = DrawingRuleContext.GetInsertShapeType(context);
			System.Windows.Forms.Keys keys = DrawingRuleContext.GetKeys(context);
			System.Windows.Forms.Keys prevKeys = DrawingRuleContext.GetPreviousKeys(context);

			// Control held on the previous call but released now ends a tracked insert: the
			// highlight is cleared, the insert state is reset and no parent is looked up.
			if (DrawingRuleContext.GetTrackControl(context) &&
				(prevKeys & System.Windows.Forms.Keys.Control) > 0 &&
				(keys & System.Windows.Forms.Keys.Control) == 0)
			{
				ResetPrevParent();
				editor.InsertState = RubberbandType.None;
				return base.AcceptDuring(context);
			}		

			Adapters.IDeDa[] parents = GetAdaptersAt(pt, editor);
			Adapters.IDeDa parent = GetValidParent(shapeType, parents);

			// Moves the focus rectangle only when the parent changed, and removes it when no
			// parent is valid.
			ResetPrevParent(parent);

			// The No cursor shows that no valid parent lies under the pointer.
			control.Cursor = parent == null ? System.Windows.Forms.Cursors.No : GetInsertCursor(shapeType);

			// Stored after the check, so the next call compares against this call's keys.
			DrawingRuleContext.SetPreviousKeys(context, keys);

			return base.AcceptDuring(context);
		}

		public override IStatus AcceptAfter(Hashtable context)
		{
			DiagramEditor editor = DrawingRuleContext.GetEditor(context);
			Controls.BPMN.DiagramControlBPMN control = DrawingRuleContext.GetControl(context);
			System.Drawing.Point pt = DrawingRuleContext.GetInsertPoint(context);
			System.Drawing.Size size = DrawingRuleContext.GetInsertSize(context);
			BPMNAdapterKind shapeType = DrawingRuleContext.GetInsertShapeType(context);
			System.Windows.Forms.Keys keys = DrawingRuleContext.GetKeys(context);

			// The parent is looked up again at the final point instead of reusing prevParent,
			// which is cleared next.
			Adapters.IDeDa[] parents = GetAdaptersAt(pt, editor);
			Adapters.IDeDa parent = GetValidParent(shapeType, parents);

			ResetPrevParent();

			bool transacted = false;
			if (parent != null)
			{
				// The transaction gets the rectangle snapped by GetInsertRect for this parent and
				// shape kind.
				Transactions.EnlargeInsertTransaction trans = new Transactions.EnlargeInsertTransaction(editor, shapeType, parent, GetInsertRect(control, parent, shapeType, pt, size));
				trans.Do();
				transacted = true;
			}
							
			// With Control held, DoInsertShape is called with the kind's shape resource id and
			// InsertState is left as it is. This counts as a change for the layout check even when
			// no parent was found.
			if ((keys & System.Windows.Forms.Keys.Control) > 0)
			{
				control.DoInsertShape((int)DiagramEditor.BPMNAdapterKindToShapeResId(shapeType));
				transacted = true;
			}
			else
			{
				editor.InsertState = RubberbandType.None;
			}

			// Layout is forced only when something was done and both auto layout and the
			// after-insert layout setting are on.
			if (transacted && editor.AutoLayout && LayoutManagerConstants.AfterInsertShape)
				editor.ForceLayout();

			return base.AcceptAfter(context);
		}

		public static System.Drawing.Rectangle GetInsertRect(Controls.BPMN.DiagramControlBPMN control, Adapters.IDeDa parent, BPMNAdapterKind shapeKind, System.Drawing.Point location, System.Drawing.Size size)
		{
			System.Drawing.Rectangle ret = new System.Drawing.Rectangle(location, size);
			Adapters.IAnchorParent snap = parent as Adapters.IAnchorParent;
			System.Drawing.Point anchorTopLeft;
			System.Drawing.Point anchorBottomRight;
			System.Drawing.Point anchorLocation;

			switch (shapeKind)
			{
				// When lane snapping is on and the parent is an IAnchorParent, the lane docks at
				// the closest dock location and spans the anchor width with the requested height.
				// For example, anchors (10,20) and (510,300) with height 80 give a 500 by 80
				// rectangle. Otherwise the raw location and size are kept.
				case BPMNAdapterKind.Lane:
                    if(!LayoutManagerConstants.EnableSwimlaneSnapping)
                        break;
					snap = parent as Adapters.IAnchorParent;
					if (snap == null)
						break;

					anchorTopLeft = snap.AnchorTopLeft;
					anchorBottomRight = snap.AnchorBottomRight;
					anchorLocation = snap.GetClosestDockLocation(location);

					ret = new System.Drawing.Rectangle(anchorLocation, new System.Drawing.Size(anchorBottomRight.X - anchorTopLeft.X, size.Height));
					break;

				case BPMNAdapterKind.Pool:
                    // Same docking as for lanes, but switched by the pool snapping setting.
                    if(!LayoutManagerConstants.EnablePoolSnapping)
                        break;
					snap = parent as Adapters.IAnchorParent;
					if (snap == null)
						break;

					anchorTopLeft = snap.AnchorTopLeft;
					anchorBottomRight = snap.AnchorBottomRight;
					anchorLocation = snap.GetClosestDockLocation(location);

					ret = new System.Drawing.Rectangle(anchorLocation, new System.Drawing.Size(anchorBottomRight.X - anchorTopLeft.X, size.Height));
					break;

				default:
					snap = parent as Adapters.IAnchorParent;
					// Without anchors, the top-left comes from the parent's interior bounds,
					// adjusted to the grid by RulesUtil.
					anchorTopLeft = snap == null ?
						RulesUtil.InflateToGrid(control, RulesUtil.GetInteriorBounds(parent, true), Adapters.Direction.TopLeft, -1, 0).Location : 
						snap.AnchorTopLeft;
					// Each coordinate is raised to at least the anchor's: location (5,50) with
					// anchor (20,30) gives (20,50). An IAnchorParent picks the point itself
					// through GetClosestShapeLocation. The requested size is kept in both cases.
					anchorLocation = snap == null ? 
						new System.Drawing.Point(anchorTopLeft.X > location.X ? anchorTopLeft.X : location.X, anchorTopLeft.Y > location.Y ? anchorTopLeft.Y : location.Y) :
						snap.GetClosestShapeLocation(location);

					ret = new System.Drawing.Rectangle(anchorLocation, size);
					break;
			}

			return ret;
		}

		public override IStatus CleanOnCancel()
		{
			// Removes any focus rectangle left by AcceptDuring when the gesture is cancelled.
			ResetPrevParent();
			return base.CleanOnCancel();
		}

		/// <summary>
		/// Adapter currently shown with a focus rectangle, or null. It is changed by the
		/// ResetPrevParent overloads and by AcceptBefore.
		/// </summary>
		private Adapters.IDeDa prevParent = null;

		/// <summary>
		/// Clears the highlight and forgets the adapter.
		/// </summary>
		private void ResetPrevParent()
		{
			if (prevParent != null)
				prevParent.ShowFocusRect = false;
			prevParent = null;
		}

		private void ResetPrevParent(Adapters.IDeDa parent)
		{
			// Same adapter as before, so the highlight stays as it is.
			if (prevParent == parent)
				return;
			if (prevParent != null)
				prevParent.ShowFocusRect = false;
			prevParent = parent;
			if (prevParent != null)
				prevParent.ShowFocusRect = true;
		}
	}
}
