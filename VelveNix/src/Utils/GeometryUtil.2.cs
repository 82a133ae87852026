/*
 * Turns layer features into linked objects for the external map side and refreshes per-feature
 * symbol fields. The cursor-based SendObjectsToOmap reads each feature and skips null or empty
 * shapes. It picks a builder by geometry type: SignUtil for points, TrackUtil for line-like shapes
 * and ShapeUtil for polygons. It chains each built object under the caller's root and then lets
 * FieldUtil attach names and comments. UpdateFeatureSymbol walks a whole layer, has SymbolUtil
 * rewrite line and polygon symbols and stores each feature. The list overload forwards only
 * points.
 */
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using OmapCLI;
using System.Collections.Generic;

namespace VelveNix.Utils
{
    class GeometryUtil
    {
        /// <summary>
        /// 将要素类的符号和名称以及部分注记发送到奥维。
        /// </summary>
        /// <param name="pFeatureCursor">[In]：有效的IFeatureCursor游标接口</param>
        /// <param name="tagObjTree">[Out]：要素将转化为数据结构tagObjTree，转化后的数据结构保存指针*pobjtree中。</param>
        /// <param name="idLayer">[In]：要素类的id号</param>
        /// <param name="iCount">[Out]：要素个数，即tagObjTree结构体指针数量</param>
        /// <param name="iFeatureCount">[In]：当前游标要素的数量</param>
        /// <param name="listNameField">[In]：被选中为对象名称字段的字段链表</param>
        /// <param name="listCommentField">[In]：被选中为注记的字段链表</param>
        public static void SendObjectsToOmap(IFeatureCursor pFeatureCursor, ref tagOApiObjTree tagObjTree, int idLayer, ref int iCount, int iFeatureCount, List<NodeField> listNameField, List<NodeField> listCommentField)
        {
            // A null cursor returns before iCount is reset, so the caller's count is left
            // untouched and nothing is linked under tagObjTree.
            if (pFeatureCursor == null)
            {
                return;
            }

            iCount = 0;
            // pObjTree is the tail of the chain being built. While it still refers to the root,
            // the next object goes to pChild; after that it goes to the tail's pNext. Three built
            // points A, B and C therefore give root.pChild = A, A.pNext = B and B.pNext = C.
            tagOApiObjTree pObjTree = tagObjTree;

            IFeature pFeature = pFeatureCursor.NextFeature();
            // One progress step per hundredth of the features. This divisor is only used when
            // iFeatureCount is above 1000, so there it is at least 10. For example, 5000 features
            // give a step whenever the added-object count iCount is a multiple of 50.
            int iStepDelta = iFeatureCount / 100;
            while (pFeature != null)
            {
                if (iFeatureCount > 1000)  // 要素数量较多时才刷新进度标
                {
                    if (iCount % iStepDelta == 0)
                    {
                        StatusBarUtil.StepProgressor();
                    }
                }
                else
                {
                    // With 1000 or fewer features the progressor steps once for every feature
                    // read, including the ones skipped below.
                    StatusBarUtil.StepProgressor();
                }

                tagOApiObjTree pObjAdd = null;
                IGeometry geometry = pFeature.ShapeCopy;

                // Features without a usable shape are skipped before any builder runs. They never
                // add to iCount, but the progressor has already stepped for them.
                if (geometry == null)  // 要素的空间几何对象为空
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }
                else if (geometry.IsEmpty)  // 要素的空间几何对象为空
                {
                    pFeature = pFeatureCursor.NextFeature();
                    continue;
                }

                esriGeometryType geometryType = geometry.GeometryType;
                switch (geometryType)
                {
                    case esriGeometryType.esriGeometryPoint:
                        // A null result from a builder means no object was made, so iCount and the
                        // chain stay as they were.
                        pObjAdd = SignUtil.GetOmapSign(pFeature, idLayer);
                        if (pObjAdd != null)
                        {
                            ++iCount;
                            if (pObjTree == tagObjTree)
                            {
                                pObjTree.pChild = pObjAdd;
                                pObjTree = pObjAdd;
                            }
                            else
                            {
                                pObjTree.pNext = pObjAdd;
                                pObjTree = pObjAdd;
                            }
                        }
                        break;

                    // Every line-like type, envelopes and single segments included, is built by
                    // TrackUtil.
                    case esriGeometryType.esriGeometryMultipoint:
                    case esriGeometryType.esriGeometryPolyline:
                    case esriGeometryType.esriGeometryEnvelope:
                    case esriGeometryType.esriGeometryLine:
                    case esriGeometryType.esriGeometryCircularArc:
                        pObjAdd = TrackUtil.GetOmapTrack(pFeature, idLayer);
                        if (pObjAdd != null)
                        {
                            ++iCount;
                            if (pObjTree == tagObjTree)
                            {
                                pObjTree.pChild = pObjAdd;
                                pObjTree = pObjAdd;
                            }
                            else
                            {
                                pObjTree.pNext = pObjAdd;
                                pObjTree = pObjAdd;
                            }
                        }
                        break;

                    case esriGeometryType.esriGeometryPolygon:
                        pObjAdd = ShapeUtil.GetOmapShape(pFeature, idLayer);
                        if (pObjAdd != null)
                        {
                            ++iCount;
                            if (pObjTree == tagObjTree)
                            {
                                pObjTree.pChild = pObjAdd;
                                pObjTree = pObjAdd;
                            }
                            else
                            {
                                pObjTree.pNext = pObjAdd;
                                pObjTree = pObjAdd;
                            }
                        }
                        break;

                    // No builder is called for multipatch features, so pObjAdd stays null and the
                    // feature adds nothing to the chain or to iCount.
                    case esriGeometryType.esriGeometryMultiPatch:
                        IGeometryCollection pMultiPoint = geometry as IGeometryCollection;
                        for (int iMultiPart = 0; iMultiPart < pMultiPoint.GeometryCount; ++iMultiPart)
                        {
                            IPointCollection pST = pMultiPoint.get_Geometry(iMultiPart) as IPointCollection;
                            for (int iPointCount = 0; iPointCount < pST.PointCount; ++iPointCount)
                            {
                                IPoint pPoint = pST.get_Point(iPointCount);
                            }
                        }
                        break;

                    // Any other geometry type likewise leaves pObjAdd null.
                    default:
                        //esriGeometryPointCloud
                        //esriGeometryMesh
                        //esriGeometryRay
                        //esriGeometrySphere
                        //esriGeometryTriangleStrip
                        //esriGeometryTriangleFan
                        //esriGeometryRing
                        IPointCollection pPc = geometry as IPointCollection;
                        for (int iCount2 = 0; iCount2 < pPc.PointCount; ++iCount2)
                        {
                            IPoint pPoint = pPc.get_Point(iCount2);
                        }
                        break;
                }

                // Names and comments are attached only to objects that were built, and never for
                // coverage annotation features.
                if (pObjAdd != null && pFeature.FeatureType != esriFeatureType.esriFTCoverageAnnotation)
                {
                    FieldUtil.SetOmapObjNameAndComment(pObjAdd, pFeature, listNameField, listCommentField);
                }

                pFeature = pFeatureCursor.NextFeature();
            }

