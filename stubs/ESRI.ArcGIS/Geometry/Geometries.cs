// Stand-in for the host's object library: ESRI.ArcGIS.Geometry point, envelope, path, ring, polyline, polygon,
// multipoint and geometry bag classes, held in memory (members the add-in calls).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public abstract partial class GeometryBase : IGeometry, IGeometry2
    {
        public abstract esriGeometryType GeometryType { get; }
        public abstract bool IsEmpty { get; }
        public ISpatialReference SpatialReference { get; set; }

        public virtual void ProjectEx(ISpatialReference newReferenceSystem, esriTransformDirection direction,
            IGeoTransformation transformation, bool bAngularDensify, double maxSegmentLength, double maxDeviation)
        {
            throw new NotSupportedException("ProjectEx is available for points only.");
        }
    }

    public partial class PointClass : GeometryBase, IPoint, IZAware, IPointIDAware
    {
        public double X { get; set; } = double.NaN;
        public double Y { get; set; } = double.NaN;
        public double Z { get; set; } = double.NaN;
        public int ID { get; set; }
        public bool ZAware { get; set; }
        public bool PointIDAware { get; set; }
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPoint;
        public override bool IsEmpty => double.IsNaN(X) || double.IsNaN(Y);

        public void PutCoords(double x, double y)
        {
            X = x;
            Y = y;
        }

        internal static PointClass At(double x, double y, ISpatialReference sr) => new PointClass { X = x, Y = y, SpatialReference = sr };
    }

    public partial class EnvelopeClass : GeometryBase, IEnvelope
    {
        public double XMin { get; set; } = double.NaN;
        public double XMax { get; set; } = double.NaN;
        public double YMin { get; set; } = double.NaN;
        public double YMax { get; set; } = double.NaN;
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryEnvelope;
        public override bool IsEmpty => double.IsNaN(XMin) || double.IsNaN(XMax) || double.IsNaN(YMin) || double.IsNaN(YMax);

        // Setting a size keeps the minimum edge where it is set, otherwise the maximum edge.
        public double Width
        {
            get => XMax - XMin;
            set { if (double.IsNaN(XMin) && !double.IsNaN(XMax)) XMin = XMax - value; else XMax = XMin + value; }
        }

        public double Height
        {
            get => YMax - YMin;
            set { if (double.IsNaN(YMin) && !double.IsNaN(YMax)) YMin = YMax - value; else YMax = YMin + value; }
        }
    }

    /// <summary>A path: a chain of segments; a path built from points alone holds line segments between them.</summary>
    public partial class PathClass : GeometryBase, ISegmentCollection, IPointCollection, IPointCollection4
    {
        internal readonly List<SegmentBase> Segs = new List<SegmentBase>();
        private PointClass m_start; // the only vertex while the path has no segment

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPath;
        public override bool IsEmpty => PointCount == 0;
        public int SegmentCount => Segs.Count;
        public ISegment get_Segment(int i) => Segs[i];
        public IReadOnlyList<ISegment> Segment => Segs;
        public int PointCount => Segs.Count > 0 ? Segs.Count + 1 : (m_start == null ? 0 : 1);

        public IPoint get_Point(int i)
        {
            if (i < 0 || i >= PointCount) throw new ArgumentOutOfRangeException(nameof(i));
            return Segs.Count == 0 ? PointClass.At(m_start.X, m_start.Y, SpatialReference) : i == 0 ? Segs[0].FromPoint : Segs[i - 1].ToPoint;
        }

        // The add-in always passes Type.Missing for before/after, so points and segments are appended.
        public void AddPoint(IPoint inPoint, ref object before, ref object after) => AddVertex(inPoint.X, inPoint.Y);

        public void AddSegment(ISegment inSegment, ref object before, ref object after)
        {
            Segs.Add((SegmentBase)inSegment);
            m_start = null;
        }

        internal void AddVertex(double x, double y)
        {
            if (PointCount == 0) { m_start = PointClass.At(x, y, null); return; }
            IPoint last = get_Point(PointCount - 1);
            Segs.Add(new LineClass(last.X, last.Y, x, y));
            m_start = null;
        }

        internal void SetPoints(IEnumerable<WKSPoint> points)
        {
            Segs.Clear();
            m_start = null;
            foreach (WKSPoint p in points) AddVertex(p.X, p.Y);
        }

        /// <summary>Vertices with curves sampled, closed back to the start (for area and containment).</summary>
        internal List<WKSPoint> Densify()
        {
            var pts = new List<WKSPoint>();
            foreach (SegmentBase s in Segs) s.Sample(pts);
            if (Segs.Count > 0)
            {
                IPoint end = Segs[Segs.Count - 1].ToPoint;
                if (end.X != pts[0].X || end.Y != pts[0].Y) pts.Add(new WKSPoint { X = end.X, Y = end.Y });
            }
            if (Segs.Count == 0 && m_start != null) pts.Add(new WKSPoint { X = m_start.X, Y = m_start.Y });
            return pts;
        }
    }

    public partial class RingClass : PathClass, IRing
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryRing;

        /// <summary>Shoelace area: negative for a clockwise ring.</summary>
        internal double SignedArea
        {
            get
            {
                List<WKSPoint> p = Densify();
                double a = 0;
                for (int i = 0; i < p.Count; i++)
                {
                    WKSPoint q = p[(i + 1) % p.Count];
                    a += p[i].X * q.Y - q.X * p[i].Y;
                }
                return a / 2;
            }
        }

        internal bool Contains(double x, double y)
        {
            List<WKSPoint> p = Densify();
            bool inside = false;
            for (int i = 0, j = p.Count - 1; i < p.Count; j = i++)
                if ((p[i].Y > y) != (p[j].Y > y) && x < (p[j].X - p[i].X) * (y - p[i].Y) / (p[j].Y - p[i].Y) + p[i].X)
                    inside = !inside;
            return inside;
        }
    }

    /// <summary>Polyline and polygon: parts (paths or rings), seen also as one run of segments and of vertices.</summary>
    public abstract partial class PolycurveBase : GeometryBase, IGeometryCollection, ISegmentCollection, IPointCollection, IPointCollection4
    {
        internal readonly List<PathClass> Parts = new List<PathClass>();
        protected abstract PathClass NewPart();

        public override bool IsEmpty => PointCount == 0;
        public int GeometryCount => Parts.Count;
        public IGeometry get_Geometry(int i) => Parts[i];
        public IReadOnlyList<IGeometry> Geometry => Parts;
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after) => Parts.Add((PathClass)inGeometry);

        public int SegmentCount => Parts.Sum(p => p.SegmentCount);
        public ISegment get_Segment(int i) => Segment[i];
        public IReadOnlyList<ISegment> Segment => Parts.SelectMany(p => p.Segs).ToList();

        public void AddSegment(ISegment inSegment, ref object before, ref object after) => LastPart().AddSegment(inSegment, ref before, ref after);

        public int PointCount => Parts.Sum(p => p.PointCount);

        public IPoint get_Point(int i)
        {
            foreach (PathClass p in Parts)
            {
                if (i < p.PointCount) return p.get_Point(i);
                i -= p.PointCount;
            }
            throw new ArgumentOutOfRangeException(nameof(i));
        }

        public void AddPoint(IPoint inPoint, ref object before, ref object after) => LastPart().AddVertex(inPoint.X, inPoint.Y);

        private PathClass LastPart()
        {
            if (Parts.Count == 0) Parts.Add(NewPart());
            return Parts[Parts.Count - 1];
        }
    }

    public partial class PolylineClass : PolycurveBase, IPolyline
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolyline;
        protected override PathClass NewPart() => new PathClass();
    }

    /// <summary>Polygon: clockwise rings are exterior, counter-clockwise rings are holes of the smallest exterior ring around them.</summary>
    public partial class Polygon : PolycurveBase, IPolygon4
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolygon;
        protected override PathClass NewPart() => new RingClass();

        private IEnumerable<RingClass> Exteriors => Parts.OfType<RingClass>().Where(r => r.SignedArea < 0);
        public int ExteriorRingCount => Exteriors.Count();
        public IGeometryBag ExteriorRingBag => new GeometryBagClass(Exteriors);

        public IGeometryBag get_InteriorRingBag(IRing exteriorRing)
        {
            List<RingClass> exteriors = Exteriors.ToList();
            return new GeometryBagClass(Parts.OfType<RingClass>().Where(r => r.SignedArea > 0 && r.PointCount > 0).Where(hole =>
            {
                IPoint p = hole.get_Point(0);
                RingClass owner = exteriors.Where(e => e.Contains(p.X, p.Y)).OrderBy(e => -e.SignedArea).FirstOrDefault();
                return (object)owner == exteriorRing;
            }));
        }
    }

    public partial class PolygonClass : Polygon { }

    public partial class Multipoint : GeometryBase, IPointCollection, IPointCollection4
    {
        private readonly List<WKSPoint> m_points = new List<WKSPoint>();
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryMultipoint;
        public override bool IsEmpty => m_points.Count == 0;
        public int PointCount => m_points.Count;
        public IPoint get_Point(int i) => PointClass.At(m_points[i].X, m_points[i].Y, SpatialReference);
        public void AddPoint(IPoint inPoint, ref object before, ref object after) => m_points.Add(new WKSPoint { X = inPoint.X, Y = inPoint.Y });
    }

    internal partial class GeometryBagClass : GeometryBase, IGeometryBag, IGeometryCollection
    {
        private readonly List<IGeometry> m_items;
        public GeometryBagClass(IEnumerable<IGeometry> items) { m_items = items.ToList(); }
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryBag;
        public override bool IsEmpty => m_items.Count == 0;
        public int GeometryCount => m_items.Count;
        public IGeometry get_Geometry(int i) => m_items[i];
        public IReadOnlyList<IGeometry> Geometry => m_items;
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after) => m_items.Add(inGeometry);
    }

    public partial class GeometryEnvironmentClass : IGeometryBridge2
    {
        public void SetWKSPoints(IPointCollection4 pPointCollection, ref WKSPoint[] pointStructures) =>
            ((PathClass)pPointCollection).SetPoints(pointStructures);
    }
}
