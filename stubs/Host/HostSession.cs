// Stand-in for the desktop GIS host program: opens a folder of shapefiles as the layers of one map, creates the
// application with its document, and loads the add-in from its manifest with the application as the hook.
using System.IO;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace Host
{
    public sealed class HostSession
    {
        /// <summary>
        /// The add-in's manifest, next to Host.exe
        /// </summary>
        public static readonly string ManifestPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config.esriaddinx");

        public IApplication Application { get; private set; }

        public IMap Map { get; private set; }

        public AddInHost AddIns { get; private set; }

        public IActiveView ActiveView { get { return ((IMxDocument)Application.Document).ActiveView; } }

        public static HostSession Open(string folder)
        {
            HostSession session = new HostSession();
            session.Application = new MxApplicationClass();
            session.Map = ((IMxDocument)session.Application.Document).FocusMap;
            string title = Path.GetFileName(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar));
            session.Map.Name = string.IsNullOrEmpty(title) ? "Layers" : title;
            IFeatureWorkspace workspace = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(folder, 0);
            string[] files = Directory.GetFiles(folder, "*.shp");
            System.Array.Sort(files);
            foreach (string file in files)
            {
                IFeatureLayer layer = new FeatureLayerClass();
                layer.FeatureClass = workspace.OpenFeatureClass(Path.GetFileNameWithoutExtension(file));
                layer.Name = layer.FeatureClass.AliasName;
                session.Map.AddLayer(layer);
            }
            session.AddIns = new AddInHost(ManifestPath, session.Application);
            foreach (AddInItem item in session.AddIns.Items.Values)
                if (item is AddInExtension)
                    ((AddInExtension)item).Startup();
            return session;
        }
    }
}
