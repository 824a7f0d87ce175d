using System.Runtime.CompilerServices;

// The tests start the platform in-process (InternalPlatform.Startup) and read the registry
// classes directly.
[assembly: InternalsVisibleTo("Obdevo.Tests")]
