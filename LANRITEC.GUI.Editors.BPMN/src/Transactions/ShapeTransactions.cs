using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
	/// <summary>
	/// Base of undoable commands on shapes of one editor: runs through the editor's command
	/// wrapper (the editor comes to the front and the diagram is frozen on do and undo) and marks
	/// the editor dirty when MakesEditorDirty.
	/// </summary>
	public class ShapeTransactionBase : CommandBase
	{
		protected IDeDa[] targetObjects;
		protected DiagramEditor editor;
		private bool makesEditorDirty = true;

		public ShapeTransactionBase(string commandName, IDeDa[] targetObjects, DiagramEditor editor) : base(commandName)
		{
			this.targetObjects = targetObjects;
			this.editor = editor;
		}

		public ShapeTransactionBase(string commandName, IDeDa targetObject, DiagramEditor editor)
			: this(commandName, new IDeDa[] { targetObject }, editor)
		{
		}

		/// <summary>
		/// Whether doing or undoing the command makes the editor dirty.
		/// </summary>
		public bool MakesEditorDirty
		{
			get { return makesEditorDirty; }
			set { makesEditorDirty = value; }
		}

		public override bool Do()
		{
			return new DiagramEditorCommandWrapper(editor, this).Do();
		}

		public override bool Execute()
		{
			if (makesEditorDirty)
				editor.IsDirty = true;
			return base.Execute();
		}

		public override bool Unexecute()
		{
			if (makesEditorDirty)
				editor.IsDirty = true;
			return base.Unexecute();
		}
	}

	/// <summary>
	/// Moves shapes by an offset; undo moves them back to where they were.
	/// </summary>
	public class MoveShapesTransaction : ShapeTransactionBase
	{
		private Size offset;
		private Rectangle[] oldBounds;

		public MoveShapesTransaction(IDeDa[] targetObjects, DiagramEditor editor, Size offset)
			: base("Move shapes", targetObjects, editor)
		{
			this.offset = offset;
		}

		public MoveShapesTransaction(IDeDa targetObject, DiagramEditor editor, Size offset)
			: this(new IDeDa[] { targetObject }, editor, offset)
		{
		}

		public override bool Execute()
		{
			oldBounds = new Rectangle[targetObjects.Length];
			for (int i = 0; i < targetObjects.Length; i++)
			{
				Rectangle r = targetObjects[i].Bounds;
				oldBounds[i] = r;
				r.Offset(offset.Width, offset.Height);
				targetObjects[i].Bounds = r;
			}
			return base.Execute();
		}

		public override bool Unexecute()
		{
			for (int i = targetObjects.Length - 1; i >= 0; i--)
				targetObjects[i].Bounds = oldBounds[i];
			return base.Unexecute();
		}
	}

	/// <summary>
	/// Base of the arrange commands: computes new bounds for every shape, applies them and
	/// restores the old ones on undo.
	/// </summary>
	public abstract class ArrangeShapesTransaction : ShapeTransactionBase
	{
		private Rectangle[] oldBounds;

		protected ArrangeShapesTransaction(string commandName, IDeDa[] targetObjects, DiagramEditor editor)
			: base(commandName, targetObjects, editor)
		{
		}

		/// <summary>
		/// The new bounds of every target (same order), worked out from the current ones.
		/// </summary>
		protected abstract Rectangle[] Arrange(Rectangle[] bounds);

		public override bool Execute()
		{
			oldBounds = new Rectangle[targetObjects.Length];
			for (int i = 0; i < targetObjects.Length; i++)
				oldBounds[i] = targetObjects[i].Bounds;
			Rectangle[] newBounds = Arrange((Rectangle[])oldBounds.Clone());
			for (int i = 0; i < targetObjects.Length; i++)
				if (newBounds[i] != oldBounds[i])
					targetObjects[i].Bounds = newBounds[i];
			return base.Execute();
		}

		public override bool Unexecute()
		{
			for (int i = targetObjects.Length - 1; i >= 0; i--)
				targetObjects[i].Bounds = oldBounds[i];
			return base.Unexecute();
		}
	}

	/// <summary>
	/// Aligns shapes to the edge or middle of the first selected shape.
	/// </summary>
	public class AlignShapesTransaction : ArrangeShapesTransaction
	{
		public enum ShapeAlign
		{
			alignTop,
			alignMiddle,
			alignBottom,
			alignLeft,
			alignCenter,
			alignRight
		}

		private ShapeAlign align;

		public AlignShapesTransaction(IDeDa[] targetObjects, DiagramEditor editor, ShapeAlign align)
			: base("Align shapes", targetObjects, editor)
		{
			this.align = align;
		}

		protected override Rectangle[] Arrange(Rectangle[] b)
		{
			Rectangle first = b[0];
			for (int i = 1; i < b.Length; i++)
			{
				switch (align)
				{
					case ShapeAlign.alignTop: b[i].Y = first.Top; break;
					case ShapeAlign.alignMiddle: b[i].Y = first.Top + (first.Height - b[i].Height) / 2; break;
					case ShapeAlign.alignBottom: b[i].Y = first.Bottom - b[i].Height; break;
					case ShapeAlign.alignLeft: b[i].X = first.Left; break;
					case ShapeAlign.alignCenter: b[i].X = first.Left + (first.Width - b[i].Width) / 2; break;
					case ShapeAlign.alignRight: b[i].X = first.Right - b[i].Width; break;
				}
			}
			return b;
		}
	}

	/// <summary>
	/// Spaces shapes evenly between the outermost two, horizontally or vertically.
	/// </summary>
	public class EqualizeSpaceTransaction : ArrangeShapesTransaction
	{
		public enum EqualizeSpace
		{
			equalizeHorizontal,
			equalizeVertical
		}

		private EqualizeSpace direction;

		public EqualizeSpaceTransaction(IDeDa[] targetObjects, DiagramEditor editor, EqualizeSpace direction)
			: base("Equalize space", targetObjects, editor)
		{
			this.direction = direction;
		}

		protected override Rectangle[] Arrange(Rectangle[] b)
		{
			if (b.Length < 3)
				return b;
			bool horizontal = direction == EqualizeSpace.equalizeHorizontal;
			int[] order = new int[b.Length];
			int[] keys = new int[b.Length];
			for (int i = 0; i < b.Length; i++)
			{
				order[i] = i;
				keys[i] = horizontal ? b[i].Left : b[i].Top;
			}
			Array.Sort(keys, order);
			int start = horizontal ? b[order[0]].Right : b[order[0]].Bottom;
			int end = horizontal ? b[order[b.Length - 1]].Left : b[order[b.Length - 1]].Top;
			int sizes = 0;
			for (int i = 1; i < b.Length - 1; i++)
				sizes += horizontal ? b[order[i]].Width : b[order[i]].Height;
			int gap = (end - start - sizes) / (b.Length - 1);
			int pos = start + gap;
			for (int i = 1; i < b.Length - 1; i++)
			{
				int k = order[i];
				if (horizontal)
				{
					b[k].X = pos;
					pos += b[k].Width + gap;
				}
				else
				{
					b[k].Y = pos;
					pos += b[k].Height + gap;
				}
			}
			return b;
		}
	}

	/// <summary>
	/// Gives shapes the height, width or size of the first selected shape.
	/// </summary>
	public class MakeSameSizeTransaction : ArrangeShapesTransaction
	{
		public enum ShapeResizeType
		{
			makeSameHeight,
			makeSameWidth,
			makeSameSize
		}

		private ShapeResizeType type;

		public MakeSameSizeTransaction(ShapeResizeType type, IDeDa[] targetObjects, DiagramEditor editor)
			: base("Make same size", targetObjects, editor)
		{
			this.type = type;
		}

		protected override Rectangle[] Arrange(Rectangle[] b)
		{
			for (int i = 1; i < b.Length; i++)
			{
				if (type != ShapeResizeType.makeSameWidth)
					b[i].Height = b[0].Height;
				if (type != ShapeResizeType.makeSameHeight)
					b[i].Width = b[0].Width;
			}
			return b;
		}
	}

	/// <summary>
	/// The macro of a drag move (engine move command, docking, parent changes); its commands can
	/// be read back by index.
	/// </summary>
	public class MoveCommandMacro : CommandMacro
	{
		public MoveCommandMacro(string name) : base(name)
		{
		}

		/// <summary>
		/// The command added at the index.
		/// </summary>
		public ICommand GetAt(int index)
		{
			return commands[index];
		}
	}
}
