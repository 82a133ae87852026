/*
 * Converts line tracks between the mapping product's point arrays and ArcObjects geometries, in
 * both directions. Incoming tracks go through AddTracksToLayer, which picks a builder by show type
 * (ellipse, circle, Bezier, or bulge-aware polyline), finds or creates the target polyline layer,
 * and stores one feature per track while one FieldEditControl is held for the current layer. The
 * reverse path, GetOmapTrack, reads a feature's shape and turns it into one of two forms. A lone
 * line, arc, ellipse or Bezier segment becomes a compact parametric track. Anything else is
 * flattened into a sampled point list. Throughout, lng is used as X and lat as Y, and a converted
 * point whose Z equals 65536 starts a new part.
 */
namespace VelveNix.Utils
{
    using VelveNix;
    using OmapCLI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Carto;

    /// <summary>
    /// Holds only static helpers and keeps no state, so the methods can be called in any order; the
    /// shared layer and edit state lives in the other classes it calls.
    /// </summary>
    internal class TrackUtil
    {
        /// <summary>
        /// 判断点序数组首位相接后的顺时针方向是否与坐标系相同
        /// </summary>
        /// <param name="points">点序</param>
        /// <param name="isYAxixToUp">Y轴向上，X轴向右为true</param>
        /// <returns>顺时针返回1，逆时针返回-1，不确定返回0</returns>
        private static int GetClockDirection(tagOApiMapTrackPoint[] points, bool isYAxixToUp = true)
        {
            //算法原理：依次判断所有向量的叉乘的方向，向量是由相邻的点序组成，如果出现一次顺时针向量则为顺时针环，
            //如果出现一次逆时针向量即为逆时针环

            int nTotal = points.Length;
            // A net count, not a flag: each left turn adds one and each right turn subtracts one,
            // so the sign reports the majority turn over all vertices, and collinear turns count
            // for nothing.
            int segment = 0;//记录顺时针计数
            // Multiplying every Y by -1 mirrors the ring, which flips the sign of each cross
            // product, so the same test works for Y-down screen axes.
            int flag = isYAxixToUp ? 1 : -1;//为了方便转换至Y轴向下坐标系
            for (int i = 0; i < nTotal; i++)
            {
                // The indices wrap with modulo so the last two turns reuse the first points and
                // the ring is treated as closed; with three points, i = 2 gives index1 = 0 and
                // index2 = 1.
                int index1 = (i + 1) % nTotal;
                int index2 = (i + 2) % nTotal;
                // This is the Z of the cross product (p1 - p0) x (p2 - p1); for (0,0),(1,0),(1,1)
                // it is 1*1 - 0*0 = 1, a left turn, and the other two turns also give 1, so
                // segment ends at 3.
                double cross = (points[index1].lng - points[i].lng) * (points[index2].lat * flag - points[index1].lat * flag);
                cross -= (points[index1].lat * flag - points[i].lat * flag) * (points[index2].lng - points[index1].lng);
                if (cross < 0) segment--;
                else if (cross > 0) segment++;
            }


            // A negative net count means clockwise and returns 1, a positive count returns -1. An
            // empty array, or one whose turns are all collinear or cancel out, returns 0.
            if (segment < 0) return 1;//代表为顺时针
            else if (segment > 0) return -1;//代表为逆时针
            else return 0;//代表不确定
        }

        /// <summary>
        /// Chains the given geometries, in order, as segments of one new polyline.
        /// </summary>
        public static IGeometry SetSegmentToGeometry(IGeometry[] pTracks)
        {
            // A null or empty array gives null rather than an empty polyline.
            if (pTracks == null || pTracks.Length == 0)
                return null;
            IPolyline pPolyline = new PolylineClass();
            ISegmentCollection pSegColl = (ISegmentCollection)pPolyline;
            object missing = Type.Missing;
            for (int i = 0; i < pTracks.Length; i++)
            {
                // Each element must really be a segment; anything else, such as a point or a
                // polyline, makes this cast throw.
                ISegment pSeg = (ISegment)pTracks[i];
                pSegColl.AddSegment(pSeg, ref missing, ref missing);
            }
            return pPolyline;
        }
        //单环对象创建
        public static IGeometry SetTrackToGeometry(IGeometry pTrack)
        {
            // CreateCircle and CreateEllipse pass a circular or elliptic arc here, which gets
            // wrapped into a one-segment polyline.
            if (pTrack == null)
                return null;
            IPolyline pPolyline = new PolylineClass();
            ISegmentCollection pSegColl = (ISegmentCollection)pPolyline;
            object missing = Type.Missing;
            // The cast throws when pTrack is not a segment.
            ISegment pSeg = (ISegment)pTrack;
            pSegColl.AddSegment(pSeg, ref missing, ref missing);
            return pPolyline;
        }
        /// <summary>
        /// Builds one single-path polyline through the points in order. A null array throws.
        /// </summary>
        public static IGeometry SetPointsToGeometry(IPoint[] points)
        {
            IPolyline pPolyline = new PolylineClass();
            IPointCollection pPtColl = pPolyline as IPointCollection;
            // One point object is reused for every vertex, and only its coordinates change between
            // calls.
            IPoint pPoint = new PointClass();
            object missing = Type.Missing;
            for (int i = 0; i < points.Length; i++)
            {
                // Only X and Y are copied, so Z values, including the 65536 marker, are dropped
                // here.
                pPoint.PutCoords((double)points[i].X, (double)points[i].Y);
                pPtColl.AddPoint(pPoint, ref missing, ref missing);
            }
            return pPolyline;
        }
        /// <summary>
        /// Returns one polyline per run of points, where a point with Z 65536 begins a new run.
        /// Markers at indices 0, 2 and 3 of five points give runs [p0,p1], [p2] and [p3,p4].
        /// </summary>
        public static IGeometry[] SetPolylineToGeometry(tagOApiMapTrackPoint[] pTrackPoints)
        {
            List<IGeometry> segments = new List<IGeometry>();
            List<IPoint> points = null;
            // The converted array is indexed by the track's positions, so it must have at least as
            // many entries as pTrackPoints.
            IPoint[] pPoints = MathUtil.ConvToIpoint(pTrackPoints, false);
            for (int i = 0; i < pTrackPoints.Length; i++)
            {
                // The first point always opens a run. A marker at index 0 therefore adds no empty
                // run, because points is still null there.
                if (points == null || pPoints[i].Z == 65536)
                {
                    if (points != null)
                        segments.Add(TrackUtil.SetPointsToGeometry(points.ToArray()));
                    points = new List<IPoint>();
                }
                points.Add(pPoints[i]);
            }
            // An empty input leaves points null, so the result is an empty array, not null.
            if (points != null)
                segments.Add(SetPointsToGeometry(points.ToArray()));
            return segments.ToArray();
        }
        /// <summary>
        /// 根据首位点创建直线
        /// </summary>
        public static ILine CreateLine(IPoint from, IPoint to)
        {
            ILine pLine = new LineClass();
            pLine.PutCoords(from, to);
            return pLine;
        }

