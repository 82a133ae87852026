// Stand-in for the host's object library: ESRI.ArcGIS.Geometry segments (line, circular arc, elliptic arc,
// cubic Bezier curve), held in memory (members the add-in calls).
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A segment traced by a parameter t from 0 (from point) to 1 (to point).</summary>
    public abstract partial class SegmentBase : GeometryBase, ISegment
    {
        private const int Steps = 256;

        internal abstract void Eval(double t, out double x, out double y);
        public abstract void ReverseOrientation();

        public override bool IsEmpty { get { Eval(0, out double x, out double y); return double.IsNaN(x) || double.IsNaN(y); } }
        public IPoint FromPoint => PointAt(0);
        public IPoint ToPoint => PointAt(1);

        public virtual bool IsClosed
        {
            get
            {
                Eval(0, out double x0, out double y0);
                Eval(1, out double x1, out double y1);
                return x0 == x1 && y0 == y1;
            }
        }

        /// <summary>Length of the curve, summed over short chords.</summary>
        public virtual double Length => Chords()[Steps];

        /// <summary>The parameter t at a distance along the curve.</summary>
        protected virtual double ParamAt(double distance)
        {
            double[] c = Chords();
            int i = 1;
            while (i < Steps && c[i] < distance) i++;
            double span = c[i] - c[i - 1];
            return (i - 1 + (span > 0 ? (distance - c[i - 1]) / span : 0)) / Steps;
        }

        // esriNoExtension: distances outside the curve are held at its ends.
        public void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            double length = Length;
            double d = Math.Max(0, Math.Min(length, asRatio ? distanceAlongCurve * length : distanceAlongCurve));
            Eval(length > 0 ? ParamAt(d) : 0, out double x, out double y);
            outPoint.PutCoords(x, y);
        }

        /// <summary>Appends the from point and, for curves, points along the way (the to point is the next segment's from point).</summary>
        internal virtual void Sample(List<WKSPoint> points)
        {
            for (int i = 0; i < 64; i++)
            {
                Eval(i / 64.0, out double x, out double y);
                points.Add(new WKSPoint { X = x, Y = y });
            }
        }

        private IPoint PointAt(double t)
        {
            Eval(t, out double x, out double y);
            return PointClass.At(x, y, SpatialReference);
        }

        private double[] Chords()
        {
            var c = new double[Steps + 1];
            Eval(0, out double px, out double py);
            for (int i = 1; i <= Steps; i++)
            {
                Eval((double)i / Steps, out double x, out double y);
                c[i] = c[i - 1] + Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py));
                px = x;
                py = y;
            }
            return c;
        }

        /// <summary>Angle normalised to (-pi, pi].</summary>
        internal static double Normalize(double a) => Math.Atan2(Math.Sin(a), Math.Cos(a));
    }

    public partial class LineClass : SegmentBase, ILine
    {
        private double m_x0 = double.NaN, m_y0 = double.NaN, m_x1 = double.NaN, m_y1 = double.NaN;

        public LineClass() { }
        internal LineClass(double x0, double y0, double x1, double y1) { m_x0 = x0; m_y0 = y0; m_x1 = x1; m_y1 = y1; }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryLine;
        public override double Length => Math.Sqrt((m_x1 - m_x0) * (m_x1 - m_x0) + (m_y1 - m_y0) * (m_y1 - m_y0));
        protected override double ParamAt(double distance) => distance / Length;

        public void PutCoords(IPoint from, IPoint to)
        {
            m_x0 = from.X; m_y0 = from.Y; m_x1 = to.X; m_y1 = to.Y;
        }

        internal override void Eval(double t, out double x, out double y)
        {
            x = m_x0 + (m_x1 - m_x0) * t;
            y = m_y0 + (m_y1 - m_y0) * t;
        }

        internal override void Sample(List<WKSPoint> points) => points.Add(new WKSPoint { X = m_x0, Y = m_y0 });

        public override void ReverseOrientation()
        {
            (m_x0, m_x1) = (m_x1, m_x0);
            (m_y0, m_y1) = (m_y1, m_y0);
        }
    }

    /// <summary>Circular arc: centre, radius, from angle and a signed central angle (positive = counter-clockwise).</summary>
    public partial class CircularArcClass : SegmentBase, ICircularArc
    {
        private double m_cx = double.NaN, m_cy = double.NaN, m_radius, m_from, m_central;

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryCircularArc;
        public IPoint CenterPoint => PointClass.At(m_cx, m_cy, SpatialReference);
        public double Radius => m_radius;
        public double FromAngle => Normalize(m_from);
        public double ToAngle => Normalize(m_from + m_central);
        public bool IsCounterClockwise => m_central > 0;
        public override bool IsClosed => Math.Abs(m_central) >= 2 * Math.PI - 1e-12;
        public override double Length => Math.Abs(m_central) * m_radius;
        protected override double ParamAt(double distance) => distance / Length;

        public void PutCoords(IPoint centerPoint, IPoint fromPoint, IPoint toPoint, esriArcOrientation arcOrientation)
        {
            m_cx = centerPoint.X;
            m_cy = centerPoint.Y;
            m_radius = Math.Sqrt((fromPoint.X - m_cx) * (fromPoint.X - m_cx) + (fromPoint.Y - m_cy) * (fromPoint.Y - m_cy));
            m_from = Math.Atan2(fromPoint.Y - m_cy, fromPoint.X - m_cx);
            double d = Math.Atan2(toPoint.Y - m_cy, toPoint.X - m_cx) - m_from;
            if (arcOrientation == esriArcOrientation.esriArcCounterClockwise)
                while (d <= 0) d += 2 * Math.PI;
            else
                while (d >= 0) d -= 2 * Math.PI;
            m_central = d;
        }

        public void PutCoordsByAngle(IPoint centerPoint, double fromAngle, double centralAngle, double radius)
        {
            m_cx = centerPoint.X;
            m_cy = centerPoint.Y;
            m_from = fromAngle;
            m_central = centralAngle;
            m_radius = radius;
        }

        internal override void Eval(double t, out double x, out double y)
        {
            double a = m_from + m_central * t;
            x = m_cx + m_radius * Math.Cos(a);
            y = m_cy + m_radius * Math.Sin(a);
        }

        public override void ReverseOrientation()
        {
            m_from += m_central;
            m_central = -m_central;
        }
    }

    /// <summary>
    /// Elliptic arc: centre, semi-major axis, minor/major ratio, rotation of the major axis, and polar angles
    /// measured from the major axis (ellipseStd) or from the x axis, with a signed central angle.
    /// </summary>
    public partial class EllipticArcClass : SegmentBase, IEllipticArc
    {
        private double m_cx = double.NaN, m_cy = double.NaN, m_semiMajor, m_ratio, m_rotation, m_from, m_central;

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryEllipticArc;
        public bool IsCounterClockwise => m_central > 0;
        public override bool IsClosed => Math.Abs(m_central) >= 2 * Math.PI - 1e-12;
        public double get_FromAngle(bool ellipseStd) => Normalize(ellipseStd ? m_from : m_from + m_rotation);
        public double get_ToAngle(bool ellipseStd) => Normalize((ellipseStd ? m_from : m_from + m_rotation) + m_central);

        public void PutCoordsByAngle(bool ellipseStd, IPoint centerPoint, double fromAngle, double centralAngle, double rotationAngle,
            double semiMajor, double minorMajorRatio)
        {
            m_cx = centerPoint.X;
            m_cy = centerPoint.Y;
            m_rotation = rotationAngle;
            m_from = ellipseStd ? fromAngle : fromAngle - rotationAngle;
            m_central = centralAngle;
            m_semiMajor = semiMajor;
            m_ratio = minorMajorRatio;
        }

        public void QueryCoordsByAngle(bool ellipseStd, IPoint centerPoint, ref double fromAngle, ref double centralAngle,
            ref double rotationAngle, ref double semiMajor, ref double minorMajorRatio)
        {
            centerPoint.PutCoords(m_cx, m_cy);
            fromAngle = get_FromAngle(ellipseStd);
            centralAngle = m_central;
            rotationAngle = m_rotation;
            semiMajor = m_semiMajor;
            minorMajorRatio = m_ratio;
        }

        internal override void Eval(double t, out double x, out double y)
        {
            double a = m_from + m_central * t, b = m_semiMajor * m_ratio;
            double r = m_semiMajor * b / Math.Sqrt(Math.Pow(b * Math.Cos(a), 2) + Math.Pow(m_semiMajor * Math.Sin(a), 2));
            double lx = r * Math.Cos(a), ly = r * Math.Sin(a);
            x = m_cx + lx * Math.Cos(m_rotation) - ly * Math.Sin(m_rotation);
            y = m_cy + lx * Math.Sin(m_rotation) + ly * Math.Cos(m_rotation);
        }

        public override void ReverseOrientation()
        {
            m_from += m_central;
            m_central = -m_central;
        }
    }

    /// <summary>Cubic Bezier curve: from point, two control points, to point.</summary>
    public partial class BezierCurveClass : SegmentBase, IBezierCurve, IBezierCurveGEN
    {
        private readonly double[] m_x = { double.NaN, double.NaN, double.NaN, double.NaN };
        private readonly double[] m_y = { double.NaN, double.NaN, double.NaN, double.NaN };

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryBezier3Curve;

        public void PutCoords(ref IPoint[] controlPoints)
        {
            if (controlPoints.Length != 4) throw new ArgumentException("A cubic Bezier curve takes 4 points.", nameof(controlPoints));
            for (int i = 0; i < 4; i++) { m_x[i] = controlPoints[i].X; m_y[i] = controlPoints[i].Y; }
        }

        public void QueryCoord(int index, IPoint outPoint) => outPoint.PutCoords(m_x[index], m_y[index]);

        internal override void Eval(double t, out double x, out double y)
        {
            double u = 1 - t, b0 = u * u * u, b1 = 3 * u * u * t, b2 = 3 * u * t * t, b3 = t * t * t;
            x = b0 * m_x[0] + b1 * m_x[1] + b2 * m_x[2] + b3 * m_x[3];
            y = b0 * m_y[0] + b1 * m_y[1] + b2 * m_y[2] + b3 * m_y[3];
        }

        public override void ReverseOrientation()
        {
            Array.Reverse(m_x);
            Array.Reverse(m_y);
        }
    }
}
