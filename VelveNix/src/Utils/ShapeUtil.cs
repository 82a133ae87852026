/*
 * Converts area shapes from the map API into ArcObjects polygons and back. On the way in,
 * AddShapesToLayer picks a builder from each shape's point count, start and end angles and
 * region-splitter flags. It stores one feature per shape, either in the layer found for the
 * shape's object id or in a newly created layer under the area group. The rectangle, circle,
 * ellipse, polygon and multi-ring builders all apply MathUtil's clock-direction test, or the arc's
 * own orientation, before building rings. GetOmapShape goes the other way: it flattens a polygon
 * feature's exterior rings, then their interior rings, into one track-point array, marking each
 * ring start after the first with the splitter flag.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System;
using System.Collections.Generic;
using System.Linq;
using OmapCLI;
using NurbsCLI;

namespace VelveNix.Utils
{
    /// <summary>
    /// Holds only static members and keeps no state between calls, so the builders can be called in
    /// any order.
    /// </summary>
    class ShapeUtil
    {
        /// <summary>
        /// Expects pPoints to hold at least two opposite corners; only elements 0 and 1 are read.
        /// It builds the five-point closed ring (x0,y0),(x1,y0),(x1,y1),(x0,y1),(x0,y0) as a
        /// single-ring polygon.
        /// </summary>
        public static IGeometry CreateRectangle(tagOApiMapTrackPoint[] pPoints)
        {
            IPolygon polygon = new PolygonClass() as IPolygon;
            IPointCollection pc = polygon as IPointCollection;
            object Miss = Type.Missing;

            List<WKSPoint> ptList = new List<WKSPoint>();
            WKSPoint _wks;
            _wks.X = pPoints[0].lng;
            _wks.Y = pPoints[0].lat;
            ptList.Add(_wks);

            _wks.X = pPoints[1].lng;
            _wks.Y = pPoints[0].lat;
            ptList.Add(_wks);

            _wks.X = pPoints[1].lng;
            _wks.Y = pPoints[1].lat;
            ptList.Add(_wks);

            _wks.X = pPoints[0].lng;
            _wks.Y = pPoints[1].lat;
            ptList.Add(_wks);

            _wks.X = pPoints[0].lng;
            _wks.Y = pPoints[0].lat;
            ptList.Add(_wks);

            // The helper judges the ring's winding. When it reports ANTI_CLOCK the list is
            // reversed, so every rectangle is stored with the same winding whatever corner order
            // the caller used.
            int nDir = MathUtil.GetClockDirection(ref ptList, true);
            if (nDir == (int)ClockDir.ANTI_CLOCK)
            {
                ptList.Reverse();
            }

            // The points are copied one by one into the polygon's point collection; the closing
            // point repeats the first, so the ring is explicitly closed.
            for (int i = 0; i < ptList.Count; i++)
            {
                IPoint pPnt = new PointClass();
                pPnt.PutCoords(ptList[i].X, ptList[i].Y);
                pc.AddPoint(pPnt, ref Miss, ref Miss);
            }

            return polygon;
        }

        /// <summary>
        /// The centre is the midpoint of the two points, and the radius is half the longitude span
        /// only. For (0,0) and (10,10) the centre is (5,5) and the radius is 5; the latitude span
        /// is never read.
        /// </summary>
        public static IGeometry CreateCircleFull(tagOApiMapTrackPoint[] pPoints)
        {
            ICircularArc pTrack = new CircularArcClass() as ICircularArc;
            IPoint pCentrePoint = new PointClass();
            IPoint pTmp = new PointClass();

            pCentrePoint.PutCoords((pPoints[0].lng + pPoints[1].lng) / 2d, (pPoints[0].lat + pPoints[1].lat) / 2d);
            double dRadius = Math.Abs(pPoints[0].lng - pPoints[1].lng) / 2f;
            double StartAng = 0.0f;
            double EndAng = 2 * Math.PI;
            // Sweeping from 0 to 2π makes one closed circular arc, which SetShapeToGeometry turns
            // into a polygon with a single ring made of one segment.
            pTrack.PutCoordsByAngle(pCentrePoint, StartAng, EndAng, dRadius);

            // The arc's orientation is flipped when it runs counter-clockwise, which gives the
            // same winding rule the point-based builders get from MathUtil.
            if (pTrack.IsCounterClockwise)
            {
                pTrack.ReverseOrientation();
            }

            return SetShapeToGeometry(pTrack);
        }

        public static IGeometry CreateCircle(tagOApiMapShape pShape)
        {
            return null;
        }

        /// <summary>
        /// Wraps a single segment (a full circular or elliptic arc) into a one-ring polygon. A null
        /// input returns null, and a non-segment geometry is cast to null before AddSegment.
        /// </summary>
        public static IGeometry SetShapeToGeometry(IGeometry pTrack)
        {
            if (pTrack == null)
            {
                return null;
            }

            IGeometryCollection pGeomColl = new PolygonClass();
            object Miss = Type.Missing;

            ISegmentCollection pRing = new RingClass();
            ISegment pSeg = pTrack as ISegment;
            pRing.AddSegment(pSeg, ref Miss, ref Miss);
            pGeomColl.AddGeometry(pRing as IGeometry, ref Miss, ref Miss);

            return pGeomColl as IGeometry;
        }

        /// <summary>
        /// Builds an axis-aligned full ellipse inside the box of two corner points. For
        /// (0,0),(10,4): centre (5,2), half-axes dX=5 and dY=2, ratio 0.4, rotation 0 and major
        /// radius 5.
        /// </summary>
        public static IGeometry CreateEllipsefull(tagOApiMapTrackPoint[] pPoints)
        {
            IPoint pCentrePoint = new PointClass();
            pCentrePoint.PutCoords((pPoints[0].lng + pPoints[1].lng) / 2d, (pPoints[0].lat + pPoints[1].lat) / 2d);
            IPoint pAxisEnd = new PointClass();
            IPoint pTmp = new PointClass();

            double dX = Math.Abs(pPoints[0].lng - pPoints[1].lng) / 2d;
            double dY = Math.Abs(pPoints[0].lat - pPoints[1].lat) / 2d;
            double dRatio = dY / dX;
            IPoint pMinor = new PointClass();
            IPoint pMajor = new PointClass();
            double angle = 0;
            // A tall box such as (0,0),(4,10) gives a ratio of 2.5. The major axis is then turned
            // upright by a rotation of π/2, and the ratio is inverted to 0.4 so that it stays at
            // or below one.
            if (dRatio > 1)
            {
                angle = Math.PI / 2;
                dRatio = 1d / dRatio;
            }

            IEllipticArc pArc = new EllipticArcClass() as IEllipticArc;
            // The major radius is the larger half-axis, and dRatio scales it to the minor one, so
            // both tall and wide boxes describe the same box outline.
            double dRadius = dX > dY ? dX : dY;
            double StartAng = 0.0f;
            double EndAng = 2 * Math.PI;
            pArc.PutCoordsByAngle(false, pCentrePoint, StartAng, EndAng, angle, dRadius, dRatio);

            if (pArc.IsCounterClockwise)
            {
                pArc.ReverseOrientation();
            }

            return SetShapeToGeometry(pArc);
        }

        /// <summary>
        /// Builds a one-ring polygon from an ordered point array, loading the points in bulk
        /// through the geometry bridge instead of adding them one at a time.
        /// </summary>
        public static IGeometry SetPointsToGeometry(IPoint[] points)
        {
            IPolygon polygon = new PolygonClass() as IPolygon;
            IGeometryCollection pGeomColl = polygon as IGeometryCollection;
            object Miss = Type.Missing;

            IPointCollection4 pointCol = new RingClass();
            IGeometryBridge2 geomBridge = new GeometryEnvironmentClass() as IGeometryBridge2;

            List<WKSPoint> wksPnts = MathUtil.ConvToListWksPoint(points);
            // A negative direction from the helper causes a reversal. CreateMultiPolygon uses the
            // same rule for outer rings, so polygons from both builders share one winding.
            int nDir = MathUtil.GetClockDirection(ref wksPnts, true);
            if (nDir < 0)
            {
                wksPnts.Reverse();
            }
            WKSPoint[] wksPoints = wksPnts.ToArray();

            // SetWKSPoints replaces the ring's content with the whole array in one call, and the
            // ring is then added as the polygon's only part.
            geomBridge.SetWKSPoints(pointCol, ref wksPoints);

            // 组件到几何
            IGeometry pGeom = pointCol as IGeometry;
            pGeomColl.AddGeometry(pGeom, ref Miss, ref Miss);

            return polygon;
        }

        /// <summary>
        /// Converts the track points to IPoint and hands them to SetPointsToGeometry. It is used
        /// for shapes that carry no region-splitter flag.
        /// </summary>
        public static IGeometry CreatePolygon(tagOApiMapTrackPoint[] pPoints)
        {
            IPoint[] points = MathUtil.ConvToIpoint(pPoints, true);

            return SetPointsToGeometry(points);
        }

        /// <summary>
        /// Splits pMtp into rings at each point flagged OMAP_RGNSPLITTER and closes every ring. The
        /// first iOuterRgnIdx rings become outer rings, or all of them when iOuterRgnIdx is 0, and
        /// the rest become holes. The first point must not carry the flag, because ptList is still
        /// empty when it is checked. Example: nMtp=10, iOuterRgnIdx=1, flag at index 5 gives outer
        /// ring 0–4 and hole 5–9.
        /// </summary>
        public static IGeometry CreateMultiPolygon(tagOApiMapShape pShape)
        {
            List<MultiPolygon> pMultiPoly = new List<MultiPolygon>();
            List<WKSPoint> ptList = null;
            int nOuter = 0;
            // The loop runs one step past the last point, to nMtp, so the final ring is finished
            // by the same code as the others; the break below stops it before pMtp[nMtp] is read.
            for (int i = 0; i < pShape.nMtp + 1; i++)
            {
                if (i == 0)
                {
                    ptList = new List<WKSPoint>();
                }

                // A flagged point ends the ring collected so far and then starts the next one,
                // because after the ring is processed the flagged point itself is appended to the
                // fresh list.
                if (i == pShape.nMtp || pShape.pMtp[i].iAltitude == ((int)TrackFlags.OMAP_RGNSPLITTER))
                {
                    // A ring whose last point differs from its first gets a copy of the first
                    // point appended, so every ring is closed before its direction is tested.
                    if (ptList[ptList.Count - 1].X != ptList[0].X || ptList[ptList.Count - 1].Y != ptList[0].Y)
                    {
                        WKSPoint _close;
                        _close.X = ptList[0].X;
                        _close.Y = ptList[0].Y;
                        ptList.Add(_close);
                    }

                    int nDir = MathUtil.GetClockDirection(ref ptList, true);
                    // nOuter counts the outer rings accepted so far. With iOuterRgnIdx=2, rings 0
                    // and 1 are outer rings and ring 2 onwards go to the hole branch.
                    if (nOuter < pShape.iOuterRgnIdx || pShape.iOuterRgnIdx == 0)
                    {
                        if (nDir < 0)
                        {
                            ptList.Reverse();
                        }

                        pMultiPoly.Add(new MultiPolygon(ptList));
                        nOuter++;
                    }
                    else
                    {
                        // A hole joins the first outer ring that contains the hole's first point,
                        // and is given the opposite winding to the outer rings. If no outer ring
                        // contains it, the hole is left out of the result.
                        for (int k = 0; k < pMultiPoly.Count; k++)
                        {
                            if (MathUtil.IsShapeIn(pMultiPoly[k].vOutShape, ptList[0]))
                            {
                                if (nDir > 0)
                                {
                                    ptList.Reverse();
                                }

                                pMultiPoly[k].vInnorShape.Add(ptList);
                                break;
                            }
                        }
                    }

                    // At the extra final step the last ring has just been stored, so the loop
                    // exits here before pMtp is indexed with nMtp.
                    if (i == pShape.nMtp)
                    {
                        break;
                    }

                    ptList = new List<WKSPoint>();
                }

                WKSPoint _wks;
                _wks.X = pShape.pMtp[i].lng;
                _wks.Y = pShape.pMtp[i].lat;
                ptList.Add(_wks);
            }

            // Each outer ring is added before its own holes, so the polygon's parts go outer, its
            // holes, the next outer, and so on.
            IGeometryCollection pGeomColl = new PolygonClass();
            object Miss = Type.Missing;
            for (int i = 0; i < pMultiPoly.Count; i++)
            {
                IPointCollection4 pointCol = new RingClass();
                IGeometryBridge2 geomBridge = new GeometryEnvironmentClass() as IGeometryBridge2;
                WKSPoint[] wksPoints = pMultiPoly[i].vOutShape.ToArray();
                geomBridge.SetWKSPoints(pointCol, ref wksPoints);

                // 组件到几何
                IGeometry pOuterGeom = pointCol as IGeometry;
                pGeomColl.AddGeometry(pOuterGeom, ref Miss, ref Miss);

                if (pMultiPoly[i].vInnorShape.Count > 0)
                {
                    for (int j = 0; j < pMultiPoly[i].vInnorShape.Count; j++)
                    {
                        pointCol = new RingClass();
                        IGeometryBridge2 geomBridge1 = new GeometryEnvironmentClass() as IGeometryBridge2;
                        WKSPoint[] ringPoint = pMultiPoly[i].vInnorShape[j].ToArray();
                        geomBridge.SetWKSPoints(pointCol, ref ringPoint);

                        // 组件到几何
                        IGeometry pInnerGeom = pointCol as IGeometry;
                        pGeomColl.AddGeometry(pInnerGeom, ref Miss, ref Miss);
                    }
                }
            }

            return pGeomColl as IGeometry;
        }

        /// <summary>
        /// Covers two-point shapes that are partial ellipses. The CadMath instance samples the arc
        /// between dStartAngle and dEndAngle into points, which are then built into a polygon by
        /// SetPointsToGeometry.
        /// </summary>
        public static IGeometry CreateEllipse(tagOApiMapShape pShape)
        {
            CadMath ec = MathUtil.GetCadInstance();

            NurbPoint[] pt = MathUtil.ConvToNurbsPoint(pShape.pMtp);
            NurbPoint[] inPt = ec.GetEllipseSample(pt, pShape.dStartAngle, pShape.dEndAngle);
            IPoint[] points = MathUtil.ConvToIPoint(inPt);

            return SetPointsToGeometry(points);
        }

        /// <summary>
        /// Makes two passes. The first stores each shape in the layer found for its idObj and
        /// queues shapes with no layer. The second creates layers under the area group, per folder
        /// of idParent, for the queued shapes. Each stored shape gets idGis and idLayer written
        /// back into its array element. The method returns false on the first unrecovered error,
        /// and features stored before that error are kept.
        /// </summary>
        public static bool AddShapesToLayer(tagOApiMapShape[] pShapes)
        {
            FieldEditControl fieldCtrl = null;
            IFeature pFeature = null;
            ILayer pLayer = null;
            IFeatureLayer pFeatureLayer = null;
            IFeatureClass pFeatureClass = null;

            List<tagOApiMapShape> pInvalidShape = new List<tagOApiMapShape>();

            for (int i = 0; i < pShapes.Length; i++)
            {
                try
                {
                    pFeature = null;
                    ILayer pLayerTmp = pLayer;
                    // DealByOmapId writes the matching layer into pLayer through ref. pLayerTmp
                    // keeps the previous layer so a layer change can be detected.
                    bool bLayerFound = IdManager.GetIdManagerInstance(false).DealByOmapId(pShapes[i].idObj, ref pLayer);
                    if (bLayerFound)
                    {
                        StatusBarUtil.StepProgressor();

                        pFeatureLayer = pLayer as IFeatureLayer;
                        pFeatureClass = pFeatureLayer.FeatureClass;
                        // A layer that is not a polygon layer is skipped outright: the shape is
                        // neither stored nor queued for the second pass.
                        if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolygon)
                        {
                            continue;
                        }

                        OmapUniqueRender.AddCurrentClrs(pLayer, (int)pShapes[i].dwAreaClr);
                        // The field edit control is rebuilt only when the target layer changes, so
                        // a run of shapes for one layer shares a single control; the old control
                        // is disposed first.
                        if (pLayer != pLayerTmp)
                        {
                            if (pLayerTmp != null)
                            {
                                if (fieldCtrl != null)
                                {
                                    fieldCtrl.Dispose();
                                    fieldCtrl = null;
                                }
                            }

                            fieldCtrl = new FieldEditControl(pFeatureLayer, true);
                        }

                        pFeature = pFeatureClass.CreateFeature();
                        bool isMultiPoly = false;
                        // Two-point shapes are chosen by their angles. 0/0 gives a rectangle,
                        // 0/360 gives a full circle or ellipse, and any other pair gives an
                        // ellipse arc sampled by CadMath. Shapes with more points become plain
                        // polygons, or multi-ring polygons when a splitter flag is present.
                        if (pShapes[i].nMtp == 2)
                        {
                            if (pShapes[i].dStartAngle == 0 && pShapes[i].dEndAngle == 0)
                            {
                                pFeature.Shape = CreateRectangle(pShapes[i].pMtp);
                            }
                            else if (pShapes[i].dStartAngle == 0 && pShapes[i].dEndAngle == 360)
                            {
                                double diffX = pShapes[i].pMtp[0].lng - pShapes[i].pMtp[1].lng;
                                double diffY = pShapes[i].pMtp[0].lat - pShapes[i].pMtp[1].lat;
                                // The test compares signed differences. (0,0),(10,10) gives −10
                                // and −10 and takes the circle path, while (0,10),(10,0) gives −10
                                // and 10 and takes the ellipse path with a ratio of 1.
                                if (diffX == diffY)
                                {
                                    pFeature.Shape = CreateCircleFull(pShapes[i].pMtp);
                                }
                                else
                                {
                                    pFeature.Shape = CreateEllipsefull(pShapes[i].pMtp);
                                }
                            }
                            else
                            {
                                pFeature.Shape = CreateEllipse(pShapes[i]);
                            }
                        }
                        else
                        {
                            // A single point flagged as a region splitter is enough to send the
                            // shape to CreateMultiPolygon.
                            for (int j = 0; j < pShapes[i].nMtp; j++)
                            {
                                if (pShapes[i].pMtp[j].iAltitude == ((int)TrackFlags.OMAP_RGNSPLITTER))
                                {
                                    isMultiPoly = true;
                                    break;
                                }
                            }

                            if (!isMultiPoly)
                            {
                                pFeature.Shape = CreatePolygon(pShapes[i].pMtp);
                            }
                            else
                            {
                                pFeature.Shape = CreateMultiPolygon(pShapes[i]);
                            }
                        }

                        // The new feature's OID and its layer id are written back into the
                        // caller's array element, so the caller can see where each shape was
                        // stored.
                        pShapes[i].idGis = pFeature.OID;
                        pShapes[i].idLayer = LayerUtil.GetLayerId(pLayer);

                        FieldUtil.UpdateFeatureField(pFeature, pShapes[i]);
                        // Field values are filled from the shape before Store, so the row is saved
                        // with geometry and attributes together.
                        pFeature.Store();
                    }
                    else
                    {
                        pInvalidShape.Add(pShapes[i]);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the first pass disposes the field control, deletes the
                    // feature held in pFeature, logs the error and returns false. Queued shapes
                    // are then never processed.
                    if (fieldCtrl != null)
                    {
                        fieldCtrl.Dispose();
                        fieldCtrl = null;
                    }

                    if (pFeature != null)
                    {
                        pFeature.Delete();
                    }

                    string str = "AddShapesToLayer Err:" + ex.ToString();
                    MapUtil.LogMessage(str, (int)LogMode.ERROR);
                    return false;
                }
            }

            if (fieldCtrl != null)
            {
                fieldCtrl.Dispose();
                fieldCtrl = null;
            }

            // When every shape found a layer, the method returns here and no group or layer is
            // created.
            if (pInvalidShape.Count == 0)
            {
                return true;
            }

            bool needNew = false;
            // needNew comes back through ref from the group lookup and tells CreateLayer whether
            // the group still has to be created.
            var pGroup = GroupUtil.GetGroupLayer((int)GroupType.AREA, ref needNew, false);
            pLayer = null;
            for (int i = 0; i < pInvalidShape.Count; ++i)
            {
                string folderName = null;
                try
                {
                    pFeature = null;
                    ILayer pl = pLayer;
                    folderName = GroupUtil.GetGroupName(pInvalidShape[i].idParent);
                    // Folders already recorded as invalid are skipped without another attempt at
                    // creating a layer.
                    if (FeatureUtil.FindInvalidFolderName(folderName))
                    {
                        continue;
                    }
                    pLayer = LayerUtil.CreateLayer((int)GroupType.AREA, pGroup, needNew, folderName, pInvalidShape[i].idObj, false);
                    // A null layer means creation failed. When FeatureUtil's folder-name flag is
                    // false the folder is recorded as invalid, so later shapes in that folder are
                    // skipped by the check above.
                    if (pLayer == null)
                    {
                        if (!FeatureUtil.m_bFolderNameValid)
                        {
                            FeatureUtil.UpdateMapInvalidFolderName(folderName);
                        }
                        continue;
                    }
                    // After the first successful creation, later calls reuse the existing group
                    // rather than asking for a new one.
                    needNew = false;
                    OmapUniqueRender.AddCurrentClrs(pLayer, (int)pInvalidShape[i].dwAreaClr);
                    pFeatureLayer = pLayer as IFeatureLayer;
                    // As in the first pass, the field control is replaced when the created or
                    // returned layer differs from the previous one, or when none is open.
                    if (pl != pLayer || fieldCtrl == null)
                    {
                        if (fieldCtrl != null)
                        {
                            fieldCtrl.Dispose();
                            fieldCtrl = null;
                        }

                        fieldCtrl = new FieldEditControl(pFeatureLayer, true);
                    }
                    pFeatureClass = pFeatureLayer.FeatureClass;
                    StatusBarUtil.StepProgressor();

                    bool isMultiPoly = false;
                    pFeature = pFeatureClass.CreateFeature();
                    if (pInvalidShape[i].nMtp == 2)
                    {
                        if (pInvalidShape[i].dStartAngle == 0 && pInvalidShape[i].dEndAngle == 0)
                        {
                            pFeature.Shape = CreateRectangle(pInvalidShape[i].pMtp);
                        }
                        else if (pInvalidShape[i].dStartAngle == 0 && pInvalidShape[i].dEndAngle == 360)
                        {
                            double diffX = pInvalidShape[i].pMtp[0].lng - pInvalidShape[i].pMtp[1].lng;
                            double diffY = pInvalidShape[i].pMtp[0].lat - pInvalidShape[i].pMtp[1].lat;
                            if (diffX == diffY)
                            {
                                pFeature.Shape = CreateCircleFull(pInvalidShape[i].pMtp);
                            }
                            else
                            {
                                pFeature.Shape = CreateEllipsefull(pInvalidShape[i].pMtp);
                            }
                        }
                        else
                        {
                            pFeature.Shape = CreateEllipse(pInvalidShape[i]);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < pInvalidShape[i].nMtp; j++)
                        {
                            if (pInvalidShape[i].pMtp[j].iAltitude == ((int)TrackFlags.OMAP_RGNSPLITTER))
                            {
                                isMultiPoly = true;
                                break;
                            }
                        }

                        if (!isMultiPoly)
                        {
                            pFeature.Shape = CreatePolygon(pInvalidShape[i].pMtp);
                        }
                        else
                        {
                            pFeature.Shape = CreateMultiPolygon(pInvalidShape[i]);
                        }
                    }

                    pInvalidShape[i].idGis = pFeature.OID;
                    pInvalidShape[i].idLayer = LayerUtil.GetLayerId(pLayer);

                    FieldUtil.UpdateFeatureField(pFeature, pInvalidShape[i]);
                    pFeature.Store();
                }
                catch (Exception ex)
                {
                    if (fieldCtrl != null)
                    {
                        fieldCtrl.Dispose();
                        fieldCtrl = null;
                    }

                    if (pFeature != null)
                    {
                        pFeature.Delete();
                        pFeature = null;
                    }

                    // A folder-name problem is recorded and the loop goes on to the next shape.
                    // Any other error is logged and ends the method with false.
                    if (!FeatureUtil.m_bFolderNameValid)
                    {
                        FeatureUtil.UpdateMapInvalidFolderName(folderName);
                    }
                    else
                    {
                        string str = "AddShapesToLayer(new) Err:" + ex.ToString();
                        MapUtil.LogMessage(str, (int)LogMode.ERROR);
                        return false;
                    }
                }
            }

            if (fieldCtrl != null)
            {
                fieldCtrl.Dispose();
                fieldCtrl = null;
            }

            return true;
        }

        /// <summary>
        /// Reads back a polygon whose first exterior ring is a single closed circular or elliptic
        /// arc with no holes, adding its defining points to listPoints. It returns false for
        /// anything else.
        /// </summary>
        private static bool GetCircle(IPolygon4 polygon, ref List<OmapCLI.tagOApiMapTrackPoint> listPoints)
        {
            IGeometryBag pRingBag = polygon.ExteriorRingBag;
            IGeometryCollection pRingCollect = pRingBag as IGeometryCollection;
            ISegmentCollection pSegColl = pRingCollect.Geometry[0] as ISegmentCollection;
            // Only a ring made of exactly one segment can be a full circle or ellipse; rings of
            // several segments are rejected.
            if (pSegColl.SegmentCount != 1)
            {
                return false;
            }

            // Holes are looked up for the first exterior ring only, and any hole in it rules the
            // shape out.
            IGeometryBag pInnerRings = polygon.get_InteriorRingBag(pRingCollect.Geometry[0] as IRing);
            IGeometryCollection pInnerRingsCollect = pInnerRings as IGeometryCollection;
            if (pInnerRingsCollect.GeometryCount != 0)
            {
                return false;
            }

            ISegment pSeg = pSegColl.Segment[0];
            if (pSeg.GeometryType == esriGeometryType.esriGeometryCircularArc)
            {
                ICircularArc pArc = pSeg as ICircularArc;
                if (pArc.IsClosed)
                {
                    double radians = pArc.Radius;

                    listPoints.Add(new tagOApiMapTrackPoint(pArc.CenterPoint.X - radians, pArc.CenterPoint.Y + radians, 0));
                    listPoints.Add(new tagOApiMapTrackPoint(pArc.FromPoint.X + radians, pArc.FromPoint.Y - radians, 0));

                    return true;
                }
            }
            else if (pSeg.GeometryType == esriGeometryType.esriGeometryEllipticArc)
            {
                IEllipticArc pArc = pSeg as IEllipticArc;
                if (pArc.IsClosed)
                {
                    IPoint pCenter = new PointClass();
                    double maj = 0;
                    double min = 0;
                    double rot = 0;
                    double dX = 0;
                    double dY = 0;
                    pArc.QueryCoordsByAngle(false, pCenter, ref maj, ref min, ref rot, ref dX, ref dY);

                    // Only unrotated ellipses are accepted, so the rot terms in the formulas below
                    // are always 0 when they run.
                    if (rot != 0)
                    {
                        return false;
                    }

                    listPoints.Add(new tagOApiMapTrackPoint(pCenter.X, pCenter.Y, 0));

                    IPoint pX = new PointClass();
                    pX.X = (dX * Math.Cos(rot)) + pCenter.X;
                    pX.Y = (dX * Math.Sin(rot)) + pCenter.Y;
                    IPoint pY = new PointClass();
                    pY.X = pCenter.X - (dX * dY * Math.Cos(Math.PI - rot));
                    pY.Y = pCenter.Y + (dX * dY * Math.Sin(Math.PI - rot));

                    listPoints.Add(new tagOApiMapTrackPoint(pX.X, pX.Y, 0));
                    listPoints.Add(new tagOApiMapTrackPoint(pY.X, pY.Y, 0));

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null for non-polygons and for polygons with no exterior ring. Otherwise it
        /// returns an AREA tree node whose shape holds all rings as one track-point list, with
        /// fields and symbol copied from the feature.
        /// </summary>
        public static tagOApiObjTree GetOmapShape(IFeature pFeature, int idLayer)
        {
            int nId = pFeature.OID;

            // ShapeCopy is used, so the feature's own geometry is not touched while it is read.
            IGeometry pGeometry = pFeature.ShapeCopy;
            tagOApiMapShape tgShape = new tagOApiMapShape();

            tgShape.idLayer = idLayer;
            tgShape.bRealLl = GlobalValue.bRealLl;

            FieldUtil.SetOmapFeatureField(pFeature, ref tgShape);
            SymbolUtil.SetOmapShapeSymbol(pFeature, idLayer, ref tgShape);

            esriGeometryType etype = pGeometry.GeometryType;

            if (etype == esriGeometryType.esriGeometryPolygon)
            {
                IPolygon4 polygon = pGeometry as IPolygon4;
                
                //来源anno表要素可能shape为空，得到错误GeneralException
                if (polygon.ExteriorRingCount == 0)
                {
                    return null;
                }
                IGeometryBag pRingBag = polygon.ExteriorRingBag;
                IGeometryCollection pRingCollect = pRingBag as IGeometryCollection;
                int nRingCount = pRingCollect.GeometryCount;

                // Setting iOuterRgnIdx to the exterior ring count matches CreateMultiPolygon's
                // rule that the first iOuterRgnIdx rings are outer rings.
                tgShape.iOuterRgnIdx = (ushort)nRingCount;

                List<tagOApiMapTrackPoint> ltagOApiMapTrackPoints = new List<tagOApiMapTrackPoint>();
                int iLastCount = 0;
                for (int i = 0; i < nRingCount; i++)       //外环
                {
                    IGeometry pShpe = pRingCollect.Geometry[i];
                    ISegmentCollection pSegColl = pShpe as ISegmentCollection;
                    for (int j = 0; j < pSegColl.SegmentCount; j++)
                    {
                        ISegment pSeg = pSegColl.Segment[j];
                        esriGeometryType etypeSeg = (pSeg as IGeometry).GeometryType;
                        if (esriGeometryType.esriGeometryLine == etypeSeg)
                        {
                            // Line segments get true only for the first segment of the second and
                            // later exterior rings; other segment types are passed without that
                            // argument.
                            TrackUtil.setLineToOmap(pSeg, ref ltagOApiMapTrackPoints, (((i > 0) && (j == 0)) ? true : false));
                        }
                        else if (esriGeometryType.esriGeometryBezier3Curve == etypeSeg)
                        {
                            TrackUtil.setBezierCurveToOmap(pSeg, ref ltagOApiMapTrackPoints);
                        }
                        else if (esriGeometryType.esriGeometryCircularArc == etypeSeg)
                        {
                            TrackUtil.setArcToOmap(pSeg, ref ltagOApiMapTrackPoints);
                        }
                        else if (esriGeometryType.esriGeometryEllipticArc == etypeSeg)
                        {
                            TrackUtil.SetEllipseToOmap(pSeg, ref ltagOApiMapTrackPoints);
                        }
                    }
                    // The first point of each ring after the first gets the splitter flag.
                    // Example: ring one yields 5 points, so nothing is flagged and iLastCount
                    // becomes 5; ring two yields 4, so index 5 is flagged and iLastCount becomes
                    // 9.
                    if (iLastCount != 0)
                    {
                        ltagOApiMapTrackPoints.ElementAt(iLastCount).iAltitude = (int)TrackFlags.OMAP_RGNSPLITTER;
                    }
                    iLastCount = ltagOApiMapTrackPoints.Count;
                }

                // Interior rings are appended after all exterior rings, grouped by the exterior
                // ring they belong to.
                for (int i = 0; i < nRingCount; i++)       //内环
                {
                    IGeometry pShpe = pRingCollect.Geometry[i];
                    IPointCollection pInnPointCol = pShpe as IPointCollection;
                    if (pInnPointCol != null)
                    {
                        IGeometryBag pInnerRingBag = null;
                        // A ring that is not an IRing, or whose interior ring bag cannot be
                        // fetched, is skipped, and its holes are left out of the output.
                        try
                        {
                            IRing pRing = pShpe as IRing;
                            if (pRing == null)
                            {
                                continue;
                            }
                            pInnerRingBag = polygon.get_InteriorRingBag(pRing);
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        IGeometryCollection pInnerRingCollect = pInnerRingBag as IGeometryCollection;
                        for (int j = 0; j < pInnerRingCollect.GeometryCount; j++)
                        {
                            var pInnerShp = pInnerRingCollect.Geometry[j];
                            ISegmentCollection pInnerSeg = pInnerShp as ISegmentCollection;

                            for (int k = 0; k < pInnerSeg.SegmentCount; k++)
                            {
                                var pSeg = pInnerSeg.Segment[k];
                                switch (pSeg.GeometryType)
                                {
                                    case esriGeometryType.esriGeometryLine:
                                        TrackUtil.setLineToOmap(pSeg, ref ltagOApiMapTrackPoints, j > 0 && k == 0 ? true : false);
                                        break;
                                    case esriGeometryType.esriGeometryBezier3Curve:
                                        TrackUtil.setBezierCurveToOmap(pSeg, ref ltagOApiMapTrackPoints);
                                        break;
                                    case esriGeometryType.esriGeometryCircularArc:
                                        TrackUtil.setArcToOmap(pSeg, ref ltagOApiMapTrackPoints);
                                        break;
                                    case esriGeometryType.esriGeometryEllipticArc:
                                        TrackUtil.SetEllipseToOmap(pSeg, ref ltagOApiMapTrackPoints);
                                        break;
                                    // An unsupported segment type adds no points; continue moves
                                    // on to the ring's next segment.
                                    default:
                                        continue;
                                }
                            }
                            // iLastCount is already nonzero after the exterior rings, so every
                            // interior ring's first point is flagged as a splitter.
                            if (iLastCount != 0)
                            {
                                ltagOApiMapTrackPoints.ElementAt(iLastCount).iAltitude = (int)TrackFlags.OMAP_RGNSPLITTER;
                            }
                            iLastCount = ltagOApiMapTrackPoints.Count;
                        }
                    }
                }

                // nMtp is set from the final list length, so it always matches pMtp, including the
                // extra flagged ring starts.
                tgShape.nMtp = ltagOApiMapTrackPoints.Count;
                tgShape.pMtp = ltagOApiMapTrackPoints.ToArray();

                tagOApiObjTree tagTree = new tagOApiObjTree();
                tagTree.iObjType = (int)GroupType.AREA;
                tagTree.pShape = tgShape;

                return tagTree;
            }

            return null;
        }
    }
}
