using System.Runtime.CompilerServices;

// The tests reach the licence gate (SettingsHelper) and the repository view's AddNew and Remove.
[assembly: InternalsVisibleTo("Obdevo.Tests")]
