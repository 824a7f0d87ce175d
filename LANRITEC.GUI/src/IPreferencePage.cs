using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.Runtime.Preferences;

namespace LANRITEC.GUI
{
	/// <summary>
	/// This is a page for a preference dialog
	/// </summary>
	public interface IPreferencePage : IPrefDialogPage
	{
		#region Methods
		/// <summary>
		/// Is the page valid?
		/// </summary>
		bool CheckIsValid();
		
		/// <summary>
		/// Is this page ready to close?
		/// </summary>
		bool CheckIsOkToLeave();
		
		/// <summary>
		/// Perform action and close the page generally
		/// </summary>
		bool PerformOK();
		
		/// <summary>
		/// Perform action and close the page generally
		/// </summary>
		bool PerformCancel();
		#endregion

		#region Properties
		/// <summary>
		/// The container for this preference page
		/// </summary>
		IPreferencePageContainer Container { set; }
		
		// Required minimum size
		Size RequiredSize { get; }
		#endregion
	}
}
