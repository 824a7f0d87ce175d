/*
 * Wraps diagram-editor changes as undoable commands that record geometry before a change so it can
 * be put back. ReLinkTransaction saves a connection's port sides, port indexes and auto-layout
 * flags, applies new ones, runs an inner tree command, then refits the connection; undo runs the
 * same steps in reverse. The three EnlargeAndAdjustBase subclasses snapshot bounds into
 * modifiedAdaptersBounds and build targetAdapters with old and new bounds maps in
 * CalculateNewBounds. There they pull shapes inside the parent's anchor area and pass each shape
 * on to CalculateBoundsForChild. AutoLayoutTransaction snapshots all diagram children before a
 * forced layout and writes those bounds back on undo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime.Command;

using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Controls;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
	/// <summary>
	/// Class intended for DE to GP - nessassary to keep track of current adapters and arguments
	/// </summary>
	class ReLinkTransaction : CommandBase
	{
		/// <summary>
		/// Used only in Do, to wrap this command for the editor.
		/// </summary>
		protected DiagramEditor editor = null;
		/// <summary>
		/// Inner tree command that runs between the port changes and is undone between them too.
		/// </summary>
		protected BPTreeTransactionBase relinkCmd = null;

		/// <summary>
		/// Requested ports; a side of -1 makes ApplyNewPorts turn auto layout on for that end.
		/// </summary>
		readonly int sourceSide = -1;
		readonly int sourcePortIndex = -1;
		readonly int targetSide = -1;
		readonly int targetPortIndex = -1;

		/// <summary>
		/// Filled by SaveState on every Execute so that Unexecute can restore them.
		/// </summary>
		private int prev_sourceSide = -1;
		private int prev_sourcePortIndex = -1;
		private int prev_targetSide = -1;
		private int prev_targetPortIndex = -1;

		private bool prev_autoLayoutSource  = true;
		private bool prev_autoLayoutTarget = true;

		readonly ConnectionDeDa linkAdapter = null;

		public ReLinkTransaction(
			DiagramEditor editor, 
			BPTreeTransactionBase cmd,
			int sourceSide, int sourcePortIndex,
			int targetSide, int targetPortIndex,
			ConnectionDeDa linkAdapter
			) : base("relink exact link")
		{
			this.editor = editor;
			this.relinkCmd = cmd;

			this.sourceSide = sourceSide;
			this.sourcePortIndex = sourcePortIndex;
			this.targetSide = targetSide;
			this.targetPortIndex = targetPortIndex;

			this.linkAdapter = linkAdapter;
		}
		public DiagramEditor DiagramEditor
		{
			get { return editor; }
		}
		/// <summary>
		/// Must run before ApplyNewPorts in Execute; otherwise the old values are overwritten and
		/// undo would restore the new ports.
		/// </summary>
		protected virtual void SaveState()
		{
			prev_sourceSide = linkAdapter.SourceSide; 
			prev_sourcePortIndex = linkAdapter.SourcePortIndex; 
			prev_autoLayoutSource = linkAdapter.AutoLayoutSource; 
			prev_targetSide = linkAdapter.TargetSide; 
			prev_targetPortIndex = linkAdapter.TargetPortIndex; 
			prev_autoLayoutTarget = linkAdapter.AutoLayoutTarget;
		}
		/// <summary>
		/// Each auto-layout flag comes from its side: sourceSide 2 gives AutoLayoutSource false,
		/// sourceSide -1 gives true. The port index is still written when the side is -1.
		/// </summary>
		protected virtual void ApplyNewPorts()
		{
			linkAdapter.SourceSide = sourceSide;
			linkAdapter.SourcePortIndex = sourcePortIndex;
			linkAdapter.AutoLayoutSource = (sourceSide == -1);

			linkAdapter.TargetSide = targetSide;
			linkAdapter.TargetPortIndex = targetPortIndex;
			linkAdapter.AutoLayoutTarget = (targetSide == -1);
		}
		/// <summary>
		/// Puts back the saved flags directly rather than deriving them from the sides as
		/// ApplyNewPorts does.
		/// </summary>
		protected virtual void RestoreState()
		{
			linkAdapter.SourceSide = prev_sourceSide;
			linkAdapter.SourcePortIndex = prev_sourcePortIndex;
			linkAdapter.AutoLayoutSource = prev_autoLayoutSource;
			linkAdapter.TargetSide = prev_targetSide;
			linkAdapter.TargetPortIndex = prev_targetPortIndex;
			linkAdapter.AutoLayoutTarget = prev_autoLayoutTarget;
		}
		/// <summary>
		/// AdjustPorts and UpdateShape come after the inner command, so the shape is rebuilt from
		/// both the new ports and the relinked model. The result of relinkCmd.Execute is ignored;
		/// the return value comes from base.Execute.
		/// </summary>
		public override bool Execute()
		{
			SaveState();
			ApplyNewPorts();

			relinkCmd.Execute();

			linkAdapter.AdjustPorts();
			linkAdapter.UpdateShape();
			return base.Execute();
		}
		/// <summary>
		/// Ports are restored before the inner command is undone, the reverse of Execute.
		/// </summary>
		public override bool Unexecute()
		{
			RestoreState();

			relinkCmd.Unexecute();

			linkAdapter.AdjustPorts();
			linkAdapter.UpdateShape();
			return base.Unexecute();
		}

		/// <summary>
		/// Runs through DiagramEditorCommandWrapper instead of calling Execute directly.
		/// </summary>
		public override bool Do()
		{
			DiagramEditorCommandWrapper wrap = new DiagramEditorCommandWrapper(this.editor, this);
			return wrap.Do();
		}

	}
	/// <summary>
	/// Class intended for GUI Scallings - nessassary to keep track of current adapters and arguments
	/// it will also block any enlargments if resulting sizes are too small for child elements
	/// </summary>
	public class EnlargeScaleTransaction : EnlargeAndAdjustBase
	{
		/// <summary>
		/// Scaled shapes; any that ConsiderShape rejects are skipped in every loop.
		/// </summary>
		private IDeDa[] topMovingAdapters = null;
		/// <summary>
		/// When true, the right and bottom edges are clipped to the parent's anchor area; left and
		/// top are always clamped.
		/// </summary>
		private bool blockSize;

		/// <summary>
		/// Stay 0 and Undefined unless the wrapped command is a GUI scaling command with scaling
		/// arguments.
		/// </summary>
		private double scaleX = 0;
		private double scaleY = 0;
		private ScaleControlPointEnum controlPoint;

		/// <summary>
		/// Defaults blockSize to true.
		/// </summary>
		public EnlargeScaleTransaction(DiagramEditor editor, IDeDa[] topMovingAdapters, CommandBase wrrapped)
			: this(editor, topMovingAdapters, true, wrrapped)
		{
		}
		/// <summary>
		/// Bounds are captured here, so the object must be built before the wrapped command changes
		/// geometry; CalculateNewBounds compares this snapshot with the later bounds.
		/// </summary>
		public EnlargeScaleTransaction(DiagramEditor editor, IDeDa[] topMovingAdapters, bool blockSize, CommandBase wrrapped)
			: base(editor)
		{
			this.wrappedCommand = wrrapped;

			this.topMovingAdapters = topMovingAdapters;
			this.blockSize = blockSize;
			InitializeModifiedAdapters();
			UpdateScaleArguments();
		}
    
		private void InitializeModifiedAdapters()
		{
			modifiedAdapters = new List<IDrawingAdapter>();
			modifiedAdaptersBounds = new Dictionary<IDrawingAdapter, Rectangle>();
			foreach (IDeDa adapter in topMovingAdapters)
			{
				if (!ConsiderShape(adapter))
					continue;
        
				modifiedAdapters.Add(adapter);
				modifiedAdaptersBounds[adapter] = adapter.Bounds;
			}
		}
		/// <summary>
		/// Runs once; a built targetAdapters list makes later calls return at once. Old bounds come
		/// from the construction snapshot and new bounds from the current Bounds.
		/// </summary>
		protected override void CalculateNewBounds()
		{
			if (this.targetAdapters != null) return;
			if(this.editor == null) return;

			this.targetAdapters = new List<IDrawingAdapter>();
			this.hashOldBounds = new Dictionary<IDrawingAdapter, Rectangle>();
			this.hashNewBounds = new Dictionary<IDrawingAdapter, Rectangle>();

			foreach (IDeDa adapter in topMovingAdapters)
			{
				if (!ConsiderShape(adapter))
					continue;
        
				targetAdapters.Add(adapter);
				hashOldBounds[adapter] = modifiedAdaptersBounds[adapter];
				hashNewBounds[adapter] = adapter.Bounds;
			}

			// modifiedAdapters holds the same considered adapters as the first loop, so both maps
			// have an entry for each one.
			foreach (IDeDa adapter in modifiedAdapters)
			{
				if (!ConsiderShape(adapter))
					continue;
        
				Rectangle oldBounds = hashOldBounds[adapter];
				Rectangle newBounds = hashNewBounds[adapter];

				IDeDa parentAdapter = BPDUtil.GetBPDParentAdapter(adapter) as IDeDa;

				if (parentAdapter != null)
				{
					Point parentTopLeft = GetAnchorTopLeft(parentAdapter as IAnchorParent);
					Point parentBottomRight = GetAnchorBottomRight(parentAdapter as IAnchorParent);

					// Example: parent top-left (100,50) and newBounds X 80 gives X 100 with the
					// width kept, so the right edge moves 20. With blockSize, a right edge past a
					// parent right of 300 then gets width 300 - 100 = 200.
					if (newBounds.X < parentTopLeft.X) newBounds.X = parentTopLeft.X;
					if (newBounds.Y < parentTopLeft.Y) newBounds.Y = parentTopLeft.Y;
					if (blockSize && newBounds.Right > parentBottomRight.X) newBounds.Width = parentBottomRight.X - newBounds.Left;
					if (blockSize && newBounds.Bottom > parentBottomRight.Y) newBounds.Height = parentBottomRight.Y - newBounds.Top;


					IAnchorShape anchorShape = adapter as IAnchorShape;
					//check for left&right attached shapes shifting to gain proper / original scalling
					if (anchorShape != null && (anchorShape.Anchor & AnchorPosition.LeftRight) == AnchorPosition.LeftRight)
					{
						// The skip when scaleY is 0 or 1 avoids dividing by zero. For left-right
						// anchored shapes the old bounds are scaled vertically by 1/scaleY around
						// the opposite control point; scaleY 2 gives a factor of 0.5.
						if (IsGUIScalingTransaction && scaleY != 1 && scaleY != 0)
						{
							oldBounds = DefaultScalingRule.ApplyScale(oldBounds, 1, 1.0 / scaleY, controlPoint, false);

							// If that unscaled Y is greater than the new Y and ShouldShiftUp
							// agrees, Y is set to it and the grouping's contents are offset by the
							// same amount.
							if (oldBounds.Y > newBounds.Y && ShouldShiftUp(parentAdapter, adapter, newBounds))
							{
								Point offset = new Point(0, oldBounds.Y - newBounds.Y);
								OffsetGroupping(adapter as GroupingDeDa, offset);
								newBounds.Y = oldBounds.Y;
							}
						}
					}
        
					// Stored only when a parent exists; without one the new bounds stay as read.
					hashNewBounds[adapter] = newBounds;
				}
				// Child bounds are recomputed for every considered adapter, with or without a
				// parent.
				CalculateBoundsForChild(adapter, GetShapeBounds(adapter));
			}
		}
    
		/// <summary>
		/// True only for an EditorControlGuiCommand of type GraphicScalling.
		/// </summary>
		private bool IsGUIScalingTransaction
		{
			get
			{
				var guiCommand = wrappedCommand as EditorControlGuiCommand;
				return (guiCommand != null && guiCommand.GuiCmdType == GuiCommandType.GraphicScalling);
			}
		}
		private void UpdateScaleArguments()
		{
			if (!IsGUIScalingTransaction)
				return;

			var guiCommand = wrappedCommand as EditorControlGuiCommand;
			if (guiCommand == null)
				return;

			var scalableShapes = editor.DiagramControl.GetShapeScalingArgs(guiCommand.CommandId);
			if (scalableShapes == null)
				return;

			this.scaleX = scalableShapes.ScaleX;
			this.scaleY = scalableShapes.ScaleY;

			// Maps the dragged handle to its opposite: E gives W and NE gives SW. Any other value
			// gives Undefined. The result is the pivot passed to ApplyScale.
			switch (scalableShapes.ScaleControlPoint)
			{
				case ScaleControlPointEnum.E: this.controlPoint = ScaleControlPointEnum.W; break;
				case ScaleControlPointEnum.N: this.controlPoint = ScaleControlPointEnum.S; break;
				case ScaleControlPointEnum.NE: this.controlPoint = ScaleControlPointEnum.SW; break;
				case ScaleControlPointEnum.NW: this.controlPoint = ScaleControlPointEnum.SE; break;
				case ScaleControlPointEnum.S: this.controlPoint = ScaleControlPointEnum.N; break;
				case ScaleControlPointEnum.SE: this.controlPoint = ScaleControlPointEnum.NW; break;
				case ScaleControlPointEnum.SW: this.controlPoint = ScaleControlPointEnum.NE; break;
				case ScaleControlPointEnum.W: this.controlPoint = ScaleControlPointEnum.E; break;
				default: this.controlPoint = ScaleControlPointEnum.Undefined; break;
			}
		}
	}
	/// <summary>
	/// Class intended for DE to GP - nessassary to keep track of current adapters and arguments
	/// and will ensure that, its not allowed to drop any shape outside the boundaries of the parent
	/// </summary>
	public class EnlargeInsertTransaction : EnlargeAndAdjustBase
	{
		protected BPMNAdapterKind shapeType;
		protected Rectangle targetBounds;
	
		IDeDa targetAdapter = null;
		IDeDa parentAdapter = null;
		IDeDa currentAdapter = null;

		/// <summary>
		/// Insert case: the wrapped command comes from DefaultInsertingRule for this kind under the
		/// parent's target. targetAdapter stays null until CalculateNewBounds finds the new child.
		/// </summary>
		public EnlargeInsertTransaction(DiagramEditor editor, BPMNAdapterKind shapeType, IDeDa parentAdapter, Rectangle targetBounds)
			: base(editor)
		{
			this.editor = editor;
			this.wrappedCommand = DefaultInsertingRule.CreateShapeTransaction(shapeType, parentAdapter.Target);
			this.targetBounds = targetBounds;
			this.parentAdapter = parentAdapter;
			this.shapeType = shapeType;
		}

		/// <summary>
		/// Existing-shape case: no wrapped command is set here, and the shape type is read from the
		/// adapter.
		/// </summary>
		public EnlargeInsertTransaction(DiagramEditor editor, IDeDa parentAdapter, IDeDa targetAdapter, Rectangle targetBounds)
			: base(editor)
		{
			this.editor = editor;
			this.targetBounds = targetBounds;
			this.parentAdapter = parentAdapter;
			this.targetAdapter = targetAdapter;
			this.shapeType = targetAdapter.ShapeType;
		}

		/// <summary>
		/// Initializes the list of adapters that are about to change their or geometry.
		/// </summary>
		private void InitializeModifiedAdapters()
		{
			modifiedAdapters = new List<IDrawingAdapter>();
			modifiedAdaptersBounds = new Dictionary<IDrawingAdapter, Rectangle>();

			// Only an adapter passing IsValidMoveChild is recorded; otherwise both collections
			// stay empty.
			if (DefaultMovingRule.IsValidMoveChild(this.targetAdapter))
			{
				modifiedAdapters.Add(this.targetAdapter);
				modifiedAdaptersBounds[this.targetAdapter] = this.targetAdapter.Bounds;
			}
		}

		public DiagramEditor DiagramEditor
		{
			get
			{
				return editor;
			}
		}

		public IDrawingAdapter TargetAdapter
		{
			get { return targetAdapter; }
		}

		/// <summary>
		/// Runs once. The parent is parentAdapter if it is a parent container, else its Parent,
		/// else the diagram adapter.
		/// </summary>
		protected override void CalculateNewBounds()
		{
			if (this.editor == null) return;
			if (this.targetAdapters != null) return;

			IParentDrawingAdapter parentAdpter = this.parentAdapter as IParentDrawingAdapter;
			if (parentAdpter == null)
			{
				parentAdpter = this.parentAdapter.Parent;
			}

			if (parentAdpter == null)
			{
				parentAdpter = this.editor.DiagramAdapter;
			}

			IParentDrawingAdapter parent = parentAdpter;

			// In the insert case the target is found as the parent's child for the wrapped
			// command's TargetObject.
			this.targetAdapter = this.targetAdapter ?? parent.GetChild(((BPTreeTransactionBase)wrappedCommand).TargetObject as BPD_Object) as IDeDa;

			// Called here rather than in a constructor because the target adapter is only known at
			// this point.
			InitializeModifiedAdapters();
			this.targetAdapters = new List<IDrawingAdapter>();
			this.hashOldBounds = new Dictionary<IDrawingAdapter, Rectangle>();
			this.hashNewBounds = new Dictionary<IDrawingAdapter, Rectangle>();
			// Old and new bounds are both targetBounds; the shape is placed by ApplyCommand.
			this.AddToTargetAdapters(targetAdapter, targetBounds, targetBounds);

			IDrawingAdapter adapter = targetAdapter;
			Rectangle newBounds = targetBounds;

			this.currentAdapter = targetAdapter;

			CalculateBoundsForChild(adapter, newBounds);
		}

		/// <summary>
		/// Writes each new bounds to its adapter. Does nothing until CalculateNewBounds has built
		/// targetAdapters.
		/// </summary>
		protected override void ApplyCommand()
		{
			if (targetAdapters == null)
			{
				return;
			}

			int i = 0;
			int count = targetAdapters.Count;

			for (; i < count; i++)
			{
				Rectangle rect = hashNewBounds[targetAdapters[i]];
				targetAdapters[i].Bounds = rect;
			}
		}
	}
	/// <summary>
	/// Class intended for DE to GP - nessassary to keep track of current adapters and arguments
	/// and will ensure that, its not allowed to drop any shape outside the boundaries of the parent
	/// </summary>
	public class EnlargeLayoutTransaction : EnlargeAndAdjustBase
	{
		/// <summary>
		/// Laid-out objects, turned into adapters under the layout parent.
		/// </summary>
		BPObject[] topLayoutObjects;
		IDeDa layoutParent;
		
		List<IDeDa> topMovingAdapters;

		public EnlargeLayoutTransaction(DiagramEditor editor, BPObject[] topLayoutObjects, IDeDa layoutParent, CommandBase wrrapped)
			: base(editor)
		{
			this.wrappedCommand = wrrapped;

			this.topLayoutObjects = topLayoutObjects;
			this.layoutParent = layoutParent;
		}

		/// <summary>
		/// Initializes the list of adapters that are about to change their or geometry.
		/// </summary>
		private void InitializeModifiedAdapters()
		{
			// Unlike the scaling class, this snapshot is taken when CalculateNewBounds runs. It
			// records the top adapters and their children from GetChildrenAdapters, each once
			// because of the Contains check.
			topMovingAdapters = new List<IDeDa>();
			modifiedAdapters = new List<IDrawingAdapter>();
			modifiedAdaptersBounds = new Dictionary<IDrawingAdapter, Rectangle>();


			// Same parent fallback as in the insert class.
			IParentDrawingAdapter parentAdpter = this.layoutParent as IParentDrawingAdapter;
			if (parentAdpter == null)
			{
				parentAdpter = this.layoutParent.Parent;
			}

			if (parentAdpter == null)
			{
				parentAdpter = this.editor.DiagramAdapter;
			}

			IParentDrawingAdapter parent = parentAdpter;

			foreach (BPObject o in topLayoutObjects)
			{
				IDeDa adapter = parent.GetChild(o as BPD_Object) as IDeDa;

				if (!ConsiderShape(adapter))
					continue;

				topMovingAdapters.Add(adapter);

				modifiedAdapters.Add(adapter);
				modifiedAdaptersBounds[adapter] = adapter.Bounds;
			}

			foreach (IDeDa adapter in topMovingAdapters)
			{
				ArrayList children = BPDUtil.GetChildrenAdapters(adapter);
				foreach (object child in children)
				{
					if (!ConsiderShape(adapter))
						continue;

					IDeDa childAdapter = child as IDeDa;
					if (!ConsiderShape(childAdapter) || modifiedAdapters.Contains(childAdapter))
					{
						continue;
					}
					modifiedAdapters.Add(childAdapter);
					modifiedAdaptersBounds[childAdapter] = childAdapter.Bounds;
				}
			}
		}
		/// <summary>
		/// Old and new maps both start from the current Bounds, so any movement comes only from the
		/// clamp below.
		/// </summary>
		protected override void CalculateNewBounds()
		{
			if (targetAdapters != null) return;
			if (this.editor == null) return;
			
			targetAdapters = new List<IDrawingAdapter>();
			hashOldBounds = new Dictionary<IDrawingAdapter, Rectangle>();
			hashNewBounds = new Dictionary<IDrawingAdapter, Rectangle>();

			InitializeModifiedAdapters();

			foreach (IDeDa adapter in topMovingAdapters)
			{
				if (!ConsiderShape(adapter))
					continue;

				targetAdapters.Add(adapter);
				hashOldBounds[adapter] = modifiedAdaptersBounds[adapter];
				hashNewBounds[adapter] = adapter.Bounds;

				ArrayList children = BPDUtil.GetChildrenAdapters(adapter);
				foreach (object child in children)
				{
					IDeDa childAdapter = child as IDeDa;
					if (!ConsiderShape(childAdapter) || targetAdapters.Contains(childAdapter))
					{
						continue;
					}
					targetAdapters.Add(childAdapter);
					hashOldBounds[childAdapter] = modifiedAdaptersBounds[childAdapter];
					hashNewBounds[childAdapter] = childAdapter.Bounds;
				}
			}

			foreach (IDrawingAdapter modAdapter in modifiedAdapters)
			{
				IDeDa adapter = (IDeDa)modAdapter;

				if (!ConsiderShape(adapter))
					continue;

				// oldBounds here is the current new bounds, not the snapshot. Example: parent
				// top-left (40,40) and a shape at (30,60) gives (40,60) and offset (10,0), which
				// is applied to grouping or subprocess contents.
				Rectangle oldBounds = hashNewBounds[adapter];
				Rectangle newBounds = oldBounds;

				IDeDa parentAdapter = BPDUtil.GetBPDParentAdapter(adapter) as IDeDa;

				if (parentAdapter != null)
				{
					Point parentTopLeft = GetAnchorTopLeft(parentAdapter as IAnchorParent);

					if (newBounds.X < parentTopLeft.X) newBounds.X = parentTopLeft.X;
					if (newBounds.Y < parentTopLeft.Y) newBounds.Y = parentTopLeft.Y;

					Point offset = new Point(newBounds.X - oldBounds.X, newBounds.Y - oldBounds.Y);
					if (!offset.IsEmpty)
					{
						if (adapter is GroupingDeDa) OffsetGroupping(adapter as GroupingDeDa, offset);
						if (adapter is SubProcessDeDa) OffsetSubprocess(adapter as SubProcessDeDa, offset);
					}
					hashNewBounds[adapter] = newBounds;
				}

				CalculateBoundsForChild(adapter, GetShapeBounds(adapter));
			}
		}
	}
	/// <summary>
	/// Class intended for DE to GP - nessassary to keep track of current adapters and arguments
	/// </summary>
	public class AutoLayoutTransaction : ShapeTransactionBase
	{
		/// <summary>
		/// Parallel arrays: oldBounds[i] is the bounds of adapters[i] at Execute time.
		/// </summary>
		IDrawingAdapter[] adapters;
		Rectangle[] oldBounds;
		public AutoLayoutTransaction(DiagramEditor editor)
			: base("Auto Layout", editor.DiagramAdapter, editor)
		{
		}
		/// <summary>
		/// Snapshots all children of the diagram adapter, again on each Execute.
		/// </summary>
		protected virtual void SaveOldState()
		{
			adapters = editor.DiagramAdapter.AllChildren;

			int i = 0;
			int count = adapters.Length;

			oldBounds = new Rectangle[count];

			for (i = 0; i < count; i++)
			{
				// The ref local writes straight into the array slot.
				ref Rectangle rect = ref oldBounds[i];
				rect = adapters[i].Bounds;
			}
		}
		/// <summary>
		/// Needs SaveOldState to have run first. Adapters failing IsValidMoveChild keep their
		/// laid-out bounds.
		/// </summary>
		protected virtual void RestoreOldState()
		{
			int i = 0;
			int count = adapters.Length;

			for (i = 0; i < count; i++)
			{
				if (!DefaultMovingRule.IsValidMoveChild(adapters[i] as IDeDa))
					continue;
				adapters[i].Bounds = oldBounds[i];
			}
		}
		/// <summary>
		/// The snapshot must come before DoForceLayout, or undo would restore the laid-out bounds.
		/// </summary>
		public override bool Execute()
		{
			SaveOldState();
			editor.DoForceLayout();
			return base.Execute();
		}

		public override bool Unexecute()
		{
			// Restoring is done inside a diagram freezer, so the bounds reset is drawn once; the
			// layout left no step of its own on the undo stack, so none is undone here.
			using (new DiagramFreezer(editor))
			{
				RestoreOldState();
			}
			return base.Unexecute();
		}
	}
}
