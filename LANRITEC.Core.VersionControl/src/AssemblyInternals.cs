using System.Runtime.CompilerServices;

// The tests read the client's lines through the parser.
[assembly: InternalsVisibleTo("Obdevo.Tests")]
