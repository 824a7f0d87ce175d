using System.Runtime.CompilerServices;

// The tests reach the registry readers and the workbench layout, which are internal.
[assembly: InternalsVisibleTo("Obdevo.Tests")]
