/*
 * Converts shapes in both directions between the OMap map API and ArcGIS polygon features.
 * AddShapesToLayer writes OMap area shapes into polygon feature layers and picks a builder from
 * the point count, the angles and the ring markers. Two points become a rectangle, a circle or an
 * ellipse. Other points become one ring, or several outer rings with holes when some point's
 * iAltitude is 65536. GetOmapShape goes the other way: it flattens a polygon's exterior rings and
 * then their interior rings into one point array, puts the 65536 marker on the first point of
 * every ring after the first, and counts the exterior rings in iOuterRgnIdx. The builders reverse
 * a ring when MathUtil.GetClockDirection reports a negative value, and they reverse holes when it
 * reports a positive one.
 */
using OmapCLI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;
using System.Linq;
using System;
using NurbsCLI;

namespace VelveNix.Utils
{
    class ShapeUtil
    {
        //根据左上角、右下角坐标，创建矩形
        public static IGeometry CreateRectangle(tagOApiMapTrackPoint[] pPoints)
        {
            IPolygon pPolygon = new PolygonClass();
            IPointCollection ptCollection = (IPointCollection)pPolygon;
            object missing = Type.Missing;
            // The rectangle is written as five points, with the first corner repeated at the end
            // so the ring closes. For example, pPoints[0] = (0,10) and pPoints[1] = (4,2) give
            // (0,10), (4,10), (4,2), (0,2), (0,10). Only indexes 0 and 1 of pPoints are read.
            List<WKSPoint> wksPoints = new List<WKSPoint>
            {
                new WKSPoint { X = pPoints[0].lng, Y = pPoints[0].lat },
                new WKSPoint { X = pPoints[1].lng, Y = pPoints[0].lat },
                new WKSPoint { X = pPoints[1].lng, Y = pPoints[1].lat },
                new WKSPoint { X = pPoints[0].lng, Y = pPoints[1].lat },
                new WKSPoint { X = pPoints[0].lng, Y = pPoints[0].lat }
            };
            // Only a result of exactly -1 reverses the list. Reversing keeps the closing point at
            // both ends, so the ring stays closed.
            if (MathUtil.GetClockDirection(ref wksPoints, true) == -1)
            {
                wksPoints.Reverse();
            }
            // Passing Type.Missing as both the before and after arguments appends each point at
            // the end of the collection, so the list order is kept.
            for (int i = 0; i < wksPoints.Count(); i++)
            {
                IPoint pPoint = new PointClass();
                pPoint.PutCoords(wksPoints[i].X, wksPoints[i].Y);
                ptCollection.AddPoint(pPoint, ref missing, ref missing);
            }
            return pPolygon;
        }

        public static IGeometry CreateCircleFull(tagOApiMapTrackPoint[] pPoints)
        {
            ICircularArc arc = new CircularArcClass();
            IPoint ctPoint = new PointClass();
            IPoint fPoint = new PointClass();
            // The centre is the midpoint of the two corner points.
            ctPoint.PutCoords((pPoints[0].lng + pPoints[1].lng) / 2, (pPoints[0].lat + pPoints[1].lat) / 2);
            // The radius comes from the longitude span only. For example, corners (0,0) and (4,4)
            // give centre (2,2) and radius 2. AddShapesToLayer picks this path only when the
            // longitude and latitude differences are equal.
            double dRadius = Math.Abs(pPoints[0].lng - pPoints[1].lng) / 2;
            double startRadians = 0;
            // A start of 0 and a sweep of 2π make a closed full circle, which SetShapeToGeometry
            // can use as the only segment of a ring.
            double endRadians = Math.PI * 2;
            arc.PutCoordsByAngle(ctPoint, startRadians, endRadians, dRadius);
            // A counterclockwise arc is turned around, so the returned circle always runs
            // clockwise.
            if (arc.IsCounterClockwise)
            {
                arc.ReverseOrientation();
            }
            return SetShapeToGeometry(arc);
        }

        public static IGeometry CreateCircle(tagOApiMapShape pShape)
        {
            return null;
        }

        public static IGeometry SetShapeToGeometry(IGeometry pTrack)
        {
            // A null input gives a null result, not an empty polygon.
            if (pTrack == null) return null;
            PolygonClass pPly = new PolygonClass();
            object missing = Type.Missing;
            ISegmentCollection pRing = new RingClass();
            // The input must be a closed segment, such as the full arcs built above, because that
            // one segment forms the whole ring.
            ISegment pSeg = pTrack as ISegment;
            pRing.AddSegment(pSeg, ref missing, ref missing);
            //Add ring to the polygon.
            ((IGeometryCollection)pPly).AddGeometry((pRing as IGeometry), ref missing, ref missing);
            // The result is a polygon with one exterior ring made of that single segment.
            return pPly as IGeometry;
        }