            return;
        }

        /// <summary>
        /// 根据其样式规则，更新一个要素的符号SHAPE字段，以便导出其到奥维的文件
        /// 首先取得要素所在图层的样式
        /// </summary>
        public static void UpdateFeatureSymbol(int idLayer)
        {
            // A layer id that does not resolve to a feature layer, including a null result, makes
            // the method do nothing.
            ILayer layer = LayerUtil.GetLayerById(idLayer);

            if (layer is IFeatureLayer)
            {
                IFeatureLayer featureLayer = layer as IFeatureLayer;

                int iFeatureCnt = LayerUtil.GetFeatureCnt(layer);
                // An empty layer returns before the progressor is shown, so there is nothing to
                // hide.
                if (iFeatureCnt == 0)
                {
                    return;
                }

                // The progress range runs from 1 to the feature count, and one step is taken per
                // feature read, skipped ones included.
                StatusBarUtil.InitProgressor("添加图层(" + layer.Name + ")的颜色到属性表中", 1, iFeatureCnt);

                // The FieldEditControl lives for the whole pass. The finally block disposes it,
                // releases the cursor and hides the progressor, so all three happen even when
                // SymbolUtil or Store throws.
                FieldEditControl fec = new FieldEditControl(featureLayer, true);

                IFeatureCursor featureCursor = null;
                try
                {
                featureCursor = LayerUtil.GetFeatureCursor(layer);
                IFeature feature = featureCursor.NextFeature();

                // 如果选中的要素为空则直接退出
                while (feature != null)
                {
                    StatusBarUtil.StepProgressor();
                    IGeometry geometry = feature.ShapeCopy;

                    // Null or empty shapes are skipped without calling Store.
                    if (geometry == null)  // 要素的空间几何对象为空
                    {
                        feature = featureCursor.NextFeature();
                        continue;
                    }
                    else if (geometry.IsEmpty)  // 要素的空间几何对象为空
                    {
                        feature = featureCursor.NextFeature();
                        continue;
                    }

                    esriGeometryType geometryType = geometry.GeometryType;
                    switch (geometryType)
                    {
                        // Line-like types get SymbolUtil's line update and polygons get its shape
                        // update. Points and other types fall to the default case and are stored
                        // without change.
                        case esriGeometryType.esriGeometryMultipoint:
                        case esriGeometryType.esriGeometryPolyline:
                        case esriGeometryType.esriGeometryEnvelope:
                        case esriGeometryType.esriGeometryLine:
                        case esriGeometryType.esriGeometryCircularArc:
                            SymbolUtil.UpdateLineFeatureSymbol(feature, idLayer);
                            break;

                        case esriGeometryType.esriGeometryPolygon:
                            SymbolUtil.UpdateShapeFeatureSymbol(feature, idLayer);
                            break;

                        default:
                            break;
                    }

                    // Store runs for every feature with a non-empty shape, whichever branch was
                    // taken, persisting what SymbolUtil set.
                    feature.Store();
                    feature = featureCursor.NextFeature();
                }
                }
                finally
                {
                StatusBarUtil.HideProgressor();
                if (featureCursor != null)
                {
                    ComReleaser.ReleaseCOMObject(featureCursor);
                }
                fec.Dispose();
                }
            }
        }

