[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VelveNix.Tests")]
