// Stand-in for NurbsCLI, the curve library the add-in samples ellipse arcs and splines with (CadMath, NurbPoint,
// NURBS.Spline): only the members the add-in calls, doing the sampling for real.
using System;
using ESRI.ArcGIS.Geometry;

namespace NurbsCLI
{
    public class NurbPoint
    {
        public double x;
        public double y;
    }

    public class CadMath
    {
        /// <summary>
        /// Points of the ellipse inscribed in the box of pts[0] and pts[1], from the start to the end angle (degrees,
        /// counter-clockwise from the X axis; an end at or before the start goes once more round), one step per 5
        /// degrees at most, both ends included.
        /// </summary>
        public NurbPoint[] GetEllipseSample(NurbPoint[] pts, double dStartAngle, double dEndAngle)
        {
            double cx = (pts[0].x + pts[1].x) / 2, cy = (pts[0].y + pts[1].y) / 2;
            double a = Math.Abs(pts[0].x - pts[1].x) / 2, b = Math.Abs(pts[0].y - pts[1].y) / 2;
            double sweep = dEndAngle - dStartAngle;
            if (sweep <= 0)
                sweep += 360;
            int n = (int)Math.Ceiling(sweep / 5);
            NurbPoint[] samples = new NurbPoint[n + 1];
            for (int i = 0; i <= n; i++)
            {
                double t = (dStartAngle + sweep * i / n) * Math.PI / 180;
                samples[i] = new NurbPoint { x = cx + a * Math.Cos(t), y = cy + b * Math.Sin(t) };
            }
            return samples;
        }

        /// <summary>
        /// Samples the clamped uniform B-spline of degree 3 (lower for fewer than 4 points) over the control points:
        /// 16 points per knot span, from the first control point to the last.
        /// </summary>
        public NurbPoint[] GetSplineSamplePoints(NurbPoint[] ctrl)
        {
            int p = Math.Min(3, ctrl.Length - 1);
            if (p < 1)
                return (NurbPoint[])ctrl.Clone();
            int spans = ctrl.Length - p;
            double[] knots = new double[ctrl.Length + p + 1];
            for (int i = 0; i < knots.Length; i++)
                knots[i] = Math.Min(Math.Max(i - p, 0), spans);
            NurbPoint[] samples = new NurbPoint[spans * 16 + 1];
            for (int s = 0; s < samples.Length; s++)
            {
                // de Boor's algorithm on the span k that holds u
                double u = s / 16.0;
                int k = Math.Min((int)u, spans - 1) + p;
                double[] dx = new double[p + 1], dy = new double[p + 1];
                for (int j = 0; j <= p; j++)
                {
                    dx[j] = ctrl[j + k - p].x;
                    dy[j] = ctrl[j + k - p].y;
                }
                for (int r = 1; r <= p; r++)
                {
                    for (int j = p; j >= r; j--)
                    {
                        double alpha = (u - knots[j + k - p]) / (knots[j + 1 + k - r] - knots[j + k - p]);
                        dx[j] = (1 - alpha) * dx[j - 1] + alpha * dx[j];
                        dy[j] = (1 - alpha) * dy[j - 1] + alpha * dy[j];
                    }
                }
                samples[s] = new NurbPoint { x = dx[p], y = dy[p] };
            }
            return samples;
        }
    }
}

namespace NurbsCLI.NURBS
{
    /// <summary>
    /// One piece of a smooth curve through a run of joints: AddJoint links it after the piece of the previous joint.
    /// Its control points are those of the cubic Bezier from the previous joint to its own, with the tangents of a
    /// Catmull-Rom curve (taken from the joints on either side).
    /// </summary>
    public class Spline
    {
        private Spline m_prev;
        private Spline m_next;
        private IPoint m_joint;

        public bool IsFirst { get { return m_prev == null; } }

        public void AddJoint(Spline prev, IPoint joint)
        {
            m_prev = prev;
            m_joint = joint;
            if (prev != null)
                prev.m_next = this;
        }

        public IPoint[] CtrlPoints
        {
            get
            {
                IPoint p0 = m_prev.m_joint, p1 = m_joint;
                IPoint before = m_prev.m_prev != null ? m_prev.m_prev.m_joint : p0;
                IPoint after = m_next != null ? m_next.m_joint : p1;
                return new IPoint[] { p0, NewPoint(p0.X + (p1.X - before.X) / 6, p0.Y + (p1.Y - before.Y) / 6),
                    NewPoint(p1.X - (after.X - p0.X) / 6, p1.Y - (after.Y - p0.Y) / 6), p1 };
            }
        }

        private static IPoint NewPoint(double x, double y)
        {
            IPoint point = new PointClass();
            point.PutCoords(x, y);
            return point;
        }
    }
}