        /// <summary>
        /// Only point geometries produce a call, one SignUtil.SendPointToOmap each. Null and empty
        /// entries and every other geometry type, polylines included, produce no call.
        /// </summary>
        public static void SendObjectsToOmap(List<IGeometry> listGeometry)
        {
            for (int i = 0; i < listGeometry.Count; ++i)
            {
                IGeometry geometry = listGeometry[i];
                if (geometry == null)  // 要素的空间几何对象为空
                {
                    continue;
                }
                else if (geometry.IsEmpty)  // 要素的空间几何对象为空
                {
                    continue;
                }

                esriGeometryType geometryType = geometry.GeometryType;
                switch (geometryType)
                {
                    case esriGeometryType.esriGeometryPolyline:
                        break;
                    case esriGeometryType.esriGeometryPoint:
                        SignUtil.SendPointToOmap(geometry as IPoint);
                        break;
                    default:
                        //esriGeometryPointCloud
                        //esriGeometryMesh
                        //esriGeometryRay
                        //esriGeometrySphere
                        //esriGeometryTriangleStrip
                        //esriGeometryTriangleFan
                        IPointCollection pPc = geometry as IPointCollection;
                        for (int iCount2 = 0; pPc != null && iCount2 < pPc.PointCount; ++iCount2)
                        {
                        }
                        break;
                }
            }
        }
    }
}