        public static IGeometry CreateEllipsefull(tagOApiMapTrackPoint[] pPoints)
        {
            // OMAP: BL, TR
            IPoint ct = new PointClass();
            // The centre is the midpoint of the two corner points, the same as for the circle.
            ct.PutCoords((pPoints[0].lng + pPoints[1].lng) / 2, (pPoints[0].lat + pPoints[1].lat) / 2);

            // 计算出长短轴
            double a = Math.Abs(pPoints[0].lng - pPoints[1].lng) / 2;
            // a is half the longitude span and b is half the latitude span, so they are the
            // horizontal and vertical semi-axes.
            double b = Math.Abs(pPoints[0].lat - pPoints[1].lat) / 2;
            // 缩放比例
            double ratio = b / a;
            // startAngle 和 ratio 的对应情况
            //------0--------90--------180--------270--------360--------
            //-----(A)-------(B)--------(A)---------(B)--------(A)-------
            //----0<=k<1-----k=1------k>1-------k=1------0<=k<1----------
            double startAngle = 0;

            // The arc takes a single semi-major length and a ratio no greater than 1, so a tall
            // ellipse is rotated by π/2 and its ratio inverted. For example, corners (0,0) and
            // (2,6) give a = 1, b = 3 and ratio 3, which becomes rotation π/2, ratio 1/3 and
            // semi-major 3.
            if (ratio > 1) {
                //变换到A区和B区, 角度转换到 A-90, 倒数
                startAngle = Math.PI / 2;
                ratio = 1.0 / ratio;
            }

            IEllipticArc pEa = new EllipticArcClass();
            //startAngle = 0, endAngle = 360
            double reverseRadians = 0;
            double endRadians = Math.PI * 2;
            // The sweep starts at 0 and covers 2π, so the arc is closed. The larger of a and b is
            // passed as the semi-major length.
            pEa.PutCoordsByAngle(false, ct, reverseRadians, endRadians, startAngle, a > b ? a : b, ratio);	//a & b are double
            // As with the circle, a counterclockwise arc is reversed before it is wrapped into a
            // one-segment ring.
            if (pEa.IsCounterClockwise)
            {
                pEa.ReverseOrientation();
            }
            return SetShapeToGeometry(pEa);
        }

        public static IGeometry SetPointsToGeometry(IPoint[] points)
        {
            PolygonClass pPly = new PolygonClass();
            IGeometryCollection pGeometryCollection = pPly;
            object missing = Type.Missing;
            // Points go into a standalone ring through IGeometryBridge2.SetWKSPoints, which takes
            // the whole WKSPoint array at once instead of adding IPoint objects one by one.
            IPointCollection4 pPtColl = new RingClass();
            IGeometryBridge2 pGeometryBridge2 = new GeometryEnvironmentClass();
            List<WKSPoint> wksPoints = MathUtil.ConvToListWksPoint(points);
            // Any negative direction reverses the list. Note that CreateRectangle reverses only on
            // exactly -1. The ring is then added as the polygon's only part.
            if (MathUtil.GetClockDirection(ref wksPoints, true) < 0)
            {
                wksPoints.Reverse();
            }
            WKSPoint[] pPts = wksPoints.ToArray();
            pGeometryBridge2.SetWKSPoints(pPtColl, ref pPts);
            IGeometry pPolyRing = pPtColl as IGeometry;
            pGeometryCollection.AddGeometry(pPolyRing, ref missing, ref missing);
            return pPly;
        }

        public static IGeometry CreatePolygon(tagOApiMapTrackPoint[] pPoints)
        {
            // The track points are converted to IPoint and passed to SetPointsToGeometry, so a
            // plain polygon gets the same direction rule as any single ring.
            return SetPointsToGeometry(MathUtil.ConvToIpoint(pPoints, true));
        }

