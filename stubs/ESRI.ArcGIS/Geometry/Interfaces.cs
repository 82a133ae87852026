// Stand-in for the host's object library: ESRI.ArcGIS.Geometry interfaces (members the add-in calls).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geometry
{
    public partial interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        bool IsEmpty { get; }
        ISpatialReference SpatialReference { get; set; }
    }

    public partial interface IGeometry2 : IGeometry
    {
        void ProjectEx(ISpatialReference newReferenceSystem, esriTransformDirection direction, IGeoTransformation transformation,
            bool bAngularDensify, double maxSegmentLength, double maxDeviation);
    }

    public partial interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        int ID { get; set; }
        void PutCoords(double x, double y);
    }

    public partial interface IZAware { bool ZAware { get; set; } }
    public partial interface IPointIDAware { bool PointIDAware { get; set; } }

    public partial interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double XMax { get; set; }
        double YMin { get; set; }
        double YMax { get; set; }
        double Width { get; set; }
        double Height { get; set; }
    }

    public partial interface ISegment : IGeometry
    {
        IPoint FromPoint { get; }
        IPoint ToPoint { get; }
        double Length { get; }
        bool IsClosed { get; }
        void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint);
        void ReverseOrientation();
    }

    public partial interface ILine : ISegment
    {
        void PutCoords(IPoint from, IPoint to);
    }

    public partial interface ICircularArc : ISegment
    {
        IPoint CenterPoint { get; }
        double Radius { get; }
        double FromAngle { get; }
        double ToAngle { get; }
        bool IsCounterClockwise { get; }
        void PutCoords(IPoint centerPoint, IPoint fromPoint, IPoint toPoint, esriArcOrientation arcOrientation);
        void PutCoordsByAngle(IPoint centerPoint, double fromAngle, double centralAngle, double radius);
    }

    public partial interface IEllipticArc : ISegment
    {
        bool IsCounterClockwise { get; }
        double get_FromAngle(bool ellipseStd);
        double get_ToAngle(bool ellipseStd);
        void PutCoordsByAngle(bool ellipseStd, IPoint centerPoint, double fromAngle, double centralAngle, double rotationAngle,
            double semiMajor, double minorMajorRatio);
        void QueryCoordsByAngle(bool ellipseStd, IPoint centerPoint, ref double fromAngle, ref double centralAngle,
            ref double rotationAngle, ref double semiMajor, ref double minorMajorRatio);
    }

    public partial interface IBezierCurve : ISegment
    {
        void QueryCoord(int index, IPoint outPoint);
    }

    public partial interface IBezierCurveGEN
    {
        void PutCoords(ref IPoint[] controlPoints);
    }

    public partial interface IRing : IGeometry { }
    public partial interface IPolyline : IGeometry { }
    public partial interface IPolygon : IGeometry { }

    public partial interface IPolygon4 : IPolygon
    {
        int ExteriorRingCount { get; }
        IGeometryBag ExteriorRingBag { get; }
        IGeometryBag get_InteriorRingBag(IRing exteriorRing);
    }

    public partial interface IGeometryBag : IGeometry { }

    public partial interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint, ref object before, ref object after);
    }

    public partial interface IPointCollection4
    {
        void AddPoint(IPoint inPoint, ref object before, ref object after);
    }

    public partial interface ISegmentCollection
    {
        int SegmentCount { get; }
        ISegment get_Segment(int i);
        IReadOnlyList<ISegment> Segment { get; }
        void AddSegment(ISegment inSegment, ref object before, ref object after);
    }

    public partial interface IGeometryCollection
    {
        int GeometryCount { get; }
        IGeometry get_Geometry(int i);
        IReadOnlyList<IGeometry> Geometry { get; }
        void AddGeometry(IGeometry inGeometry, ref object before, ref object after);
    }

    public partial interface IGeometryBridge2
    {
        void SetWKSPoints(IPointCollection4 pPointCollection, ref WKSPoint[] pointStructures);
    }
}
