/*
 * Drawing rule for drawing connection links such as sequence, message, association, compensation
 * and exception flows between diagram shapes. AcceptBefore puts the editor into insert mode for
 * the link kind and sets its cursor. AcceptDuring re-checks source and target on each call, shows
 * the No cursor when the link would be invalid, and stores the verdict in the context. AcceptAfter
 * checks both ends again, builds the model transaction for the kind, and for sequence flows may
 * add a move that docks one shape beside the other. State passes between the three calls only
 * through the Hashtable context and the static cursor caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Workbench;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
    public class DefaultLinkingRule : DrawingRule
    {
        /// <summary>
        /// Maps each link kind to its cursor resource file name; it is filled the first time
        /// GetLinkCursor runs.
        /// </summary>
        static Hashtable cursorName;
        /// <summary>
        /// Caches loaded cursors per link kind, so each resource is loaded at most once.
        /// </summary>
        static Hashtable cursors;

        /// <summary>
        /// The null check on cursors guards the building of both tables. The resource name is the
        /// namespace prefix plus the file name from cursorName, and the result is cached per kind.
        /// </summary>
        public static Cursor GetLinkCursor(BPMNAdapterKind shapeType)
        {
            if (cursors == null)
            {
                cursors = new Hashtable();
                cursorName = new Hashtable();
                cursorName[BPMNAdapterKind.Message] = "FlowMessage.cur";
                cursorName[BPMNAdapterKind.Sequence] = "FlowSequence.cur";
                cursorName[BPMNAdapterKind.Association] = "FlowAssociation.cur";
                cursorName[BPMNAdapterKind.DirectionalAssociation] = "FlowDirectionalAssociation.cur";
                cursorName[BPMNAdapterKind.CompensationAssociation] = "FlowCompensationAssociation.cur";
                cursorName[BPMNAdapterKind.ExceptionFlow] = "FlowExceptionSequence.cur";
            }
            
            if (cursors[shapeType] == null)
            {
                Cursor cur = ResourceHelper.LoadCursor("LANRITEC.GUI.Editors.BPMN.Cursors." + (string)cursorName[shapeType]);
                cursors[shapeType] = cur;
            }

            return (Cursor)cursors[shapeType];
        }

        /// <summary>
        /// Decides whether a shape may start a link of the given kind. It is false for a null
        /// adapter, for a model object that is not BPD_Base, and for any kind without a case below.
        /// </summary>
        public static bool IsValidSource(
            BPMNAdapterKind linkType, IDeDa adapter)
        {
            Boolean bSource = false;

			if (adapter == null)
                return bSource;

			BPD_Base target = adapter.Target as BPD_Base;
			if (target == null)
                return bSource;

            switch (linkType)
            {
                case BPMNAdapterKind.Association:
                case BPMNAdapterKind.DirectionalAssociation:
					bSource = !(target is BPD_Association);
					break;
                case BPMNAdapterKind.Message:
					// Message flows may start from activities and subprocesses, and also from end
					// events and pools.
					bSource = (adapter is ActivityDeDa) || (adapter is SubProcessDeDa);
					bSource = bSource || (target is BPD_EndEvent);
					bSource = bSource || (target is BPD_Pool);
					break;
                case BPMNAdapterKind.ExceptionFlow:
					bSource = (adapter is ActivityDeDa) || (adapter is SubProcessDeDa);
                    break;
                case BPMNAdapterKind.Sequence:
					// Sequence flows start from gateways, activities, events and subprocesses, but
					// never from an end event.
					bSource = (adapter is GatewayDeDa) || (adapter is ActivityDeDa) || (adapter is EventDeDa) || (adapter is SubProcessDeDa);
					bSource = bSource && !(target is BPD_EndEvent);
					break;
                case BPMNAdapterKind.CompensationAssociation:
					bSource = (adapter is ActivityDeDa) || (adapter is SubProcessDeDa);
					break;
            }

            return bSource;
        }

        /// <summary>
        /// Checks whether a link of this kind may join source to target. It rejects nulls,
        /// non-BPD_Base objects, self links and links that leave a subprocess, then defers to the
        /// source model object's CanConnectWith method for the kind.
        /// </summary>
        public static bool IsValidTarget(
            BPMNAdapterKind linkType, IDeDa source, IDeDa target)
        {
			Boolean bTarget = false;

            if (source == null || target == null)
                return bTarget;

			BPD_Base sourceItem = source.Target as BPD_Base;
			if (sourceItem == null)
                return bTarget;

            BPD_Base targetItem = target.Target as BPD_Base;
            if (targetItem == null)
                return bTarget;

            // Identical IDs mean the same object, so self links are refused.
            if (targetItem.ID.Equals(sourceItem.ID))
                return bTarget;

            // Example: a source inside a subprocess and a target on the top level have different
            // parents, so the link is refused. Two shapes in the same subprocess pass.
            if ((source.Parent is SubProcessDeDa || target.Parent is SubProcessDeDa)
                && source.Parent != target.Parent)
                return bTarget;

			// Both ends are passed to the source item's check, so the model decides which pairs it
			// accepts.
			switch (linkType)
			{
				case BPMNAdapterKind.Association:
                case BPMNAdapterKind.DirectionalAssociation:
					bTarget = sourceItem.CanConnectWithAssociation(sourceItem, targetItem);
					break;
				case BPMNAdapterKind.Message:
					bTarget = sourceItem.CanConnectWithMessage(sourceItem, targetItem);
					break;
				case BPMNAdapterKind.Sequence:
					bTarget = sourceItem.CanConnectWithSeqence(sourceItem, targetItem);
					break;
				case BPMNAdapterKind.ExceptionFlow:
					bTarget = sourceItem.CanConnectWithExceptionFlow(sourceItem, targetItem);
					break;
                case BPMNAdapterKind.CompensationAssociation:
					bTarget = sourceItem.CanConnectWithCompensationAssociation(sourceItem, targetItem);
					break;
			}

			return bTarget;
        }

        /// <summary>
        /// Returns null if either end is null or the kind has no case. Each transaction is parented
        /// to the source, has an empty name, and uses the source's ParentDiagram as context.
        /// Direction is used only for directional associations.
        /// </summary>
        public static BPTreeTransactionBase CreateLinkTransaction(
            BPMNAdapterKind linkType, BPD_Base source, BPD_Base target,
            BPD_Association.AssociationDirection direction)
        {
            if (source == null || target == null)
                return null;

            BPTreeTransactionBase transaction = null;

            switch (linkType)
            {
                case BPMNAdapterKind.DirectionalAssociation:
                    transaction = new BPD_CreateDirectionalAssociationTransaction(
                        "Create Association", source.Tree as BPMNTree,
                        source, "", source, target, direction, source.ParentDiagram);
                    break;
                case BPMNAdapterKind.Association:
                    transaction = new BPD_CreateAssociationTransaction(
                        "Create Association", source.Tree as BPMNTree,
                        source, "", source, target, source.ParentDiagram);
                    break;
                case BPMNAdapterKind.Message:
                    transaction = new BPD_CreateMessageFlowTransaction(
                        "Create Message", source.Tree as BPMNTree,
                        source, "", source, target, source.ParentDiagram);
                    break;
                case BPMNAdapterKind.Sequence:
                    transaction = new BPD_CreateSequenceFlowTransaction(
                        "Create Sequence", source.Tree as BPMNTree,
                        source, "", source, target, source.ParentDiagram);
                    break;
                case BPMNAdapterKind.CompensationAssociation:
                    // The compensation and exception-flow transactions take only the target; the
                    // source reaches them only as the parent argument.
                    transaction = new BPD_CreateCompensationAssociationTransaction(
                        "Create Compensation Association", source.Tree as BPMNTree,
                        source, "", target, source.ParentDiagram);
                    break;
                case BPMNAdapterKind.ExceptionFlow:
                    transaction = new BPD_CreateExceptionFlowTransaction(
                        "Create Exception Flow", source.Tree as BPMNTree,
                        source, "", target, source.ParentDiagram);
                    break;
            }

            return transaction;
        }

        #region IDrawingRule Members

        public override IStatus AcceptBefore(Hashtable context)
        {
            DiagramEditor editor = DrawingRuleContext.GetEditor(context);
            DiagramControlBPMN dc = DrawingRuleContext.GetControl(context);
            Point ptInsert = DrawingRuleContext.GetInsertPoint(context);
            BPMNAdapterKind shapeType = DrawingRuleContext.GetInsertShapeType(context);
            Keys keys = DrawingRuleContext.GetKeys(context);

            // Stores the current keys so AcceptDuring can detect the Control key being released.
            DrawingRuleContext.SetPreviousKeys(context, keys);

            // Don't let start track at MouseOver toolbar button
            DrawingRuleContext.SetTrackControl(context, editor.InsertState != RubberbandType.None);

            // Initialize editor and control with the current shape type
            editor.InsertState = (int)shapeType;

            // This must run after InsertState is set: tracking is enabled only if the editor was
            // already in an insert state before this call.
            dc.Cursor = GetLinkCursor(shapeType);

            return base.AcceptBefore(context);
        }

        /// <summary>
        /// Runs on each tracking step. Its main result is the valid-linking flag and cursor that
        /// AcceptAfter's validity checks mirror.
        /// </summary>
        public override IStatus AcceptDuring(Hashtable context)
        {
            DiagramEditor editor = DrawingRuleContext.GetEditor(context);
            DiagramControlBPMN dc = DrawingRuleContext.GetControl(context);
            Point ptInsert = DrawingRuleContext.GetInsertPoint(context);
            BPMNAdapterKind shapeType = DrawingRuleContext.GetInsertShapeType(context);
            Keys keys = DrawingRuleContext.GetKeys(context);
            Keys keysPrevious = DrawingRuleContext.GetPreviousKeys(context);

            // Releasing Control while tracking ends insert mode at once. That early return skips
            // validation and leaves the stored previous keys unchanged.
            if (DrawingRuleContext.GetTrackControl(context))
            {
                if ((keysPrevious & Keys.Control) > 0)
                {
                    if ((keys & Keys.Control) == 0)
                    {
                        editor.InsertState = RubberbandType.None;
                        return base.AcceptDuring(context);
                    }
                }
                
            }

            System.Int32 nSourceId = DrawingRuleContext.GetSourceId(context);
            System.Int32 nTargetId = DrawingRuleContext.GetTargetId(context);

            IDeDa sourceAdapter = editor.FindDrawingAdapter(nSourceId) as IDeDa;
            IDeDa targetAdapter = editor.FindDrawingAdapter(nTargetId) as IDeDa;

            bool bValidLinking = false;

            // An id of -1 means no shape. When a target exists, its check replaces the source
            // check, and IsValidTarget also fails on a null source. Example: source 5 and target
            // -1 gives the source verdict only, while no source gives false and the No cursor.
            if (nSourceId > -1)
                bValidLinking = IsValidSource(shapeType, sourceAdapter);

            if (nTargetId > -1)
                bValidLinking = IsValidTarget(shapeType, sourceAdapter, targetAdapter);

            dc.Cursor = bValidLinking ? GetLinkCursor(shapeType) : Cursors.No;

            DrawingRuleContext.SetValidLinking(context, bValidLinking);
            // Saved last so the next call compares against this step's keys.
            DrawingRuleContext.SetPreviousKeys(context, keys);

            return base.AcceptDuring(context);
        }

        /// <summary>
        /// Runs when the link gesture ends. The link is created only if both ends are valid. The
        /// sides and port indexes are read here, but the link transaction is built with -1 for
        /// each.
        /// </summary>
        public override IStatus AcceptAfter(Hashtable context)
        {
            DiagramEditor editor = DrawingRuleContext.GetEditor(context);
            DiagramControlBPMN dc = DrawingRuleContext.GetControl(context);
            Point ptInsert = DrawingRuleContext.GetInsertPoint(context);
            BPMNAdapterKind shapeType = DrawingRuleContext.GetInsertShapeType(context);
            Keys keys = DrawingRuleContext.GetKeys(context);

            System.Int32 nSourceId = DrawingRuleContext.GetSourceId(context);
            System.Int32 nSourceSide = DrawingRuleContext.GetSourceSide(context);
            System.Int32 nSourcePortIndex = DrawingRuleContext.GetSourcePortIndex(context);

            System.Int32 nTargetId = DrawingRuleContext.GetTargetId(context);
            System.Int32 nTargetSide = DrawingRuleContext.GetTargetSide(context);
            System.Int32 nTargetPortIndex = DrawingRuleContext.GetTargetPortIndex(context);

            IDeDa sourceAdapter = editor.FindDrawingAdapter(nSourceId) as IDeDa;
            IDeDa targetAdapter = editor.FindDrawingAdapter(nTargetId) as IDeDa;

            bool ret = false;

			if (IsValidSource(shapeType, sourceAdapter) && IsValidTarget(shapeType, sourceAdapter, targetAdapter))
			{
                BPTreeTransactionBase tr;

				if (shapeType == BPMNAdapterKind.Association || shapeType == BPMNAdapterKind.DirectionalAssociation)
                {
                    // An association started at an artifact is reversed: the artifact becomes the
                    // target and the direction is To. Otherwise the source stays first with
                    // direction From. Direction matters only for DirectionalAssociation.
                    if (sourceAdapter.Target is BPD_Artifact)
                        tr = CreateLinkTransaction(shapeType, targetAdapter.Target as BPD_Base
                            ,sourceAdapter.Target as BPD_Base
                            , BPD_Association.AssociationDirection.To);
                    else
                        tr = CreateLinkTransaction(shapeType, sourceAdapter.Target as BPD_Base
                            , targetAdapter.Target as BPD_Base,
                            BPD_Association.AssociationDirection.From);
                }
                else
                    tr = CreateLinkTransaction(shapeType, sourceAdapter.Target as BPD_Base
                        , targetAdapter.Target as BPD_Base,
                        BPD_Association.AssociationDirection.From);

                // Computed before the link is created, so the docking offset comes from the
                // shapes' current bounds and connections.
                ShapeTransactionBase docking = CreateDockingTransaction(editor, shapeType, sourceAdapter, targetAdapter);

                if (tr != null)
                {
					InsertLinkTransaction transaction = new InsertLinkTransaction(editor, tr, 
					    -1, -1, -1, -1);

				    // The move and the link go into one CommandMacro, move first, run through the
				    // editor wrapper, so both happen together as one command.
				    if (docking != null)
					{
						CommandMacro cmd = new CommandMacro("Insert link with docking");
						cmd.AddCommand(docking);
						cmd.AddCommand(transaction);
						new DiagramEditorCommandWrapper(editor, cmd).Do();
					}
					else
						transaction.Do();
				}

                // Set whenever both ends were valid, even if no transaction was built for the
                // kind.
                ret = true;
            }

            // Holding Control starts another insert of the same link kind. Otherwise the editor
            // leaves insert mode.
            if((keys & Keys.Control) > 0)
            {
                dc.DoInsertLink((int)shapeType);
                ret = true;
            }
            else
                editor.InsertState = RubberbandType.None;

			// Layout is forced only if a link was accepted or another insert began, and only when
			// both auto-layout settings are on.
			if (ret && editor.AutoLayout && LayoutManagerConstants.AfterLink)
                editor.ForceLayout();

            return base.AcceptAfter(context);
        }

        /// <summary>
        /// Only sequence flows dock. The end chosen to move is the one with no connecting adapters.
        /// When both ends have none, the target moves; when both have some, nothing moves and null
        /// is returned.
        /// </summary>
        public static ShapeTransactionBase CreateDockingTransaction(DiagramEditor editor, BPMNAdapterKind linkType, IDeDa source, IDeDa target)
        {
            ShapeTransactionBase docking = null;

            if (linkType == BPMNAdapterKind.Sequence)
            {
                List<IDeDa> sourceConnecting = DefaultMovingRule.GetConectingAdapters(source);
                List<IDeDa> targetConnecting = DefaultMovingRule.GetConectingAdapters(target);

                List<IDeDa> dockingList = new List<IDeDa>();
                IDeDa movingOperator = null;

                if (sourceConnecting.Count == 0 && targetConnecting.Count > 0)
                {
                    movingOperator = source;
                    dockingList.Add(target);
                }
                else if (targetConnecting.Count == 0 && sourceConnecting.Count > 0)
                {
                    movingOperator = target;
                    dockingList.Add(source);
                }
                else if (targetConnecting.Count == 0 && sourceConnecting.Count == 0)
                {
                    movingOperator = target;
                    dockingList.Add(source);
                }

                if (movingOperator != null && dockingList.Count > 0)
                {
                    Rectangle moveOperatorBounds = movingOperator.Bounds;
                    Rectangle dockingBounds = Rectangle.Empty;
                    // The move happens only if GetTheDockingBounds reports success and fills
                    // dockingBounds.
                    if (DefaultMovingRule.GetTheDockingBounds(movingOperator, dockingList, ref dockingBounds))
                    {
                        // The offset is the distance from the moving shape's corner to the docking
                        // location. Example: a shape at (100,50) with docking bounds at (160,50)
                        // gives an offset of (60,0).
                        Size offset = (Size)dockingBounds.Location - (Size)moveOperatorBounds.Location;
                        docking = new MoveShapesTransaction(movingOperator, editor, offset);
                    }
                }
            }

            return docking;
        }

        #endregion


        #region IdeDaDropRule
		/// <summary>
		/// Helper for create association
		/// </summary>
		private class BPD_CreateDirectionalAssociationTransaction : BPTreeTransactionBase
		{
			// transaction context
			private BPD_Association.AssociationDirection direction;
			private string fName;
			private BPD_Association fNewObject;
			private BPObject fParent;
			private BPD_Base fSource;
			private BPD_Base fTarget;
			
			/// <summary>
			/// Only stores the context. The association object is created lazily in Execute.
			/// </summary>
			public BPD_CreateDirectionalAssociationTransaction(string CmdName, 
                BPMNTree itsTree, 
				BPObject itsParent, 
				string itsName, 
				BPD_Base itsSource, 
				BPD_Base itsTarget,
                BPD_Association.AssociationDirection direction,
                Object itsContext) 
				: base(CmdName, itsTree, itsContext)
			{
				this.direction = direction;
				fParent = itsParent;
				fTree = itsTree;
				fName = itsName;
				fSource = itsSource;
				fTarget = itsTarget;
			}

            public BPD_Association.AssociationDirection Direction
			{
                get { return direction; }
			}

			public override bool Execute()
			{
				// The association is created once and reused on redo, so it keeps the same unique
				// ID after undo and redo.
				if (fNewObject == null)
				{
					fNewObject = new BPD_Association(fTree, "");
					fNewObject.ID = fNewObject.UniqueID();
				}
				// The parent, ends and direction are applied again on every Execute, because
				// Unexecute detaches the object.
				fNewObject.SetParentEx(fParent);
				fNewObject.Target = fTarget;
				fNewObject.Source = fSource;
                fNewObject.Direction = direction;
				fTree.EnqueueAddition(fNewObject);
				TargetObject = fNewObject;

				return base.Execute();
			}

			/// <summary>
			/// This must follow Execute, since fNewObject is set there. The object is kept after
			/// removal so a later Execute can restore it.
			/// </summary>
			public override bool Unexecute()
			{
				fNewObject.DetachFromParent();
				fTree.EnqueueRemoval(fNewObject);

				return base.Unexecute();
			}
		} // BPD_CreateDirectionalAssociationTransaction
        #endregion
    }
}