        //外圈，和空心多边的形状约定：同属外部轮廓的点，顺时针描述。比如，ABCD为外部轮廓，EFG为内部空心轮廓，则 外部轮廓textout "A,B,C,D,E"，内部轮廓textout "E,G,F,E"，这样的掩码才正确。
        //外部轮廓以 顺时针为前进方向。内部（空心题的轮廓和点的时针方向相反）
        public static IGeometry CreateMultiPolygon(tagOApiMapShape pShape)
        {
            // Each MultiPolygon groups one outer ring (vOutShape) with the holes (vInnorShape)
            // assigned to it, in the order the outer rings are met.
            List<MultiPolygon> pSublevelPoints = new List<MultiPolygon>();
            List<WKSPoint> pTempPoints = null;
            // iOuterRgnIdx is the number of rings at the start of pMtp that count as outer rings,
            // and altitudeIdx counts the outer rings seen so far. A value of 0 makes every ring an
            // outer ring.
            int iOutShCount = (int)pShape.iOuterRgnIdx; //外环多边形的数量
            // Example: with nMtp = 9, pMtp[5].iAltitude = 65536 and iOuterRgnIdx = 1, at i = 5
            // points 0–4 (closed if needed) become the outer ring. At i = 9, points 5–8 plus a
            // copy of point 5 become a hole.
            int altitudeIdx = 0;

            //计算外环多边形
            for (int i = 0; i < pShape.nMtp + 1; i++)
            {
                // The loop runs one step past the last point (i == nMtp) so the final ring gets
                // flushed. The list is created on the first step.
                if (i == 0) pTempPoints = new List<WKSPoint>();
                // A ring ends when the current point carries the 65536 marker or the input runs
                // out. The i == nMtp test comes first, so pMtp[nMtp] is never read. The marker
                // point is added after the flush, so it opens the next ring.
                if ((i == pShape.nMtp) || (pShape.pMtp[i].iAltitude == 65536))
                {
                    // If the ring is not already closed, its first point is copied to the end.
                    if (pTempPoints[pTempPoints.Count - 1].X != pTempPoints[0].X || pTempPoints[pTempPoints.Count - 1].Y != pTempPoints[0].Y)
                    {
                        pTempPoints.Add(new WKSPoint { X = pTempPoints[0].X, Y = pTempPoints[0].Y });
                    }
                    //判断多边行方向，即时针方向排列 顺时针为1；逆时针为-1
                    int clockFlg = MathUtil.GetClockDirection(ref pTempPoints, true);
                    if (altitudeIdx < iOutShCount || iOutShCount == 0)
                    {
                        //如果m_pSubPointArr[i][j].iAltitude & 0xFFFF0000）== 0xFFFF0000，那么j后面的j-1个点都和j对应区域的点形成掩码--参考 omapAPI 接口数据掩码小节；
                        if (clockFlg < 0)
                        {
                            // A negative direction reverses the outer ring before it starts a new
                            // group.
                            pTempPoints.Reverse();
                        }
                        pSublevelPoints.Add(new MultiPolygon(pTempPoints));
                        altitudeIdx += 1;
                    }
                    else
                    {
                        // Any later ring is a hole. It goes to the first outer ring that
                        // MathUtil.IsShapeIn reports as containing the hole's first point. It is
                        // reversed when its direction is positive, which gives it the opposite
                        // order to the outer rings. A hole that no outer ring contains is left out
                        // of the result.
                        for (int j = 0; j < pSublevelPoints.Count; j++)
                        {
                            if (MathUtil.IsShapeIn(pSublevelPoints[j].vOutShape, pTempPoints[0]))
                            {
                                if (clockFlg > 0)
                                {
                                    pTempPoints.Reverse();
                                }
                                pSublevelPoints[j].vInnorShape.Add(pTempPoints);
                                break;
                            }
                        }
                    }
                    // After the final flush the loop stops here, before it would read pMtp[nMtp].
                    if (i == pShape.nMtp)
                    {
                        break;
                    }
                    // A fresh list is needed because the old one is now held by a MultiPolygon
                    // group.
                    pTempPoints = new List<WKSPoint>();
                }
                WKSPoint pPt;
                pPt.X = pShape.pMtp[i].lng;
                pPt.Y = pShape.pMtp[i].lat;
                pTempPoints.Add(pPt);
            }

            //根据点绘制图形
            PolygonClass pPolygon = new PolygonClass();
            object missing = Type.Missing;
            //添加外环多边形
            for (int j = 0; j < pSublevelPoints.Count; j++)
            {
                // Each ring gets its own RingClass and SetWKSPoints call. An outer ring is added
                // to the polygon followed by its holes, so the polygon's parts come out grouped
                // per outer ring.
                IPointCollection4 pPtColl = new RingClass();
                IGeometryBridge2 pGeometryBridge2 = new GeometryEnvironmentClass();
                WKSPoint[] pPts = pSublevelPoints[j].vOutShape.ToArray();
                pGeometryBridge2.SetWKSPoints(pPtColl, ref pPts);
                IGeometry pPolyRing = pPtColl as IGeometry;
                pPolygon.AddGeometry(pPolyRing, ref missing, ref missing);

                if (pSublevelPoints[j].vInnorShape.Count > 0)
                {
                    for (int i = 0; i < pSublevelPoints[j].vInnorShape.Count; i++)
                    {
                        pPtColl = new RingClass();
                        pGeometryBridge2 = new GeometryEnvironmentClass();
                        pPts = pSublevelPoints[j].vInnorShape[i].ToArray();
                        pGeometryBridge2.SetWKSPoints(pPtColl, ref pPts);
                        pPolyRing = pPtColl as IGeometry;
                        pPolygon.AddGeometry(pPolyRing, ref missing, ref missing);
                    }
                }
            }
            return pPolygon as IGeometry;
        }

