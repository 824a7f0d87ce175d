/*
 * Declares the main workbench window, which is both an IWin32Window and an ISynchronizeInvoke
 * target. It exposes the layout, preferences, editor registry and decorator manager. It also
 * offers saving all editors, quitting, looking up object factories by identifier, and running
 * runnables either synchronously or asynchronously.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Jobs;
using System.Windows.Forms;



namespace LANRITEC.GUI
{
	/// <summary>
	/// Interface to the workbench.
	/// </summary>
	public interface IWorkbench : IWin32Window, ISynchronizeInvoke
    {
		#region Properties
		Icon Icon { get;}
		String Title { get; set; }

		IWorkbenchLayout WorkbenchLayout { get; }
		IPreferences Preferences { get; }
		IEditorRegistry EditorRegistry { get; }
        IDecoratorManager DecoratorManager { get; }
		#endregion
		
		#region Methods
		bool SaveAllEditors( bool confirm );
		IObjectFactory GetObjectFactory(String factoryId);
		void Quit();
        void SyncExecute(IRunnable runnable);
        void AsyncExecute(IRunnable runnable);
		#endregion
	}
}
