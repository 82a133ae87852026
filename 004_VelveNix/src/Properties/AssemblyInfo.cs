// Lets the tests reach the add-in's internal classes.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("VelveNix.Tests")]
