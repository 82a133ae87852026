/*
 * Converts tracks between Omap point arrays (tagOApiMapTrack holding tagOApiMapTrackPoint entries)
 * and ArcGIS geometries, in both directions. On the way in, AddTracksToLayer picks a builder by
 * iShowType: ellipse, circle, Bezier or the default polyline. The builder's result is stored as a
 * feature, either in a layer that IdManager resolves from the Omap id or in a layer created under
 * a group layer. On the way out, GetOmapTrack reads a feature's shape into a tagOApiMapTrack.
 * Single segments get a compact form such as line ends, Bezier control points, or arc and ellipse
 * key points; anything else is flattened into sampled points. A part break is marked by the value
 * 65536: incoming converted points carry it in Z, and GetOmapTrack writes it to iAltitude on the
 * first point of each later part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using OmapCLI;

namespace VelveNix.Utils
{
    /// <summary>
    /// 轨迹边线工具类
    /// </summary>
    class TrackUtil
    {
        /// <summary>
        /// 通过轨迹点集计算边线多边形的方向（FALSE: 逆时针方向;  TRUE: 顺时针方向）
        /// </summary>
        /// <param name="points">轨迹点集</param>
        /// <param name="isYAxixToUp">是否Y坐标向上（True: 向上为正; False: 向下为正）</param>
        /// <returns>1: 顺时针; -1: 逆时针; 0错误</returns>
        private static int GetClockDirection(tagOApiMapTrackPoint[] points, bool isYAxixToUp = true)
        {
            // Counts the turn direction at every vertex, wrapping around, by taking the cross
            // product of edge i→i+1 with edge i+1→i+2. The majority sign decides the result.
            // Example with Y up and (0,0),(1,0),(1,1): all three cross products equal 1, so sum is
            // 3 and the method returns -1 (counter-clockwise). An empty array skips the loop and
            // returns 0.
            int len = points.Length;
            int sum = 0;
            // Multiplying every lat by -1 when Y grows downward mirrors the shape, so the same
            // sign test gives the right sense in both coordinate systems.
            int axis = isYAxixToUp == true ? 1 : -1;

            for (int i = 0; i < len; i++)
            {
                // Modulo indices close the ring, so the last two vertices pair with the first
                // ones. With fewer than three points, indices repeat and the cross products come
                // out 0.
                int ii = (i + 1) % len;
                int jj = (i + 2) % len;

                double tt = (points[ii].lng - points[i].lng) * (points[jj].lat * axis - points[ii].lat * axis);
                tt -= (points[ii].lat * axis - points[i].lat * axis) * (points[jj].lng - points[ii].lng);

                if (tt < 0)
                    sum--;
                else if (tt > 0)
                    sum++;
            }

            // More negative turns means clockwise (1) and more positive turns means
            // counter-clockwise (-1). A tie, including all collinear points, gives 0.
            if (sum < 0)
                return 1;
            else if (sum > 0)
                return -1;
            else
                return 0;
        }

        #region 写Omap数据到局端

        /// <summary>
        /// 一堆segments连成，ISegmentCollection
        /// </summary>
        /// <param name="pTracks"></param>
        /// <returns></returns>
        public static IGeometry SetSegmentToGeometry(IGeometry[] pTracks)
        {
            // A null or empty input yields null rather than an empty polyline.
            if (pTracks == null || pTracks.Length == 0)
                return null;
            IPolyline pShape = new PolylineClass();
            ISegmentCollection ShapeSegment = (ISegmentCollection)pShape;
            // Passing Type.Missing for both the before and after index arguments makes AddSegment
            // append at the end of the collection.
            object missing = Type.Missing; //Type.Missing参数代替  
            for (int i = 0; i < pTracks.Length; i++)
            {
                // Elements are cast with as, so each element is expected to already be a segment
                // such as a line or an arc.
                ISegment pSeg = pTracks[i] as ISegment;//路径
                ShapeSegment.AddSegment(pSeg, ref missing, ref missing);
            }

            return pShape;
        }

        /// <summary>
        /// Wraps one segment in a new polyline. CreateCircle and CreateEllipse use it so that their
        /// arcs are stored as polyline shapes.
        /// </summary>
        public static IGeometry SetTrackToGeometry(IGeometry pTrack)
        {
            if (pTrack == null)
                return null;
            PolylineClass pShape = new PolylineClass();
            ISegmentCollection ShapeSegment = (ISegmentCollection)pShape;
            object missing = Type.Missing; //Type.Missing参数代替  
            ISegment pSeg = pTrack as ISegment;//路径
            ShapeSegment.AddSegment(pSeg, ref missing, ref missing);
            return pShape;
        }

        /// <summary>
        /// 从底图点数据创建轨迹集合
        /// </summary>
        /// <param name="points">底图点集合</param>
        /// <returns></returns>
        public static IGeometry SetPointsToGeometry(IPoint[] points)
        {
            // Builds one polyline vertex by vertex in input order. Only X and Y are put on pPoint,
            // so Z values of the inputs, including the 65536 break marker, are not carried into
            // the shape.
            IPolyline pShape = new PolylineClass();
            IPointCollection ptShape = (IPointCollection)pShape;
            IPoint pPoint = new PointClass();
            object missing = Type.Missing; //Type.Missing参数代替  
            for (int i = 0; i < points.Length; i++)
            {
                pPoint.PutCoords(points[i].X, points[i].Y);
                ptShape.AddPoint(pPoint, ref missing, ref missing);
            }

            return pShape;
        }

        /// <summary>
        /// 将多段点位数据创建轨迹（以Z为65536.0f为标示）
        /// </summary>
        /// <param name="pTrackPoints">Ombap中的轨迹集合</param>
        /// <returns></returns>
        /// /// <remarks>
        /// 一个点位数组看增加几个间断点位，把点位数据分层几组，调用SetPointsToGeometry
        /// 增加片段，ISegmentCollection
        /// </remarks>
        public static IGeometry[] SetPolylineToGeometry(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // Splits the converted points into groups at every point whose Z is 65536 and builds
            // one polyline per group with SetPointsToGeometry. Example: six points with the marker
            // on index 3 give groups 0–2 and 3–5, so two polylines. An empty input returns an
            // empty array.
            List<IGeometry> listGeometry = new List<IGeometry>();
            List<IPoint> listPoint = null;
            IPoint[] points = MathUtil.ConvToIpoint(pTrackPoints);//圆弧不要cad参数
            for (int i = 0; i < pTrackPoints.Length; i++)
            {
                // listPoint is null only on the first pass, so the first point always opens a
                // group. A marker point closes the previous group and becomes the first point of
                // the next one.
                if (listPoint == null || points[i].Z == 65536)//间断点重新处理
                {
                    if (listPoint != null)
                        listGeometry.Add(SetPointsToGeometry(listPoint.ToArray()));
                    listPoint = new List<IPoint>();
                }
                listPoint.Add(points[i]);
            }
            if (listPoint != null)
                listGeometry.Add(SetPointsToGeometry(listPoint.ToArray()));

            return listGeometry.ToArray();
        }

        /// <summary>
        /// Creates a straight Line segment. Callers cast the result to ISegment before adding it to
        /// paths.
        /// </summary>
        public static ILine  CreateLine(IPoint from,IPoint to)
        {
            LineClass line = new LineClass();
            ((ILine)line).PutCoords(from, to);
            return line;
        }

        /// <summary>
        /// 创建曲线 1、所有片断首尾相连：所有起点、终点构成一条点链
        /// 第i片段曲线的形式: P(i+1) = P(i) + S(i+1)      
        ///
        /// 已知：S1，S2，S3，……Sn
        /// 求：P1，P2，P3，……Pn+1
        ///
        /// 设P1点为起点：P1(X1, Y1)则
        /// P2 = P1 + S1              
        /// P3 = P2 + S2 = P1 + S1 + S2
        /// P4 = P3 + S3 = P1 + S1 + S2 + S3       
        /// ……                               
        /// Pn+1=Pn + Sn =P1+S1+S2+S3+……+Sn
        /// </summary>
        /// <param name="pTrackPoints"></param>
        /// <returns></returns>
        public static IGeometry SetTrackToGeometryBak(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // Builds a multi-part polyline: each group between break markers becomes one Path of
            // straight lines joining consecutive points. dCadBulge values are not consulted, so
            // arcs come out as chords.
            IGeometryCollection pShape = new PolylineClass();
            List<IPoint> listPoint = null;
            IPoint[] points = MathUtil.ConvToIpoint(pTrackPoints);
            object missing = Type.Missing; //Type.Missing参数代替  
            // The loop runs one step past the last index so that i == Length can flush the final
            // group without reading points[i].
            for (int i = 0; i < pTrackPoints.Length + 1; i++)
            {
                if (listPoint == null || i == pTrackPoints.Length || points[i].Z == 65536)//间断点重新处理
                {
                    if (listPoint != null || i == pTrackPoints.Length)
                    {
                        ISegment pSeg = null;//路径
                        ISegmentCollection pSeg2 = new PathClass();
                        // A group with n points yields n-1 line segments. A one-point group adds a
                        // path with no segments.
                        for (int j = 0; j < listPoint.Count - 1; j++)
                        {
                            pSeg = CreateLine(listPoint[j], listPoint[j + 1]) as ISegment;
                            pSeg2.AddSegment(pSeg, ref missing, ref missing);
                        }
                        pShape.AddGeometry(pSeg2 as IGeometry, ref missing, ref missing);

                    }
                    if (i == pTrackPoints.Length)
                        break;
                    listPoint = new List<IPoint>();
                }
                listPoint.Add(points[i]);
            }

            return (IPolyline)pShape;
        }

        /// <summary>
        /// 从OMAP图件创建geometry，直线为用户拉的折线（在立面没有直线拉，都是曲线和折线）
        /// </summary>
        /// <param name="pTrackPoints"></param>
        /// <returns></returns>
        public static IGeometry SetTrackToGeometry(tagOApiMapTrackPoint[] pTrackPoints, bool bClosed = false)
        {
            // Index-range version of the builder: st is the first index of the current part and ed
            // the index that ends it. Each part becomes a Path of lines or circular arcs, chosen
            // per point by dCadBulge, and all paths are collected in one polyline.
            IGeometryCollection pShape = new PolylineClass();
            int st = 0;
            int ed = 0;

            // bClosed is passed to the conversion, and the closing segment below reads the last
            // two entries of this converted array.
            IPoint[] points = MathUtil.ConvToIpoint(pTrackPoints, bClosed);

            object missing = Type.Missing; //Type.Missing参数代替  
            for (int i = 0; i < pTrackPoints.Length + 1; i++)
            {
                ed = i;
                // A marker point at i ends the range st..i-1. The segment from i-1 to i is never
                // built, which leaves the visible gap between parts.
                if (i == pTrackPoints.Length || points[i].Z == 65536)//间断点重新处理
                {
                    // At i = 0 on a marker, ed equals st, so no empty path is added. The final
                    // pass always flushes.
                    if (ed != st || i == pTrackPoints.Length)
                    {
                        ISegment pSeg = null;//路径
                        ISegmentCollection pSeg2 = new PathClass();
                        // Builds one segment per consecutive pair inside the range. Example: st=0,
                        // ed=4 builds 0→1, 1→2 and 2→3.
                        for (int j = st; j < ed - 1; j++)
                        {
                            // The bulge is stored on the starting point of each pair. A value of 0
                            // means a straight line; any other value means an arc to the next
                            // point.
                            if (pTrackPoints[j].dCadBulge == 0)
                            {
                                pSeg = CreateLine(points[j], points[j + 1]) as ISegment;
                                pSeg2.AddSegment(pSeg, ref missing, ref missing);
                            }
                            else
                            {
                                CircularArc slr = new CircularArc();
                                IPoint ptcen = new PointClass();
                                // The arc center is derived by MathUtil from both end points and
                                // the bulge. The sign of the bulge then picks the direction:
                                // positive is counter-clockwise, negative clockwise.
                                MathUtil.GetArcCenterByBulge(points[j], points[j + 1], pTrackPoints[j].dCadBulge, ref ptcen);
                                slr.PutCoords(ptcen, points[j], points[j + 1], pTrackPoints[j].dCadBulge > 0 ? esriArcOrientation.esriArcCounterClockwise : esriArcOrientation.esriArcClockwise);
                                pSeg = slr as ISegment;
                                pSeg2.AddSegment(pSeg, ref missing, ref missing);
                            }
                        }
                        // The closing segment is added only when flushing the last part, so it is
                        // appended to the last path only.
                        if (bClosed == true && i == pTrackPoints.Length)
                        {
                            int len = points.Length;
                            pSeg = CreateLine(points[len - 2], points[len - 1]) as ISegment;
                            pSeg2.AddSegment(pSeg, ref missing, ref missing);
                        }

                        pShape.AddGeometry(pSeg2 as IGeometry, ref missing, ref missing);

                    }
                    if (i == pTrackPoints.Length)
                        break;
                    // The marker index becomes the start of the next range.
                    st = i;
                }
            }

            return (IPolyline)pShape;
        }

        /// <summary>
        /// 得到圆弧角度
        /// </summary>
        /// <param name="cen"></param>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static double GetCircleAngle(IPoint cen, IPoint first, IPoint second)
        {
            // Forms vectors from the center to both points. Their dot product over the product of
            // their lengths is the cosine of the angle between them. Acos gives an unsigned 0–180
            // degree value, so arc direction is not reflected.
            double x1 = first.X - cen.X;
            double y1 = first.Y - cen.Y;
            double x2 = second.X - cen.X;
            double y2 = second.Y - cen.Y;

            // Example: cen (0,0), first (1,0), second (0,1) gives a dot product of 0, acos(0) =
            // π/2, so the result is about 90. A point equal to the center makes the divisor 0, and
            // the result becomes NaN.
            double sum = x1 * x2 + y1 * y2;
            double ss1 = Math.Sqrt(x1 * x1 + y1 * y1);
            double ss2 = Math.Sqrt(x2 * x2 + y2 * y2);
            return Math.Acos(sum / (ss1 * ss2)) * 180 / 3.1415926535897;
        }
        /// <summary>
        /// 得到3点确定的圆弧心点
        /// </summary>
        /// <param name="pPoints"></param>
        /// <returns></returns>
        private static IPoint GetCircleCenterPoint(tagOApiMapTrackPoint[] pPoints)
        {
            // Finds the circumcenter of the first three points by equating squared distances to
            // pairs of them. That gives the linear system aX + bY = m and cX + dY = n.
            PointClass pCenter = new PointClass();

            double x1 = pPoints[0].lng;
            double x2 = pPoints[1].lng;
            double x3 = pPoints[2].lng;
            double y1 = pPoints[0].lat;
            double y2 = pPoints[1].lat;
            double y3 = pPoints[2].lat;

            double a = x1 - x2;
            double b = y1 - y2;
            double c = x1 - x3;
            double d = y1 - y3;
            double e = x1 * x1 - x2 * x2;
            double f = y2 * y2 - y1 * y1;
            double g = x1 * x1 - x3 * x3;
            double h = y3 * y3 - y1 * y1;
            // m and n are half the right-hand sides. For example, m = (x1²−x2²+y1²−y2²)/2, because
            // f is stored as y2²−y1² and subtracted.
            double m = (e - f) / 2;
            double n = (g - h) / 2;
            // Cramer's rule on the 2×2 system. Example: (1,0), (0,1), (-1,0) give m = n = 0 and
            // determinant 2, so the center is (0,0). Collinear points make the determinant 0, and
            // double division then yields infinity or NaN.
            pCenter.Y = (a * n - c * m) / (a * d - b * c);
            pCenter.X = (n * b - m * d) / (b * c - a * d);
            return pCenter;
        }
        /// <summary>
        /// 从Omap 画圆图得到geometry
        /// </summary>
        /// <param name="pTrackPoints"></param>
        /// <returns></returns>
        public static IGeometry CreateCircle(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // Rebuilds the two forms written by SetArcToOmap. Two points means center plus a point
            // on the circle. Any other count means start, middle and end points of an arc, of
            // which the first three are read.
            CircularArc pCircle = new CircularArc();
            if (pTrackPoints.Length == 2)
            {
                IPoint pt1 = new PointClass();
                IPoint pt2 = new PointClass();
                pt1.PutCoords(pTrackPoints[0].lng, pTrackPoints[0].lat);
                pt2.PutCoords(pTrackPoints[1].lng, pTrackPoints[1].lat);
                // The radius is the distance from the center to the second point.
                double dis = MathUtil.GetDistance(pt1, pt2);
                // In this form dCadBulge holds angles in degrees, not bulges: the first point's
                // value is the start angle and the second's the end angle. Example: 30 and 120
                // give a start of π/6 and a sweep of π/2.
                double dStart = (double)pTrackPoints[0].dCadBulge * Math.PI / 180;
                double dAngle = (double)pTrackPoints[1].dCadBulge * Math.PI / 180 - dStart;
                // With both angles 0, the sweep is set to a full turn, so an unset pair produces a
                // whole circle.
                if (dStart == 0 && dAngle == 0)
                    dAngle = 2 * Math.PI;

                pCircle.PutCoordsByAngle(pt1, dStart, dAngle, dis);
            }
            else
            {
                // Direction comes from the turn sense of the stored points. Only -1 gives
                // counter-clockwise; clockwise and the undecided 0 both produce a clockwise arc.
                // The middle point is used only for the center and the direction.
                int bStart = GetClockDirection(pTrackPoints);
                IPoint cen = GetCircleCenterPoint(pTrackPoints);
                pCircle.PutCoords(cen, MathUtil.ConvToIpoint(pTrackPoints[0]),
                     MathUtil.ConvToIpoint(pTrackPoints[2]),
                     bStart == -1 ? esriArcOrientation.esriArcCounterClockwise : esriArcOrientation.esriArcClockwise);
            }
            return SetTrackToGeometry(pCircle as IGeometry);
        }
        /// <summary>
        /// 从Omap椭圆内容得到shape或epllipsearc数据
        /// </summary>
        /// <param name="pTrackPoints">点位信息</param>
        /// <returns></returns>
        public static IGeometry CreateEllipse(tagOApiMapTrackPoint[] pTrackPoints,bool bTobeShape=false)
        {
            // Two points are handled as a circle. Three points are center, one axis end and the
            // other axis end, matching what SetEllipseToOmap writes; any other count returns null.
            if (pTrackPoints.Length == 2) //圆
                return CreateCircle(pTrackPoints);
            if (pTrackPoints.Length == 3)
            {
                IPoint center = new PointClass();
                center.PutCoords(pTrackPoints[0].lng, pTrackPoints[0].lat);
                IPoint p1 = new PointClass();
                IPoint p2 = new PointClass();
                p1.PutCoords(pTrackPoints[1].lng, pTrackPoints[1].lat);
                p2.PutCoords(pTrackPoints[2].lng, pTrackPoints[2].lat);
                double dis = MathUtil.GetDistance(center, p1);
                double dis2 = MathUtil.GetDistance(center, p2);
                // The ratio compares the second axis to the first, so a value above 1 means the
                // second point lies on the major axis.
                double ratio = dis2 / dis;
                IPoint rotatePoint = new PointClass();
                IPoint trPoint = new PointClass();
                double sfAngle = 0;
                // In the first branch trPoint comes from MathUtil.Rotate of the first axis vector
                // by a quarter turn with the ratio, and the ratio is inverted so the value passed
                // on is at most 1. In the second branch the first axis is already the major one;
                // it is used directly and sfAngle adds a quarter turn to the start angle.
                if (ratio > 1)
                {
                    rotatePoint.PutCoords(pTrackPoints[1].lng - pTrackPoints[0].lng,
                        pTrackPoints[1].lat - pTrackPoints[0].lat);
                    trPoint = MathUtil.Rotate(rotatePoint, null, Math.PI / 2, ratio);
                    ratio = 1 / ratio;
                }
                else
                {
                    trPoint.PutCoords(pTrackPoints[1].lng - pTrackPoints[0].lng,
                        pTrackPoints[1].lat - pTrackPoints[0].lat);
                    rotatePoint = MathUtil.Rotate(trPoint, null, -Math.PI / 2, ratio);
                    sfAngle += Math.PI / 2;
                }
                if (rotatePoint.Y > 0)
                {
                    rotatePoint.Y = -rotatePoint.Y;
                    rotatePoint.X = -rotatePoint.X;
                }
                EllipticArc earc = new EllipticArc();
                // The longer of the two distances is the semi-major axis length.
                double tmpd = dis2 > dis ? dis2 : dis;
                // The rotation of the ellipse is taken as the direction of trPoint.
                double angle = MathUtil.GetAngle(trPoint, null);
                // As with circles, dCadBulge on the first two points holds start and end angles in
                // degrees. The sweep is their difference; a closed ellipse written as 0 and 360
                // gives a sweep of 2π.
                double st = (double)pTrackPoints[0].dCadBulge * Math.PI / 180;
                double dAngle = (double)pTrackPoints[1].dCadBulge * Math.PI / 180 - st;
                // The start angle is shifted by the difference between a quarter turn and the
                // rotation, plus sfAngle, before it is handed to PutCoordsByAngle.
                st = st - (Math.PI/2-angle)+ sfAngle;
                
                // The arguments are: not circular, center, start angle, sweep, rotation,
                // semi-major length and minor/major ratio.
                earc.PutCoordsByAngle(false, center, st, dAngle, angle, tmpd, ratio);
                return SetTrackToGeometry(earc);
            }
            return null;
        }

        private static IGeometry CreateBezierCurve(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // Fewer than four points, or a null array, yields null. CreateLine treats that null as
            // the signal to fall back to a plain polyline.
            if (pTrackPoints == null || pTrackPoints.Length < 4)
                return null;
            // Exactly four points are taken as the control points of one cubic Bezier segment.
            // This is the same layout setBezierCurveToOmap writes.
            if (pTrackPoints.Length == 4)//CAD数据，四个控制点位
            {
                IBezierCurveGEN curve = new BezierCurveClass();
                IPoint[] points = (IPoint[])MathUtil.ConvToIpoint(pTrackPoints);
                if (points == null)
                    return null;
                curve.PutCoords(ref points);
                object missing = Type.Missing; //Type.Missing参数代替
                PolylineClass pShape = new PolylineClass();
                ((ISegmentCollection)pShape).AddSegment((ISegment)curve, ref missing, ref missing);
                return (IPolyline)pShape;
            }
            //下面状态为Omap数据方式，采用Cad库，采用后赔点方式
            NurbsCLI.NurbPoint[] nurbsPoints = MathUtil.ConvToNurbsPoint(pTrackPoints);
            // Other counts are treated as spline control data. The CAD library samples the spline,
            // and the samples become polyline vertices, so the stored shape is an approximation.
            IPoint[] pts = MathUtil.ConvToIPoint(MathUtil.GetCadInstance().GetSplineSamplePoints(nurbsPoints));
            IPolyline curve2 = new PolylineClass();
            IPointCollection ptShape = (IPointCollection)curve2;
            IPoint pPoint = new PointClass();
            object missing2 = Type.Missing; //Type.Missing参数代替  
            for (int i = 0; i < pts.Length; i++)
            {
                ptShape.AddPoint(pts[i], ref missing2, ref missing2);
            }

            return curve2;
        }

        /// <summary>
        /// 得到条带Geometry
        /// </summary>
        /// <param name="pTrack"></param>
        /// <returns></returns>
        /// <remarks>
        /// 折线 line
        /// Bezier 曲线(0x000A)mapline
        /// </remarks>
        public static IGeometry CreateLine(ref tagOApiMapTrack pTrack)
        {
            // Bezier tracks (show type 10) try the curve builder first. If it returns null, the
            // track falls through to a polyline through every point, which ignores bulges and
            // break markers.
            if (pTrack.mtd.iShowType == 10)
            {
                IGeometry mGeometry = CreateBezierCurve(pTrack.pMtp);
                if (mGeometry != null)
                    return mGeometry;
            }

            IPolyline pShape = new PolylineClass();
            IPointCollection ptShape = (IPointCollection)pShape;
            IPoint pPoint = new PointClass();
            object missing = Type.Missing; //Type.Missing参数代替  
            for (int i = 0; i < pTrack.pMtp.Length; i++)
            {
                pPoint.PutCoords(pTrack.pMtp[i].lng, pTrack.pMtp[i].lat);
                ptShape.AddPoint(pPoint, ref missing, ref missing);
            }

            return pShape;
        }
        #endregion

        #region 创建颗粒
        /// <summary>
        /// 创建多点
        /// </summary>
        /// <param name="pTrackPoints"></param>
        /// <returns></returns>
        public static IGeometry CreateMultiPoints(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // One multipoint vertex per track point, in order. GetOmapTrack maps multipoints back
            // with show type 6.
            IPointCollection4 pShape = new MultipointClass();
            IPoint[] points = MathUtil.ConvToIpoint(pTrackPoints);
            object missing = Type.Missing; //Type.Missing参数代替  
            for (int i = 0; i < pTrackPoints.Length; i++)
            {
                pShape.AddPoint(points[i], ref missing, ref missing);
            }
            return pShape as IGeometry;
        }

        #endregion

        /// <summary>
        /// 将多个轨迹对象生成一个几个线段对象，由id表决对象是否不同
        /// </summary>
        /// <param name="pTracks">一次Omap轨迹集合</param>
        /// <param name="bDem">是否为高程数据</param>
        /// <returns></returns>
        public static bool AddTracksToLayer(tagOApiMapTrack[] pTracks, bool bDem=false)
        {
            // Works in two passes. The first writes tracks whose Omap id IdManager resolves to an
            // existing layer and collects the rest in listNew. The second creates layers for the
            // collected tracks. A FieldEditControl is kept open while consecutive tracks go to the
            // same layer and is disposed whenever the layer changes or the method ends.
            FieldEditControl pFeatureEdit = null;
            IFeature pFeature = null;
            ILayer mLayer = null;
            IFeatureLayer pFeatureLayer = null;
            IFeatureClass pFeatureclass = null;
            List<tagOApiMapTrack> listNew = new List<tagOApiMapTrack>();

            for (int i = 0; i < pTracks.Length; i++)
            {
                try
                {
                    // pLayer remembers the previous target so that a change of layer can be
                    // detected after DealByOmapId updates mLayer by reference.
                    ILayer pLayer = mLayer;
                    pFeature = null;
                    // A false result means no existing layer holds this object, so the track is
                    // deferred to the creation pass and nothing is written for it here.
                    if (!IdManager.GetIdManagerInstance(false).DealByOmapId(pTracks[i].idObj, ref mLayer))
                    {
                        listNew.Add(pTracks[i]);
                        continue;
                    }
                    StatusBarUtil.StepProgressor();
                    pFeatureLayer = mLayer as IFeatureLayer;
                    pFeatureclass = pFeatureLayer.FeatureClass;
                    // Only polyline layers receive features in this pass. Tracks found in layers
                    // of any other shape type are skipped without an error.
                    if (pFeatureclass.ShapeType != esriGeometryType.esriGeometryPolyline)
                        continue;
                    
                    OmapUniqueRender.AddCurrentClrs(mLayer, (int)pTracks[i].mtd.dwLineClr);

                    if (mLayer != pLayer)
                    {
                        if (pLayer != null && pFeatureEdit != null)
                        {
                            pFeatureEdit.Dispose();
                            pFeatureEdit = null;
                        }
                        pFeatureEdit = new FieldEditControl(pFeatureLayer, true);
                    }

                    pFeature = pFeatureclass.CreateFeature();
                    // Show type 9 is an ellipse, 7 a circle and 10 a Bezier curve. All other types
                    // use the segment builder, with bClose deciding whether a closing line is
                    // added.
                    if (pTracks[i].mtd.iShowType == 9)
                        pFeature.Shape = CreateEllipse(pTracks[i].pMtp);
                    else if (pTracks[i].mtd.iShowType == 7)
                        pFeature.Shape = CreateCircle(pTracks[i].pMtp);
                    else if (pTracks[i].mtd.iShowType == 10)
                        pFeature.Shape = CreateBezierCurve(pTracks[i].pMtp);
                    else
                        pFeature.Shape = SetTrackToGeometry(pTracks[i].pMtp, pTracks[i].mtd.bClose != 0);

                    //更新Id
                    pTracks[i].idGis = pFeature.OID;
                    pTracks[i].idLayer = LayerUtil.GetLayerId(mLayer);
                    FieldUtil.UpdateFeatureField(pFeature, pTracks[i]);

                    pFeature.Store();
                }
                catch (Exception ex)
                {
                    // On any failure, the edit control is disposed and the half-built feature is
                    // deleted, and the whole call returns false. Features stored for earlier
                    // tracks remain.
                    if (pFeatureEdit != null)
                    {
                        pFeatureEdit.Dispose();
                        pFeatureEdit = null;
                    }
                    if (pFeature != null)
                        pFeature.Delete();
                    MapUtil.LogMessage("AddTracksToLayer Err:" + ex.ToString(), 2);
                    return false;
                }
            }//for

            if (pFeatureEdit != null)
            {
                pFeatureEdit.Dispose();
                pFeatureEdit = null;
            }

            // When every track was found, the method returns here without the view refresh done at
            // the end of the creation pass.
            if (listNew.Count == 0)
                return true;

            bool bFirstLayer = false;
            // bFirstLayer is filled by GetGroupLayer and passed to the first CreateLayer call
            // only, since it is cleared right after that call.
            IGroupLayer groupLayer = GroupUtil.GetGroupLayer(8, ref bFirstLayer, bDem);

            // Resetting mLayer makes the first created layer count as a change, so a fresh edit
            // control is opened for it.
            mLayer = null;
            for (int i = 0; i < listNew.Count; i++)
            {
                string strGroupName = null;
                try
                {
                    ILayer pLayer = mLayer;
                    pFeature = null;
                    strGroupName = GroupUtil.GetGroupName(listNew[i].idParent);
                    //判断当前对象所在的
                    if (FeatureUtil.FindInvalidFolderName(strGroupName))
                        continue;
                    mLayer = LayerUtil.CreateLayer(8, groupLayer, bFirstLayer, strGroupName, listNew[i].idObj, bDem);
                    bFirstLayer = false;
                    // When no layer could be created, the group name is recorded as invalid if
                    // FeatureUtil flagged it, and the track is skipped.
                    if (mLayer == null)
                    {
                        if (!FeatureUtil.m_bFolderNameValid)
                        {
                            FeatureUtil.UpdateMapInvalidFolderName(strGroupName);
                        }
                        continue;
                    }
                    OmapUniqueRender.AddCurrentClrs(mLayer, (int)listNew[i].mtd.dwLineClr);
                    pFeatureLayer = mLayer as IFeatureLayer;
                    if (pLayer != mLayer)
                    {
                        if (pFeatureEdit != null)
                        {
                            pFeatureEdit.Dispose();
                            pFeatureEdit = null;
                        }
                        pFeatureEdit = new FieldEditControl(pFeatureLayer, true);
                    }
                    // In this pass the progress bar steps only after a layer exists for the track.
                    StatusBarUtil.StepProgressor();
                    pFeatureclass = pFeatureLayer.FeatureClass;
                    pFeature = pFeatureclass.CreateFeature();
                    if (listNew[i].mtd.iShowType == 9)
                        pFeature.Shape = CreateEllipse(listNew[i].pMtp);
                    else if (listNew[i].mtd.iShowType == 7)
                        pFeature.Shape = CreateCircle(listNew[i].pMtp);
                    else if (listNew[i].mtd.iShowType == 10)
                        pFeature.Shape = CreateBezierCurve(listNew[i].pMtp);
                    else
                        pFeature.Shape = SetTrackToGeometry(listNew[i].pMtp, listNew[i].mtd.bClose != 0);

                    //更新Id
                    listNew[i].idGis = pFeature.OID;
                    listNew[i].idLayer = LayerUtil.GetLayerId(mLayer);
                    FieldUtil.UpdateFeatureField(pFeature, listNew[i]);

                    pFeature.Store();
                }
                catch (Exception ex)
                {
                    // If the failure came with an invalid folder name, the name is recorded and
                    // the loop moves on. Otherwise the error is logged and the call returns false.
                    if (pFeatureEdit != null)
                    {
                        pFeatureEdit.Dispose();
                        pFeatureEdit = null;
                    }
                    if (pFeature != null)
                        pFeature.Delete();
                    if (!FeatureUtil.m_bFolderNameValid)
                    {
                        FeatureUtil.UpdateMapInvalidFolderName(strGroupName);
                    }
                    else
                    {
                        MapUtil.LogMessage("AddTracksToLayer(new) Err:" + ex.ToString(), 2);
                        return false;
                    }

                }
            }//for

            if (pFeatureEdit != null)
            {
                pFeatureEdit.Dispose();
                pFeatureEdit = null;
            }
            MapUtil.RefreshView();
            return true;
        }

        /// <summary>
        /// 将直线Geometry转换到点列
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="listPoints"></param>
        /// <param name="bNewSegment"></param>
        public static void setLineToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints, bool bNewSegment)
        {
            
            // Appends the line's end point, and its start point only when the list is empty or a
            // new part begins. Connected lines therefore share vertices: A→B then B→C into an
            // empty list gives A, B, C.
            ILine pLine = geometry as ILine;
            IPoint toPt = pLine.ToPoint;
            if ((listPoints.Count == 0) | bNewSegment == true)
            {
                IPoint pointF = pLine.FromPoint;
                listPoints.Add(new tagOApiMapTrackPoint(pointF.X, pointF.Y, 0));
            }
            listPoints.Add(new tagOApiMapTrackPoint(toPt.X, toPt.Y, 0));
        }
        /// <summary>
        /// Writes a single line as a two-point track of show type 5, which the segment builder
        /// reads back as one straight segment.
        /// </summary>
        private static void setLineToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            ILine pLine = geometry as ILine;
            IPoint pointF = pLine.FromPoint;
            IPoint toPt = pLine.ToPoint;
            pTrack.mtd.iShowType = 5;
            pTrack.pMtp = new tagOApiMapTrackPoint[2];//终点在数组未去掉
            pTrack.pMtp[0] = new tagOApiMapTrackPoint(pointF.X, pointF.Y, 0);
            pTrack.pMtp[1] = new tagOApiMapTrackPoint(toPt.X, toPt.Y, 0);
            pTrack.nMtp = 2;
        }

        /// <summary>
        /// Samples the curve at t = j/30 as a fraction of its length, which is 31 evenly spaced
        /// parameters. j starts at 1 when points already exist, because the first sample equals the
        /// previous segment's end. That gives 31 points for an empty list and 30 otherwise.
        /// </summary>
        public static void setBezierCurveToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints)
        {
            IBezierCurve bezCurve = geometry as IBezierCurve;
            int nLen = 1;
            if (listPoints.Count == 0)
                nLen = 0;
            for (int j = nLen; j < 31; j++)
            {
                // 获得节点坐标
                IPoint itemPoint = new PointClass();
                bezCurve.QueryPoint(esriSegmentExtension.esriExtendTangentTangent, 1.0 * j / 30, true, itemPoint);
                listPoints.Add(new tagOApiMapTrackPoint(itemPoint.X, itemPoint.Y, 0));
            }
        }

        /// <summary>
        /// Stores the four Bezier control points with show type 10, so CreateBezierCurve's
        /// four-point branch can rebuild the same curve.
        /// </summary>
        private static void setBezierCurveToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            
            IBezierCurve bezCurve = geometry as IBezierCurve;
            pTrack.nMtp = 3; //IBezierCurve内部为4个点,3个CAD点
            pTrack.pMtp = new tagOApiMapTrackPoint[4]; //IBezierCurve内部为4个点,3个CAD点
            pTrack.mtd.iShowType = 10;
            for (int j = 0; j < 4; j++)//得到4个点能
            {
                IPoint itemPoint = new PointClass();
                bezCurve.QueryCoord(j, itemPoint);
                pTrack.pMtp[j] = new tagOApiMapTrackPoint(itemPoint.X, itemPoint.Y, 0);
            }
        }

        #region 圆弧
        /// <summary>
        /// Flattens a circular arc into points about 3 degrees apart. The angles only decide the
        /// point count; points are taken by fraction of arc length from FromPoint to ToPoint.
        /// </summary>
        public static void setArcToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints)
        {
            ICircularArc circularArc = geometry as ICircularArc;
            double dibLength = circularArc.Length;

            double dToAngle = circularArc.ToAngle / Math.PI * 180;
            double dFromAngle = circularArc.FromAngle / Math.PI * 180;
            if (!circularArc.IsClosed)
            {
                // For clockwise arcs the two angles are swapped, and negative angles are moved
                // into the 0–360 range before the span is measured.
                if (!circularArc.IsCounterClockwise)
                {
                    double fMINI = dFromAngle;
                    dFromAngle = dToAngle;
                    dToAngle = fMINI;
                }

                if (dFromAngle < 0)
                    dFromAngle += 360;
                if (dToAngle < 0)
                    dToAngle += 360;
            }
            else
            {
                // A closed arc has equal from and to angles, so adding 360 gives a full-turn span.
                dToAngle += 360;
            }
            // The number of intervals is n. Example: a span of 90 gives (int)89.5 = 89, then 89 /
            // 3 = 29 by integer division, then +1, so n = 30 and 31 points are produced.
            int n = (int)(Math.Abs(dToAngle - dFromAngle) - 0.5) / 3 + 1;
            int i = 1;
            // Skipping i = 0 on a non-empty list avoids repeating the start point shared with the
            // previous segment.
            if (listPoints.Count == 0)
                i = 0;

            for (; i <= n; i++)
            {
                IPoint pt = new PointClass();
                circularArc.QueryPoint(esriSegmentExtension.esriExtendTangentTangent, 1.0 * i / n, true, pt);
                listPoints.Add(new tagOApiMapTrackPoint(pt.X, pt.Y, 0));
            }
        }
        /// <summary>
        /// 圆弧转为Omap圆：闭合时取圆心和起点，否则取起点、中点和终点
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="pTrack"></param>
        private static void SetArcToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            // A closed arc is written as center plus start point, and an open arc as start, middle
            // and end points, both with show type 7. CreateCircle reads the two-point form as
            // center plus radius point, and recomputes the center from the three-point form.
            ICircularArc circularArc = geometry as ICircularArc;
            if (circularArc.IsClosed)
            {
                pTrack.nMtp = 2; 
                pTrack.pMtp = new tagOApiMapTrackPoint[2]; 
                pTrack.mtd.iShowType = 7;
                IPoint pt = new PointClass();
                pt = circularArc.CenterPoint;
                pTrack.pMtp[0] = new tagOApiMapTrackPoint(circularArc.CenterPoint.X, circularArc.CenterPoint.Y, 0);
                pTrack.pMtp[1] = new tagOApiMapTrackPoint(circularArc.FromPoint.X, circularArc.FromPoint.Y, 0);
                return;
            }
            pTrack.nMtp = 3; 
            pTrack.pMtp = new tagOApiMapTrackPoint[3];
            pTrack.mtd.iShowType = 7;
            IPoint pt2 = new PointClass();
            // The middle point is taken at fraction 0.5 of the arc's length.
            circularArc.QueryPoint(esriSegmentExtension.esriExtendTangentTangent, 0.5, true, pt2);
            pTrack.pMtp[0] = new tagOApiMapTrackPoint(circularArc.FromPoint.X, circularArc.FromPoint.Y, 0);
            pTrack.pMtp[1] = new tagOApiMapTrackPoint(pt2.X, pt2.Y, 0);
            pTrack.pMtp[2] = new tagOApiMapTrackPoint(circularArc.ToPoint.X, circularArc.ToPoint.Y, 0);
        }
        #endregion

        #region 椭圆

        /// <summary>
        /// 椭圆的点转化
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="listPoints"></param>
        public static void SetEllipseToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints)
        {
          
            // Flattens an elliptic arc with the same angle handling and 3-degree sampling rule as
            // setArcToOmap. It also skips the first sample when points already exist.
            IEllipticArc ellipticArc = geometry as IEllipticArc;
            double dibLength = ellipticArc.Length;

            double dToAngle = ellipticArc.get_ToAngle(false) / Math.PI * 180;
            double dFromAngle = ellipticArc.get_FromAngle(false) / Math.PI * 180;
            if (!ellipticArc.IsClosed)
            {
                if (!ellipticArc.IsCounterClockwise)
                {
                    double fMINI = dFromAngle;
                    dFromAngle = dToAngle;
                    dToAngle = fMINI;
                }
                if (dFromAngle < 0)
                    dFromAngle += 360;
                if (dToAngle < 0)
                    dToAngle += 360;
            }
            else
                dToAngle += 360;

            // Example: a closed ellipse has a span of 360, so n = (int)359.5 / 3 + 1 = 120
            // intervals, giving 121 points on an empty list.
            int n = (int)(Math.Abs(dToAngle - dFromAngle) - 0.5) / 3 + 1;
            int i = 1;
            if (listPoints.Count == 0)
                i = 0;
            for (; i <= n; i++)
            {
                IPoint pt = new PointClass();
                ellipticArc.QueryPoint(esriSegmentExtension.esriExtendTangentTangent, 1.0 * i / n, true, pt); //获取点
                listPoints.Add(new tagOApiMapTrackPoint(pt.X, pt.Y, 0));
            }
        }

        /// <summary>
        /// 用于提取omap椭圆弧的数据
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="pTrack"></param>
        private static void SetEllipseToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            // Writes an elliptic arc as three points for show type 9: center, end of the major
            // axis and end of the minor axis. The from/to angles in degrees go in dCadBulge, which
            // is the layout CreateEllipse reads.
            IEllipticArc ellipticArc = geometry as IEllipticArc;
            pTrack.mtd.iShowType = 9;
            double dLength = ellipticArc.Length;
            // These angles are queried with true, while the point-list version uses false, so the
            // stored degrees can differ from the ones used for sampling.
            double dToAngle = ellipticArc.get_ToAngle(true) / Math.PI * 180;
            double dFromAngle = ellipticArc.get_FromAngle(true) / Math.PI * 180;
            IPoint pf = ellipticArc.FromPoint;
            IPoint pt = ellipticArc.ToPoint;
            if (!ellipticArc.IsClosed)
            {
                if (!ellipticArc.IsCounterClockwise)
                {
                    if (!ellipticArc.IsCounterClockwise)
                    {
                        double fMINI = dFromAngle;
                        dFromAngle = dToAngle;
                        dToAngle = fMINI;
                    }
                }
                if (dFromAngle < 0)
                    dFromAngle += 360;
                if (dToAngle < 0)
                    dToAngle += 360;
            }
            else
                dToAngle += 360;
            pTrack.nMtp = 3; //ellipticArc已知内部为4个点位，但1和4为同一点, 3个CAD点
            pTrack.pMtp = new tagOApiMapTrackPoint[pTrack.nMtp];
            pTrack.mtd.iShowType = 9;
            IPoint ptCenter = new PointClass();
            double semiMajorAxisLength = 0;
            double rotation = 0;
            double dStart = 0;
            double dRatio = 0;
            double angle = 0;
            // Of the values returned, only the center, rotation, semi-major length and minor/major
            // ratio are used below.
            ellipticArc.QueryCoordsByAngle(false, ptCenter, ref angle, ref dStart, ref rotation,
                ref semiMajorAxisLength, ref dRatio);
            IPoint ptMainEnd = new PointClass();
            // The major axis end is the center plus the semi-major length along the rotation.
            // Example: center (0,0), length 10, rotation 0 gives (10,0).
            ptMainEnd.X = semiMajorAxisLength * Math.Cos(rotation) + ptCenter.X;
            ptMainEnd.Y = semiMajorAxisLength * Math.Sin(rotation) + ptCenter.Y;


            //1点为短轴起点，按顺时针旋转90°
            IPoint ptMinEnd = new PointClass();
            // The minor axis end is the center plus (sin r, −cos r) scaled by the semi-minor
            // length. Example: length 10, ratio 0.5, rotation 0 gives (0,−5).
            ptMinEnd.X = ptCenter.X + semiMajorAxisLength * dRatio * Math.Sin(rotation);
            ptMinEnd.Y = ptCenter.Y - semiMajorAxisLength * dRatio * Math.Cos(rotation);

            pTrack.pMtp[0] = new tagOApiMapTrackPoint(ptCenter.X, ptCenter.Y, 0);
            pTrack.pMtp[1] = new tagOApiMapTrackPoint(ptMainEnd.X, ptMainEnd.Y, 0);
            pTrack.pMtp[2] = new tagOApiMapTrackPoint(ptMinEnd.X, ptMinEnd.Y, 0);



            // Open arcs store the start angle on point 0 and the end angle on point 1. Closed ones
            // store 360 on point 1 only, which CreateEllipse reads as a full sweep.
            if (!ellipticArc.IsClosed)
            {
                pTrack.pMtp[0].dCadBulge = dFromAngle;
                pTrack.pMtp[1].dCadBulge = dToAngle;
            }
            else//闭合取值dCadBulge为360度
                pTrack.pMtp[1].dCadBulge = 360;
        }
        #endregion
        #region 多段线
        /// <summary>
        /// 将所拉的多段线转化成OMAP能识别的格式
        /// </summary>
        /// <param name="pSeg"></param>
        /// <param name="pTrack"></param>
        private static bool SetSegmentToTrack(ISegment pSeg, ref tagOApiMapTrack pTrack)
        {
            // Converts one segment into its compact track form by type. It returns false for any
            // type not listed, and in that case pTrack is left as it was.
            int iOk=0;
          
            switch (pSeg.GeometryType) {
                case  esriGeometryType.esriGeometryLine: //线
                     iOk=1;
                    setLineToOmap(pSeg, ref pTrack);
                    break;
                case esriGeometryType.esriGeometryBezier3Curve: //线 
                     iOk=1;
                    setBezierCurveToOmap(pSeg,ref pTrack);
                    break;
            case esriGeometryType.esriGeometryCircularArc: //弧
            iOk=1;  
            SetArcToOmap(pSeg,ref pTrack);
                    break;
            case esriGeometryType.esriGeometryEllipticArc://椭圆
                iOk=1;  
                SetEllipseToOmap(pSeg,ref pTrack);
                    break;
            }
            if (iOk==1)
                    return true;
                return false;
        }

        /// <summary>
        /// 将所拉的多段弧线转化成OMAP能识别的格式
        /// </summary>
        /// <param name="pSegColl"></param>
        /// <param name="pTrack"></param>
        private static void setArcsToOmap(ISegmentCollection pSegColl, ref tagOApiMapTrack pTrack)
        {
            // Writes a path made only of circular arcs as a show type 5 track. There is one point
            // per arc start, each carrying the bulge of the arc that begins there, plus the final
            // end point. This is the layout SetTrackToGeometry reads. Example: three arcs give
            // four points.
            pTrack.nMtp = pSegColl.SegmentCount + 1; 
            pTrack.pMtp = new tagOApiMapTrackPoint[pTrack.nMtp];
            pTrack.mtd.iShowType = 5;
            for (int i = 0; i <  pSegColl.SegmentCount; i++)
            {
                ICircularArc IClarc = pSegColl.get_Segment(i) as ICircularArc;
                IPoint pf = IClarc.FromPoint;
                pTrack.pMtp[i] = new tagOApiMapTrackPoint(pf.X,pf.Y,0);
                pTrack.pMtp[i].dCadBulge = MathUtil.GetBulge(IClarc.FromAngle, IClarc.ToAngle, IClarc.IsCounterClockwise);
                // Only on the last arc (i = nMtp − 2) is its end point added to fill the final
                // slot.
                if (i == pTrack.nMtp - 2)
                {
                    IPoint pto = IClarc.ToPoint;
                    pTrack.pMtp[i + 1] = new tagOApiMapTrackPoint(pto.X, pto.Y, 0);
                }
            }
        }

        #endregion

        /// <summary>
        ///  将要素的几何转换为Omap轨迹对象
        /// </summary>
        /// <param name="pFeature"></param>
        /// <param name="idLayer"></param>
        /// <returns></returns>
        public static tagOApiObjTree GetOmapTrack(IFeature pFeature, int idLayer)
        {
            // Fields and symbol are filled in before the geometry is read. The result has object
            // type 8, or is null when no usable points were produced.
            IGeometry geometry = pFeature.ShapeCopy;
            tagOApiMapTrack pTrack = new tagOApiMapTrack();
            pTrack.idLayer = idLayer;
            pTrack.bRealLl = GlobalValue.bRealLl;
            FieldUtil.SetOmapFeatureField(pFeature, ref pTrack);
            tagOApiObjTree pApiTree = new tagOApiObjTree();
            pApiTree.iObjType = 8;
            SymbolUtil.SetOmapTrackSymbol(pFeature, idLayer, ref pTrack);

            switch (geometry.GeometryType)
            {
                case esriGeometryType.esriGeometryMultipoint:
                    IPointCollection ptColl = geometry as IPointCollection;
                    pTrack.nMtp = ptColl.PointCount;
                    // A multipoint becomes a show type 6 track with one point per vertex.
                    pTrack.mtd.iShowType = 6;//颗粒线
                    pTrack.pMtp = new tagOApiMapTrackPoint[pTrack.nMtp];
                    for (int i = 0; i < pTrack.nMtp; i++)
                    {
                        IPoint pt = ptColl.get_Point(i); //获得颗粒点
                        pTrack.pMtp[i] = new tagOApiMapTrackPoint(pt.X, pt.Y, 0);
                    }
                    break;
                case esriGeometryType.esriGeometryLine:
                    setLineToOmap(geometry, ref pTrack);
                    break;

                case esriGeometryType.esriGeometryPolyline:
                    IGeometryCollection geoColloc = geometry as IGeometryCollection;//shape集合
                    // An empty polyline has nothing to convert.
                    if (geoColloc.GeometryCount == 0)
                        return null;
                    if (geoColloc.GeometryCount == 1)
                    {
                        ISegmentCollection pSegColl = geoColloc.get_Geometry(0) as ISegmentCollection;
                        if (pSegColl.SegmentCount == 0)
                            return null;
                        // A single path with a single segment is written in compact form. If
                        // SetSegmentToTrack rejects the segment type, execution falls through to
                        // the flattening below.
                        if (pSegColl.SegmentCount == 1)
                            if (SetSegmentToTrack(pSegColl.get_Segment(0), ref pTrack) == true)
                            {
                                pApiTree.pTrack = pTrack;
                                if (pTrack.nMtp != 0)
                                    return pApiTree;
                                else
                                    return null;
                            }
                     }

                    List<tagOApiMapTrackPoint> listPoints = new List<tagOApiMapTrackPoint>();
                    int preTotalCount = 0;
                    for (int i = 0; i < geoColloc.GeometryCount; i++)
                    {
                        ISegmentCollection pSegColl = geoColloc.get_Geometry(i) as ISegmentCollection;
                        bool bIsCir = true; //是否为全圆弧
                        for (int j = 0; j < pSegColl.SegmentCount; j++)
                        {
                            if (pSegColl.get_Segment(j).GeometryType != esriGeometryType.esriGeometryCircularArc)
                            {
                                bIsCir = false;
                                break;
                            }
                        }
                        // A single path made only of arcs keeps its arcs as bulges. This is
                        // reached only when the path has several segments, since a lone arc was
                        // already handled above.
                        if (bIsCir == true && geoColloc.GeometryCount == 1)
                        {
                            setArcsToOmap(pSegColl, ref pTrack);
                            pApiTree.pTrack = pTrack;
                            if (pTrack.nMtp != 0)
                                return pApiTree;
                            else
                                return null;
                        }

                        for (int j = 0; j < pSegColl.SegmentCount; j++)
                        {
                            ISegment pSeg = pSegColl.get_Segment(j);
                            // For a later part that starts with an arc or curve, the start point
                            // is added explicitly, because those samplers skip their first point
                            // on a non-empty list. A line start is handled instead by passing the
                            // new-part flag to setLineToOmap.
                            if (i > 0 && j == 0 && listPoints.Count > 0 && pSeg.GeometryType != esriGeometryType.esriGeometryLine)
                                listPoints.Add(new tagOApiMapTrackPoint(pSeg.FromPoint.X, pSeg.FromPoint.Y, 0));
                            switch (pSeg.GeometryType)
                            {
                                case esriGeometryType.esriGeometryLine:
                                    setLineToOmap(pSeg, ref listPoints, i > 0 && j == 0);
                                    break;
                                case esriGeometryType.esriGeometryCircularArc:
                                    setArcToOmap(pSeg, ref listPoints);
                                    break;
                                case esriGeometryType.esriGeometryBezier3Curve:
                                    setBezierCurveToOmap(pSeg, ref listPoints);
                                    break;
                                case esriGeometryType.esriGeometryEllipticArc:
                                    SetEllipseToOmap(pSeg, ref listPoints);
                                    break;
                            }
                            // The first point of each later part gets the 65536 marker, which the
                            // segment builders treat as a break on the way back. preTotalCount
                            // holds the count before this segment. Example: part 0 yields five
                            // points, so the first point of part 1 sits at index 5 and is marked.
                            if (j == 0 && i != 0)
                            {
                                listPoints.ElementAt(preTotalCount).iAltitude = 65536;//间断点
                            }

                            preTotalCount = listPoints.Count;
                        }
                    }
                    // A flattened result with fewer than two points is dropped.
                    if (listPoints.Count < 2)
                        return null;
                    pTrack.nMtp = listPoints.Count;//终点在数组未去掉
                    pTrack.mtd.iShowType = 5;
                    pTrack.pMtp = listPoints.ToArray();
                    pApiTree.pTrack = pTrack;
                    return pApiTree; //退出

                case esriGeometryType.esriGeometryCircularArc: //弧
                    SetArcToOmap(geometry, ref pTrack);
                    break;
                case esriGeometryType.esriGeometryEllipticArc://椭圆
                    SetEllipseToOmap(geometry, ref pTrack);
                    break;
                // Polygons, envelopes and bare Bezier geometries are not converted here, so the
                // result depends only on the nMtp check below.
                case esriGeometryType.esriGeometryPolygon://不处理，直接退出 
                    break;
                case esriGeometryType.esriGeometryEnvelope:
                    break;
                case esriGeometryType.esriGeometryBezier3Curve: //曲线
                    break;

            }

            // The same check is applied to the multipoint, line and single-arc or ellipse cases: a
            // track without points yields null.
            pApiTree.pTrack = pTrack;
            if (pTrack.nMtp != 0)
                return pApiTree;
            else
                return null;
        }
    }
}
