using System;
using System.Drawing;
using System.Windows.Forms;
namespace LANRITEC.GUI
{
	/// <summary>
	/// This is a page for a dialog or wizard
	/// </summary>
	public interface IPrefDialogPage : IDisposable
	{
		#region Methods
		/// <summary>
		/// An image for the preference page
		/// </summary>
		Image Image { get; set; }

		/// <summary>
		/// The title for the preference page
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// An optional error message for the preference page
		/// </summary>
		String ErrorMessage { get;}

		/// <summary>
		/// A description for the preference page
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Is the item visible?
		/// </summary>
		bool IsVisible { get; set; }
		#endregion

		#region Properties
        /// <summary>
        /// Perform the help operation. This can be invoked automatically when the user clicks Help in
        /// the UI.
        /// </summary>
		void PerformHelp();

		/// <summary>
		/// Returns the contained control
		/// </summary>
		Control Control { get; }
		#endregion
	}
}
