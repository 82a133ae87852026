// Stand-in for the host's object library: the multipatch geometry (3D surfaces) of ESRI.ArcGIS.Geometry, held as its
// parts (rings) of points.
namespace ESRI.ArcGIS.Geometry
{
    public partial class MultiPatchClass : PolycurveBase
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryMultiPatch;
        protected override PathClass NewPart() => new RingClass();
    }
}
