/*
 * Locates map layers by exact name, case-insensitive name or numeric id, walking the map's
 * top-level layers and nested composite layers depth-first, and reads, counts or selects features
 * through non-recycling cursors. Layer ids come from GetLayerId, which uses the feature class's
 * ObjectClassID and falls back to a hash of the workspace path, so GetLayerById and CreateLayer's
 * IdManager calls work with the same number. CreateLayer builds a typed layer name and reuses that
 * layer if its group already holds it. Otherwise it creates the class in an OmapDatabase.gdb
 * workspace, found once and cached in g_pWorkspaceGdb for every later call. Shapefile helpers
 * split a full path into folder and file before opening it.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.DisplayUI;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.COMSupport;
using ESRI.ArcGIS.ADF.CATIDs;
using System;
using System.Collections.Generic;
using VelveNix.Map;
using VelveNix.Utils;

namespace VelveNix
{
    partial class LayerUtil
    {
        /// <summary>
        /// Workspace for new layers, shared by all calls to CreateLayer. It is found or opened on
        /// the first call that needs it and then kept, so later calls skip the map scan even if the
        /// map's layers change.
        /// </summary>
        static private IWorkspace2 g_pWorkspaceGdb;
        
        /// <summary>
        /// 根据图层的名称定位图层对象(递归查询底层图层)
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="layerName"></param>
        /// <returns></returns>
        public static ILayer GetLayerByName(ILayer layer, string layerName)
        {
            // Only composite layers have children; any other layer, or null, falls through to
            // null. Each child is compared by exact, case-sensitive name and then searched into
            // before the next sibling, so the first match in pre-order wins. The layer passed in
            // is never compared itself.
            if (layer is IGroupLayer || layer is ICompositeLayer)
            {
                ICompositeLayer compositeLayer = (ICompositeLayer)layer;
                for (int i = 0; i < compositeLayer.Count; i++)
                {
                    ILayer childLayer = compositeLayer.get_Layer(i);
                    if (layerName == childLayer.Name)
                    {
                        return childLayer;
                    }
                    else
                    {
                        ILayer tlayer = GetLayerByName(childLayer, layerName);
                        if (tlayer != null)
                            return tlayer;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the map's top-level layers in order, returning one on an exact name match and
        /// otherwise searching inside it with the overload above; a null name returns null at once.
        /// </summary>
        public static ILayer GetLayerByName(string layerName, bool bCreate = false)
        {
            if (layerName == null)
                return null;

            IMap d_Map = MapUtil.GetIMap();

            int layeCount = d_Map.LayerCount;

            for (int i = 0; i < layeCount; i++)
            {
                if (layerName == d_Map.get_Layer(i).Name)
                {
                    return d_Map.get_Layer(i);
                }
                else
                {
                    ILayer ly = GetLayerByName(d_Map.get_Layer(i), layerName);
                    if (ly != null)
                        return ly;
                }
            }

            return null;
        }

        /// <summary>
        /// 取图层文件路径
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static string GetLayerPath(ILayer layer)
        {
            // The result is the workspace's path, which for a shapefile is the folder that holds
            // it, not the file. A layer that is not a feature layer makes dataset null and the
            // property access throws.
            IFeatureLayer featLyr = layer as IFeatureLayer;

            IDataset dataset = featLyr as IDataset;
            return dataset.Workspace.PathName;
        }

        public static IFeatureLayer GetShapefileFeature(string strFilePath)
        {
            try
            {
                if (strFilePath == "")
                    return null;
                // Splits at the last backslash, so "D:\data\roads.shp" gives folder "D:\data" and
                // file "roads.shp". A path with no backslash makes cNum -1 and Substring throws,
                // and like a null path this ends in the catch and returns null.
                int cNum = strFilePath.LastIndexOf("\\");
                string strFolder = strFilePath.Substring(0, cNum);
                string sFile = strFilePath.Substring(cNum + 1);

                IWorkspaceFactory2 workspaceFactory = new ShapefileWorkspaceFactoryClass();
                IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspaceFactory.OpenFromFile(strFolder, 0);
                IFeatureClass pFeatureClass = featureWorkspace.OpenFeatureClass(sFile);
                // The layer exists only in memory and is not added to any map; its name is the
                // feature class alias.
                IFeatureLayer pFeatureLayer = new FeatureLayerClass();
                pFeatureLayer.FeatureClass = pFeatureClass;
                pFeatureLayer.Name = pFeatureLayer.FeatureClass.AliasName;
                return pFeatureLayer;
            }
            catch (Exception ex)
            {
                string strMsg = "GetShapefileFeature Err:" + ex.ToString();
                MapUtil.LogMessage(strMsg, OmapMsgLevel.Warning);
                return null;
            }
        }

        public static bool AddShapefile(string strFilePath)
        {
            try
            {
                if (strFilePath == "")
                    return false;

                int cNum = strFilePath.LastIndexOf("\\");
                string strFolder = strFilePath.Substring(0, cNum);
                string sFile = strFilePath.Substring(cNum + 1);

                IWorkspaceFactory2 workspaceFactory = new ShapefileWorkspaceFactoryClass();
                IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspaceFactory.OpenFromFile(strFolder, 0);
                IFeatureClass pFeatureClass = featureWorkspace.OpenFeatureClass(sFile);
                IFeatureLayer pFeatureLayer = new FeatureLayerClass();
                pFeatureLayer.FeatureClass = pFeatureClass;
                pFeatureLayer.Name = pFeatureLayer.FeatureClass.AliasName;
                IMap pMap = MapUtil.GetIMap();

                //// 将shapefile转为gdb
                string fileGdb = strFolder + "\\HuanbaoGeodatabase.gdb";
                MapUtil.GetWorkspace2(fileGdb);

                // The shapefile layer itself is never added to the map. FeatureUtil copies its
                // features into a class named Otestdb in HuanbaoGeodatabase.gdb beside the shapefile
                // (created when missing), which is reopened by name and added instead.
                FeatureUtil.saveSelectLineFeatureToGDB(pMap, pFeatureLayer, fileGdb, "Otestdb");
           
                IFeatureLayer flyrsave = FeatureUtil.GetLayerFromGDBByName(fileGdb, "Otestdb");

                if (flyrsave != null)
                {
                    pMap.AddLayer(flyrsave);
                }
    

                // False when the reopened layer is null and nothing was added.
                return flyrsave != null;
            }
            catch (Exception ex)
            {
                string strMsg = "AddShapefile Err" + ex.ToString();
                MapUtil.LogMessage(strMsg, OmapMsgLevel.Warning);
                return false;
            }
        }
        /// <summary>
        /// 添加点、线、面graphic元素。
        /// </summary>
        /// <param name="map">地图</param>
        /// <param name="geometry">点、线、面。</param>
        /// <param name="rgbColor"></param>
        /// <param name="outlineRgbColor">点边线颜色</param>
        public void AddGraphicToMap(IMap map,
            IGeometry geometry,
             IRgbColor rgbColor, IRgbColor outlineRgbColor)
        {
            // The map itself serves as the graphics container, so the element is drawn in map
            // units on the data view. Geometry types other than point, polyline and polygon leave
            // element null, and nothing is added.
            IGraphicsContainer grap = (IGraphicsContainer)map;
            IElement element = null;

            if (geometry.GeometryType == esriGeometryType.esriGeometryPoint) //点符号
            {
                ISimpleMarkerSymbol simpleMarkerSymbol = new SimpleMarkerSymbolClass();
                simpleMarkerSymbol.Color = rgbColor;
                simpleMarkerSymbol.Outline = true;
                simpleMarkerSymbol.OutlineColor = outlineRgbColor;
                // outlineRgbColor is used only for points; lines and fills take only rgbColor.
                // Marker size 15 and line width 5 below are in points.
                simpleMarkerSymbol.Size = 15;
                simpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
                IMarkerElement markerElement = new MarkerElementClass();
                markerElement.Symbol = simpleMarkerSymbol;
                element = (IElement)markerElement;
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolyline)//线符号
            {
                ISimpleLineSymbol simpleLineSymbol = new SimpleLineSymbolClass();
                simpleLineSymbol.Color = rgbColor;
                simpleLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
                simpleLineSymbol.Width = 5;
                ILineElement lineElement = new LineElementClass();
                lineElement.Symbol = simpleLineSymbol;
                element = (IElement)lineElement;
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolygon)//面符号
            {
                ISimpleFillSymbol simpleFillSymbol = new SimpleFillSymbolClass();
                simpleFillSymbol.Color = rgbColor;
                simpleFillSymbol.Style = esriSimpleFillStyle.esriSFSForwardDiagonal;
                IFillShapeElement fillShapeElement = new PolygonElementClass();
                fillShapeElement.Symbol = simpleFillSymbol;
                element = (IElement)fillShapeElement;
            }

            if (element != null)
            {
                element.Geometry = geometry;
                // Z-order 0. The view is not refreshed here, so callers must refresh it to see the
                // graphic.
                grap.AddElement(element, 0);
            }
        }


        /// <summary>
        /// 获取图层数据要素游标。
        /// </summary>
        /// <param name="pLayer"></param>
        /// <returns>IFeatureCursor</returns>
        public static ESRI.ArcGIS.Geodatabase.IFeatureCursor GetFeatureCursor(ESRI.ArcGIS.Carto.ILayer pLayer)
        {
            // A layer that is not a feature layer becomes null here, and the IFeatureLayer
            // overload returns null for it. Because featureLayer is typed IFeatureLayer, the call
            // binds to that overload rather than recursing.
            IFeatureLayer featureLayer = pLayer as IFeatureLayer;

            return GetFeatureCursor(featureLayer);
        }


        /// <summary>
        /// 求要素数量
        /// </summary>
        /// <param name="pLayer"></param>
        /// <returns></returns>
        public static int GetFeatureCnt(ESRI.ArcGIS.Carto.ILayer pLayer)
        {
            int iCnt = 0;
            // For a group layer the result is the number of direct child layers, not features. For
            // a feature layer every feature is read through the cursor and counted, and any other
            // layer gives 0.
            if (pLayer is IGroupLayer)
            {
                iCnt = (pLayer as ICompositeLayer).Count;
            }
            else if (pLayer is IFeatureLayer)
            {
                IFeatureLayer pLayerFeatureLayer = pLayer as IFeatureLayer;
                IFeatureCursor pCursor = GetFeatureCursor(pLayerFeatureLayer);
                IFeature pFeature = pCursor.NextFeature();
                while (pFeature != null)
                {
                    pFeature = pCursor.NextFeature();
                    iCnt++;
                }
                // Releases the COM cursor deterministically instead of waiting for garbage
                // collection.
                ComReleaser.ReleaseCOMObject(pCursor);
            }

            return iCnt;
        }

        /// <summary>
        /// 获取数据要素游标。
        /// </summary>
        /// <param name="pFeatureLayer"></param>
        /// <returns>IFeatureCursor</returns>
        public static ESRI.ArcGIS.Geodatabase.IFeatureCursor GetFeatureCursor(ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayer)
        {
            if (pFeatureLayer == null)
                return null;
            // A null filter returns all features. Recycling false gives each NextFeature call its
            // own feature object, which GetGeometry relies on when it keeps the shapes. The caller
            // owns the cursor and should release it.
            return pFeatureLayer.Search(null, false);
        }

        static public List<IGeometry> GetGeometry(ILayer pLayer)
        {
            IFeatureLayer featureLayer = pLayer as IFeatureLayer;
            // Non-feature layers give null; a feature layer with no features gives an empty list.
            if (featureLayer == null)
                return null;
            IFeatureCursor pCursor = featureLayer.Search(null, false);
            List<IGeometry> list = new List<IGeometry>();

            IFeature pFeature = pCursor.NextFeature();
            while (pFeature != null)
            {
                list.Add(pFeature.Shape);
                pFeature = pCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pCursor);
            return list;
        }
        /// <summary>
        /// 选择所有要素
        /// </summary>
        /// <param name="pFeatureLyr"></param>
        public static void SelectAllFeature(IFeatureLayer pFeatureLyr)
        {
            IFeatureSelection pFeatureSelection = pFeatureLyr as IFeatureSelection;
            // A null filter selects every feature, and esriSelectionResultNew replaces the current
            // selection rather than adding to it. A layer that is not IFeatureSelection makes the
            // cast null and the call throws.
            pFeatureSelection.SelectFeatures(null, esriSelectionResultEnum.esriSelectionResultNew, false);
        }

        public static IFeatureCursor GetSelectedFeatures(IFeatureLayer pFeatLyr)
        {
            ICursor pCursor = null;
            IFeatureCursor pGeoCursor = null;
            //选择集中的要素
            if (pFeatLyr == null)
                return null;
            IFeatureSelection pFeatureSelection = pFeatLyr as IFeatureSelection;
            ISelectionSet pSelectionSet = pFeatureSelection.SelectionSet;
            // Both a null layer and an empty selection give null rather than an empty cursor, so
            // callers must check for null. Otherwise the caller owns the returned cursor.
            if (pSelectionSet.Count == 0)
                return null;
            pSelectionSet.Search(null, false, out pCursor);
            pGeoCursor = pCursor as IFeatureCursor;

            return pGeoCursor;
        }

        /// <summary>
        /// 从组图层中取出第一个要素图层
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static IFeatureLayer GetFeatureLayerFromGroupLaer(ILayer layer)
        {
            IFeatureLayer featlayer = null;
            ICompositeLayer pGropLayer = layer as ICompositeLayer;
            // Children are checked in order, and a nested group is searched before later siblings,
            // so the result is the first feature layer in depth-first order, or null. Only
            // IGroupLayer children are searched into. A layer that is not composite makes
            // pGropLayer null, and Count throws.
            for (int i = 0; i < pGropLayer.Count; i++)
            {
                if (pGropLayer.get_Layer(i) is IFeatureLayer)
                {
                    return pGropLayer.get_Layer(i) as IFeatureLayer;
                }
                else if (pGropLayer.get_Layer(i) is IGroupLayer)
                {
                    featlayer = GetFeatureLayerFromGroupLaer(pGropLayer.get_Layer(i) as IGroupLayer);
                    if (featlayer != null)
                        return featlayer;
                }
            }
            return featlayer;
        }

        public static ILayer CreateLayer(int iType, IGroupLayer pGroupLayer, bool bGroupLayerCreated, string strLayer, uint idOmap, bool bDem = false)
        {
            // The name gets the wkid suffix and, for some types, a type suffix. With a wkid of
            // 4326, iType 8 and bDem false, "Road" becomes "Road_4326_Track"; iType values other
            // than 7, 8 and 13 add nothing more.
            strLayer = strLayer + "_" + GlobalValue.GetWkid(false);
            if (iType == 7)
                strLayer += "_Sign";
            else if (iType == 8)
            {
                if (bDem)
                    strLayer += "_Dem";
                else
                    strLayer += "_Track";
            }
            else if (iType == 13)
                strLayer += "_Shape";
            IMap pMap = MapUtil.GetIMap();
      

            // Only the given group is searched. An existing layer is reused, after the feature
            // IdManager maps to idOmap in it is deleted; -1 from GetGisId means there is no such
            // feature.
            ILayer pFLayer = LayerUtil.GetLayerByName(pGroupLayer, strLayer);
            if (pFLayer != null)
            {
                int fcId = GetLayerId(pFLayer);
                int gisId = IdManager.GetIdManagerInstance(false).GetGisId(fcId, idOmap);
                if (gisId != -1)
                {
                    IFeatureLayer geolayer = pFLayer as IFeatureLayer;
                    if (geolayer != null)
                    {
                        IFeature pFeature = geolayer.FeatureClass.GetFeature(gisId);
                        if (pFeature != null)
                            pFeature.Delete();
                    }
                }
                return pFLayer;
            }

            string strMdbPath = null;
            //  如果总图层为空，则需要新建地图目录
            if (g_pWorkspaceGdb == null)
            {
                // Checks each top-level layer, or the first feature layer inside a top-level
                // group. strMdbPath keeps the workspace path of the last one seen, and a path
                // ending in OmapDatabase.gdb is taken at once.
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    IFeatureLayer fLayer = null;
                    if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        fLayer = GetFeatureLayerFromGroupLaer(pMap.get_Layer(i));
                    }
                    else
                        fLayer = pMap.get_Layer(i) as IFeatureLayer;
                    if (fLayer != null)
                    {
                        IDataset dataset = fLayer as IDataset;
                        IWorkspace2 workspace2 = dataset.Workspace as IWorkspace2;
                        if (workspace2 != null)
                        {
                            strMdbPath = dataset.Workspace.PathName;
                            if (strMdbPath.EndsWith("OmapDatabase.gdb"))
                            {
                                g_pWorkspaceGdb = workspace2;
                                break;
                            }
                        }
                    }
                }
                if (g_pWorkspaceGdb == null)
                {
                    // With no feature layer in the map there is no folder to place the database
                    // in, so the user is told to open a document first.
                    if (strMdbPath == null)
                    {
                        MapUtil.LogMessage("请先打开一个工作文档后再进行数据的发送。", OmapMsgLevel.Info);
                        return null;
                    }
                    // The database is placed beside the last workspace seen, so "D:\proj\base.gdb"
                    // becomes "D:\proj\OmapDatabase.gdb". If GetWorkspace2 gives null, the call
                    // returns null and the cache stays empty, so the next call scans again.
                    int iPos = strMdbPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    if (iPos > 0)
                    {
                        strMdbPath = strMdbPath.Substring(0, iPos + 1) + "OmapDatabase.gdb";
                    }
                    g_pWorkspaceGdb = MapUtil.GetWorkspace2(strMdbPath);
                    if (g_pWorkspaceGdb == null)
                        return null;
                }
            }

            IFields pFields = FieldUtil.InitOmapFields(iType);
            bool bSetField = false;
            // CreateFeatureClass sets bSetField, which decides below whether the OMAP field setup
            // and id cleanup run. A null class ends the call with null.
            IFeatureClass pFeatureClass = FeatureUtil.CreateFeatureClass(g_pWorkspaceGdb, null, strLayer, pFields, null, null, "", ref bSetField);
            if (pFeatureClass == null)
                return null;
            IFeatureLayer pFeatureLayer = new FeatureLayerClass();
            pFeatureLayer.FeatureClass = pFeatureClass;
            pFeatureLayer.Name = pFeatureLayer.FeatureClass.AliasName;
            OmapUniqueRender.initOmapLayerUniqueRender(pFeatureLayer, iType);
            // The new layer goes into the given group, and the whole active view is redrawn so it
            // appears.
            pGroupLayer.Add(pFeatureLayer);
            ArcMap.Document.ActiveView.Refresh();
            ILayer pOutputLayer;
            pOutputLayer = pFeatureLayer;
            // 如果存在OMAP字段信息，则更新orign id
            if (bSetField)
            {
                // IdManager fields are set up for the new layer first. Then any feature already
                // mapped to idOmap in this class is deleted, as on the reuse path above.
                IdManager.GetIdManagerInstance(false).InitLayerOmapFields(pOutputLayer);

                int fcId = GetLayerId(pOutputLayer);
                int gisId = IdManager.GetIdManagerInstance(false).GetGisId(fcId, idOmap);
                if (gisId != -1)
                {
                    IFeature feature = pFeatureClass.GetFeature(gisId);
                    if (feature != null)
                        feature.Delete();
                }
            }

            return pOutputLayer;
        }

        public static int GetLayerId(ILayer layer)
        {
            IFeatureLayer ifeaLayer = layer as IFeatureLayer;
            if (ifeaLayer == null || ifeaLayer.FeatureClass == null)
                return 0;

            // ObjectClassID is -1 for a class not registered in a geodatabase, such as a
            // shapefile. Those layers get an id that MathUtil.Md5Func hashes from the workspace
            // path GetLayerPath returns and the class name. Non-feature layers, and feature
            // layers without a class, give 0.
            int fcId = ifeaLayer.FeatureClass.ObjectClassID;

            if (fcId != -1) return fcId;

            //如果是数据库里图层没有ID,使用图层路径做MD5
            string path = GetLayerPath(layer) + "\\" + ((IDataset)ifeaLayer.FeatureClass).Name;
            return MathUtil.Md5Func(path);
        }

        /// <summary>
        /// 从组图层中根据图层名称sLyrName取出要素图层
        /// </summary>
        /// <param name="pGroupLayer"></param>
        /// <param name="sLyrName"></param>
        /// <param name="bFindLyr">是否要找非featureLayer图层</param>
        /// <returns></returns>
        public static ILayer GetLayerFromGroupLayer(ILayer pGroupLayer, string sLyrName, bool bFindLyr = false)
        {
            ILayer pFLayer = null;
            ICompositeLayer pGropLayer = pGroupLayer as ICompositeLayer;
            // Names compare case-insensitively through ToUpper. The bFindLyr branch comes before
            // the group branch, so with bFindLyr true a child group is compared by name and then
            // searched into. With it false, non-feature children other than groups are
            // skipped.
            for (int i = 0; i < pGropLayer.Count; i++)
            {
                string strType = pGropLayer.get_Layer(i).ToString();
                if (pGropLayer.get_Layer(i) is IFeatureLayer)
                {
                    if (pGropLayer.get_Layer(i).Name.ToUpper() == sLyrName.ToUpper())
                    {
                        return pGropLayer.get_Layer(i);
                    }
                }
                else if (bFindLyr)
                {
                    if (pGropLayer.get_Layer(i).Name.ToUpper() == sLyrName.ToUpper())
                    {
                        return pGropLayer.get_Layer(i);
                    }
                    if (pGropLayer.get_Layer(i) is IGroupLayer)
                    {
                        pFLayer = GetLayerFromGroupLayer(pGropLayer.get_Layer(i) as IGroupLayer, sLyrName, bFindLyr);
                        if (pFLayer != null)
                            return pFLayer;
                    }
                }
                else if (pGropLayer.get_Layer(i) is IGroupLayer)
                {
                    pFLayer = GetLayerFromGroupLayer(pGropLayer.get_Layer(i) as IGroupLayer, sLyrName, bFindLyr);
                    if (pFLayer != null)
                        return pFLayer;
                }

            }
            return pFLayer;
        }

        public static ILayer GetLayerByName(IMap pMap, string sLyrName, bool bFindLyr = false)
        {
            ILayer pFLayer = null;
            try
            {
                // Branch order differs from the group helper. Here groups are searched into before
                // the bFindLyr name test, so a top-level group is never matched by its own name.
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    string strType = pMap.get_Layer(i).ToString();
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        if (pMap.get_Layer(i).Name.ToUpper() == sLyrName.ToUpper())
                        {
                            return pMap.get_Layer(i);
                        }
                    }
                    else if (strType == "VelveNix.Map.OmapMapLayer")
                    {
                        if (pMap.get_Layer(i).Name.ToUpper() == sLyrName.ToUpper())
                            return pMap.get_Layer(i);
                    }
                    else if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        pFLayer = GetLayerFromGroupLayer(pMap.get_Layer(i) as IGroupLayer, sLyrName, bFindLyr);
                        if (pFLayer != null)
                            return pFLayer;
                    }
                    else if (bFindLyr)
                    {
                        if (pMap.get_Layer(i).Name.ToUpper() == sLyrName.ToUpper())
                        {
                            return pMap.get_Layer(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from ToUpper on a null sLyrName, is logged as a
                // warning, and the method returns null.
                string strMsg = "GetLayerByName Err:" + ex.ToString();
                MapUtil.LogMessage(strMsg, OmapMsgLevel.Warning);
            }
            return null;
        }

        /// <summary>
        /// 从组图层中根据图层ID idLayer取出要素图层
        /// </summary>
        /// <param name="pGroupLayer"></param>
        /// <param name="idLayer"></param>
        /// <returns></returns>
        public static ILayer GetLayerFromGroupLayer(ILayer pGroupLayer, int idLayer)
        {
            ILayer pFLayer = null;
            ICompositeLayer pGropLayer = pGroupLayer as ICompositeLayer;
            // Depth-first search comparing each feature layer's GetLayerId with idLayer. Only
            // IGroupLayer children are searched into, and null means not found.
            for (int i = 0; i < pGropLayer.Count; i++)
            {
                if (pGropLayer.get_Layer(i) is IFeatureLayer)
                {
                    if (GetLayerId(pGropLayer.get_Layer(i)) == idLayer)
                    {
                        return pGropLayer.get_Layer(i);
                    }
                }
                else if (pGropLayer.get_Layer(i) is IGroupLayer)
                {
                    pFLayer = GetLayerFromGroupLayer(pGropLayer.get_Layer(i) as IGroupLayer, idLayer);
                    if (pFLayer != null)
                        return pFLayer;
                }
            }
            return pFLayer;
        }

        /// <summary>
        /// 根据图层ID获取要素图层
        /// </summary>
        /// <param name="idLayer"></param>
        /// <returns></returns>
        public static ILayer GetLayerById(int idLayer)
        {
            IMap pMap = MapUtil.GetIMap();
            ILayer pLayer = null;
            ILayer pFLayer = null;
            try
            {
                // Top-level feature layers are compared by id, and groups are searched with the
                // overload above. After an exception is logged, the method returns null.
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        pLayer = pMap.get_Layer(i);
                        if (GetLayerId(pLayer) == idLayer)
                        {
                            return pLayer;
                        }
                    }
                    else if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        pFLayer = GetLayerFromGroupLayer(pMap.get_Layer(i) as IGroupLayer, idLayer);
                        if (pFLayer != null)
                            return pFLayer;
                    }
                }
            }
            catch (Exception ex)
            {
                string strMsg = "GetLayerById Err:" + ex.ToString();
                MapUtil.LogMessage(strMsg, OmapMsgLevel.Warning);
            }
            return pFLayer;
        }

        /// <summary>
        /// 取得特定的Layer
        /// 如果不是直接退出
        /// </summary>
        /// <param name="layer"></param>
        public static void GetIFeatureLayer(ILayer layer)
        {
            //所有的FeatureLayer都可以
            if (layer is ESRI.ArcGIS.Carto.IFeatureLayer) { return; }
            if (layer is ESRI.ArcGIS.Carto.IRasterLayer) { return; }
            if (layer is ESRI.ArcGIS.Carto.CadAnnotationLayer) { return; }
            if (layer is ESRI.ArcGIS.Carto.ILasDatasetLayer) { return; }
        }

        /// <summary>
        /// 设置特征图层至Omap
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="bFirstIn">弹出窗口标志</param>
        /// <returns></returns>
        public static bool SetFeatureLayerToOmap(ILayer layer, bool bFirstIn = true)
        {
            // Only a layer that is a group and not a feature layer is walked. Nested groups are
            // visited recursively with bFirstIn false, and the result is true for every input.
            if (!(layer is IFeatureLayer) && (layer is IGroupLayer))
            {
                ICompositeLayer aGroupLayer = layer as ICompositeLayer;
                for (int i = 0; i < aGroupLayer.Count; i++)
                {
                    if (aGroupLayer.get_Layer(i) is IFeatureLayer)
                    {
                        aGroupLayer.get_Layer(i);
                    }
                    else if (aGroupLayer.get_Layer(i) is IGroupLayer)
                    {
                        SetFeatureLayerToOmap(aGroupLayer.get_Layer(i), false);
                    }
                }
            }
            return true;
        }
        
    }
}
