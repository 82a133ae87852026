// Stand-in for Omap's map rendering: draws the objects the Omap program holds into an image of a box.
using System;
using System.Drawing;
using System.Linq;

namespace OmapStandIn
{
    public static partial class OmapProgram
    {
        /// <summary>
        /// An image of the box (corners in coordinate type bRealLl): a background tinted per map, an 8 x 8 grid, and
        /// the held shapes, tracks and signs in their colours.
        /// </summary>
        internal static Bitmap Render(int w, int h, double x1, double y1, double x2, double y2, int bRealLl, int iMap)
        {
            Bitmap bmp = new Bitmap(w, h);
            double minX = Math.Min(x1, x2), maxY = Math.Max(y1, y2), sx = w / Math.Abs(x2 - x1), sy = h / Math.Abs(y2 - y1);
            Func<double[], PointF> px = p =>
            {
                double[] q = FromLl(bRealLl, p[0], p[1]);
                return new PointF((float)((q[0] - minX) * sx), (float)((maxY - q[1]) * sy));
            };
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(235, 230 - 15 * (iMap % 4), 215 + 10 * (iMap % 4)));
                for (int i = 1; i < 8; i++)
                {
                    g.DrawLine(Pens.LightGray, w * i / 8, 0, w * i / 8, h);
                    g.DrawLine(Pens.LightGray, 0, h * i / 8, w, h * i / 8);
                }
                foreach (OmapObj o in Objs.Values)
                {
                    PointF[] pts = o.Points.Select(px).ToArray();
                    if (pts.Length == 0 || pts.Max(p => p.X) < 0 || pts.Min(p => p.X) > w || pts.Max(p => p.Y) < 0 || pts.Min(p => p.Y) > h)
                    {
                        continue;
                    }
                    Color c = Color.FromArgb((int)(o.Color & 0xFF), (int)((o.Color >> 8) & 0xFF), (int)((o.Color >> 16) & 0xFF));
                    using (Pen pen = new Pen(c, 2))
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(o.iType == OmapObj.SHAPE ? 128 : 255, c)))
                    {
                        if (o.iType == OmapObj.SHAPE && pts.Length >= 3)
                        {
                            g.FillPolygon(brush, pts);
                            g.DrawPolygon(pen, pts);
                        }
                        else if (o.iType == OmapObj.TRACK && pts.Length >= 2)
                        {
                            g.DrawLines(pen, pts);
                        }
                        else if (o.iType == OmapObj.SIGN)
                        {
                            g.FillEllipse(brush, pts[0].X - 4, pts[0].Y - 4, 8, 8);
                        }
                    }
                }
            }
            return bmp;
        }
    }
}
