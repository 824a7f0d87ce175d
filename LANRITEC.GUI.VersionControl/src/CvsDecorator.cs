using System;
using System.Resources;
using LANRITEC.Core.VersionControl;
using KS = LANRITEC.GUI.Resources;
using KR = LANRITEC.Core.Resources;
using KRW = LANRITEC.Core.Resources.Workspace;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Viewers;

using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Descriptors;

namespace LANRITEC.GUI.VersionControl
{
	/// <summary>
	/// Summary description for CvsDecorator.
	/// </summary>
	public class CvsDecorator : ILightLabelDecorator
	{
		#region Constructors

		public CvsDecorator()
		{
			CvsManager manager = CvsManager.Instance;
			manager.StateChanged += new CvsStateChangedHandler(CvsManager_StateChanged);
		}
		#endregion

		#region Event Processing
		/// <summary>
		/// CvsManager raises its state changes on the threads of the CVS jobs; viewers update their
		/// labels (and overlay images) only on the workbench's thread, so the change is passed on
		/// there through the workbench's queue, which runs from the workbench's creation on (the
		/// form gets its handle only when shown, and the first states come before that: a viewer
		/// whose control had no handle yet took a job thread's call as its own).
		/// </summary>
		protected void CvsManager_StateChanged(object sender, CvsStateChangedArgs args)
		{
			System.Windows.Forms.Form workbench = null;
			try
			{
				workbench = LANRITEC.GUI.Plugin.GUIPlugin.Workbench as System.Windows.Forms.Form;
			}
			catch (CoreException)
			{
				// No workbench (a test calling the decorator directly): raised where it came.
			}
			if (workbench != null && !workbench.IsDisposed)
				((LANRITEC.GUI.IWorkbench)workbench).AsyncExecute(new RunnableAdapter(delegate { OnChanged(args.Resource); }));
			else
				OnChanged(args.Resource);
		}
		#endregion

		#region ILightLabelDecorator methods
		/// <summary>
		/// Adds a state overlay and a revision suffix to workspace nodes. The overlay is added only
		/// when the node's project is Unchanged or Modified.
		/// </summary>
		public void Decorate(object element, IDecoration decoration)
		{
			KRW.IProjectNode node = element as KRW.IProjectNode;
			CvsFileInfo.State state = (node != null) ?
				CvsManager.Instance.GetInfo(node.Project).state
				: default(CvsFileInfo.State);

			if ((state == CvsFileInfo.State.Unchanged) ||
				(state == CvsFileInfo.State.Modified))
			{
				string overlay = string.Empty;
				
				// This is the node's own state, which may differ from the state of its project.
				switch (CvsManager.Instance.GetInfo(node).state)
				{
					case CvsFileInfo.State.Ignored:
						overlay = "ireg:CvsDecorators/NonCvs";
						break;
					case CvsFileInfo.State.Unchanged:
						// An unchanged state is marked only on projects; unchanged children get no
						// overlay.
						overlay = node is KRW.IProject ? "ireg:CvsDecorators/UpToDate" : string.Empty;
						break;
					case CvsFileInfo.State.Modified:
					case CvsFileInfo.State.Added:
						overlay = "ireg:CvsDecorators/Modified";
						break;
				}
				if (overlay != string.Empty)
					decoration.AddOverlay(ImageDescriptor.FromXmlAttribute("LANRITEC.GUI.VersionControl", overlay), DecoratorLocation.TopLeft);
			}
				
			string version = CvsManager.GetCvsVersion(node);

			// Folders get no revision suffix.
			if ((version.Length > 0) && !(node is KRW.IFolder))
				decoration.AddSuffix(" " + version);
		}
		#endregion

		#region ILabelDecorator methods

		/// <summary>
		/// Fires label provider changed notifications.
		/// </summary>
		private LabelProviderChangedHandler _changed;

		/// <summary>
		/// Adds a listender for change to this label decorator.
		/// </summary>
		public event LabelProviderChangedHandler Changed
		{
            add { _changed += value; }
            remove { _changed -= value; }
		}

		/// <summary>
		/// Fires a label provider changed event to all registered listeners
		/// Only listeners registered at the time this method is called are notified.
		/// </summary>
		/// <param name="element">the changed element</param>
		protected void OnChanged(object element)
		{
			// Notifies only the listeners registered when it is called.
			if (_changed != null)
				_changed(this, new LabelProviderChangedArgs(element));
		}
		#endregion

		#region IDisposable methods
        /// <summary>
		/// Releases resources used by the label provider.
		/// </summary>
		public void Dispose()
		{
			// Removing a new delegate works because delegate equality compares the target and the
			// method.
			CvsManager.Instance.StateChanged -= new CvsStateChangedHandler(CvsManager_StateChanged);
		}
		#endregion
	}
}
