/*
 * Builds curve sample points from a road's vertex array. Each input point is wrapped in a Spline
 * that is joined to the spline made for the previous point. Then the control points of every
 * spline whose IsFirst is false are appended, in input order, to one list.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace VelveNix.Utils
{
    public static class BezierCurveUtil
    {
        /// <summary>
        /// 根据所给的服务点得到绘制贝塞尔曲线的采样点
        /// </summary>
        /// <param name="points">所给的道路（起点、中间的转折点、终点）的转折点数组</param>
        /// <returns>所得的采样点集合</returns>
        public static List<IPoint> GetBezierCurveSamplePoint( ref IPoint[] points )
        {
            // A null or empty array returns null, not an empty list, so callers must check for
            // null.
            if ( points == null || points.Length == 0 )
                return null;

            List<IPoint> listPoints=new List<IPoint>(); //采样点集合
            List<Spline> listSplines = new List<Spline>();//贝塞尔曲线基本单元分片列表
            Spline spline = null;
            Spline preSpline = null;
            
            //根据点数拆分成子曲线分片
            foreach ( IPoint point in points )
            {
                // Only the first point takes this branch and gets no predecessor; every later
                // point is joined to the spline added just before it, so the chain follows the
                // array order.
                if ( listSplines == null || listSplines.Count == 0 )
                {
                    spline = new Spline();
                    spline.AddJoint( null, point );
                    listSplines.Add( spline );
                }
                else
                {
                    spline = new Spline();
                    preSpline = listSplines [listSplines.Count - 1];
                    spline.AddJoint( preSpline, point );
                    listSplines.Add( spline );
                }
            }

            Spline sp = null;
            ////逐一得到每个基本单元的采样点再汇总
            for ( int i = 0; i < listSplines.Count; i++ )
            {
                sp = listSplines[i];

                //若不为startpoint即该曲线的起始点
                if ( !sp.IsFirst )
                {
                    // Splines marked IsFirst add nothing; each other spline adds all its control
                    // points in their stored order, and the result keeps the order of the splines.
                    int len= sp.CtrlPoints.Length;
                    for ( int j = 0; j <len; j++ )
                    {
                        listPoints.Add( sp.CtrlPoints.ElementAt( j ) );
                    }
                }
            }

            return listPoints;
        }
    }
}
