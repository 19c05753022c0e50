using System.Runtime.CompilerServices;

// The credentials store (Adapters.CTSAdapter) is internal to this part; the tests reach it here.
[assembly: InternalsVisibleTo("LORDELIX.Tests")]
