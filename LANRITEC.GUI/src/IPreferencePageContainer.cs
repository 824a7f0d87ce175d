/*
 * Declares the host of preference pages: refresh hooks for buttons, messages and title, plus the
 * preferences store.
 */
using LANRITEC.Core.Runtime.Preferences;

namespace LANRITEC.GUI
{
	public interface IPreferencePageContainer
	{
		#region Methods
		void UpdateButtons();
		void UpdateMessages();
		void UpdateTitle();
		#endregion

		#region Properties
		IPreferences Preferences { get; }
		#endregion
	}
}