        /// <summary>
        /// 对象坐标转gis线段
        /// </summary>
        /// <param name="pTrackPoints">轨迹坐标</param>
        public static IGeometry SetTrackToGeometryBak(tagOApiMapTrackPoint[] pTrackPoints )
        {
            // Each run becomes its own path, so the result is a multi-part polyline.
            IGeometryCollection pTracks = new PolylineClass();
            List<IPoint> points = null;
            IPoint[] pPts = MathUtil.ConvToIpoint(pTrackPoints, false);
            object missing = Type.Missing;
            // The loop goes one step past the end, so the final run is flushed inside the loop at
            // i == Length and needs no separate step after it.
            for (int i = 0; i < pTrackPoints.Length + 1; i++)
            {
                // A run ends at the end of the array or at the next marker point, which then
                // starts the following run.
                if (points == null || i == pTrackPoints.Length || pPts[i].Z == 65536)
                {
                    if (points != null || i == pTrackPoints.Length)
                    {
                        ISegment pSeg;
                        ILine pLine;
                        ISegmentCollection pSegColl = new PathClass();
                        // A run of n points gives n - 1 straight lines; a one-point run adds a
                        // path with no segments.
                        for (int j = 0; j < points.Count - 1; j++)
                        {
                            pLine = TrackUtil.CreateLine(points[j], points[j + 1]);
                            pSeg = (ISegment)pLine;
                            pSegColl.AddSegment(pSeg, ref missing, ref missing);
                        }
                        pTracks.AddGeometry((IGeometry)pSegColl, ref missing, ref missing);
                    }
                    // The break comes before pPts[i] is read, so the extra iteration never indexes
                    // past the array.
                    if (i == pTrackPoints.Length) break;
                    points = new List<IPoint>();
                }
                // The marker point is kept as the first point of the new run, so there is no line
                // between the last point of one run and the marker.
                points.Add(pPts[i]);
            }
            IPolyline pTrack = pTracks as IPolyline;
            return pTrack;
        }

        /// <summary>
        /// Unlike the list-based variant, this builder turns a nonzero dCadBulge into a circular
        /// arc and can append a closing line.
        /// </summary>
        public static IGeometry SetTrackToGeometry(tagOApiMapTrackPoint[] pTrackPoints, bool bClosed = false)
        {
            IGeometryCollection pTracks = new PolylineClass();
            // numOld and numNew bound the current run as the half-open index range [numOld,
            // numNew), so no copy of the points is needed.
            int numOld = 0, numNew = 0;
            // bClosed goes to the conversion and also switches on the closing line below, which
            // reads the last two entries of this converted array.
            IPoint[] pPts = MathUtil.ConvToIpoint(pTrackPoints, bClosed);
            object missing = Type.Missing;
            for (int i = 0; i < pTrackPoints.Length + 1; i++)
            {
                numNew = i;
                // A run is flushed when the loop reaches the end or a point marked with Z 65536.
                if (i == pTrackPoints.Length || pPts[i].Z == 65536)
                {
                    // numNew == numOld happens only when index 0 itself is a marker, and skipping
                    // that case avoids an empty first path.
                    if (numNew != numOld || i == pTrackPoints.Length)
                    {
                        ISegment pSeg;
                        ILine pLine;
                        //先依次创建线段，再合并生成多段线
                        ISegmentCollection pSegColl = new PathClass();
                        // A run from numOld to numNew gives numNew - numOld - 1 segments. With a
                        // marker at 3 in six points, the runs are 0-1, 1-2 and then 3-4, 4-5, with
                        // no segment from 2 to 3.
                        for (int j = numOld; j < numNew - 1; j++)
                        {
                            //判断线段是直线还是弧线
                            if (pTrackPoints[j].dCadBulge == 0)
                            {
                                // A zero bulge on the start point means the segment to the next
                                // point is straight.
                                pLine = TrackUtil.CreateLine(pPts[j], pPts[j + 1]);
                                pSeg = (ISegment)pLine;
                                pSegColl.AddSegment(pSeg, ref missing, ref missing);
                            }
                            else
                            {
                                // The bulge is stored on the start point and describes the segment
                                // that leaves it; MathUtil derives the center from the two ends
                                // and that bulge.
                                ICircularArc pArc = new CircularArcClass();
                                IPoint pIp = new PointClass();
                                //将隆起量换算为圆心角弧度
                                MathUtil.GetArcCenterByBulge(pPts[j], pPts[j+1], pTrackPoints[j].dCadBulge, ref pIp);
                                // As in CAD bulges, the sign picks the direction: a positive bulge
                                // makes a counterclockwise arc and a negative bulge a clockwise
                                // one.
                                pArc.PutCoords(pIp, pPts[j], pPts[j + 1],
                                    pTrackPoints[j].dCadBulge > 0 ? esriArcOrientation.esriArcCounterClockwise : esriArcOrientation.esriArcClockwise );

                                pSeg = (ISegment)pArc;
                                pSegColl.AddSegment(pSeg, ref missing, ref missing);
                            }
                        }
                        //最后要闭合多段线
                        if (bClosed && i == pTrackPoints.Length)
                        {
                            // The closing line joins the last two entries of pPts and is added
                            // only to the last run.
                            int num = pPts.Length;
                            pLine = TrackUtil.CreateLine(pPts[num - 2], pPts[num - 1]);
                            pSeg = (ISegment)pLine;
                            pSegColl.AddSegment(pSeg, ref missing,ref missing);
                        }
                        //以集合来创建多段线，Polyline创建为单段
                        pTracks.AddGeometry((IGeometry)pSegColl, ref missing, ref missing);
                    }
                    // The break must come before numOld is moved and before the next iteration,
                    // which would index past the end.
                    if (i == pTrackPoints.Length) break;
                    // The marker index becomes the first point of the next run.
                    numOld = i;
                }

            }
            // pTracks was created as a PolylineClass, so this cast always succeeds.
            IPolyline pTrack = pTracks as IPolyline;
            return pTrack;
        }
       
        /// <summary>
        /// 获取圆弧起点和终点与圆心之间的夹角（角度值）
        /// </summary>
        public static double GetCircleAngle(IPoint cen, IPoint first, IPoint second)
        {
            // Both end points are taken relative to the center, so the angle is measured at the
            // center.
            double x1 = first.X - cen.X, y1 = first.Y - cen.Y;
            double x2 = second.X - cen.X, y2 = second.Y - cen.Y;
            double tmp = x1 * x2 + y1 * y2;
            double len1 = Math.Sqrt(x1 * x1 + y1 * y1);
            double len2 = Math.Sqrt(x2 * x2 + y2 * y2);
            // The dot product over the two lengths gives the cosine. If either point lies on the
            // center, a length is zero and the result is NaN.
            double cosAngle = tmp / (len1 * len2);
            // Acos limits the result to 0..180 degrees, with no sign. For center (0,0), first
            // (1,0) and second (0,1), the dot product is 0 and the result is 90.
            double angle = Math.Acos(cosAngle) * 180.0 / 3.1415926535897;
            return angle;
        }
        /// <summary>
        /// 获取圆弧的圆心
        /// </summary>
        /// <param name="pPoints">三个点的坐标，依次为外切弧的两个端点以及中间点：注意，一切都是反算的，点序(2,2,3,2)，中间点其实是第一个点</param>
        private static IPoint GetCircleCenterPoint(tagOApiMapTrackPoint[] pPoints)
        {
            // Finds the circumcenter of the first three points: equal distances from the center to
            // points 0 and 1, and to points 0 and 2, give two linear equations that are solved by
            // Cramer's rule.
            IPoint pc = new PointClass();
            double dX12 = pPoints[0].lng - pPoints[1].lng;
            double dY12 = pPoints[0].lat - pPoints[1].lat;
            double dX13 = pPoints[0].lng - pPoints[2].lng;
            double dY13 = pPoints[0].lat - pPoints[2].lat;
            double dXSquare12 = Math.Pow(pPoints[0].lng, 2) - Math.Pow(pPoints[1].lng, 2);
            double dYSquare21 = Math.Pow(pPoints[1].lat, 2) - Math.Pow(pPoints[0].lat, 2);
            double dXSquare13 = Math.Pow(pPoints[0].lng, 2) - Math.Pow(pPoints[2].lng, 2);
            double dYSquare31 = Math.Pow(pPoints[2].lat, 2) - Math.Pow(pPoints[0].lat, 2);
            // numberYs is (x0² - x1² + y0² - y1²) / 2, the right-hand side of dX12·Cx + dY12·Cy =
            // numberYs; numberXs does the same for points 0 and 2.
            double numberYs = (dXSquare12 - dYSquare21) / 2;
            double numberXs = (dXSquare13 - dYSquare31) / 2;
            // For (1,0),(0,1),(-1,0) both right-hand sides are 0 and the denominator is 2, so the
            // center is (0,0). Collinear points make the denominator 0, giving infinity or NaN.
            pc.Y = (dX12 * numberXs - dX13 * numberYs) / (dX12 * dY13 - dY12 * dX13);
            pc.X = (numberXs * dY12 - numberYs * dY13) / (dY12 * dX13 - dX12 * dY13);
            return pc;
        }


