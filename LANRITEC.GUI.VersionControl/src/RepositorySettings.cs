using System;
using System.IO;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl {
	/// <summary>
	/// Static store for CVS connection settings, kept in one XML preferences file in the plug-in
	/// state location. Host and path lists are each stored as one ";"-joined entry. Users, per-host
	/// last values and known repositories are stored by entry name within their sections.
	/// </summary>
	public sealed class RepositorySettings {
		#region Private Variables
		/// <summary>
		/// A value containing ";" is read back by GetStrings as several items.
		/// </summary>
		private const string delimiter = ";";
		private const string locationSection = "location";
		private const string hostsEntry = "hosts";
		private const string lastHostEntry = "lastHost";
		private const string pathEntry = "pahts";
		private const string usersSection = "users";
		private const string lastUserSection = "lastUser";
		private static string lastPathSection = "lastPath";
		private const string protocolSection = "protocolSection";
		private const string useDefaultPortSection = "useDefaultPortSection";
		private const string lastPortSection = "lastPortSection";
		private const string generalSection = "general-settings";
		private const string validateConnectionEntry = "validateConnections";
		private const string savePasswordsEntry = "savePasswords";
		private const string knownRepositoriesSection = "knownRepositories";

		private static IPreferences preferences = null;
		private static readonly string preferencesFileName = "RepositorySettings.xml";
		/// <summary>
		/// This is resolved once, when the class is first used, so the plug-in state location must
		/// be available by then.
		/// </summary>
		private static readonly string preferencePath = Platform.GetPluginStateLocation(CvsGuiPlugin.Plugin).Append(preferencesFileName).ToOSString();
		#endregion

		#region Preferences

		/// <summary>
		/// Created on first access. Every member below reads and writes through this one instance.
		/// </summary>
		public static IPreferences Preferences {
			get {
				if (preferences == null) {
					preferences = new XMLPreferences(preferencePath);
				}
				return preferences;
			}
		}

		#endregion Preferences	

		#region Public Static Properties
		/// <summary>
		/// Returns the string array of hosts.
		/// </summary>
		public static string[] Hosts {
			get {
				return GetStrings(locationSection, hostsEntry);
			}
		}

		/// <summary>
		/// Add an Host.
		/// </summary>
		/// <param name="hostToAdd">The new string to be added.</param>
		/// <returns>Return false if this string already existed or newString is null or with no characters.</returns>
		public static bool AddHost(string hostToAdd) {
			return AddString(hostToAdd, locationSection, hostsEntry);
		}
		/// <summary>
		/// Remove an Host.
		/// </summary>
		/// <param name="hostToRemove">The string to be removed.</param>
		/// <returns>Return false if this string doesn't exist or existingString is null or with no characters.</returns>
		public static bool RemoveHost(string hostToRemove) {
			return RemoveString(hostToRemove, locationSection, hostsEntry);
		}

		/// <summary>
		/// Returns the last host.
		/// </summary>
		public static string LastHost {
			get {
				// Returns an empty string, not null, when no host has been stored.
				return Preferences.GetValue(locationSection, lastHostEntry, String.Empty);
			}
			set {
				if (value == null || value == null)
					return;
				Preferences.SetValue(locationSection, lastHostEntry, value);
			}
		}

		/// <summary>
		/// Returns the string array of paths.
		/// </summary>
		public static string[] Path {
			get {
				return GetStrings(locationSection, pathEntry);
			}
		}

		/// <summary>
		/// Add an Path.
		/// </summary>
		/// <param name="pathToAdd">The new string to be added.</param>
		/// <returns>Return false if this string already existed or newString is null or with no characters.</returns>
		public static bool AddPath(string pathToAdd) {
			return AddString(pathToAdd, locationSection, pathEntry);
		}
		/// <summary>
		/// Remove an Path.
		/// </summary>
		/// <param name="pathToRemove">The string to be removed.</param>
		/// <returns>Return false if this string doesn't exist or existingString is null or with no characters.</returns>
		public static bool RemovePath(string pathToRemove) {
			return RemoveString(pathToRemove, locationSection, pathEntry);
		}

		/// <summary>
		/// Returns the last path for a given host.
		/// </summary>
		public static string GetLastPath(string host) {
			// Per-host values use the host name as the entry name, so each host keeps its own last
			// path. Returns an empty string for an unknown host.
			return Preferences.GetValue(lastPathSection, host, String.Empty);
		}

		/// <summary>
		/// Sets the last path for a given host
		/// </summary>
		public static void SetLastPath(string host, string path) {
			// A null or empty host or path is ignored, and any earlier value stays in place.
			if (path == null || host == null)
				return;
			if (host.Length == 0 || path.Length == 0)
				return;
			Preferences.SetValue(lastPathSection, host, path);
		}

		/// <summary>
		/// Returns all the users stored.
		/// </summary>
		public static string[] Users {
			get {
				// User names are the entry names of the users section, and scrambled passwords are
				// the values. A null result becomes an empty array, so callers can always
				// enumerate.
				string[] users = Preferences.GetEntryNames(usersSection);
				return users == null ? new string[0] : users;
			}
		}
		/// <summary>
		/// Add an User.
		/// </summary>
		/// <param name="userToAdd">The new string to be added.</param>
		/// <returns>Return false if userToAdd is null or with no characters.</returns>
		public static bool AddUser(string userToAdd, string password) {
			if (userToAdd == null || userToAdd.Length == 0)
				return false;

			// The password is scrambled with the user name, so the same user name must be given to
			// DecryptData to read it back.
			string scrambledPassword = StringScrambler.EncryptData(password, userToAdd);
			// Adding an existing user overwrites its stored password and still returns true.
			Preferences.SetValue(usersSection, userToAdd, scrambledPassword);
			return true;
		}
		/// <summary>
		/// Remove an User.
		/// </summary>
		/// <param name="userToRemove">The string to be removed.</param>
		/// <returns>Return false if userToRemove is null or with no characters.</returns>
		public static bool RemoveUser(string userToRemove) {
			if (userToRemove == null || userToRemove.Length == 0)
				return false;
			(Preferences as XMLPreferences).RemoveEntry(usersSection, userToRemove);
			return true;
		}

		/// <summary>
		/// Gets the password for a given user
		/// </summary>
		public static string GetUserPassword(string user) {
			// An unknown user is not rejected here. The empty default is handed to DecryptData.
			string scrambledPassword = Preferences.GetValue(usersSection, user, String.Empty);
			return StringScrambler.DecryptData(scrambledPassword, user);
		}

		/// <summary>
		/// Gets the last user
		/// </summary>
		public static string GetLastUser(string host) {
			return Preferences.GetValue(lastUserSection, host, String.Empty);
		}
		/// <summary>
		/// Sets the last user name for a given host
		/// </summary>
		public static void SetLastUser(string host, string user) {
			if (user == null || host == null)
				return;
			if (host.Length == 0 || user.Length == 0)
				return;

			Preferences.SetValue(lastUserSection, host, user);
		}

		/// <summary>
		/// Gets the protocol last used
		/// </summary>
		public static int GetLastProtocol(string host) {
			// Returns 0 for a host with no stored protocol.
			return Preferences.GetValue(protocolSection, host, 0);
		}
		/// <summary>
		/// Sets the last protocol name for a given host
		/// </summary>
		public static void SetLastProtocol(string host, int protocol) {
			if (host == null || host.Length == 0)
				return;

			Preferences.SetValue(protocolSection, host, protocol);
		}

		/// <summary>
		/// Gets the default port flag last used
		/// </summary>
		public static bool GetUseDefaultPort(string host) {
			// Returns true for a host with no stored flag.
			return Preferences.GetValue(useDefaultPortSection, host, true);
		}
		/// <summary>
		/// Sets the last port name for a given host
		/// </summary>
		public static void SetUseDefaultPort(string host, bool useDefault) {
			if (host == null || host.Length == 0)
				return;

			Preferences.SetValue(useDefaultPortSection, host, useDefault);
		}

		/// <summary>
		/// Gets the last port used
		/// </summary>
		public static int GetLastPort(string host) {
			// Returns -1 when no port has been stored for this host.
			return Preferences.GetValue(lastPortSection, host, -1);
		}
		/// <summary>
		/// Sets the last port name for a given host
		/// </summary>
		public static void SetLastPort(string host, int port) {
			if (host == null || host.Length == 0)
				return;

			Preferences.SetValue(lastPortSection, host, port);
		}

		public static bool ValidateConnections
		{
			// Returns true when this has never been set.
			get { return Preferences.GetValue(generalSection, validateConnectionEntry, true); }
			set
			{
				Preferences.SetValue(generalSection, validateConnectionEntry, value);
			}
		}

		public static bool SavePasswords
		{
			// Returns false when this has never been set.
			get { return Preferences.GetValue(generalSection, savePasswordsEntry, false); }
			set
			{
				Preferences.SetValue(generalSection, savePasswordsEntry, value);
			}
		}
		/// <summary>
		/// Returns all the KnownRepositorys stored.
		/// </summary>
		public static string[] KnownRepositories {
			get {
				string[] knownRepositories = Preferences.GetEntryNames(knownRepositoriesSection);
				return knownRepositories == null ? new string[0] : knownRepositories;
			}
		}
		/// <summary>
		/// Add an KnownRepository.
		/// </summary>
		/// <param name="knownRepositoryToAdd">The new string to be added.</param>
		/// <returns>Return false if knownRepositoryToAdd is null or with no characters.</returns>
		public static bool AddKnownRepository(string knownRepositoryToAdd) {
			if (knownRepositoryToAdd == null || knownRepositoryToAdd.Length == 0)
				return false;

			// Only the entry name carries the repository string; the value is left empty.
			Preferences.SetValue(knownRepositoriesSection, knownRepositoryToAdd, String.Empty);
			return true;
		}
		/// <summary>
		/// Remove an KnownRepository.
		/// </summary>
		/// <param name="knownRepositoryToRemove">The string to be removed.</param>
		/// <returns>Return false if knownRepositoryToRemove is null or with no characters.</returns>
		public static bool RemoveKnownRepository(string knownRepositoryToRemove) {
			if (knownRepositoryToRemove == null || knownRepositoryToRemove.Length == 0)
				return false;
			(Preferences as XMLPreferences).RemoveEntry(knownRepositoriesSection, knownRepositoryToRemove);
			return true;
		}
		/// <summary>
		/// Strings are matched on their parsed ToCvsString form rather than their raw text. Returns
		/// false if the input cannot be parsed. Stored entries that cannot be parsed are skipped.
		/// </summary>
		public static bool HasKnownRepository(string repositoryToFind) {
			if (String.IsNullOrEmpty(repositoryToFind))
				return false;
			// cleanup the string
			CvsConnectionString connection = CvsConnectionString.Create(repositoryToFind);
			if (connection == null)
				return false;
			string cvsString = connection.ToCvsString();
			foreach (string repString in RepositorySettings.KnownRepositories) {
				CvsConnectionString knownConnection = CvsConnectionString.Create(repString);
				if (knownConnection == null) {
					continue;
				}
				string knownCvsString = knownConnection.ToCvsString();
				if (cvsString == knownCvsString)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Removes stored entries whose parsed form equals that of repString. With removeAll false,
		/// only the first match is removed. Removal uses the stored text, so that exact entry is
		/// deleted.
		/// </summary>
		public static void RemoveConnectionString(string repString, bool removeAll) {
			if (String.IsNullOrEmpty(repString))
				return;
			CvsConnectionString connection = CvsConnectionString.Create(repString);
			if (connection == null)
				return;
			string cvsString = connection.ToCvsString();
			// KnownRepositories returns an array snapshot, so removing entries inside the loop
			// does not disturb the enumeration.
			foreach (string testString in RepositorySettings.KnownRepositories) {
				CvsConnectionString knownConnection = CvsConnectionString.Create(testString);
				if (knownConnection == null) {
					continue;
				}
				string knownCvsString = knownConnection.ToCvsString();
				if (cvsString == knownCvsString) {
					RepositorySettings.RemoveKnownRepository(testString);
					if (!removeAll)
						return;
				}
			}
		}
		#endregion

		#region Private Static Methods
		/// <summary>
		/// Add a new string to the section/entry.
		/// </summary>
		/// <param name="newString">The new string to be added.</param>
		/// <param name="section">The section name.</param>
		/// <param name="entry">The entry name.</param>
		/// <returns>Return false if this string already existed or newString is null or with no characters.</returns>
		private static bool AddString(string newString, string section, string entry) {
			if (newString == null)
				return false;

			// Values are trimmed before comparison and storage, so " host" and "host" count as the
			// same item.
			string value = newString.Trim();

			if (value.Length < 1)
				return false;

			string[] values = GetStrings(section, entry);

			// The comparison is ordinal and case-sensitive, so "Host" and "host" are kept as two
			// items.
			if (Array.IndexOf(values, value) >= 0)
				return false;

			// New items are appended, so the list keeps insertion order. Example: "a;b" plus "c"
			// is stored as "a;b;c".
			string[] newValues = new string[values.Length + 1];
			Array.Copy(values, newValues, values.Length);
			newValues[values.Length] = value;

			string s = String.Join(RepositorySettings.delimiter, newValues);

			Preferences.SetValue(section, entry, s);

			return true;
		}
		/// <summary>
		/// Remove a string to a specific section/entry.
		/// </summary>
		/// <param name="existingString">The string to be removed.</param>
		/// <param name="section">The section name.</param>
		/// <param name="entry">The entry name.</param>
		/// <returns>Return false if this string doesn't exist or existingString is null or with no characters.</returns>
		private static bool RemoveString(string existingString, string section, string entry) {
			if (existingString == null)
				return false;

			string value = existingString.Trim();

			if (value.Length < 1)
				return false;

			string[] values = GetStrings(section, entry);

			int result;
			result = Array.IndexOf(values, value);

			if (result < 0)
				return false;

			// Copies the items before and after the match index, removing only the first
			// occurrence. Example: removing "b" from "a;b;c" (index 1) gives "a;c".
			string[] newValues = new string[values.Length - 1];
			Array.Copy(values, newValues, result);
			Array.Copy(values, result + 1, newValues, result, values.Length - result - 1);

			string s = String.Join(RepositorySettings.delimiter, newValues);

			Preferences.SetValue(section, entry, s);
			return true;
		}
		/// <summary>
		/// Returns all the string at a specific section/entry.
		/// </summary>
		/// <param name="section">The section name.</param>
		/// <param name="entry">The entry name.</param>
		/// <returns>Return all the string in this section/entry.</returns>
		private static string[] GetStrings(string section, string entry) {
			string value = Preferences.GetValue(section, entry, string.Empty);
			value = value == null ? string.Empty : value.Trim();
			// An empty or whitespace-only stored value yields an empty array rather than one empty
			// item. Items themselves are not trimmed here.
			return value.Length == 0 ? new string[0] : value.Split(RepositorySettings.delimiter.ToCharArray());
		}
		#endregion
	}
}
