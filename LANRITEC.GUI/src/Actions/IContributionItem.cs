using System;
using LANRITEC.Core.Runtime;
using System.Windows.Forms;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// An item contributed to a menu, tool bar or status bar through a contribution manager.
	/// </summary>
	public interface IContributionItem : IDisposable
	{
		string Identifier { get; }
		bool Visible { get; set; }
		bool Enabled { get; }
		bool Dirty { get; }
		bool IsDynamic { get; }
		bool IsGroupMarker { get; }
		bool Separator { get; }
		IContributionManager Parent { get; set; }

		void FillMenu(ToolStripItemCollection items, int index);
		void FillToolBar(ToolStripItemCollection items, int index);
		void FillStatusBar(ToolStripItemCollection items, int index);
		void Update();

		event PropertyChangedHandler PropertyChanged;
	}

	/// <summary>
	/// Whether overrides force the enabled state of an item.
	/// </summary>
	public enum OverridesEnableState
	{
		Enabled,
		Disabled,
		Undefined
	}

	/// <summary>
	/// Lets a contribution manager override the state of its items.
	/// </summary>
	public interface IContributionManagerOverrides
	{
		OverridesEnableState GetEnabledState(IContributionItem item);
	}

	/// <summary>
	/// A manager of an ordered list of contribution items, split into groups by group markers.
	/// </summary>
	public interface IContributionManager
	{
		void Add(IContributionItem item);
		void AppendToGroup(string groupId, IContributionItem item);
		void PrependToGroup(string groupId, IContributionItem item);
		void InsertAfter(string id, IContributionItem item);
		void InsertBefore(string id, IContributionItem item);
		IContributionItem Find(string id);
		IContributionItem Remove(string id);
		IContributionItem Remove(IContributionItem item);
		void Clear();
		void Update(bool force);
		IContributionItem[] Items { get; }
		bool Dirty { get; set; }
		bool IsEmpty { get; }
		IContributionManagerOverrides Overrides { get; }
		event PropertyChangedHandler PropertyChanged;
	}

	/// <summary>
	/// Raised just before a menu is shown, so listeners can fill it.
	/// </summary>
	public delegate void MenuAboutToShowHandler(object sender, IMenuManager manager);

	/// <summary>
	/// A contribution manager for a menu; itself an item of its parent menu.
	/// </summary>
	public interface IMenuManager : IContributionManager, IContributionItem
	{
		IContributionItem FindUsingPath(string path);
		IMenuManager FindMenuUsingPath(string path);
		void UpdateAll(bool force);
		event MenuAboutToShowHandler AboutToShow;
	}

	/// <summary>
	/// A contribution manager for a tool bar.
	/// </summary>
	public interface IToolBarManager : IContributionManager
	{
		bool Visible { get; set; }
	}

	/// <summary>
	/// A contribution manager for the status bar; also shows messages and progress.
	/// </summary>
	public interface IStatusBarManager : IContributionManager
	{
		LANRITEC.Core.Runtime.IProgressMonitor ProgressMonitor { get; }
		bool IsCancelEnabled { get; set; }
		void SetErrorMessage(string message);
		void SetErrorMessage(System.Drawing.Image image, string message);
		void SetMessage(string message);
		void SetMessage(System.Drawing.Image image, string message);
	}
}
