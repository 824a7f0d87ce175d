/*
 * Collects a PluginPreferences object's values into a Hashtable keyed by property name. The
 * defaults flag, fixed at construction, chooses whether current values or default values are read.
 */
using System.Xml;
using System.Collections;
using System.IO;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// A helper class for PluginPreferences.
	/// </summary>
	public class PreferencesWriter
	{
		private PluginPreferences preferences;
		/// <summary>
		/// True reads DefaultPropertyNames with GetDefaultValue, false reads PropertyNames with
		/// GetValue; the one-argument constructor passes false.
		/// </summary>
		private bool defaults;
		
		public PreferencesWriter(PluginPreferences preferences) : this(preferences, false)
		{
		}
		
		public PreferencesWriter(PluginPreferences preferences, bool defaults)
		{
			this.preferences = preferences;
			this.defaults = defaults;
		}
		
		/// <summary>
		/// Return the current properties of the preferences.
		/// </summary>
		private Hashtable GetProperties()
		{
			string[] propertyNames = defaults ? preferences.DefaultPropertyNames : preferences.PropertyNames;
			
			// An empty name list gives null rather than an empty table, so callers must check for
			// null.
			if (propertyNames.Length == 0) {
				return null;
			} else {
				Hashtable hashtable = new Hashtable();
				
				if (defaults) {
					for (int i = 0; i < propertyNames.Length; ++i) {
						// For names ["a","b"], this yields {a: GetDefaultValue("a"), b:
						// GetDefaultValue("b")}; the indexer overwrites a repeated name instead of
						// throwing as Add would.
						hashtable[propertyNames[i]] = preferences.GetDefaultValue(propertyNames[i]);
					}
				} else {
					for (int i = 0; i < propertyNames.Length; ++i) {
						hashtable[propertyNames[i]] = preferences.GetValue(propertyNames[i]);
					}
				}
				return hashtable;
			}
		}
		
		
		public virtual IStatus Write(string fileName, IProgressMonitor monitor)
		{
			return Status.OK;
		}
		
		public virtual IStatus Write(Stream output, IProgressMonitor monitor)
		{
			return Status.OK;
		}
		
		
		public virtual IStatus Write(XmlWriter writer, IProgressMonitor monitor)
		{
			return Status.OK;
		}
	}
}
