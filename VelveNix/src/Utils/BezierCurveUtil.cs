/*
 * Chains one Spline per input point, each joined to the previous one through AddJoint. It then
 * returns the control points of every spline except the first, in input order. Null or empty input
 * returns null.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using NurbsCLI.NURBS;

namespace VelveNix.Utils
{
    public static class BezierCurveUtil
    {
        static public List<IPoint> GetBezierCurveSamplePoint(ref IPoint[] points)
        {
            if (points == null || points.Length <= 0)
            {
                return null;
            }

            List<IPoint> lstPoints = new List<IPoint>();
            List<Spline> lstSpline = new List<Spline>();

            Spline spline = null;
            Spline preSpline = null;
            foreach (IPoint thePoint in points)
            {
                // The list is empty only for the first point, which gets a null predecessor; every
                // later point is joined to the spline made just before it.
                if (lstSpline == null || lstSpline.Count == 0)
                {
                    spline = new Spline();
                    spline.AddJoint(null, thePoint);
                    lstSpline.Add(spline);
                }
                else
                {
                    spline = new Spline();
                    preSpline = lstSpline[lstSpline.Count - 1];
                    spline.AddJoint(preSpline, thePoint);
                    lstSpline.Add(spline);
                }
            }

            // For three input points, three splines are built; the first is skipped, and the
            // result holds the control points of the second and third.
            for (int i = 0; i < lstSpline.Count; i++)
            {
                Spline theSpline=lstSpline[i];
                // 忽略第一段
                if (theSpline.IsFirst)
                {
                    continue;
                }
                int ctrlPointLength = theSpline.CtrlPoints.Length;

                for (int j = 0; j < ctrlPointLength; j++)
                {
                    lstPoints.Add(theSpline.CtrlPoints.ElementAt(j));
                }
            }
            return lstPoints;
        }
    }
}
