using System;

namespace LANRITEC.Core.Runtime.Preferences
{
    /// <summary>
    /// This class extends EventArgs, containing the arguments to be sent when a Preferences Notification is fired.
    /// </summary>
    public class PreferencesChangedArgs : EventArgs
    {
		#region Members

        /// <summary>
        /// The ChangeType
        /// </summary>
        private readonly PreferencesChangeType m_changeType;
        /// <summary>
        /// Set the section of preference
        /// </summary>
        private readonly string m_section;
        /// <summary>
        /// Set the entry of preference
        /// </summary>
        private readonly string m_entry;
        /// <summary>
        /// Set the value of entry
        /// </summary>
		private readonly object m_value;
		
		#endregion
		
        /// <summary>
        /// Public constructor for PreferenceNotification
        /// </summary>
        /// <param name="changeType">The kind of change</param>
        /// <param name="section">The section of preference</param>
        /// <param name="entry">The entry of preference</param>
        /// <param name="value">The value of entry</param>
        public PreferencesChangedArgs(PreferencesChangeType changeType, string section, string entry, object value)
		{
			// The fields are readonly, so every handler that receives this instance sees the same
			// change type, section, entry and value.
			m_changeType = changeType;
			m_section = section;
			m_entry = entry;
			m_value = value;
		}

        /// <summary>
        /// The preference ChangeType
        /// </summary>
        public PreferencesChangeType ChangeType 
        {
			get { return m_changeType; }
		}

        /// <summary>
        /// The section of preference
        /// </summary>
        public string Section 
        {
			// The section and entry are kept exactly as passed, including null or empty. The
			// constructor does no checks.
			get { return m_section; }
		}
        /// <summary>
        /// The entry of preference
        /// </summary>
        public string Entry 
        {
			get { return m_entry; }
		}
        /// <summary>
        /// The value of entry
        /// </summary>
		public object Value 
        {
			// May be null, because the constructor accepts any object for the value.
			get { return m_value; }
		}					
	}
}
