/*
 * Turns GIS features into platform objects and writes symbol colours back into features. The
 * cursor-based send walks features and picks a converter by geometry type: SignUtil for points,
 * TrackUtil for line-like types, ShapeUtil for polygons. It chains the returned nodes under a root
 * tree node and labels each node from the name and comment fields. UpdateFeatureSymbol walks one
 * layer inside an edit session and lets SymbolUtil fill the colour attributes per feature. The
 * list-based send handles geometries that were not taken from a layer and forwards only points.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using OmapCLI;
using ESRI.ArcGIS.Framework;
using stdole;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;

namespace VelveNix.Utils
{
    class GeometryUtil
    {
        /// <summary>
        /// Fills tagObjTree with one node per convertible feature and sets iCount to the number
        /// added. Features with no geometry, an empty geometry or a type that yields no node are
        /// skipped and not counted.
        /// </summary>
        public static void SendObjectsToOmap(IFeatureCursor pFeatureCursor
            , ref tagOApiObjTree tagObjTree
            , int idLayer
            , ref int iCount
            , int iFeatureCount
            , List<NodeField> listNameField
           , List<NodeField> listCommentField

            )
        {
            iCount = 0;
            tagOApiObjTree pObjTree = tagObjTree;
            IFeature feature = pFeatureCursor.NextFeature();
            // Above 1000 features the bar steps about 100 times: with 5000 features iStepUnit is
            // 50, so a step fires whenever iCount is a multiple of 50. At 1000 or fewer every
            // feature steps. Below 100 features iStepUnit is 0, but that branch is never taken
            // then.
            int iStepUnit = iFeatureCount / 100;
            while (feature != null)
            {
                if (iFeatureCount > 1000)
                {
                    if (iCount % iStepUnit == 0)
                        StatusBarUtil.StepProgressor();
                }
                else
                {
                    StatusBarUtil.StepProgressor();
                }
                tagOApiObjTree pFeatObjTree = null;
                // ShapeCopy returns a copy of the stored shape, so the converters work on a
                // geometry separate from the one held by the feature.
                IGeometry geometry = feature.ShapeCopy;
                if (geometry == null)
                {
                    feature = pFeatureCursor.NextFeature();
                    continue;
                }
                if (geometry.IsEmpty)
                {
                    feature = pFeatureCursor.NextFeature();
                    continue;
                }
                switch (geometry.GeometryType)
                {
                    case esriGeometryType.esriGeometryPoint:
                        {
                            pFeatObjTree = SignUtil.GetOmapSign(feature, idLayer);

                            if (pFeatObjTree != null)
                            {

                                iCount++;
                                // pObjTree tracks the last node added. While it is still the root,
                                // the new node becomes the root's first child; after that it is
                                // linked as the previous node's next sibling, giving a chain root,
                                // child, next, next.
                                if (pObjTree == tagObjTree)
                                {
                                    tagObjTree.pChild = pFeatObjTree;
                                    pObjTree = pFeatObjTree;
                                }
                                else
                                {
                                    pObjTree.pNext = pFeatObjTree;
                                    pObjTree = pFeatObjTree;
                                }

                            }

                        }
                        break;
                    // Plain lines, multipoints, polylines, envelopes and circular arcs all go
                    // through the track converter.
                    case esriGeometryType.esriGeometryLine:
                    case esriGeometryType.esriGeometryMultipoint:
                    case esriGeometryType.esriGeometryPolyline:
                    case esriGeometryType.esriGeometryEnvelope:
                    case esriGeometryType.esriGeometryCircularArc:
                        {
                            pFeatObjTree = TrackUtil.GetOmapTrack(feature, idLayer);

                            if (pFeatObjTree != null)
                            {

                                iCount++;
                                if (pObjTree == tagObjTree)
                                {
                                    tagObjTree.pChild = pFeatObjTree;
                                    pObjTree = pFeatObjTree;
                                }
                                else
                                {
                                    pObjTree.pNext = pFeatObjTree;
                                    pObjTree = pFeatObjTree;
                                }

                            }
                        }
                        break;

                    case esriGeometryType.esriGeometryPolygon:
                        {
                            pFeatObjTree = ShapeUtil.GetOmapShape(feature, idLayer);
                            if (pFeatObjTree != null)
                            {

                                iCount++;
                                if (pObjTree == tagObjTree)
                                {
                                    tagObjTree.pChild = pFeatObjTree;
                                    pObjTree = pFeatObjTree;
                                }
                                else
                                {
                                    pObjTree.pNext = pFeatObjTree;
                                    pObjTree = pFeatObjTree;
                                }

                            }
                        }
                        break;
                    // Multipatch parts and their points are walked, but no node is built, so such
                    // features are not sent.
                    case esriGeometryType.esriGeometryMultiPatch:
                        {
                            IGeometryCollection pGeoCollection = geometry as IGeometryCollection;
                            for (int i = 0; i < pGeoCollection.GeometryCount; i++)
                            {
                                IGeometry pGeometryPart = pGeoCollection.get_Geometry(i);
                                IPointCollection pPointCol = pGeometryPart as IPointCollection;
                                for (int j = 0; j < pPointCol.PointCount; j++)
                                {
                                }
                            }
                        }
                        break;
                    // Other geometry types also produce no node.
                    default:
                        IPointCollection pPointCollection = geometry as IPointCollection;
                        for (int j = 0; j < pPointCollection.PointCount; j++)
                        {
                        }
                        break;

                }



                // Name and comment come from the given field lists. Coverage annotation features
                // are not labelled.
                if ((pFeatObjTree != null))
                {
                    if (feature.FeatureType != esriFeatureType.esriFTCoverageAnnotation)
                        FieldUtil.SetOmapObjNameAndComment(pFeatObjTree, feature,
                            listNameField, listCommentField);
                }
                feature = pFeatureCursor.NextFeature();
            }

        }

        /// <summary>
        /// Writes the symbol colour of each line or polygon feature into its attributes through
        /// SymbolUtil. A non-feature layer, or one with no features, does nothing.
        /// </summary>
        public static void UpdateFeatureSymbol(int idLayer)
        {
            ILayer layer = LayerUtil.GetLayerById(idLayer);
            if (layer is IFeatureLayer)
            {

                IFeatureLayer featlayer = layer as IFeatureLayer;
                int iTotal = LayerUtil.GetFeatureCnt(layer);
                if (iTotal == 0)
                {
                    return;
                }
                // The progressor range is 1 to iTotal, with one step per feature, skipped ones
                // included.
                StatusBarUtil.InitProgressor(
                    "添加图层(" + layer.Name + ")的颜色到属性表中"
                    , 1
                    , iTotal);
                // Opens an edit session for the Store calls below; Dispose at the end stops it and
                // saves.
                FieldEditControl control = new FieldEditControl(featlayer);
                IFeatureCursor pFeatureCursor = LayerUtil.GetFeatureCursor(layer);
                try
                {
                    IFeature feature = pFeatureCursor.NextFeature();


                    while (feature != null)
                    {
                        StatusBarUtil.StepProgressor();

                        IGeometry geometry = feature.ShapeCopy;
                        if (geometry == null)
                        {
                            feature = pFeatureCursor.NextFeature();
                            continue;
                        }
                        if (geometry.IsEmpty)
                        {
                            feature = pFeatureCursor.NextFeature();
                            continue;
                        }
                        switch (geometry.GeometryType)
                        {
                            case esriGeometryType.esriGeometryLine:
                            case esriGeometryType.esriGeometryMultipoint:
                            case esriGeometryType.esriGeometryPolyline:
                            case esriGeometryType.esriGeometryEnvelope:
                            case esriGeometryType.esriGeometryCircularArc:
                                SymbolUtil.UpdateLineFeatureSymbol(feature, idLayer);
                                break;
                            case esriGeometryType.esriGeometryPolygon:

                                SymbolUtil.UpdateShapeFeatureSymbol(feature, idLayer);
                                break;
                        }
                        // Store runs for every feature that has a geometry, including points and other
                        // types that SymbolUtil did not touch.
                        feature.Store();
                        feature = pFeatureCursor.NextFeature();

                    }
                }
                finally
                {
                    StatusBarUtil.HideProgressor();
                    ComReleaser.ReleaseCOMObject((object)pFeatureCursor);
                    control.Dispose();
                }
            }

        }
        /// <summary>
        /// 非GIS中送到OMap发送接口
        /// </summary>
        /// <param name="listGeometry"></param>
        public static void SendObjectsToOmap(List<IGeometry> listGeometry)
        {

            for (int i = 0; i < listGeometry.Count; i++)
            {
                IGeometry geometry = listGeometry[i];
                if (geometry == null)
                {
                    continue;
                }
                if (geometry.IsEmpty)
                {
                    continue;
                }
                switch (geometry.GeometryType)
                {
                    case esriGeometryType.esriGeometryPoint:

                        {
                            IPoint pt = geometry as IPoint;
                            SignUtil.SendPointToOmap(pt);
                            break;
                        }
                    case esriGeometryType.esriGeometryPolyline:
                        break;
                    default:
                        IPointCollection pPointCollection = geometry as IPointCollection;
                        for (int j = 0; pPointCollection != null && j < pPointCollection.PointCount; j++)
                        {
                        }
                        break;

                }
            }

        }

    }
}
