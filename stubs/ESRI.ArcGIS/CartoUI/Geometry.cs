// Stand-in for the host's object library: ESRI.ArcGIS.Geometry, the types ESRI.ArcGIS.CartoUI names.
namespace ESRI.ArcGIS.Geometry
{
    public partial interface IEnvelope { }
    public partial interface IGeoTransformation { }
    public partial interface IGeographicCoordinateSystem { }
    public partial interface IGeometry { }
    public partial interface IPoint { }
    public partial interface ISpatialReference { }
}
