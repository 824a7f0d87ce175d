using System;

namespace LANRITEC.Core.Runtime.Preferences
{
	/// <summary>
	/// Kind of a change of preferences (see <see cref="PreferencesChangedArgs"/>).
	/// </summary>
	public enum PreferencesChangeType
	{
		SetValue,
		RemoveEntry,
		RemoveSection,
		Other
	}

	/// <summary>
	/// Read access to preferences: values stored under a section and an entry name. A typed
	/// GetValue returns the default when the entry is missing or cannot be converted.
	/// </summary>
	public interface IReadOnlyPreferences
	{
		/// <summary>Returns the stored text of the entry, or null.</summary>
		object GetValue(string section, string entry);
		string GetValue(string section, string entry, string defaultValue);
		bool GetValue(string section, string entry, bool defaultValue);
		int GetValue(string section, string entry, int defaultValue);
		long GetValue(string section, string entry, long defaultValue);
		double GetValue(string section, string entry, double defaultValue);
		T GetValue<T>(string section, string entry, T defaultValue);
		string[] GetSectionNames();
		string[] GetEntryNames(string section);
	}

	/// <summary>
	/// Preferences that can be changed. Setting null removes the entry.
	/// </summary>
	public interface IPreferences : IReadOnlyPreferences
	{
		void SetValue(string section, string entry, object value);
		void RemoveEntry(string section, string entry);
	}
}