        /// <summary>
        /// 创建圆
        /// </summary>
        public static IGeometry CreateCircle(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // The same arc object serves both forms. The two-point form gives a center-and-angles
            // arc, and any other length goes to the three-point branch.
            ICircularArc pCirc = new CircularArcClass();
            // Two points mean center and edge point, and the dCadBulge fields of the two points
            // carry the start and end angles in degrees.
            if (pTrackPoints.Length == 2)//两点法创建圆
            {
                IPoint pCen = new PointClass();
                IPoint pEdge = new PointClass();
                pCen.PutCoords(pTrackPoints[0].lng, pTrackPoints[0].lat);
                pEdge.PutCoords(pTrackPoints[1].lng, pTrackPoints[1].lat);
                double dis = MathUtil.GetDistance(pCen, pEdge);
                double angleRad = pTrackPoints[0].dCadBulge * Math.PI / 180;
                // The sweep is the end angle minus the start angle. Angles 30 and 120 give a start
                // of π/6 and a sweep of π/2.
                double distRad = (pTrackPoints[1].dCadBulge * Math.PI / 180) - angleRad;
                // Only when both angles are zero does the sweep become a full 2π circle; equal
                // nonzero angles give a zero sweep.
                if (angleRad == 0 && distRad == 0)
                    distRad = Math.PI * 2;//圆indicating angle比较难设置，如果指定角度为0度，则可直接使用360度
                pCirc.PutCoordsByAngle(pCen, angleRad, distRad, dis);
            }
            else//三点法创建圆
            {
                // Any length other than 2 lands here. Fewer than three points throws inside
                // GetCircleCenterPoint. The direction comes from the turn of all the points, and a
                // result of 0 falls back to clockwise.
                int nDir = GetClockDirection(pTrackPoints); //获取点序环的顺时针方向
                IPoint pCenter = GetCircleCenterPoint(pTrackPoints);
                // The arc runs from point 0 to point 2. Point 1 only helps fix the center and the
                // direction.
                pCirc.PutCoords(pCenter, MathUtil.ConvToIpoint(pTrackPoints[0]), MathUtil.ConvToIpoint(pTrackPoints[2]),
                    nDir == -1 ? esriArcOrientation.esriArcCounterClockwise : esriArcOrientation.esriArcClockwise);
            }
            //构建几何对象
            return SetTrackToGeometry(pCirc);
        }
        //画椭圆，两点时生成圆，三点时依次为中心点、轴顶点
   public static IGeometry CreateEllipse(tagOApiMapTrackPoint[] pTrackPoints, bool bTobeShape = false)
        {
            // Two points give a circle; three points give center, a first axis point and a second
            // axis point. The start and end angles come from dCadBulge on points 0 and 1.
            if (pTrackPoints.Length == 2)
                return CreateCircle(pTrackPoints);//两点可生成圆形
            else if (pTrackPoints.Length == 3) //三点生成椭圆
            {
                // Only the distances of points 1 and 2 from the center are compared below to
                // decide which one lies on the major axis.
                IPoint pCenter = new PointClass(); //中心点
                pCenter.PutCoords(pTrackPoints[0].lng, pTrackPoints[0].lat);
                //短轴和长轴顶点
                IPoint pK = new PointClass(); IPoint pD = new PointClass();
                pK.PutCoords(pTrackPoints[1].lng, pTrackPoints[1].lat);
                pD.PutCoords(pTrackPoints[2].lng, pTrackPoints[2].lat);
                double dis1 = MathUtil.GetDistance(pCenter, pK);
                double dis2 = MathUtil.GetDistance(pCenter, pD);
                // k is the ratio of the second distance to the first. For example, dis1 = 2 and
                // dis2 = 4 give k = 2.
                double k = dis2 / dis1;
                IPoint pstart = new PointClass();
                IPoint pend = new PointClass();
                double adRot = 0;//旋转角度
                // When k > 1, point 2 is the farther one. Point 1's offset is taken as pstart, and
                // pend is produced from it by MathUtil.Rotate with +90 degrees and k.
                if (k > 1)
                {//短轴长
                    //设置偏转角和斜率
                    pstart.PutCoords(pTrackPoints[1].lng - pTrackPoints[0].lng, pTrackPoints[1].lat - pTrackPoints[0].lat);
                    // k is then inverted so it stays at or below 1 as the minor-to-major ratio.
                    // The example becomes 0.5, with a semi-major axis of 4.
                    pend = MathUtil.Rotate(pstart, null, 90 * Math.PI / 180, k);
                    //调整方向
                    k = 1 / k;
                }
                else
                {//先计算角度，再调整半轴长;
                    // Otherwise point 1 is on the major axis and its offset is pend. pstart is
                    // rotated by -90 degrees, and adRot gains π/2 to shift the start angle.
                    pend.PutCoords(pTrackPoints[1].lng - pTrackPoints[0].lng, pTrackPoints[1].lat - pTrackPoints[0].lat);
                    pstart = MathUtil.Rotate(pend, null, -90 * Math.PI / 180, k);
                    adRot += 90 * Math.PI / 180;
                }
                if (pstart.Y > 0)
                {
                    pstart.Y = 0 - pstart.Y;
                    pstart.X = 0 - pstart.X;
                }
                IEllipticArc pEllipseArc = new EllipticArcClass();
                // The semi-major axis is the larger of the two distances, which pairs with k ≤ 1
                // as the ratio.
                double adAMax = (dis1 > dis2) ? dis1 : dis2;// 长半轴
                // The direction of pend from the origin, taken by MathUtil.GetAngle, becomes the
                // ellipse's rotation.
                double adRotTemp = MathUtil.GetAngle(pend, null);
                double dBeginBulge = pTrackPoints[0].dCadBulge * Math.PI / 180;
                double dEndBulge = pTrackPoints[1].dCadBulge * Math.PI / 180;
                // As in CreateCircle, the sweep is end minus start. The start is then shifted by
                // the rotation term and adRot before it is passed on.
                double adSwt = dEndBulge - dBeginBulge;//扫描角度
                double adOrg = dBeginBulge - (Math.PI / 2 - adRotTemp) + adRot;//起始角度
                // The arguments are, in order: standard-angle flag, center, from angle, central
                // angle, rotation, semi-major axis and minor/major ratio.
                pEllipseArc.PutCoordsByAngle(false, pCenter, adOrg, adSwt, adRotTemp, adAMax, k);

                return SetTrackToGeometry(pEllipseArc);
            }
            // Any point count other than 2 or 3 gives null.
            return null;
        }
        //创建贝塞尔曲线
        private static IGeometry CreateBezierCurve(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // Fewer than four points gives null, and CreateLine(ref track) then falls back to a
            // straight polyline.
            if (pTrackPoints == null || pTrackPoints.Length < 4) return null;

            // Exactly four points are used directly as the start point, the two control points and
            // the end point of one cubic Bezier segment.
            if (pTrackPoints.Length == 4)
            {
                IBezierCurveGEN pBezier = new BezierCurveClass();
                IPoint[] pPoints = MathUtil.ConvToIpoint(pTrackPoints, false);
                if (pPoints == null) return null;
                ((IBezierCurveGEN)pBezier).PutCoords(ref pPoints);
                object missing = System.Type.Missing;
                IBezierCurve pBezierCurve = ((IBezierCurveGEN)pBezier) as IBezierCurve;
                // The curve is wrapped in a polyline so it can be stored as a line feature like
                // every other shape.
                ISegmentCollection pSegCollection = new PolylineClass();
                pSegCollection.AddSegment((ISegment)pBezierCurve, ref missing, ref missing);
                IPolyline pPolyline = pSegCollection as IPolyline;
                return pPolyline;
            }
            else //这部分是CAD里面的绘制法制多点贝塞尔曲线
            {
                // More than four points are treated as control points. The NURBS helper samples
                // them, and the result is a dense polyline of straight pieces rather than a curve
                // segment.
                NurbsCLI.NurbPoint[] ctrlPoints = MathUtil.ConvToNurbsPoint(pTrackPoints);
                NurbsCLI.CadMath math = MathUtil.GetCadInstance();
                NurbsCLI.NurbPoint[] sampPoints = math.GetSplineSamplePoints(ctrlPoints);
                IPoint[] pPoints = MathUtil.ConvToIPoint(sampPoints);

                IPolyline pPolyline = new PolylineClass();
                var pPtColl = pPolyline as IPointCollection;
                var pPoint = new PointClass();
                object missing = Type.Missing;
                for (int i = 0; i < pPoints.Length; i++)
                {
                    pPtColl.AddPoint(pPoints[i], ref missing, ref missing);
                }

                return pPolyline;
            }
        }
        /// <summary>
        /// 依据输入点构造折线段
        /// </summary>
        public static IGeometry CreateLine(ref tagOApiMapTrack pTrack)
        {
            // Bezier tracks try the curve first. A null result, for fewer than four points, falls
            // through to a straight polyline through the same points.
            if (pTrack.mtd.iShowType == (int)tagEditorShapType.eeditBezier)
            {
                var pBline = CreateBezierCurve(pTrack.pMtp);
                if (pBline != null) return pBline;
            }

            // Every point goes into one path, so bulges and 65536 markers are ignored here.
            IPolyline pPolyline = new PolylineClass();
            IPointCollection pPtColl = pPolyline as IPointCollection;
            IPoint pPoint = new PointClass();
            object missing = Type.Missing;
            for (int i = 0; i < pTrack.pMtp.Length; i++)
            {
                pPoint.PutCoords(pTrack.pMtp[i].lng, pTrack.pMtp[i].lat);
                pPtColl.AddPoint(pPoint, ref missing, ref missing);
            }
            return pPolyline;
        }
        public static IGeometry CreateMultiPoints(tagOApiMapTrackPoint[] pTrackPoints)
        {
            // Each track point becomes one vertex of a multipoint, and runs, bulges and show type
            // are not used.
            IPointCollection4 pPtColl = new Multipoint();
            IPoint[] pPoints = MathUtil.ConvToIpoint(pTrackPoints, false);
            object missing = Type.Missing;
            for (int i = 0; i < pTrackPoints.Length; i++)
                pPtColl.AddPoint(pPoints[i], ref missing, ref missing);
            return pPtColl as IGeometry;
        }

