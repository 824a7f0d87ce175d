using System.Xml;
using System.Collections;
using System.IO;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// A helper class for PluginPreferences, which is responsible for reading a preference
	/// store. The values read are stored in the plug-in's preferences.
	/// </summary>
	public class PreferencesReader
	{
		private PluginPreferences preferences;
		private bool defaults;
		
		/// <summary>
		/// Without the flag, read values replace current values, not defaults.
		/// </summary>
		public PreferencesReader(PluginPreferences preferences) : this(preferences, false)
		{
		}
		
		public PreferencesReader(PluginPreferences preferences, bool defaults)
		{
			this.preferences = preferences;
			this.defaults = defaults;
		}
		
		///<summary>
		/// Sets the properties contained in the specified table in this preference object.
		///</summary>	
		private void SetProperties(Hashtable properties)
		{
			// The flag is fixed at construction and decides whether read values become defaults or
			// current values.
			if (defaults) {
				foreach (DictionaryEntry entry in properties) {
					// Keys are cast to string, so a key of another type throws
					// InvalidCastException partway through.
					preferences.SetDefault((string)entry.Key, entry.Value);
				}
			} else {
				foreach (DictionaryEntry entry in properties) {
					preferences.SetValue((string)entry.Key, entry.Value);
				}
			}
		}
		
		/// <summary>
		/// Retrieve preferences from a file with the given name
		/// </summary>
		/// <returns>the status of the loading.</returns>
		public virtual IStatus Read(string fileName, IProgressMonitor monitor)
		{
			// A new table each call, so entries from an earlier read are never carried into this
			// one.
			Hashtable properties = new Hashtable();
			PersistentPropertiesReader reader = new PersistentPropertiesReader(properties);
			IStatus status = reader.Read(fileName, monitor);
			// Values are applied only when the whole read succeeded, so a failed read never passes
			// anything to the preferences.
			if (status.IsOK) {
				SetProperties(properties);
			}
			return status;
		}
		
		/// <summary>
		/// Restore preferences from the specified stream.
		/// </summary>
		/// <returns>the status of the loading.</returns>
		public virtual IStatus Read(Stream input, IProgressMonitor monitor)
		{
			Hashtable properties = new Hashtable();
			PersistentPropertiesReader reader = new PersistentPropertiesReader(properties);
			IStatus status = reader.Read(input, monitor);
			if (status.IsOK) {
				SetProperties(properties);
			}
			return status;
		}
		
		/// <summary>
		/// This is read using the specified XmlReader.
		/// </summary>
		/// <returns>the status of the loading.</returns>
		public virtual IStatus Read(XmlReader xmlReader, IProgressMonitor monitor)
		{
			Hashtable properties = new Hashtable();
			PersistentPropertiesReader reader = new PersistentPropertiesReader(properties);
			IStatus status = reader.Read(xmlReader, monitor);
			if (status.IsOK) {
				SetProperties(properties);
			}
			return status;
		}
	}
}
