using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using XPTable.Models;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Log
{
	/// <summary>
	/// Log workbench view
	/// </summary>
	public class LogView : View
	{
		/// <summary>
		/// Add logs delegate
		/// </summary>
		/// <param name="status"></param>
		public delegate void AddLogDelegate(IStatus status);

		/// <summary>
		/// The LogView file name
		/// </summary>
		public static readonly string logFileName = Platform.LogFilePath;

		/// <summary>
		/// DateTimeFormat
		/// </summary>
		public const string DateTimeFormat = "MMM dd, yyyy HH:mm:ss";

		/// <summary>
		/// All logged entries.
		/// </summary>
		private ArrayList logs = ArrayList.Synchronized(new ArrayList());

		/// <summary>
		/// Log viewer
		/// </summary>
		private TableViewer logViewer = null;

		/// <summary>
		/// Filter actions
		/// </summary>
		private ArrayList logFilterActions = new ArrayList(3);

		/// <summary>
		/// Saved UI state
		/// </summary>
		private XmlElement memento = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public LogView() : base()
		{
			// Existing entries are read before subscribing; an entry logged between the two steps
			// is missing until the next refresh.
			ReadLogs();
			// Setup logging
			Platform.Logging += new LoggingEventHandler(Platform_Logging);

			// Create table viewer
			logViewer = new TableViewer();

			// Columns
			ImageColumn imageColumn;
			logViewer.Table.ColumnModel.Columns.Add(imageColumn = new ImageColumn(LogPlugin.Message.Format("Column.Severity"), 20)); 
			imageColumn.Editable = false;
			imageColumn.Sortable = false;
			TextColumn textColumn;
			logViewer.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(LogPlugin.Message.Format("Column.Message"), 400));
			textColumn.Editable = false;
			logViewer.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(LogPlugin.Message.Format("Column.Plugin"), 100));
			textColumn.Editable = false;
			logViewer.Table.ColumnModel.Columns.Add(textColumn = new TextColumn(LogPlugin.Message.Format("Column.Date"), 120));
			textColumn.Editable = false;
			textColumn.Comparer = typeof(TimeComparer);

			logViewer.Table.TableModel.RowHeight = 20;
			// Empty text!
			logViewer.Table.NoItemsText = LogPlugin.Message.Format("Table.NoItemsText");
			
			// The row height is fitted to two lines of text in the table font. Any failure keeps
			// the 20-pixel height set above.
			try
			{
				System.Drawing.Graphics g = logViewer.Control.CreateGraphics();
				float height = g.MeasureString("My\nString", logViewer.Table.Font).Height;
				g.Dispose();
				logViewer.Table.TableModel.RowHeight = (int)Math.Ceiling(height);
			} catch (Exception) {}
		}

		/// <summary>
		/// The view title
		/// </summary>
		public override string Title
		{
			get
			{
				return LogPlugin.Message.GetString("View.Title");
			}
		}

		/// <summary>
		/// The  UI control
		/// </summary>
		override public Control Control
		{
			get
			{
				return logViewer.Control;
			}
		}

		/// <summary>
		/// Restore state
		/// </summary>
		/// <param name="memento"></param>
		public override void Init(IViewSite viewSite, XmlElement memento)
		{
			base.Init (viewSite, memento);
			this.memento = memento;
		}

		internal void ApplyInitialSettings()
		{
			if (memento == null)
			{
				return;
			}

			try
			{
				// A memento without this element, or from another layout, is skipped silently.
				XmlElement tableNode = memento.GetElementsByTagName("documents-table")[0] as XmlElement;
				if (tableNode == null)
				{
					return;
				}
				XmlNodeList columnNodes = tableNode.GetElementsByTagName("column");
				XmlElement columnMemento;
				foreach (XmlNode node in columnNodes)
				{
					columnMemento = (XmlElement)node;
					try
					{
						// Each column is restored on its own, so one bad attribute or out-of-range
						// index skips only that column.
						int columnIndex = int.Parse(columnMemento.GetAttribute("index"));
						int columnWidth = int.Parse(columnMemento.GetAttribute("width"));
						logViewer.Table.ColumnModel.Columns[columnIndex].Width = columnWidth;
						// Sort order is stored as the numeric enum value written by SaveState.
						System.Windows.Forms.SortOrder sortOrder = (SortOrder)int.Parse(columnMemento.GetAttribute("sort-order"));
						if (sortOrder != System.Windows.Forms.SortOrder.None)
							logViewer.Table.Sort(columnIndex, sortOrder);
					}
					catch (Exception) {}
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Save UI state
		/// </summary>
		/// <param name="memento"></param>
		public override void SaveState(XmlElement memento)
		{
			if (memento == null)
			{
				return;
			}

			try
			{
				XmlElement tableNode = memento.OwnerDocument.CreateElement("documents-table");
				int count = logViewer.Table.ColumnModel.Columns.Count;
				for (int columnIndex = 0; columnIndex < count; columnIndex++)
				{
					XPTable.Models.Column column = logViewer.Table.ColumnModel.Columns[columnIndex];
					XmlElement columnMemento = tableNode.OwnerDocument.CreateElement("column");
					columnMemento.SetAttribute("index", columnIndex.ToString());
					columnMemento.SetAttribute("width", column.Width.ToString());
					// Written as a number so that ApplyInitialSettings can cast it straight back.
					columnMemento.SetAttribute("sort-order", ((short)column.SortOrder).ToString());
					tableNode.AppendChild(columnMemento);
				}
				memento.AppendChild(tableNode);
			}
			catch (XmlException) {}
		}

		/// <summary>
		/// Sets up providers, actions and event handlers.
		/// </summary>
		public override void InitializeUIComponents()
		{
			base.InitializeUIComponents();
			this.logViewer.LabelProvider = new LogEntryLabelProvider();
			this.logViewer.ContentProvider = new LogContentProvider(this);

			// Providers must be set before Input, so that the first fill can use them.
			this.logViewer.Input = this;

			// Add Log filters action
			ViewSite.ActionBars.MenuManager.Add(new ActionItem(new LogFiltersAction(this)));
			ViewSite.ActionBars.MenuManager.Add(new SeparatorItem());
			ViewSite.ActionBars.MenuManager.Add(new ActionItem(new LogClearAction(this)));
			ViewSite.ActionBars.MenuManager.Add(new ActionItem(new LogRestoreAction(this)));

			CreateFilterActions();
			// Add toolbar filter actions
			foreach(LogEntryFilterAction a in logFilterActions)
			{
				ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(a));
			}
			// This must follow CreateFilterActions, so the buttons start with the stored state and
			// counts.
			UpdateFilterActions();

			this.logViewer.Open += new OpenEventHandler(logViewer_Open);

			// Runs last, once the columns and content exist, so the stored widths and sort can be
			// applied.
			ApplyInitialSettings();
		}

		/// <summary>
		/// Creates the severity filter actions.
		/// </summary>
		private void CreateFilterActions()
		{
			LogEntryFilterAction action = new LogEntryFilterAction(this, StatusSeverities.Information);
			logFilterActions.Add(action);
			action = new LogEntryFilterAction(this, StatusSeverities.Cancel);
			logFilterActions.Add(action);
			action = new LogEntryFilterAction(this, StatusSeverities.Error);
			logFilterActions.Add(action);
		}

		/// <summary>
		/// Updates filter actions
		/// </summary>
		internal void UpdateFilterActions()
		{
			foreach (LogEntryFilterAction action in logFilterActions)
			{
				action.UpdateState();
			}
		}

		/// <summary>
		/// Stops listening for log events.
		/// </summary>
		public override void Dispose()
		{
			// Unsubscribing with a new delegate works because delegate equality compares target
			// and method. Without it, the platform keeps the disposed view alive.
			Platform.Logging -= new LoggingEventHandler(Platform_Logging);
			base.Dispose();
		}

		/// <summary>
		/// Reads LogView file
		/// </summary>
		protected virtual void ReadLogs()
		{
			// The list is cleared first, because ParseLogFile adds to it.
			logs.Clear();
			LogReader.ParseLogFile(logFileName, logs);
		}

		/// <summary>
		/// Clears all logs.
		/// </summary>
		internal void ClearLogs()
		{
			InternalClearLogs();
		}

		/// <summary>
		/// Clears all logs.
		/// </summary>
		private void InternalClearLogs()
		{
			logs.Clear();
			// Clear count
			LogReader.ClearCount();
			logViewer.Refresh();
			UpdateFilterActions();
		}

		/// <summary>
		/// Forces a refresh of the table.
		/// </summary>
		internal void ForceRefresh()
		{
			InternalForcedRefresh();
		}

		/// <summary>
		/// Forces a refresh of the table.
		/// </summary>
		private void InternalForcedRefresh()
		{
			ReadLogs();
			logViewer.Refresh();
			UpdateFilterActions();
		}

		/// <summary>
		/// Adds a status to the log table.
		/// </summary>
		/// <param name="status"></param>
		public void AddLog(IStatus status)
		{
			// The logging event can fire on any thread; table updates are marshalled to the UI
			// thread synchronously.
			if (logViewer.InvokeRequired)
			{
				logViewer.Invoke(new AddLogDelegate(AddLog), new object[]{status});
			}
			else
			{
				LogEntry entry = new LogEntry(status);
				// Add entry
				LogReader.AddEntry(entry, logs, true);
				// Add it to the table, unless the filters left it out
				if (logs.Contains(entry))
					logViewer.Add(entry);
				// Adding a row does not keep the current sort, so the active column is sorted
				// again. A value below 0 means no column is sorted.
				int sortColumn = logViewer.Table.SortingColumn;
				if (sortColumn >= 0)
				{
					SortOrder order = logViewer.Table.ColumnModel.Columns[sortColumn].SortOrder;
					logViewer.Table.Sort(sortColumn, order);
				}
				
				// Update title
				UpdateFilterActions();
			}
		}

		/// <summary>
		/// Focuses the table.
		/// </summary>
		public override void Activate()
		{
			if (logViewer != null)
			{
				logViewer.Control.Focus();
			}
		}

		/// <summary>
		/// The view tool tip
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return LogPlugin.Message.GetString("View.ToolTip");
			}
		}

		/// <summary>
		/// Provides all logged entries.
		/// </summary>
		public virtual LogEntry[] Logs
		{
			get
			{
				LogEntry[] returnLogs = new LogEntry[logs.Count];
				// Returns a copy, so callers can iterate while logging threads add entries.
				logs.CopyTo(returnLogs);
				return returnLogs;
			}
		}

		/// <summary>
		/// Adds a logged status.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Platform_Logging(object sender, LoggingEventArgs e)
		{
			AddLog(e.Status);
		}

		/// <summary>
		/// Shows the details of the selected entry.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		private void logViewer_Open(object source, OpenEventArgs args)
		{
			// Check for showing details
			IStructuredSelection selection = logViewer.Selection as IStructuredSelection;
			// Opening with no selection, or with a non-LogEntry selection, does nothing.
			LogEntry entry = selection == null || selection.IsEmpty ? null : selection.FirstElement as LogEntry;
			if (entry != null)
			{
				DisplayEntryDialog d = new DisplayEntryDialog(entry);
				// The dialog is modeless, so several details windows can be open at once.
				d.Show();
			}
		}
	}
}
