using System;
using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// A set of actions contributed to the workbench menus and tool bars.
	/// </summary>
	public interface IActionSet : IDisposable
	{
		void Init(IWorkbenchLayout layout, IActionBars bars);
	}

	/// <summary>
	/// A contribution item that belongs to an action set.
	/// </summary>
	public interface IActionSetContributionItem
	{
		string ActionSetId { get; }
	}

	/// <summary>
	/// A group of items in a tool bar, with the id of whoever contributed it.
	/// </summary>
	public interface IToolItemGroup
	{
		string ContributingId { get; }
	}

	/// <summary>
	/// Marks the start of a tool item group that becomes a tool bar of its own.
	/// </summary>
	public class ToolItemGroupMarker : GroupMarkerItem
	{
		public ToolItemGroupMarker(string id) : base(id)
		{
		}
	}
}

namespace LANRITEC.GUI.Internal.Actions
{
	/// <summary>
	/// A workbench action that holds references to the workbench until disposed.
	/// </summary>
	public interface IWorkbenchAction : IAction, IDisposable
	{
	}
}
