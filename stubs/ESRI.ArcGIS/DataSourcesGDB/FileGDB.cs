// Stand-in for the host's object library: ESRI.ArcGIS.DataSourcesGDB file geodatabase workspace factory. A file
// geodatabase is a folder on disk whose feature classes live in memory for the run of the program (not written out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public partial class FileGDBWorkspaceFactoryClass : IWorkspaceFactory2
    {
        private static readonly Dictionary<string, FileGDBWorkspace> s_open = new Dictionary<string, FileGDBWorkspace>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Creates the folder parentDirectory/Name (".gdb" added when missing); an existing one is refused.</summary>
        public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string path = Path.GetFullPath(Path.Combine(parentDirectory, Name.EndsWith(".gdb", StringComparison.OrdinalIgnoreCase) ? Name : Name + ".gdb"));
            if (Directory.Exists(path))
                throw new COMException("The file geodatabase already exists: " + path);
            Directory.CreateDirectory(path);
            return (IWorkspaceName)((IDataset)OpenFromFile(path, hWnd)).FullName;
        }

        public IWorkspace Open(IPropertySet ConnectionProperties, int hWnd) { return OpenFromFile((string)ConnectionProperties.GetProperty("DATABASE"), hWnd); }

        public IWorkspace OpenFromFile(string fileName, int hWnd) { return MemoryWorkspace.OpenFolder(s_open, fileName, "No file geodatabase at ", path => new FileGDBWorkspace(path)); }
    }

    internal partial class FileGDBWorkspace : MemoryWorkspace
    {
        internal FileGDBWorkspace(string path) : base(path) { }

        /// <summary>Class names hold letters (any script), digits and underscores, up to 160 characters, and start with no digit.</summary>
        internal override MemoryFeatureClass NewClass(string name, FieldsClass fields, string shapeFieldName)
        {
            if (!Regex.IsMatch(name, @"^[\p{L}_][\p{L}\p{N}_]{0,159}$"))
                throw new COMException("Invalid feature class name: " + name);
            return base.NewClass(name, fields, shapeFieldName);
        }
    }
}
