/*
 * Provides the main workbench window, reached through Instance, which creates it on first use by
 * loading workbench-options.xml and setting up the invoke queue. InitializeWorkbench must then
 * build the layout, restore window and layout state from workbench-state.xml, show the window and
 * start plugins. RunUI then runs the message loop. Closing saves the editors and may be cancelled;
 * otherwise it writes the same state file. defaultBounds follows the normal-state bounds, so saved
 * geometry ignores maximizing.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANRITEC.GUI.Workbench {
	/// <summary> Implementation of IWorkbench and owning Layout.
	/// </summary>
	internal class DefaultWorkbench : Form, IWorkbench {
		/// <summary>
		/// Tells whether Instance has already created the workbench, without creating it.
		/// </summary>
		public static bool CheckActiveInstance {
			get {
				return (instance != null);
			}
		}

		public static DefaultWorkbench Instance {
			get {
				if (instance == null)
					instance = new DefaultWorkbench();
				return instance;
			}
		}

		protected const string xmlWorkbenchPreferencesFile = "workbench-options.xml";
		protected const string xmlWorkbenchStateFile = "workbench-state.xml";

		private static DefaultWorkbench instance = null;
		private System.ComponentModel.Container components = null;

		protected FormWindowState defaultWindowState = FormWindowState.Normal;
		/// <summary>
		/// Used until restored state, or a move or resize in normal state, replaces it.
		/// </summary>
		protected Rectangle defaultBounds = new Rectangle(50, 50, 600, 400);
		protected XMLPreferences workbenchPreferences;
		
		protected bool isFullScreen;
		protected DelegateQueue invokeQueue;
		protected LayoutBase layout = null;

		protected DefaultWorkbench() {
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// If the options file can't be loaded, the error is logged and workbenchPreferences
			// stays null, so Preferences returns null.
			string state = Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlWorkbenchPreferencesFile).ToOSString();
			try {
				workbenchPreferences = new XMLPreferences(state);
			}
			catch (Exception e) {
				GUIPlugin.Log(
					new Status(StatusSeverities.ERROR
							, "LANRITEC.GUI"
							, 0
							, "Could not load the workbench preferences file :" + state
							, e)
					);
			}
			// initialize explicit components
			components = new System.ComponentModel.Container();
			
			// create external objects
			invokeQueue = new DelegateQueue(components);
			
			InitializeUIComponents();
		}
		/// <summary>
		/// The layout must exist before RestoreState, which ends by restoring it. Restoring before
		/// Show lets the window appear at its saved bounds, and plugins start only once it is
		/// shown.
		/// </summary>
		public void InitializeWorkbench() {
			InitializeLayout();
			
			// Restore workbench state from file
			XMLPreferences memento = null;
			string state = Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlWorkbenchStateFile).ToOSString();
			try {
				memento = new XMLPreferences(state);
			} catch (Exception e) {
				GUIPlugin.Log(
					new Status(StatusSeverities.ERROR
							, "LANRITEC.GUI"
							, 0
							, "Could not load the workbench state file :" + state
							, e)
					);
			}
			// A missing or unreadable state file leaves the default bounds and window state in
			// place.
			if (memento != null) {
				// Ensure that the preference file is not written to disk during the RestoreState call.
				memento.ReadOnly = true;
				
				if(memento != null)
					RestoreState( memento );
			}
			
			Show();

			StartPlugins();
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (invokeQueue != null)
					invokeQueue.Dispose();
				// Nulling each field keeps a second Dispose call from disposing it again.
				invokeQueue = null;
				if (layout != null)
					layout.Dispose();
				layout = null;
				if (components != null)
					components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		#region IWorkbench
		public bool FullScreen {
			get {return isFullScreen;}
			set {
				isFullScreen = value;
				// Entering full screen remembers the current state, such as Normal, so leaving
				// returns to it. On leaving, Bounds is set before WindowState so the normal window
				// gets its last normal bounds.
				if (isFullScreen) {
					FormBorderStyle = FormBorderStyle.None;
					defaultWindowState = WindowState;
					WindowState = FormWindowState.Maximized;
				}
				else {
					FormBorderStyle = FormBorderStyle.Sizable;
					Bounds = defaultBounds;
					WindowState = defaultWindowState;
				}
			}
		}
		public void RunUI() {
			Application.Run(this);
		}
		
		public string Title {
			get {
				return Text;
			}
			set {
				Text = value;
			}
		}
		public IPreferences Preferences {
			get {
				return workbenchPreferences;
			}
		}
		public IWorkbenchLayout WorkbenchLayout {
			get {
				return layout;
			}
		}
		public IEditorRegistry EditorRegistry {
			get {
				return GUIPlugin.Instance.GetEditorRegistry();
			}
		}
		public IDecoratorManager DecoratorManager {
			get {
				return GUIPlugin.Instance.GetDecoratorManager();
			}
		}
		System.Drawing.Icon IWorkbench.Icon {
			get {
				return Icon;
			}
		}
		/// <summary>
		/// Needs the layout from InitializeWorkbench; before that, WorkbenchLayout is null.
		/// </summary>
		public bool SaveAllEditors(bool confirm) {
			return WorkbenchLayout.SaveAllEditors(confirm);
		}
		public IObjectFactory GetObjectFactory(string factoryId) {
			Assert.IsNotNull(factoryId);
			return GUIPlugin.Instance.GetObjectFactory(factoryId);
		}
		public void Quit() {
			Close();
		}
		/// <summary>
		/// A RunnableAdapter is unwrapped to its own delegate, and any other runnable has its Run
		/// wrapped. SyncExecute goes through the queue's Invoke and AsyncExecute through
		/// BeginInvoke.
		/// </summary>
		public void SyncExecute(IRunnable runnable) {
			RunnableDelegate del = runnable is RunnableAdapter ? ((RunnableAdapter)runnable).RunnableDelegate : new RunnableDelegate(runnable.Run);
			invokeQueue.Invoke(del, new object[0]);
		}
		public void AsyncExecute(IRunnable runnable) {
			RunnableDelegate del = runnable is RunnableAdapter ? ((RunnableAdapter)runnable).RunnableDelegate : new RunnableDelegate(runnable.Run);
			invokeQueue.BeginInvoke(del, new object[0]);
		}
		#endregion

		private void InitializeUIComponents() {
			StartPosition = FormStartPosition.Manual;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(656, 454);
			Icon = GUIPlugin.Plugin.GetResourceObject("Workbench.Icon") as Icon;
			Name = "DefaultWorkbench";
			Text = "ActiveModeler Obdevo";
			StartPosition = FormStartPosition.Manual;

			AllowDrop = true;
		}
		
		private void InitializeLayout() {
			layout = new DefaultWorkbenchLayout(this);
			layout.Init();
		}

		private void StartPlugins() {
			StartupRegistry.StartPlugins();
		}

		private void SaveState(IPreferences memento) {
			layout.SaveState(memento);
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Rectangle));
			// Saves defaultBounds rather than Bounds, so a maximized or full-screen window stores
			// its last normal bounds.
			memento.SetValue("workbench", "Form.Bounds", converter.ConvertToInvariantString(defaultBounds));
			// In full screen WindowState is Maximized, so the state from before full screen is
			// saved instead. Both state entries get the same value, and Form.FullScreen makes
			// RestoreState maximize again.
			memento.SetValue("workbench", "Form.State", (int)(isFullScreen ? defaultWindowState : WindowState));
			memento.SetValue("workbench", "Form.DefaultState", (int)(isFullScreen ? defaultWindowState : WindowState));
			memento.SetValue("workbench", "Form.FullScreen", isFullScreen);
		}

		private void RestoreState(IReadOnlyPreferences memento) {
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Rectangle));
			try	{
				// A malformed bounds string is logged and the current defaultBounds kept.
				defaultBounds = (Rectangle)converter.ConvertFromInvariantString(memento.GetValue("workbench", "Form.Bounds", converter.ConvertToInvariantString(defaultBounds)));
			}
			catch (Exception ex) {
				GUIPlugin.Log(ex.ToString());
			}
			// Saved bounds are already scaled; scaling them again at load grows the window at
			// every start wherever the font differs from the designer's (AutoScaleBaseSize).
			AutoScale = false;
			Bounds = defaultBounds;
			
			try {
				WindowState = (FormWindowState)memento.GetValue("workbench", "Form.State", (int)defaultWindowState);
				defaultWindowState = (FormWindowState)memento.GetValue("workbench", "Form.DefaultState", (int)defaultWindowState);
				// Minimized states are mapped away so the window never starts minimized.
				if(defaultWindowState == FormWindowState.Minimized)
					defaultWindowState = FormWindowState.Normal;
				if(WindowState == FormWindowState.Minimized)
					WindowState = defaultWindowState;
				// Set last: entering full screen remembers the restored WindowState, while leaving
				// it applies defaultBounds and defaultWindowState.
				FullScreen = memento.GetValue("workbench", "Form.FullScreen", false);
			}
			catch (Exception ex) {
				GUIPlugin.Log(ex.ToString());
			}
			layout.RestoreState(memento);
		}
		
		protected override void OnClosing(CancelEventArgs args) {
			using(new WaitOperation()) {
				// If SaveAllEditors returns false, the close is cancelled and no state is written.
				if (!SaveAllEditors(true)) {
					args.Cancel = true;
					return;
				}
				XMLPreferences memento = null;
				string state = Platform.GetPluginStateLocation(GUIPlugin.Plugin).Append(xmlWorkbenchStateFile).ToOSString();
				try {
					memento = new XMLPreferences(state);
				} catch (Exception e) {
					GUIPlugin.Log(
						new Status(StatusSeverities.ERROR
								, "LANRITEC.GUI"
								, 0
								, "Could not save the workbench state file :" + state
								, e)
						);
				}
				if (memento != null) {
					try {
						SaveState(memento);
					}
					catch (Exception e) {
						GUIPlugin.Log(
							new Status(StatusSeverities.ERROR
									, "LANRITEC.GUI"
									, 0
									, "Error on saving the workbench state file :" + state
									, e)
							);
						// If saving fails, the state file is deleted so the next start falls back
						// to the defaults; a failed delete is ignored.
						try {
							System.IO.File.Delete(state);
						} catch(Exception) {}
					}
				}
			}
		}
		/// <summary>
		/// Only normal-state bounds are kept, so maximizing or minimizing never overwrites the
		/// bounds that are saved and restored on leaving full screen.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e) {
			base.OnLocationChanged(e);
			if (WindowState == FormWindowState.Normal)
				defaultBounds = Bounds;
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			if (WindowState == FormWindowState.Normal)
				defaultBounds = Bounds;
		}
	}
}
