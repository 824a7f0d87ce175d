using LANRITEC.Core.Runtime;
using System;
using System.Windows.Forms;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Interface for an action contribution.
	/// </summary>
	public interface IAction
	{
        #region Properties
        /// <summary>
        /// Whether the action can currently run.
        /// </summary>
        Boolean Enabled { get; set; }

        /// <summary>
        /// The action identifier.
        /// </summary>
        String Identifier { get; set; }

        /// <summary>
        /// The name of the action to be displayed with the action's icon.
        /// </summary>
        String Text { get; set; }

        /// <summary>
        /// The image descriptor of the action's icon.
        /// </summary>
        ImageDescriptor Icon { get; set; }

        /// <summary>
        /// The action's short description.
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// The action's keyboard accelerator value.
        /// </summary>
        Keys Accelerator { get; set; }

        /// <summary>
        /// Determines if the action is visible or hidden.  If the action is hidden it will not appear in the toolbar, menu or context menu.
        /// It will appear in the manage buttons dialog.
        /// </summary>
        Boolean Visible { get; set; }

        /// <summary>
        /// Indicates whether an action is in a checked state or not.  Only valid for CheckBox and RadioButton styles.
        /// </summary>
        Boolean Checked { get; set; }

        /// <summary>
        /// Determines the style of the action.  This is used to determine how it will appear when it is incorporateed into
        /// plugins such as the Toolbar plugin.
        /// </summary>
        ActionStyles Style { get; set; }
        #endregion

        #region Events
        /// <summary>
        /// Handles property changed
        /// </summary>
        event PropertyChangedHandler PropertyChanged;
        #endregion
		
        #region Methods
        /// <summary>
		/// Performs this action.
		/// <p>
		/// This method is invoked directly by the workbench when this
		/// action's visual representation is activated.  Subclasses must 
		/// override to perform the actual action.
		/// </p>
		/// </summary>
		void Run();
		#endregion
    }

}
