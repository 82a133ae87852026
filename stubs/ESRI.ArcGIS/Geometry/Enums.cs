// Stand-in for the host's object library: ESRI.ArcGIS.Geometry enumerations and the WKSPoint structure (values the add-in uses).
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType { esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryMultipoint = 2, esriGeometryPolyline = 3, esriGeometryPolygon = 4, esriGeometryEnvelope = 5, esriGeometryPath = 6, esriGeometryMultiPatch = 9, esriGeometryRing = 11, esriGeometryLine = 13, esriGeometryCircularArc = 14, esriGeometryBezier3Curve = 15, esriGeometryEllipticArc = 16, esriGeometryBag = 17 }
    public enum esriArcOrientation { esriArcClockwise = 0, esriArcCounterClockwise = 1 }
    public enum esriSegmentExtension { esriNoExtension = 0 }
    public enum esriSRGeoCSType { esriSRGeoCS_WGS1984 = 4326 }
    public enum esriSRProjectionType { esriSRProjection_TransverseMercator = 43006 }
    public enum esriSRUnitType { esriSRUnit_Meter = 9001 }
    public enum esriTransformDirection { esriTransformForward = 0 }
    public partial struct WKSPoint { public double X; public double Y; }
}
