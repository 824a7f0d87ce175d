// Stand-in for the DockPanelSuite docking library (WeifenLuo.WinFormsUI.Docking): enums, delegate,
// event arguments and the content interface that the workbench uses.
using System;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// Areas a content may be docked to.
	/// </summary>
	[Flags]
	public enum DockAreas
	{
		Float = 1,
		DockLeft = 2,
		DockRight = 4,
		DockTop = 8,
		DockBottom = 16,
		Document = 32
	}

	/// <summary>
	/// Where a content currently sits. The auto-hide states are shown as the matching docked side.
	/// </summary>
	public enum DockState
	{
		Unknown,
		Float,
		DockTopAutoHide,
		DockLeftAutoHide,
		DockBottomAutoHide,
		DockRightAutoHide,
		Document,
		DockTop,
		DockLeft,
		DockBottom,
		DockRight,
		Hidden
	}

	/// <summary>
	/// How documents are shown; every style shows them as tabs in the middle of the panel.
	/// </summary>
	public enum DocumentStyle
	{
		DockingMdi,
		DockingWindow,
		DockingSdi,
		SystemMdi
	}

	/// <summary>
	/// Maps a persist string read from a saved layout back to a content (null drops it).
	/// </summary>
	public delegate IDockContent DeserializeDockContent(string persistString);

	/// <summary>
	/// A content that a DockPanel can hold.
	/// </summary>
	public interface IDockContent
	{
		DockPanel DockPanel { get; }
		DockState DockState { get; }
	}

	/// <summary>
	/// Arguments of ContentAdded / ContentRemoved.
	/// </summary>
	public class DockContentEventArgs : EventArgs
	{
		private IDockContent content;

		public DockContentEventArgs(IDockContent content)
		{
			this.content = content;
		}

		public IDockContent Content
		{
			get { return content; }
		}
	}
}
