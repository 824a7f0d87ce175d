using System;

namespace LANRITEC.Core.Runtime.Preferences
{
    /// <summary>
    /// This class extends EventArgs, containing the arguments to be sent when a Preferences Notification Is fired.
    /// </summary>
    public class PreferencesChangingArgs : PreferencesChangedArgs
    {
        #region Members
        /// <summary>
        /// The cancel flag of the event
        /// </summary>
        private bool m_cancel;
		#endregion
       /// <summary>
        /// Public constructor for PreferenceNotification
        /// </summary>
        /// <param name="changeType">The kind of change</param>
        /// <param name="section">The section of preference</param>
        /// <param name="entry">The entry of preference</param>
        /// <param name="value">The value of entry</param>
        public PreferencesChangingArgs(PreferencesChangeType changeType, string section, string entry, object value)
			:
			base(changeType, section, entry, value)
        {
        }

        /// <summary>
        /// The cancel flag of the event
        /// </summary>
        public bool Cancel		
        {
			// Starts false, because the constructor never sets it. It is the only member a handler
			// can change.
			get { return m_cancel; }
			// Handlers share one instance, so the last handler to write the flag decides what the
			// raiser reads back.
			set { m_cancel = value; }
        }
	}
}
