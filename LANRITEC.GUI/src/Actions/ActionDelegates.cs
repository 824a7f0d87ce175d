using System;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Delegate of an action contributed to an object's context menu; told the part it runs in.
	/// </summary>
	public interface IObjectActionDelegate : IActionDelegate
	{
		void SetActivePart(IAction action, IWorkbenchPart part);
	}

	/// <summary>
	/// Delegate of an action contributed to the workbench menus and tool bars.
	/// </summary>
	public interface IWorkbenchActionDelegate : IActionDelegate
	{
		IWorkbenchLayout WorkbenchLayout { get; set; }
	}

	/// <summary>
	/// Delegate of an action contributed to an editor.
	/// </summary>
	public interface IEditorActionDelegate : IActionDelegate
	{
		void SetActiveEditor(IAction action, IEditor editor);
	}

	/// <summary>
	/// Delegate of an action contributed to a view.
	/// </summary>
	public interface IViewActionDelegate : IActionDelegate
	{
		void Init(IView view);
	}

	/// <summary>
	/// Simplest implementation of an object action delegate: keeps the active part.
	/// </summary>
	public abstract class ObjectActionDelegate : ActionDelegate, IObjectActionDelegate
	{
		private IWorkbenchPart part;

		protected ObjectActionDelegate()
		{
		}

		/// <summary>
		/// The part the action runs in.
		/// </summary>
		public virtual IWorkbenchPart Part
		{
			get { return part; }
			set { part = value; }
		}

		public virtual void SetActivePart(IAction action, IWorkbenchPart part)
		{
			this.Action = action;
			Part = part;
		}

		public override void Dispose()
		{
			part = null;
			base.Dispose();
		}
	}

	/// <summary>
	/// Simplest implementation of a workbench action delegate: keeps the layout.
	/// </summary>
	public abstract class WorkbenchActionDelegate : ActionDelegate, IWorkbenchActionDelegate
	{
		private IWorkbenchLayout layout;

		protected WorkbenchActionDelegate()
		{
		}

		public virtual IWorkbenchLayout WorkbenchLayout
		{
			get { return layout; }
			set { layout = value; }
		}

		public override void Dispose()
		{
			layout = null;
			base.Dispose();
		}
	}

	/// <summary>
	/// Describes a workbench action on its class: ids, message keys of its texts, image name and
	/// key stroke.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class WorkbenchActionAttribute : Attribute
	{
		public string Id;
		public string Category;
		public string Name;
		public string Text;
		public string Description;
		public string ToolTip;
		public string Image;
		public string KeyStroke;
	}
}
