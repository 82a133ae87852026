// Stand-in for the host's object library: ESRI.ArcGIS.Geodatabase, the types ESRI.ArcGIS.CartoUI names.
namespace ESRI.ArcGIS.Geodatabase
{
    public partial interface IFeatureClass { }
    public partial interface IFeatureDataset { }
    public partial interface IFeatureWorkspace { }
    public partial interface ITable { }
    public partial interface IWorkspaceEditEvents { }
}