        public static IGeometry CreateEllipse(tagOApiMapShape pShape)
        {
            // This path is used for two-point shapes whose angles are neither 0/0 nor 0/360. pMtp
            // and the start and end angles go to CadMath.GetEllipseSample, and the points it
            // returns become a single ring through SetPointsToGeometry.
            CadMath testMath = MathUtil.GetCadInstance();
            NurbPoint[] nodePoints = MathUtil.ConvToNurbsPoint(pShape.pMtp);
            return SetPointsToGeometry(MathUtil.ConvToIPoint(testMath.GetEllipseSample(nodePoints, pShape.dStartAngle, pShape.dEndAngle)));
        }

        /// <summary>
        /// 读取OMap对象，生成并写入GIS
        /// </summary>
        /// <param name="pShapes">OMapArea 附带了 idLayer， lxxx</param>
        /// <returns>是否有新线产生（不存在图层）</returns>
        public static bool AddShapesToLayer(tagOApiMapShape[] pShapes)
        {
            // pFieldEdit belongs to the current layer and is replaced whenever the layer changes.
            // Every exit from this method disposes it.
            FieldEditControl pFieldEdit = null;
            IFeature pFeature = null;
            ILayer pLayer = null;
            IFeatureLayer pFeatureLayer = null;
            IFeatureClass pFeatureClass;
            // Shapes whose idObj IdManager does not resolve to a layer are collected here. They
            // are written in the second pass, after layers are created for them.
            List<tagOApiMapShape> missShapes = new List<tagOApiMapShape>(); // detected changed layer(new layer)
            for (int idx = 0; idx < pShapes.Length; idx++)
            {
                try
                {
                    // This is reset for each shape so the catch block deletes only a feature
                    // created for the current shape.
                    pFeature = null;
                    // A shape with no points is skipped without a feature or a layer.
                    if (pShapes[idx].nMtp == 0) {
                        continue;
                    }
                    // templayer holds the previous shape's layer, so a change can be detected
                    // after DealByOmapId updates pLayer.
                    ILayer templayer = pLayer;
                    // A true result means a layer was found and returned in pLayer. A false result
                    // sends the shape to the second pass.
                    if (IdManager.GetIdManagerInstance().DealByOmapId(pShapes[idx].idObj, ref pLayer))
                    {
                        StatusBarUtil.StepProgressor();
                        pFeatureLayer = (IFeatureLayer)pLayer;
                        pFeatureClass = pFeatureLayer.FeatureClass;
                        // A shape whose layer is not a polygon feature class is skipped silently.
                        // It gets no feature and is not queued for the second pass.
                        if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                        {
                            OmapUniqueRender.AddCurrentClrs(pLayer, (int)pShapes[idx].dwAreaClr);
                            // Consecutive shapes in the same layer share one FieldEditControl. It
                            // is recreated only when the layer differs from the previous shape's
                            // layer.
                            if (pLayer != templayer)
                            {
                                if (templayer != null && pFieldEdit != null)
                                {
                                    pFieldEdit.Dispose();
                                    pFieldEdit = null;
                                }
                                pFieldEdit = new FieldEditControl(pFeatureLayer);
                            }
                            pFeature = pFeatureClass.CreateFeature();
                            bool isMulti = false;
                            // The geometry is chosen from the point count and the angles. Two
                            // points with angles 0/0 make a rectangle. Angles 0/360 make a full
                            // circle when the longitude and latitude differences are equal, for
                            // example (0,0) and (4,4), and a full ellipse otherwise, for example
                            // (0,0) and (2,6). Any other angles make a sampled ellipse.
                            if (pShapes[idx].nMtp == 2)
                            {
                                if (pShapes[idx].dStartAngle == 0 && pShapes[idx].dEndAngle == 0)
                                {
                                    pFeature.Shape = CreateRectangle(pShapes[idx].pMtp);
                                }
                                else if (pShapes[idx].dStartAngle == 0 && pShapes[idx].dEndAngle == 360)
                                {
                                    if (pShapes[idx].pMtp[0].lng - pShapes[idx].pMtp[1].lng == pShapes[idx].pMtp[0].lat - pShapes[idx].pMtp[1].lat)
                                    {
                                        pFeature.Shape = CreateCircleFull(pShapes[idx].pMtp);
                                    }
                                    else
                                    {
                                        pFeature.Shape = CreateEllipsefull(pShapes[idx].pMtp);
                                    }
                                }
                                else
                                {
                                    pFeature.Shape = CreateEllipse(pShapes[idx]);
                                }
                            }
                            else
                            {
                                // Any point with iAltitude 65536 starts another ring, so the shape
                                // is built with CreateMultiPolygon. Otherwise all points form one
                                // ring.
                                for (int i = 0; i < pShapes[idx].nMtp; i++)
                                {
                                    if (pShapes[idx].pMtp[i].iAltitude == 65536)
                                    {
                                        isMulti = true;
                                        break;
                                    }
                                }
                                if (!isMulti)
                                {
                                    pFeature.Shape = CreatePolygon(pShapes[idx].pMtp);
                                }
                                else
                                {
                                    pFeature.Shape = CreateMultiPolygon(pShapes[idx]);
                                }
                            }
                            // The feature's OID and the layer id are written back onto the input
                            // shape before the attribute fields are filled and the feature is
                            // stored.
                            pShapes[idx].idGis = (int)pFeature.OID;
                            pShapes[idx].idLayer = LayerUtil.GetLayerId(pLayer);
                            FieldUtil.UpdateFeatureField(pFeature, pShapes[idx]);
                            pFeature.Store();
                        }
                    }
                    else
                    {
                        missShapes.Add(pShapes[idx]);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure ends the whole call with false. The field editor is released,
                    // the half-built feature is deleted, and later shapes are not processed.
                    if (pFieldEdit != null)
                    {
                        pFieldEdit.Dispose();
                        pFieldEdit = null;
                    }
                    if (pFeature != null)
                    {
                        pFeature.Delete();
                    }
                    MapUtil.LogMessage("AddShapesToLayer Err:" + ex.ToString());
                    return false;
                }
            }
            if (pFieldEdit != null)
            {
                pFieldEdit.Dispose();
                pFieldEdit = null;
            }
            // The method returns true whenever no exception stopped the run, whether or not layers
            // had to be created.
            if (missShapes.Count == 0) return true;
            // create new layer
            bool isFolderLayer = false;
            // All new layers go under the group layer for OMAP_L_AREA. GetGroupLayer fills
            // isFolderLayer, and that value applies only to the first layer created below.
            IGroupLayer pGroupLayer = GroupUtil.GetGroupLayer((int)OmapGType.OMAP_L_AREA, ref isFolderLayer);
            pLayer = null;
            for (int idx = 0; idx < missShapes.Count; idx++)
            {
                // folderName is declared outside the try block so the catch block can record it as
                // invalid.
                string folderName = null;
                try
                {
                    ILayer templayer = pLayer;
                    folderName = GroupUtil.GetGroupName(missShapes[idx].idParent);
                    // Folders already recorded as invalid are skipped.
                    if (FeatureUtil.FindInvalidFolderName(folderName))
                    {
                        continue;
                    }
                    // A layer is requested for every missing shape, using its parent folder name
                    // and idObj. A null result means no layer; in that case the folder name is
                    // recorded as invalid when FeatureUtil.m_bFolderNameValid is false.
                    pLayer = LayerUtil.CreateLayer((int)OmapGType.OMAP_L_AREA, pGroupLayer, isFolderLayer, folderName, missShapes[idx].idObj);
                    if (pLayer == null)
                    {
                        if(!FeatureUtil.m_bFolderNameValid) FeatureUtil.UpdateMapInvalidFolderName(folderName);
                        continue;
                    }
                    // After the first successful creation the flag is cleared, so later layers are
                    // created with false.
                    isFolderLayer = false;
                    OmapUniqueRender.AddCurrentClrs(pLayer, (int)missShapes[idx].dwAreaClr);
                    pFeatureLayer = (IFeatureLayer)pLayer;
                    // As in the first pass, the field editor is recreated only when this shape's
                    // layer differs from the previous one.
                    if (pLayer != templayer)
                    {
                        if (pFieldEdit != null)
                        {
                            pFieldEdit.Dispose();
                            pFieldEdit = null;
                        }
                        pFieldEdit = new FieldEditControl(pFeatureLayer);
                    }
                    pFeatureClass = pFeatureLayer.FeatureClass;
                    StatusBarUtil.StepProgressor();
                    bool isMulti = false;
                    pFeature = pFeatureClass.CreateFeature();
                    // The geometry choice is the same as in the first pass.
                    if (missShapes[idx].nMtp == 2)
                    {
                        if (missShapes[idx].dStartAngle == 0 && missShapes[idx].dEndAngle == 0)
                        {
                            pFeature.Shape = CreateRectangle(missShapes[idx].pMtp);
                        }
                        else if (missShapes[idx].dStartAngle == 0 && missShapes[idx].dEndAngle == 360)
                        {
                            if (missShapes[idx].pMtp[0].lng - missShapes[idx].pMtp[1].lng == missShapes[idx].pMtp[0].lat - missShapes[idx].pMtp[1].lat)
                            {
                                pFeature.Shape = CreateCircleFull(missShapes[idx].pMtp);
                            }
                            else
                            {
                                pFeature.Shape = CreateEllipsefull(missShapes[idx].pMtp);
                            }
                        }
                        else
                        {
                            pFeature.Shape = CreateEllipse(missShapes[idx]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < missShapes[idx].nMtp; i++)
                        {
                            if (missShapes[idx].pMtp[i].iAltitude == 65536)
                            {
                                isMulti = true;
                                break;
                            }
                        }
                        if (!isMulti)
                        {
                            pFeature.Shape = CreatePolygon(missShapes[idx].pMtp);
                        }
                        else
                        {
                            pFeature.Shape = CreateMultiPolygon(missShapes[idx]);
                        }
                    }
                    missShapes[idx].idGis = (int)pFeature.OID;
                    missShapes[idx].idLayer = LayerUtil.GetLayerId(pLayer);
                    FieldUtil.UpdateFeatureField(pFeature, missShapes[idx]);
                    pFeature.Store();
                }
                catch (Exception ex)
                {
                    // An exception while FeatureUtil.m_bFolderNameValid is false records the
                    // folder name and moves on to the next shape. Any other exception ends the
                    // call with false.
                    if (pFieldEdit != null)
                    {
                        pFieldEdit.Dispose();
                        pFieldEdit = null;
                    }
                    if (!FeatureUtil.m_bFolderNameValid)
                    {
                        FeatureUtil.UpdateMapInvalidFolderName(folderName);
                        continue;
                    }
                    MapUtil.LogMessage("AddShapesToLayer(new) Err:" + ex.ToString());
                    return false;
                }
            }
            if (pFieldEdit != null)
            {
                pFieldEdit.Dispose();
                pFieldEdit = null;
            }
            return true;
        }

        /// <summary>
        /// Checks whether the polygon is a single closed arc with no holes. If so, it appends the
        /// arc's defining points to listPoints and returns true. Any other shape returns false and
        /// leaves listPoints unchanged.
        /// </summary>
        private static bool GetCircle(IPolygon4 polygon, ref List<tagOApiMapTrackPoint> listPoints)
        {
            IGeometryCollection pGeometryColl = polygon.ExteriorRingBag as IGeometryCollection;
            ISegmentCollection pSegmentCollection = pGeometryColl.get_Geometry(0) as ISegmentCollection;
            // Only the first exterior ring is examined, and it must consist of exactly one
            // segment.
            if (pSegmentCollection.SegmentCount != 1) return false;
            IGeometry pGeometry = pGeometryColl.get_Geometry(0) as IGeometry;
            //校验是否存在内环
            if ((polygon.get_InteriorRingBag(pGeometry as IRing) as IGeometryCollection).GeometryCount != 0) return false;
            ISegment pSegment = pSegmentCollection.get_Segment(0);
            if (pSegment.GeometryType == esriGeometryType.esriGeometryCircularArc)
            {
                //ICircularArc 存在四种类型 enum esriArcConstructMethod 分别为ByAngle, ByBearing, BySemiLatusConstruction, ByTanRatio
                ICircularArc circularArc = pSegment as ICircularArc;

                if (circularArc.IsClosed)
                {
                    // A circle is returned as the two corners of its bounding square, top-left
                    // then bottom-right. For example, centre (5,5) with radius 2 gives (3,7) and
                    // (7,3), which is the two-point form CreateCircleFull reads back as centre
                    // (5,5) and radius 2.
                    double dRadius = circularArc.Radius;
                    listPoints.Add(new tagOApiMapTrackPoint(circularArc.CenterPoint.X - dRadius, circularArc.CenterPoint.Y + dRadius, 0)); //圆的左上角
                    listPoints.Add(new tagOApiMapTrackPoint(circularArc.CenterPoint.X + dRadius, circularArc.CenterPoint.Y - dRadius, 0)); //圆点右下角
                    return true;
                }
            }
            else if (pSegment.GeometryType == esriGeometryType.esriGeometryEllipticArc)
            {
                IEllipticArc ellipticArc = pSegment as IEllipticArc;
                if (ellipticArc.IsClosed)
                {
                    IPoint ctPoint = new PointClass();
                    double StartRadians = 0.0, EndRadians = 0.0, Rotation = 0.0, SemiMinorAxis = 0.0, dSAxisRatio = 0.0;
                    // The arc's parameters are read back by angle. A rotated ellipse is rejected.
                    ellipticArc.QueryCoordsByAngle(false, ctPoint, ref StartRadians,
                            ref EndRadians, ref Rotation, ref SemiMinorAxis, ref dSAxisRatio);
                    if (Rotation != 0) return false;
                    // For an unrotated ellipse the list gets three points, with the centre first.
                    listPoints.Add(new tagOApiMapTrackPoint(ctPoint.X, ctPoint.Y, 0));
                    IPoint leftPoint = new PointClass();
                    // With Rotation 0 this point is (centre X + SemiMinorAxis, centre Y).
                    leftPoint.X = SemiMinorAxis * Math.Cos(Rotation) + ctPoint.X;
                    leftPoint.Y = SemiMinorAxis * Math.Sin(Rotation) + ctPoint.Y;
                    IPoint bottomPoint = new PointClass();
                    bottomPoint.X = ctPoint.X - SemiMinorAxis * dSAxisRatio * Math.Cos(Math.PI - Rotation);
                    bottomPoint.Y = ctPoint.Y + SemiMinorAxis * dSAxisRatio * Math.Sin(Math.PI - Rotation);
                    listPoints.Add(new tagOApiMapTrackPoint(leftPoint.X, leftPoint.Y, 0));
                    listPoints.Add(new tagOApiMapTrackPoint(bottomPoint.X, bottomPoint.Y, 0));
                    return true;
                }
            }
            return false;
        }

        public static tagOApiObjTree GetOmapShape(IFeature pFeature, int idLayer)
        {
            int idFeature = pFeature.OID;
            IGeometry pTrack = pFeature.ShapeCopy; //GIS系统的空心区域坐标的时针方向应该正好相反.
            tagOApiMapShape pShape = new tagOApiMapShape();
            pShape.idLayer = idLayer;
            // The layer id, the global coordinate flag, the attribute fields and the symbol
            // settings are filled before the geometry. The geometry is converted only for
            // polygons; any other geometry type returns null.
            pShape.bRealLl = GlobalValue.bRealLl;

            //nMtp通过判断最外层的和内存点进行递归统计点个数；iOuterRgnIdx统计最外层的点个数
            FieldUtil.SetOmapFeatureField(pFeature, ref pShape);
            SymbolUtil.SetOmapShapeSymbol(pFeature, idLayer, ref pShape);
            esriGeometryType pType = pTrack.GeometryType;
            if (pType == esriGeometryType.esriGeometryPolygon)
            {
                IPolygon4 pPolygon = pTrack as IPolygon4;
                // A polygon without exterior rings returns null. iOuterRgnIdx becomes the exterior
                // ring count, which CreateMultiPolygon uses to tell outer rings from holes.
                if (pPolygon.ExteriorRingCount == 0) return null;
                IGeometryCollection geometrycollection = (IGeometryCollection)pPolygon.ExteriorRingBag;
                int GeomCount = geometrycollection.GeometryCount;
                pShape.iOuterRgnIdx = (ushort)GeomCount;
                List<tagOApiMapTrackPoint> pTempPoints = new List<tagOApiMapTrackPoint>(); //临时坐标集合类表
                int altitudeCount = 0;
                // All exterior rings are flattened first, one after another, into pTempPoints.
                // TrackUtil converts each segment according to its type, and other segment types
                // are skipped.
                for (int i = 0; i < GeomCount; i++)
                {
                    //获取坐标点系统
                    ISegmentCollection pSegmentCollection = geometrycollection.get_Geometry(i) as ISegmentCollection;
                    //遍历所有坐标系,ESRI的任何对象（如线，都可以由连续的线段组成）
                    for (int j = 0; j < pSegmentCollection.SegmentCount; j++)
                    {
                        ISegment pSegment = pSegmentCollection.get_Segment(j);
                        pType = pSegment.GeometryType;
                        // The last argument to setLineToOmap is true only for the first segment of
                        // each exterior ring after the first.
                        if (pType == esriGeometryType.esriGeometryLine)
                        {
                            //取得每一段线,这个地方没有给时针上递增辅助点，因为在处理分线的时候同一个分里面的点不会产生突变，如果需要存在突变需要将下面方法扩展或者处理之后递归进行辅助点
                            TrackUtil.setLineToOmap(pSegment, ref pTempPoints, i > 0 && j == 0);
                        }
                        //样条
                        else if (pType == esriGeometryType.esriGeometryBezier3Curve)
                        {
                            TrackUtil.setBezierCurveToOmap(pSegment, ref pTempPoints);
                        }
                        else if (pType == esriGeometryType.esriGeometryCircularArc)
                        {
                            TrackUtil.setArcToOmap(pSegment, ref pTempPoints);
                        }
                        else if (pType == esriGeometryType.esriGeometryEllipticArc)
                        {
                            TrackUtil.SetEllipseToOmap(pSegment, ref pTempPoints);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Each ring after the first has its first point, at index altitudeCount,
                    // marked with 65536, the ring marker that AddShapesToLayer and
                    // CreateMultiPolygon look for. The assignment through ElementAt compiles only
                    // because the point type is a reference type, so the mark lands on the point
                    // stored in the list.
                    if (altitudeCount != 0)
                    {
                        pTempPoints.ElementAt(altitudeCount).iAltitude = 65536;
                    }
                    // altitudeCount moves to the end of the list, ready to mark the next ring's
                    // first point.
                    altitudeCount = pTempPoints.Count;
                }

                //取得坐标参数
                //取得非最外一圈的点进行递归排列；比如iOutRgn=2；表示有两个需内存的影响区域；那么获取最外一圈外的其它圈坐
                for (int i = 0; i < GeomCount; i++)
                {
                    // Interior rings are appended after all exterior rings, walking each exterior
                    // ring's interior ring bag in turn. A ring that is not an IRing, or whose bag
                    // cannot be read, adds nothing.
                    IGeometry pGeo = geometrycollection.get_Geometry(i);
                    //判断内部及是什么坐标类型
                    if (pGeo is IPointCollection)
                    {
                        IGeometryBag pInterior;

                        IRing pRing;
                        try
                        {
                            pRing = pGeo as IRing;
                            if (null == pRing) continue;
                            pInterior = pPolygon.get_InteriorRingBag(pRing);
                        }
                        catch (Exception ex)
                        {
                            continue;
                        }
                        IGeometryCollection geometrycollection_in = pInterior as IGeometryCollection;
                        // Each hole is converted segment by segment like the exterior rings and
                        // marked the same way, continuing the same altitudeCount.
                        for (int j = 0; j < geometrycollection_in.GeometryCount; j++)
                        {

                            //获取坐标点系统
                            ISegmentCollection pSegmentCollection = geometrycollection_in.get_Geometry(j) as ISegmentCollection;
                            //遍历所有坐标系,ESRI的任何对象（如线，都可以由连续的线段组成）
                            for (int k = 0; k < pSegmentCollection.SegmentCount; k++)
                            {
                                ISegment pSegment = pSegmentCollection.get_Segment(k);
                                pType = pSegment.GeometryType;
                                if (pType == esriGeometryType.esriGeometryLine)
                                {
                                    //取得每一段线,这个地方没有给时针上递增辅助点，因为在处理分线的时候同一个分里面的点不会产生突变，如果需要存在突变需要将下面方法扩展或者处理之后递归进行辅助点
                                    TrackUtil.setLineToOmap(pSegment, ref pTempPoints, j > 0 && k == 0);
                                }
                                //样条
                                else if (pType == esriGeometryType.esriGeometryBezier3Curve)
                                {
                                    TrackUtil.setBezierCurveToOmap(pSegment, ref pTempPoints);
                                }
                                else if (pType == esriGeometryType.esriGeometryCircularArc)
                                {
                                    TrackUtil.setArcToOmap(pSegment, ref pTempPoints);
                                }
                                else if (pType == esriGeometryType.esriGeometryEllipticArc)
                                {
                                    TrackUtil.SetEllipseToOmap(pSegment, ref pTempPoints);
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            if (altitudeCount != 0)
                            {
                                pTempPoints.ElementAt(altitudeCount).iAltitude = 65536;
                            }
                            altitudeCount = pTempPoints.Count;
                        }
                    }
                }
                // nMtp is the total point count. For example, one exterior ring yielding 5 points
                // and one hole yielding 4 gives nMtp = 9, iOuterRgnIdx = 1 and the 65536 marker on
                // pMtp[5]. CreateMultiPolygon splits that back into one outer ring and one hole.
                pShape.nMtp = altitudeCount;
                pShape.pMtp = pTempPoints.ToArray();
                // The shape is wrapped in a tagOApiObjTree with iObjType set to OMAP_L_AREA.
                return new tagOApiObjTree{ iObjType = (int)OmapGType.OMAP_L_AREA, pShape = pShape };
            }
            else
            {
                return null;
            }
        }
    }
}