        /// <summary>
        /// 添加轨迹到特定图层
        /// </summary>
        public static bool AddTracksToLayer(tagOApiMapTrack[] pTracks, bool bDem = false)
        {
            // The edit control is kept across iterations and replaced only when the layer changes,
            // so consecutive tracks in one layer share one edit session.
            FieldEditControl pFieldCtrl = null;
            IFeature pFeature = null;
            ILayer pLayer = null;
            ILayer pLayerOld;
            IFeatureLayer pFeatureLayer = null;
            IFeatureClass pFeatureClass = null;
            List<tagOApiMapTrack> pListNoExistGroup = new List<tagOApiMapTrack>();
            bool bExist;
            // First pass: tracks whose idObj already maps to a layer are stored at once. The rest
            // are collected for the second pass, which creates layers.
            for (int i = 0; i < pTracks.Length; i++)
            {
                try
                {
                    pFeature = null;
                    pLayerOld = pLayer;
                    // DealByOmapId reports whether the id is known and fills pLayer through the
                    // ref argument.
                    bExist = IdManager.GetIdManagerInstance(false).DealByOmapId(pTracks[i].idObj, ref pLayer);
                    if (bExist)
                    {
                        StatusBarUtil.StepProgressor();
                        pFeatureLayer = pLayer as IFeatureLayer;
                        pFeatureClass = pFeatureLayer.FeatureClass;
                        // A resolved layer that is not a polyline layer is skipped. That track is
                        // neither stored nor queued for the second pass.
                        if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline) continue;
                        //颜色入库//fix:#1042433 分层设色更新
                        OmapUniqueRender.AddCurrentClrs(pLayer, (int)pTracks[i].mtd.dwLineClr);
                        // pLayerOld holds the layer of the previous iteration, so a new control is
                        // created only on a change of layer.
                        if (pLayer != pLayerOld)
                        {
                            if(pLayerOld != null && pFieldCtrl != null )
                            {
                                pFieldCtrl.Dispose();
                                pFieldCtrl = null;
                            }
                            pFieldCtrl = new FieldEditControl(pFeatureLayer, true);
                        }
                        // The show type picks the builder. Arc tracks go to CreateEllipse, which
                        // makes a circle from two points or an ellipse from three. Circle and
                        // Bezier tracks have their own builders, and everything else becomes a
                        // bulge-aware polyline, closed when bClose is nonzero.
                        pFeature = pFeatureClass.CreateFeature();
                        if (pTracks[i].mtd.iShowType == (int)tagEditorShapType.eeditArc)
                            pFeature.Shape = TrackUtil.CreateEllipse(pTracks[i].pMtp);
                        else if (pTracks[i].mtd.iShowType == (int)tagEditorShapType.eeditCircle)
                            pFeature.Shape = TrackUtil.CreateCircle(pTracks[i].pMtp);
                        else if (pTracks[i].mtd.iShowType == (int)tagEditorShapType.eeditBezier)
                            pFeature.Shape = TrackUtil.CreateBezierCurve(pTracks[i].pMtp);
                        else
                            pFeature.Shape = TrackUtil.SetTrackToGeometry(pTracks[i].pMtp,pTracks[i].mtd.bClose != 0);
                        // The new OID and layer id are written back into the caller's array
                        // element, so the caller can see where each track went.
                        pTracks[i].idGis = pFeature.OID;
                        pTracks[i].idLayer = LayerUtil.GetLayerId(pLayer);
                        // Fields are filled before Store, so the feature is written once with both
                        // shape and attributes.
                        FieldUtil.UpdateFeatureField(pFeature, pTracks[i]);
                        pFeature.Store();

                    }
                    else
                        pListNoExistGroup.Add(pTracks[i]);
                }
                catch (System.Exception err)
                {
                    // Any failure disposes the control, deletes whatever pFeature refers to, logs
                    // the error and returns false. The remaining tracks, including the whole
                    // second pass, are not processed.
                    if (pFieldCtrl != null)
                    {
                        pFieldCtrl.Dispose();
                        pFieldCtrl = null;
                    }
                    if (pFeature != null)
                    {
                        pFeature.Delete();
                    }
                    string msg = "AddTracksToLayer Err:" + (err.ToString());
                    MapUtil.LogMessage(msg, (int)EsriTracesError.TraceError);
                    return false;
                }
            }
            // The first pass's control is released before layers are created, so at most one edit
            // control is alive at a time.
            if(pFieldCtrl != null)
            {
                pFieldCtrl.Dispose();
                pFieldCtrl = null;
            }
            // When every track had a layer, the method returns here, and the view refresh at the
            // end runs only when the second pass ran.
            if (pListNoExistGroup.Count == 0) return true;
            //没有图层的线对象
            bool bNewGroup = false;
            // bNewGroup comes back through ref and tells whether the polyline group layer was just
            // created.
            IGroupLayer pGroupLayer1 = GroupUtil.GetGroupLayer((int)tagEditorFeaType.eedit_polyline, ref bNewGroup, bDem);
            // pLayer is reset so the first track of this pass always counts as a layer change and
            // gets its own edit control.
            pLayer = null;
            string folderNameNew = null;
            for (int i = 0; i < pListNoExistGroup.Count; i++)
            {
                folderNameNew = null;
                try
                {
                    pFeature = null;
                    //解决线结构关糸
                    pLayerOld = pLayer;
                    // The folder name is derived from the track's parent id, and tracks in an
                    // invalid folder are skipped without being stored.
                    folderNameNew = GroupUtil.GetGroupName(pListNoExistGroup[i].idParent);
                    //无效配置过滤：判断最高文件夹名称是否合法,不合法则跳过
                    if (FeatureUtil.FindInvalidFolderName(folderNameNew))
                    {
                        continue;
                    }
                    // The layer is found or created under the group, in the folder, for this
                    // idObj.
                    pLayer = LayerUtil.CreateLayer((int)tagEditorFeaType.eedit_polyline, pGroupLayer1, bNewGroup, folderNameNew, pListNoExistGroup[i].idObj, bDem);
                    // Only the first CreateLayer call is told the group is new; later calls get
                    // false.
                    bNewGroup = false;//fix:#1042431
                    // A null layer means no layer exists for this folder. The name is recorded as
                    // invalid only when FeatureUtil's validity flag is down.
                    if(pLayer == null)
                    {
                        //文件夹无效被过滤掉后没有对应图层，记录无效文件夹名
                        if (!FeatureUtil.m_bFolderNameValid)
                            FeatureUtil.UpdateMapInvalidFolderName(folderNameNew);
                        continue;
                    }
                    //颜色入库
                    OmapUniqueRender.AddCurrentClrs(pLayer, (int)pListNoExistGroup[i].mtd.dwLineClr);
                    pFeatureLayer = pLayer as IFeatureLayer;
                    // A fresh edit control is created for each new layer, because closing field
                    // editing resets the line-direction logic.
                    if (pLayerOld != pLayer)
                    {
                        if (pFieldCtrl != null)
                        {
                            pFieldCtrl.Dispose();
                            pFieldCtrl = null;
                        }
                        //fix:#1042219 V4.5.1 OMAP管理器结合版：C2M文件导入Export为控制线路分层方式输出时，设置不合理
                        //原因：多数据源编辑重复开关，导致需要控制线段方向逻辑被清空
                        //问题关键：Field编辑关闭会重置导线段方向逻辑，此处创建新的field编辑状态
                        pFieldCtrl = new FieldEditControl(pFeatureLayer, true);

                    }
                    // Progress steps only for tracks that reached a layer. Tracks skipped for
                    // their folder, or for having no layer, do not step it.
                    StatusBarUtil.StepProgressor();
                    pFeatureClass = pFeatureLayer.FeatureClass;
                    pFeature = pFeatureClass.CreateFeature();
                    // The same show-type choice as in the first pass.
                    if (pListNoExistGroup[i].mtd.iShowType == (int)tagEditorShapType.eeditArc)
                        pFeature.Shape = TrackUtil.CreateEllipse(pListNoExistGroup[i].pMtp);
                    else if (pListNoExistGroup[i].mtd.iShowType == (int)tagEditorShapType.eeditCircle)
                        pFeature.Shape = TrackUtil.CreateCircle(pListNoExistGroup[i].pMtp);
                    else if (pListNoExistGroup[i].mtd.iShowType == (int)tagEditorShapType.eeditBezier)
                        pFeature.Shape = TrackUtil.CreateBezierCurve(pListNoExistGroup[i].pMtp);
                    else
                    //线段包含圆弧和椭圆,方法创建封闭环
                    pFeature.Shape = TrackUtil.SetTrackToGeometry(pListNoExistGroup[i].pMtp, pListNoExistGroup[i].mtd.bClose != 0);
                    pListNoExistGroup[i].idGis = pFeature.OID;
                    pListNoExistGroup[i].idLayer = LayerUtil.GetLayerId(pLayer);
                    FieldUtil.UpdateFeatureField(pFeature, pListNoExistGroup[i]);
                    pFeature.Store();

                }
                catch (System.Exception err)
                {
                    // On failure the control is released and pFeature deleted. A down validity
                    // flag makes the error count as a filtered folder, so the loop goes on;
                    // otherwise it logs and returns false.
                    pLayer = null;
                    if (pFieldCtrl != null)
                    {
                        pFieldCtrl.Dispose();
                        pFieldCtrl = null;
                    }
                    if (pFeature != null)
                    {
                        pFeature.Delete();
                    }
                    //获取过滤文件名
                    if (!FeatureUtil.m_bFolderNameValid)
                        FeatureUtil.UpdateMapInvalidFolderName(folderNameNew);
                    else
                    {
                        string msg = "AddTracksToLayer(new) Err:" + (err.ToString());
                        MapUtil.LogMessage(msg, (int)EsriTracesError.TraceError);
                        return false;
                    }
                }
            }
            if (pFieldCtrl != null)
            {
                pFieldCtrl.Dispose();
                pFieldCtrl = null;
            }
            // Refreshes the map once, after all new layers and features are written.
            MapUtil.RefreshView();
            return true;

        }
        //获取当前的Line
        public static void setLineToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints,bool bNewSegment)
        {
            // Appends only the end point unless the list is empty or bNewSegment is set. Lines
            // (0,0)-(1,0) and (1,0)-(2,0) give (0,0),(1,0),(2,0) with no duplicate.
            ILine line = geometry as ILine;
            IPoint iEnd = line.ToPoint;
            if(listPoints.Count == 0 || bNewSegment)
                listPoints.Add(new tagOApiMapTrackPoint(line.FromPoint.X,line.FromPoint.Y,0));
            listPoints.Add(new tagOApiMapTrackPoint(iEnd.X, iEnd.Y, 0));
        }
        //GIS转GG坐标,单段线
        private static void setLineToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            // A lone line becomes a two-point track with show type 5, the same show type that the
            // merged polyline form uses.
            ILine line = geometry as ILine;
            IPoint iStart = line.FromPoint;
            IPoint iEnd = line.ToPoint;
            pTrack.mtd.iShowType = 5;
            pTrack.pMtp = new tagOApiMapTrackPoint[2];
            pTrack.pMtp[0] = new tagOApiMapTrackPoint(iStart.X,iStart.Y,0);
            pTrack.pMtp[1] = new tagOApiMapTrackPoint(iEnd.X, iEnd.Y, 0);
            pTrack.nMtp = 2;
        }
        //gis转GG,单段线
        public static void setBezierCurveToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint>listPoints)
        {
            // Samples the curve at 1/30 steps of its length. An empty list gets 31 points from t =
            // 0, otherwise 30 points that skip the start, since it equals the previous segment's
            // end.
            IBezierCurve pBezierCurve = geometry as IBezierCurve;
            int i = 1;
            if (listPoints.Count == 0) i = 0;
            while(i<31)
            {
                IPoint pPoint = new PointClass();
                // Because asRatio is true, the fraction is a share of the curve's length, so the
                // samples are evenly spaced along the curve.
                pBezierCurve.QueryPoint(esriSegmentExtension.esriNoExtension, (double)1 * i / 30, true, pPoint);
                listPoints.Add(new tagOApiMapTrackPoint(pPoint.X,pPoint.Y, 0));
                i++;
            }

        }
        //gis转GG,单段线
        private static void setBezierCurveToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            // Copies the curve's four control points, indices 0 to 3, into the track with show
            // type 10.
            IBezierCurve pBezierCurve = geometry as IBezierCurve;
            pTrack.nMtp = 4;
            pTrack.pMtp = new tagOApiMapTrackPoint[4];
            pTrack.mtd.iShowType = 10;
            for (int i = 0; i < 4; i++)
            {
                IPoint pPoint = new PointClass();
                pBezierCurve.QueryCoord(i, pPoint);
                pTrack.pMtp[i] = new tagOApiMapTrackPoint(pPoint.X, pPoint.Y, 0);

            }
        }
        //gis转GG,按约3度间隔采样
        public static void setArcToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints)
        {
            // Angles are converted to degrees. A closed arc gets 360 added to ToAngle, which makes
            // the span a full turn.
            ICircularArc pCircularArc = geometry as ICircularArc;
            double iAngleTo = pCircularArc.ToAngle / Math.PI * 180;
            double iAngleFrom = pCircularArc.FromAngle / Math.PI * 180;
            if (pCircularArc.IsClosed) iAngleTo += 360;
            else
            {
                // A clockwise open arc has its angles swapped, and negative angles are moved into
                // 0..360 before the span is measured.
                if (!pCircularArc.IsCounterClockwise)
                {
                    double dTemp = iAngleFrom;
                    iAngleFrom = iAngleTo;
                    iAngleTo = dTemp;
                }
                if (iAngleFrom < 0) iAngleFrom += 360;
                if (iAngleTo < 0) iAngleTo += 360;
            }
            // The cast applies before the division, so a span of 90 gives (int)89.5 = 89, then 89
            // / 3 = 29, plus 1 = 30 steps of about 3 degrees. A full circle gives 120 steps, and
            // the step count is never below 1.
            int i = (int)(Math.Abs(iAngleTo - iAngleFrom) - 0.5) / 3 + 1;
            // Starting at 1 skips the arc's first point when the list already ends there, which
            // matches the Bezier sampler.
            int j = 1;
            if (listPoints.Count == 0) j = 0;
            while (j < i+1)
            {
                IPoint pPoint = new PointClass();
                // Each fraction j / i runs from 0 or 1/i up to 1 along the arc's length, so the
                // arc's end point is always added.
                pCircularArc.QueryPoint(esriSegmentExtension.esriNoExtension, (double)1 * j / i, true, pPoint);
                listPoints.Add(new tagOApiMapTrackPoint(pPoint.X, pPoint.Y, 0));
                j++;
            }

        }
        //gis转GG
        //fix:#1009277
        //转化弧段
        private static void SetArcToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            // Sets show type 7 and writes the points in the layout that CreateCircle reads.
            ICircularArc pCircularArc = geometry as ICircularArc;
            pTrack.mtd.iShowType = 7;
            // A closed arc is stored as center and start point. With dCadBulge left at zero on
            // both, CreateCircle rebuilds a full circle from them.
            if (pCircularArc.IsClosed)
            {
                pTrack.nMtp = 2;
                pTrack.pMtp = new tagOApiMapTrackPoint[2];
                pTrack.pMtp[0] = new tagOApiMapTrackPoint(pCircularArc.CenterPoint.X, pCircularArc.CenterPoint.Y, 0);
                pTrack.pMtp[1] = new tagOApiMapTrackPoint(pCircularArc.FromPoint.X, pCircularArc.FromPoint.Y, 0);
            }
            else
            {
                // An open arc is stored as start, midpoint by length, and end. CreateCircle's
                // three-point path recovers the center from these and takes the direction from
                // their turn.
                pTrack.nMtp = 3;
                pTrack.pMtp = new tagOApiMapTrackPoint[3];
                IPoint pMid = new PointClass();
                pCircularArc.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pMid);
              
               
                pTrack.pMtp[0] = new tagOApiMapTrackPoint(pCircularArc.FromPoint.X, pCircularArc.FromPoint.Y, 0);
                pTrack.pMtp[1] = new tagOApiMapTrackPoint(pMid.X, pMid.Y, 0);
                pTrack.pMtp[2] = new tagOApiMapTrackPoint(pCircularArc.ToPoint.X, pCircularArc.ToPoint.Y, 0);
                
            }
        }
        //gis转GG,按约3度间隔采样
        public static void SetEllipseToOmap(IGeometry geometry, ref List<tagOApiMapTrackPoint> listPoints)
        {
            // This works like setArcToOmap, but reads the elliptic arc's angles with the false
            // flag.
            IEllipticArc pEllipticArc = geometry as IEllipticArc;
            double dis = pEllipticArc.Length;
            double iAngleTo = pEllipticArc.get_ToAngle(false) / Math.PI * 180;
            double iAngleFrom = pEllipticArc.get_FromAngle(false) / Math.PI * 180;
            if (pEllipticArc.IsClosed) iAngleTo += 360;
            else
            {
                if (!pEllipticArc.IsCounterClockwise)
                {
                    double dTemp = iAngleFrom;
                    iAngleFrom = iAngleTo;
                    iAngleTo = dTemp;
                }
                if (iAngleFrom < 0) iAngleFrom += 360;
                if (iAngleTo < 0) iAngleTo += 360;
            }
            // Here the cast applies after the division, which gives the same count for positive
            // spans. For a 90-degree span that is (int)(89.5 / 3) + 1 = 30.
            int i = (int)((Math.Abs(iAngleTo - iAngleFrom) - 0.5) / 3) + 1;
            int j = 1;
            if (listPoints.Count == 0) j = 0;
            while (j < i + 1)
            {
                IPoint pPoint = new PointClass();
                // Points are spaced by share of length, not by angle, so on a flat ellipse they
                // are evenly spaced along the curve.
                pEllipticArc.QueryPoint(esriSegmentExtension.esriNoExtension, (double)1 * j / i, true, pPoint);
                listPoints.Add(new tagOApiMapTrackPoint(pPoint.X, pPoint.Y, 0));
                j++;
            }

        }
        //gis转GG//fix:#1009277
        private static void SetEllipseToOmap(IGeometry geometry, ref tagOApiMapTrack pTrack)
        {
            // Builds the three-point ellipse form that CreateEllipse reads: center, major-axis
            // point, and a point whose distance gives the minor axis.
            IEllipticArc pEllipticArc = geometry as IEllipticArc;
            pTrack.mtd.iShowType = 9;
            double dis = pEllipticArc.Length;
            // These angles use the true flag and become the start and end degrees stored on points
            // 0 and 1.
            double iAngleTo = pEllipticArc.get_ToAngle(true) / Math.PI * 180;
            double iAngleFrom = pEllipticArc.get_FromAngle(true) / Math.PI * 180;

            IPoint pFromPt = pEllipticArc.FromPoint;
            IPoint pToPt = pEllipticArc.ToPoint;
            
            if (pEllipticArc.IsClosed) iAngleTo += 360;
            else
            {
                    if (!pEllipticArc.IsCounterClockwise && !pEllipticArc.IsCounterClockwise)
                    {
                        double dTemp = iAngleFrom;
                        iAngleFrom = iAngleTo;
                        iAngleTo = dTemp;
                    }
                if (iAngleFrom < 0) iAngleFrom += 360;
                if (iAngleTo < 0) iAngleTo += 360;
            }
            pTrack.nMtp = 3;
            pTrack.pMtp = new tagOApiMapTrackPoint[pTrack.nMtp];
            pTrack.mtd.iShowType = 9;
            IPoint pIp = new PointClass();
            double x1 = 0, y1 = 0, dRdade = 0, a = 0, b = 0; //x1,y2方向参数 dRdade 角度
            // The outputs are, in order: center, from angle (x1), central angle (y1), rotation
            // (dRdade), semi-major axis (a) and minor/major ratio (b).
            pEllipticArc.QueryCoordsByAngle(false, pIp, ref x1, ref y1, ref dRdade, ref a, ref b);
            pTrack.pMtp[0] = new tagOApiMapTrackPoint(pIp.X, pIp.Y, 0);//中心点
            IPoint p1 = new PointClass(); //中心点-->长轴顶点
            // The major-axis point lies at the center plus a times the unit vector of the
            // rotation.
            p1.X = a * Math.Cos(dRdade) + pIp.X;
            p1.Y = a * Math.Sin(dRdade) + pIp.Y;
            IPoint p2 = new PointClass();//中心点-->短轴顶点
            // p2 is the minor-axis vertex, a·b from the center at rotation r - 90°. CreateEllipse
            // uses only its distance a·b, so with a = 4 and b = 0.5 it gets 2 and a ratio of 0.5.
            p2.X = pIp.X + a * b * Math.Sin(dRdade);
            p2.Y = pIp.Y - a * b * Math.Cos(dRdade);
            pTrack.pMtp[1] = new tagOApiMapTrackPoint(p1.X, p1.Y, 0);
            pTrack.pMtp[2] = new tagOApiMapTrackPoint(p2.X, p2.Y, 0);
            if(!pEllipticArc.IsClosed)
            {
                // For an open ellipse, the from and to degrees are stored on points 0 and 1, which
                // is where CreateEllipse reads its start and end angles.
                pTrack.pMtp[0].dCadBulge = iAngleFrom;
                pTrack.pMtp[1].dCadBulge = iAngleTo;
            }
            else
                pTrack.pMtp[1].dCadBulge = 360;//闭合椭圆的参数：长轴顶点处隆起量，360度
        }
        //gis转GG
        private static bool SetSegmentToTrack(ISegment pSeg, ref tagOApiMapTrack pTrack)
        {
            // pType becomes 1 only for the four supported segment types. Any other type leaves
            // pTrack unchanged and returns false.
            int pType = 0;
            //至少有两个点
            esriGeometryType pGeoType = pSeg.GeometryType;
            switch (pGeoType)
            {
                case esriGeometryType.esriGeometryLine://直线
                    pType = 1;
                    TrackUtil.setLineToOmap(pSeg, ref pTrack);
                    break;
                case esriGeometryType.esriGeometryBezier3Curve:
                    pType = 1;
                    TrackUtil.setBezierCurveToOmap(pSeg, ref pTrack);
                    break;
                case esriGeometryType.esriGeometryCircularArc:
                    pType = 1;
                    TrackUtil.SetArcToOmap(pSeg, ref pTrack);
                    break;
                case esriGeometryType.esriGeometryEllipticArc:
                    pType = 1;
                    TrackUtil.SetEllipseToOmap(pSeg, ref pTrack);
                    break;
            }
            if (pType == 1)
                return true;
            return false;
        }
        //圆弧存储为折线段,pTrack.nMtp >= 2
        private static void setArcsToOmap(ISegmentCollection pSegColl, ref tagOApiMapTrack pTrack)
        {
            // n arcs give n + 1 points. Each arc's start point carries that arc's bulge, and the
            // final end point keeps a zero bulge, which is the form SetTrackToGeometry turns back
            // into arcs.
            pTrack.nMtp = pSegColl.SegmentCount + 1;
            pTrack.pMtp = new tagOApiMapTrackPoint[pTrack.nMtp];
            pTrack.mtd.iShowType = 5;
            //类型已经确认数量超过3，折线类型，所有的都以接近方式保存
            for (int j = 0; j < pSegColl.SegmentCount; j++)
            {
                ISegment pSeg = pSegColl.get_Segment(j);
                // The caller has already checked that every segment in this path is a circular
                // arc, so this cast does not produce null.
                ICircularArc pCircularArc = pSeg as ICircularArc;
                IPoint iStart = pCircularArc.FromPoint;
                pTrack.pMtp[j] = new tagOApiMapTrackPoint(iStart.X, iStart.Y, 0);
                pTrack.pMtp[j].dCadBulge = MathUtil.GetBulge(pCircularArc.FromAngle, pCircularArc.ToAngle, pCircularArc.IsCounterClockwise);
                // j == nMtp - 2 is the last arc, the only one whose end point is added.
                if (j == pTrack.nMtp - 2)
                {
                    IPoint iEnd = pCircularArc.ToPoint;
                    pTrack.pMtp[j + 1] = new tagOApiMapTrackPoint(iEnd.X, iEnd.Y, 0);
                }
            }
        }
        


        //将对象转化至track
        public static tagOApiObjTree GetOmapTrack(IFeature pFeature, int idLayer)
        {
            // The converted track is attached to a new tree node of the polyline object type. The
            // fields and the symbol are set before the geometry is converted.
            IGeometry pGeometry = pFeature.ShapeCopy;

            tagOApiMapTrack pTrack = new tagOApiMapTrack();
            pTrack.idLayer = idLayer;
            pTrack.bRealLl = GlobalValue.bRealLl;
            FieldUtil.SetOmapFeatureField(pFeature,ref pTrack);
            tagOApiObjTree pTree = new tagOApiObjTree();
            pTree.iObjType = (int)tagEditorFeaType.eedit_polyline;
            //符号化
            SymbolUtil.SetOmapTrackSymbol(pFeature, idLayer, ref pTrack);

                    // Multipoints, lines, arcs and ellipses map directly. Polylines are either
                    // reduced to one compact segment form or flattened, and the remaining types
                    // add no points.
                    esriGeometryType pGeoType = pGeometry.GeometryType;
                    switch (pGeoType)
                    {
                        // A multipoint becomes a track of separate points with show type 6, and
                        // its vertices are copied in order.
                        case esriGeometryType.esriGeometryMultipoint:
                            IPointCollection pGeometryCol = pGeometry as IPointCollection;
                            pTrack.nMtp = pGeometryCol.PointCount;
                            pTrack.mtd.iShowType = 6;//离散点
                            pTrack.pMtp = new tagOApiMapTrackPoint[pTrack.nMtp];
                            for (int j = 0; j < pTrack.nMtp; j++)
                            {
                                IPoint pPoint = pGeometryCol.get_Point(j);
                                pTrack.pMtp[j] = new tagOApiMapTrackPoint(pPoint.X, pPoint.Y, 0);
                            }
                            break;
                        case esriGeometryType.esriGeometryLine://直线
                            TrackUtil.setLineToOmap(pGeometry, ref pTrack);
                            break;
                        case esriGeometryType.esriGeometryPolyline://多段线
                            IGeometryCollection pSegColl = pGeometry as IGeometryCollection;
                            // A polyline with no paths, or a single path with no segments, gives
                            // null.
                            if(pSegColl.GeometryCount == 0) return null;
                            if(pSegColl.GeometryCount == 1)
                            {
                                var pGeo = pSegColl.get_Geometry(0);
                                ISegmentCollection pSeg = pGeo as ISegmentCollection;
                                if(pSeg.SegmentCount == 0) return null;
                                // A single path with one segment keeps that segment's compact
                                // form. An unsupported segment type makes SetSegmentToTrack return
                                // false, and the code falls through to the flattening below.
                                if (pSeg.SegmentCount == 1)
                                {
                                    var pSegm0 = pSeg.get_Segment(0);
                                    if (SetSegmentToTrack(pSegm0, ref pTrack))
                                    {
                                        pTree.pTrack = pTrack;
                                        return pTrack.nMtp > 0 ? pTree : null;
                                    }
                                }
                            }
                            //获多段线集合对象的修改思路：对于折线段，只允许存储线段，圆弧和椭圆段只存储于圆弧中,fix:#1004709
                            //多折线的点坐标合并处理
                            List<tagOApiMapTrackPoint> listPoints = new List<tagOApiMapTrackPoint>();
                            // nStart is the index in listPoints of the first point appended by the
                            // current segment.
                            int nStart = 0;
                            for (int j = 0; j < pSegColl.GeometryCount; j++)
                            {
                                IGeometry pGeo = pSegColl.get_Geometry(j);
                                ISegmentCollection pSeg = pGeo as ISegmentCollection;
                                // A path counts as all arcs only if every segment is a circular
                                // arc. A lone such path is stored with bulges instead of samples.
                                bool isArcs = true;
                                for (int k = 0; k < pSeg.SegmentCount; k++)
                                {
                                    ISegment pSegTemp = pSeg.get_Segment(k);
                                    if (pSegTemp.GeometryType != esriGeometryType.esriGeometryCircularArc)
                                    {
                                        isArcs = false; break;
                                    }
                                }
                                // A polyline whose only path is all arcs returns here with that
                                // path's bulge form.
                                if (isArcs && pSegColl.GeometryCount == 1)
                                {
                                    setArcsToOmap(pSeg, ref pTrack);
                                    pTree.pTrack = pTrack;
                                    return pTrack.nMtp > 0 ? pTree : null;
                                }
                                for (int k = 0; k < pSeg.SegmentCount; k++)
                                {
                                    ISegment pSegm = pSeg.get_Segment(k);
                                    if (k == 0 && j != 0 && pSegm.GeometryType != esriGeometryType.esriGeometryLine)
                                        listPoints.Add(new tagOApiMapTrackPoint(pSegm.FromPoint.X, pSegm.FromPoint.Y, 0));
                                    switch (pSegm.GeometryType)
                                    {
                                        case esriGeometryType.esriGeometryLine://直线
                                            
                                            // bNewSegment is true for the first segment of every
                                            // path after the first, so the start of a path is kept
                                            // even when it meets the previous path's end.
                                            TrackUtil.setLineToOmap(pSegm, ref listPoints, j > 0 && k  == 0);
                                            break;
                                        case esriGeometryType.esriGeometryBezier3Curve:
                                            TrackUtil.setBezierCurveToOmap(pSegm, ref listPoints);
                                            break;
                                        case esriGeometryType.esriGeometryCircularArc:
                                            TrackUtil.setArcToOmap(pSegm, ref listPoints);
                                            break;
                                        case esriGeometryType.esriGeometryEllipticArc:
                                            TrackUtil.SetEllipseToOmap(pSegm, ref listPoints);
                                            break;
                                    }
                                    // The first point appended by the first segment of each later
                                    // path gets the null height. That marks the break between
                                    // paths in the flat point list.
                                    if (k == 0 && j != 0)//Pcsde多段线的图层弧段左右不分,添加无效点间隔,fix:#1037665
                                    {
                                        listPoints.ElementAt(nStart).iAltitude = GlobalValue.NullHeightPcsde;
                                    }
                                    // nStart moves past this segment's points, so the next
                                    // segment's first point can be found.
                                    nStart = listPoints.Count;//每一段线都添加点判断无效点标记
                                }
                            }
                            // Fewer than two points in total gives null.
                            if (listPoints.Count < 2) return null;
                            pTrack.nMtp = listPoints.Count;
                            pTrack.mtd.iShowType = 5;//折线段，不闭合,IsClosed不可用
                            pTrack.pMtp = listPoints.ToArray();
                            pTree.pTrack = pTrack;
                            return pTree;
                        // Bare arc and ellipse geometries use the same compact forms as a lone
                        // polyline segment.
                        case esriGeometryType.esriGeometryCircularArc://弧[圆弧]
                            TrackUtil.SetArcToOmap(pGeometry, ref pTrack);
                            break;
                        case esriGeometryType.esriGeometryEllipticArc://椭圆弧
                            TrackUtil.SetEllipseToOmap(pGeometry, ref pTrack);
                            break;
                        // Polygons, envelopes and bare Bezier curves assign no points. Their
                        // result depends only on the nMtp check below.
                        case esriGeometryType.esriGeometryPolygon:
                            break;
                        case esriGeometryType.esriGeometryEnvelope:
                            break;
                        case esriGeometryType.esriGeometryBezier3Curve://BezierCurve贝塞尔曲线
                            break;
                    }

                    // Non-polyline results are returned only when at least one point was set.
                    pTree.pTrack = pTrack;
                    //不是折线段，其他类型可以闭合，防止非线段类型
                    return pTrack.nMtp > 0 ? pTree : null;
                }

            }
}
