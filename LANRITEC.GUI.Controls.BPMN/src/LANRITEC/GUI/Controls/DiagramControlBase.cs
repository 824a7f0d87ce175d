/*
 * Hosts a diagram canvas as a Windows Forms control that holds raw pointers to native window,
 * model and controller objects and reports canvas activity as .NET events. Each event has a
 * protected virtual raise_ method that invokes handlers only when at least one is attached, so
 * code elsewhere in the partial class fires events through these methods. Handle creation
 * publishes the native window pointer under a call-context key only for the duration of base
 * handle creation, then initializes the canvas with a size. Explicit disposal calls Release before
 * the base dispose, while finalizer-driven disposal skips it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls
{
	/// <summary>
	/// LANRITEC.GUI.Controls.DiagramControlBase
	/// </summary>
	public partial class DiagramControlBase: System.Windows.Forms.Control
	{
		/// <summary>
		/// Unmanaged pointers that the garbage collector neither tracks nor frees, so their
		/// lifetime is governed outside managed memory management.
		/// </summary>
		protected unsafe CDiagramWindow* m_pDiagramWindow;
		protected unsafe CDiagramModel* m_pDiagramModel;
		protected unsafe CDiagramController* m_pDiagramController;

		protected int m_nUpdateRefCount = 0; 

		protected int m_nInterFreezeSelection = 0;

		protected bool m_bShowBoundaryEventsLabel;

		/// <summary>
		/// The return value is marshalled as a one-byte boolean for native callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DoExportCanvasToImage(string fileName, ImageFileType type)
		{
			// The rectangle is a local passed by ref, so anything CreateCanvasImage writes back
			// into it is discarded and only the success flag reaches the caller.
			System.Drawing.Rectangle imageRect = new System.Drawing.Rectangle(0,0,0,0);
			return CreateCanvasImage(fileName, type, null, ref imageRect, CDiagramWindow.WindowsMetafileEnhancedColorFlags.Default);
		}

		// Handles key events in this control as a nudge, for each key move, but not including repeated key messages.
		public virtual event KeyEventHandler Nudge;
		/// <summary>
		/// The null check is required because invoking an event with no subscribers would throw a
		/// NullReferenceException; being virtual, subclasses can intercept or suppress the event.
		/// </summary>
		protected virtual void raise_Nudge(object sender, KeyEventArgs e)
		{
			if (Nudge != null)
				Nudge(sender, e);
		}

		// Handles event when mouse down/up operation is cancelled, ie - select, draw, containment.
		public virtual event OperationCancelEventHandler OperationCanceled;
		protected virtual void raise_OperationCanceled(object sender, OperationCancelType type)
		{
			if (OperationCanceled != null)
				OperationCanceled(sender, type);
		}

		// Handles event mouse commands
		public virtual event NewGuiCommandEventHandler NewGuiCommand;
		protected virtual void raise_NewGuiCommand(object sender, NewGuiCommandArgs e)
		{
			if (NewGuiCommand != null)
				NewGuiCommand(sender, e);
		}

		/// <summary>
		/// Moving, scaling, inserting, linking and relinking each expose a before, during and after
		/// event, and the three events of one operation share a single argument type.
		/// </summary>
		public virtual event BeforeMovingShapesEventHandler ShapesBeforeMoving;
		protected virtual void raise_ShapesBeforeMoving(object sender, ShapesMovingEventArgs e)
		{
			if (ShapesBeforeMoving != null)
				ShapesBeforeMoving(sender, e);
		}

		public virtual event DuringMovingShapesEventHandler ShapesDuringMoving;
		protected virtual void raise_ShapesDuringMoving(object sender, ShapesMovingEventArgs e)
		{
			if (ShapesDuringMoving != null)
				ShapesDuringMoving(sender, e);
		}

		public virtual event AfterMovingShapesEventHandler ShapesAfterMoving;
		protected virtual void raise_ShapesAfterMoving(object sender, ShapesMovingEventArgs e)
		{
			if (ShapesAfterMoving != null)
				ShapesAfterMoving(sender, e);
		}

		public virtual event BeforeScalingShapesEventHandler ShapesBeforeScaling;
		protected virtual void raise_ShapesBeforeScaling(object sender, ShapesScalingEventArgs e)
		{
			if (ShapesBeforeScaling != null)
				ShapesBeforeScaling(sender, e);
		}

		public virtual event DuringScalingShapesEventHandler ShapesDuringScaling;
		protected virtual void raise_ShapesDuringScaling(object sender, ShapesScalingEventArgs e)
		{
			if (ShapesDuringScaling != null)
				ShapesDuringScaling(sender, e);
		}

		public virtual event AfterScalingShapesEventHandler ShapesAfterScaling;
		protected virtual void raise_ShapesAfterScaling(object sender, ShapesScalingEventArgs e)
		{
			if (ShapesAfterScaling != null)
				ShapesAfterScaling(sender, e);
		}

		public virtual event BeforeInsertingShapesEventHandler ShapesBeforeInserting;
		protected virtual void raise_ShapesBeforeInserting(object sender, ShapesInsertingEventArgs e)
		{
			if (ShapesBeforeInserting != null)
				ShapesBeforeInserting(sender, e);
		}

		public virtual event DuringInsertingShapesEventHandler ShapesDuringInserting;
		protected virtual void raise_ShapesDuringInserting(object sender, ShapesInsertingEventArgs e)
		{
			if (ShapesDuringInserting != null)
				ShapesDuringInserting(sender, e);
		}

		public virtual event AfterInsertingShapesEventHandler ShapesAfterInserting;
		protected virtual void raise_ShapesAfterInserting(object sender, ShapesInsertingEventArgs e)
		{
			if (ShapesAfterInserting != null)
				ShapesAfterInserting(sender, e);
		}

		public virtual event BeforeLinkingShapesEventHandler ShapesBeforeLinking;
		protected virtual void raise_ShapesBeforeLinking(object sender, ShapesLinkingEventArgs e)
		{
			if (ShapesBeforeLinking != null)
				ShapesBeforeLinking(sender, e);
		}

		public virtual event DuringLinkingShapesEventHandler ShapesDuringLinking;
		protected virtual void raise_ShapesDuringLinking(object sender, ShapesLinkingEventArgs e)
		{
			if (ShapesDuringLinking != null)
				ShapesDuringLinking(sender, e);
		}

		public virtual event AfterLinkingShapesEventHandler ShapesAfterLinking;
		protected virtual void raise_ShapesAfterLinking(object sender, ShapesLinkingEventArgs e)
		{
			if (ShapesAfterLinking != null)
				ShapesAfterLinking(sender, e);
		}

		//レイアウトの再接続
		public virtual event BeforeReLinkingShapesEventHandler ShapesBeforeReLinking;
		/// <summary>
		/// Same before, during and after pattern as linking, using the relinking argument type.
		/// </summary>
		protected virtual void raise_ShapesBeforeReLinking(object sender, ShapesReLinkingEventArgs e)
		{
			if (ShapesBeforeReLinking != null)
				ShapesBeforeReLinking(sender, e);
		}

		public virtual event DuringReLinkingShapesEventHandler ShapesDuringReLinking;
		protected virtual void raise_ShapesDuringReLinking(object sender, ShapesReLinkingEventArgs e)
		{
			if (ShapesDuringReLinking != null)
				ShapesDuringReLinking(sender, e);
		}

		public virtual event AfterReLinkingShapesEventHandler ShapesAfterReLinking;
		protected virtual void raise_ShapesAfterReLinking(object sender, ShapesReLinkingEventArgs e)
		{
			if (ShapesAfterReLinking != null)
				ShapesAfterReLinking(sender, e);
		}

		// Handles event when model canvas dirty state changes.
		public virtual event EventHandler CanvasIsDirtyChanged;
		/// <summary>
		/// Raised with whatever sender the caller supplies, not necessarily this control.
		/// </summary>
		protected virtual void raise_CanvasIsDirtyChanged(object sender, EventArgs e)
		{
			if (CanvasIsDirtyChanged != null)
				CanvasIsDirtyChanged(sender, e);
		}

		// Handles event when a change of a shape label is requested.
		public virtual event LabelChangedEventHandler RequestChangeLabel;
		protected virtual void raise_RequestChangeLabel(object sender, ChangeShapeLabelEventArgs e)
		{
			if (RequestChangeLabel != null)
				RequestChangeLabel(sender, e);
		}

		// Handles event when the Expander shape is clicked.
		public virtual event SendShapeIDEventHandler ExpanderClicked;
		protected virtual void raise_ExpanderClicked(object sender, ShapeIDEventArgs e)
		{
			if (ExpanderClicked != null)
				ExpanderClicked(sender, e);
		}

		// Handles event when the mouse is over or out of a shape that supports rollover.
		public virtual event SendShapeIDEventHandler RolloverChanged;
		protected virtual void raise_RolloverChanged(object sender, ShapeIDEventArgs e)
		{
			if (RolloverChanged != null)
				RolloverChanged(sender, e);
		}

		// Handles event when shape label edit start after LDBCLICK
		public virtual event LabelChangedEventHandler StartTextEdit;
		protected virtual void raise_StartTextEdit(object sender, ChangeShapeLabelEventArgs e)
		{
			if (StartTextEdit != null)
				StartTextEdit(sender, e);
		}
		/// <summary>
		/// Start and end of print preview are separate events, so subscribers can pair them to
		/// bracket preview-only state.
		/// </summary>
		public virtual event EventHandler PrintPreviewStart;
		protected virtual void raise_PrintPreviewStart(object sender, EventArgs e)
		{
			if (PrintPreviewStart != null)
				PrintPreviewStart(sender, e);
		}
		public virtual event EventHandler PrintPreviewEnd;
		protected virtual void raise_PrintPreviewEnd(object sender, EventArgs e)
		{
			if (PrintPreviewEnd != null)
				PrintPreviewEnd(sender, e);
		}
		/// <summary>
		/// Carries no details in its arguments; handlers must query the control for the current
		/// selection.
		/// </summary>
		public virtual event EventHandler CanvasSelectionChanged;
		protected virtual void raise_CanvasSelectionChanged(object sender, EventArgs e)
		{
			if (CanvasSelectionChanged != null)
				CanvasSelectionChanged(sender, e);
		}

		/// <summary>
		/// Converts native modifier and mouse-button flags into a Windows Forms Keys value by
		/// OR-ing in one Keys member per set bit. For example, flags with the Ctrl and LeftButton
		/// bits set give Keys.Control | Keys.LButton. Zero yields Keys.None, and any bit other than
		/// Ctrl, Shift and the three mouse buttons is ignored.
		/// </summary>
		private Keys GetKeysFromFlags(uint nFlags)
		{
			Keys keyData = Keys.None;

			// translate key flags
			if ((nFlags & (uint)CDiagramWindow.WindowsVirtualKeyFlags.Ctrl) != 0)
				keyData |= Keys.Control;
			if ((nFlags & (uint)CDiagramWindow.WindowsVirtualKeyFlags.Shift) != 0)
				keyData |= Keys.Shift;
			if ((nFlags & (uint)CDiagramWindow.WindowsVirtualKeyFlags.LeftButton) != 0)
				keyData |= Keys.LButton;
			if ((nFlags & (uint)CDiagramWindow.WindowsVirtualKeyFlags.MiddleButton) != 0)
				keyData |= Keys.MButton;
			if ((nFlags & (uint)CDiagramWindow.WindowsVirtualKeyFlags.RightButton) != 0)
				keyData |= Keys.RButton;

			return keyData;
		}

		/// <summary>
		/// Creates the window handle with the native window pointer visible through the call
		/// context, then initializes the canvas to the given size. If handle creation throws,
		/// Initialize is skipped.
		/// </summary>
		protected virtual unsafe void CreateHandle(CSize szCanvasSize)
		{
			try
			{
				// Wraps the native window pointer as an IntPtr so it can be stored as an ordinary
				// object in the call context.
				IntPtr parameter = new IntPtr(m_pDiagramWindow);
				System.Runtime.Remoting.Messaging.CallContext.SetData("Controls.CurrentControl", parameter);

				base.CreateHandle();
			} 
			finally 
			{
				// Cleared in finally so the pointer does not stay in the call context after this
				// creation, including when base.CreateHandle throws.
				System.Runtime.Remoting.Messaging.CallContext.SetData("Controls.CurrentControl", null);
			}
			// Runs only after the handle exists and the call-context entry has been cleared.
			this.Initialize(szCanvasSize);
		}
		/// <summary>
		/// Release is called only on explicit disposal; on the finalizer path (disposing false)
		/// only the base dispose runs.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			unsafe 
			{
				if (disposing)
				{
					try
					{
						Release();
					}
					finally
					{
						// Placed in finally so the base control is disposed even if Release
						// throws.
						base.Dispose(disposing);
					}
				}
				else
				{
					base.Dispose(disposing);
				}
			}
		}
	}

}
