using System;
using System.Windows.Forms;
using LANRITEC.GUI.Resources;
using LANRITEC.Core.Runtime;


namespace LANRITEC.GUI 
{
	/// <summary>
	/// Interface for a workbench part which contains a title, a short description, a properties pane 
	/// and an icon to be rendered around the UI.
	/// </summary>
	public interface IWorkbenchPart : IAdaptable, IDisposable
    {
        #region Properties
        /// <summary>
        /// The part's control, icon, site, tooltip and title, as shown in the UI.
        /// </summary>
        Control Control { get; }
        ImageDescriptor Icon { get;}
        IWorkbenchPartSite Site { get; }
        String ToolTip { get; }
		String Title { get; }
		#endregion

		#region Methods
		void Activate();
        /// <summary>
        /// Builds the part's controls.
        /// </summary>
        void InitializeUIComponents();

        event PropertyChangedHandler PropertyChanged;
		#endregion
	}
}
