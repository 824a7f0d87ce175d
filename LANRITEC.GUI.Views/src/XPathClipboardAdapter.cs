/*
 * Provides clipboard copy, cut and paste for workspace objects that can be addressed by XPath,
 * wrapping each change in an undoable command. Copy and cut put an XPathClipboardData on the
 * clipboard. Paste reads it back and either builds a delete-then-add macro for a cut or adds a
 * clone for a copy. The real add and delete work is left to DoAdd and DoDelete, and
 * DecorateCommand can wrap the command before it runs.
 */
using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.Views.Navigator
{
	public class XPathClipboardAdapter : IClipboardAdapter
	{
		/// <summary>
		/// One command either adds child under parent or deletes child, and undo runs the opposite
		/// operation with the same parent and child.
		/// </summary>
		protected class Command : CommandBase
		{
			protected bool isAdd;
			protected XPathClipboardAdapter adapter;
			protected object child;
			protected object parent;

			public Command(XPathClipboardAdapter adapter, object child) :
				this(adapter, null, child)
			{
			}

			public Command(XPathClipboardAdapter adapter, object parent, object child)
				: base(string.Empty)
			{
				isAdd = parent != null;
				this.adapter = adapter;
				this.child = child;
				this.parent = parent;
			}

			public override bool Execute()
			{
				// For a delete, the parent is looked up through the child's tree adapter and kept,
				// so Unexecute can re-add the child in the same place; it stays null if the child
				// is not adaptable.
				if (parent == null && child is IAdaptable)
				{
					ITreeAdapter tree = ((IAdaptable)child).GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter;
					parent = tree != null ? tree.GetParent(child) : null;
				}

				if (isAdd) adapter.DoAdd(parent, child);
				else adapter.DoDelete(child);

				return base.Execute();
			}

			public override bool Unexecute()
			{
				if (isAdd) adapter.DoDelete(child);
				else adapter.DoAdd(parent, child);

				return base.Unexecute();
			}
		}

		public virtual bool CanCopy(object source)
		{
			return XPathClipboardData.CanStoreObject(source);
		}

		public virtual bool CanCut(object source)
		{
			return XPathClipboardData.CanStoreObject(source);
		}

		public virtual bool CanPaste(object target)
		{
			// Returns false, so paste stays disabled unless a subclass overrides this.
			return false;
		}

		public virtual void Copy(object source)
		{
			new XPathClipboardData(source).ToClipboard();
		}

		public virtual void Cut(object source)
		{
			new XPathClipboardData(source, true).ToClipboard();
		}

		public virtual void Paste(object target)
		{
			XPathClipboardData clipboard = XPathClipboardData.FromClipboard();
			object source = clipboard != null ? clipboard.Object : null;
			// Stops silently when the clipboard holds no data of this format or the stored XPath
			// no longer resolves to an object.
			if (source == null) return;

			string text = string.Empty;
			if (source is IAdaptable)
			{
				ITreeAdapter tree = ((IAdaptable)source).GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter;
				if (tree != null) text = tree.GetLabel(source);
			}

			CommandBase command = null;
			if (clipboard.IsCut)
			{
				CommandMacro macro = new CommandMacro(LANRITEC.Core.Resources.ResourcesPlugin.Message.Format("XPathClipboardAdapter.CutPaste", text));
				macro.AddCommand(GetDeleteCommand(source));
				macro.AddCommand(GetAddCommand(target, source));
				command = macro;
			}
			else
			{
				command = GetAddCommand(target, (source is ICloneable) ? ((ICloneable)source).Clone() : source);
				command.Name = LANRITEC.Core.Resources.ResourcesPlugin.Message.Format("XPathClipboardAdapter.Paste", text);
			}

			DecorateCommand(command).Do();

			// After a cut-paste the clipboard holds the item at its new place as a plain copy.
			if (clipboard.IsCut) new XPathClipboardData(source).ToClipboard();
		}

		protected virtual CommandBase GetDeleteCommand(object source)
		{
			return new Command(this, source);
		}

		protected virtual CommandBase GetAddCommand(object target, object source)
		{
			return new Command(this, target, source);
		}

		protected virtual CommandBase DecorateCommand(CommandBase command)
		{
			return command;
		}


		protected virtual void DoDelete(object source)
		{
		}

		protected virtual void DoAdd(object target, object source)
		{
		}
	}
}
