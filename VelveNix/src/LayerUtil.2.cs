/*
 * Finds layers in the current map by exact name, case-insensitive name or computed id, walking
 * group and composite layers depth first. It also opens shapefiles as feature layers and reads
 * features, shapes and selections through cursors. CreateLayer builds a suffixed layer name and
 * reuses a matching child of the given group layer. Otherwise it locates or creates the
 * geodatabase cached in the static g_pWorkspaceGdb, creates the feature class there and adds it to
 * the group. GetLayerId supplies the ids used both by the id lookups and by IdManager, so its
 * result must stay stable for a layer. Cursors drained inside a method are released there; cursors
 * returned to callers are not.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Catalog;

using ESRI.ArcGIS.ADF;

using VelveNix.Utils;


namespace VelveNix
{
    partial class LayerUtil
    {
        /// <summary>
        /// Depth-first search below a layer: each child's Name is compared exactly (case-sensitive)
        /// before its own subtree is searched, and the passed layer's own name is never compared.
        /// Returns null when the layer is not composite or nothing matches. Example: searching
        /// group A holding group B holding "Roads" checks B's name, recurses into B and returns
        /// Roads.
        /// </summary>
        public static ILayer GetLayerByName(ILayer layer, string layerName)
        {
            if (layer is IGroupLayer || layer is ICompositeLayer)
            {
                //变量
                ICompositeLayer compositeLayer = (ICompositeLayer)layer;
                //子图层数量
                for (int j = 0; j < compositeLayer.Count; j++)
                {
                    //子图层名称
                    ILayer childLayer = compositeLayer.get_Layer(j);
                    //判断当前图层是否存在
                    if (layerName == childLayer.Name)//当前图层存在
                    {
                        return childLayer;
                    }
                    //递归
                    ILayer layerTemp = GetLayerByName(childLayer, layerName);
                    // A non-null result from the recursive call ends the whole search, so a match
                    // deep inside an earlier sibling wins over one in a later sibling.
                    if (layerTemp != null)
                    {
                        return layerTemp;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Searches the map from MapUtil.GetIMap in layer order: each top-level layer's name is
        /// compared first, then its subtree through the overload above. The first exact,
        /// case-sensitive match is returned, and null if none is found.
        /// </summary>
        public static ILayer GetLayerByName(string layerName, bool bCreate = false)
        {
            if (layerName == null)
            {
                return null;
            }
            //获取IMap接口
            IMap map = MapUtil.GetIMap();
            //变量
            int layerCount = map.LayerCount;
            //级数循环
            for (int i = 0; i < layerCount; i++)
            {
                //判断当前图层名称与目标名称是否一致
                if (layerName == map.get_Layer(i).Name)
                {
                    return map.get_Layer(i);
                }
                //递归
                ILayer layerTemp = GetLayerByName(map.get_Layer(i), layerName);
                if (layerTemp != null)
                {
                    return layerTemp;
                }
            }
            //没找到
            return null;
        }


        /// <summary>
        /// 获取图层的本地文件路径
        /// </summary>
        public static string GetLayerPath(ILayer layer)
        {
            // The feature layer is cast to IDataset, so the result is the path of the workspace
            // holding its data, such as a shapefile folder or a .gdb path. The caller must pass a
            // feature layer; any other layer makes dataset null before Workspace is read.
            IDataset dataset = (layer as IFeatureLayer) as IDataset;
            return dataset.Workspace.PathName;
        }


        /// <summary>
        /// Splits the full path at its last backslash into folder and file name, opens the folder
        /// as a shapefile workspace and the file as a feature class, then wraps it in a new layer
        /// named by the class alias. Example: "C:\data\roads.shp" opens folder "C:\data" and class
        /// "roads.shp". Any exception is logged and null is returned. The layer is not added to a
        /// map.
        /// </summary>
        public static IFeatureLayer GetShapefileFeature(string strFilePath)
        {
            try
            {
                // Only the empty string is rejected here; a null path throws on LastIndexOf and
                // ends in the catch below.
                if (strFilePath == "")
                {
                    return null;
                }
                // With no backslash, index is -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException, which the catch turns into null.
                int index = strFilePath.LastIndexOf("\\");
                string filePath = strFilePath.Substring(0, index);
                string fileName = strFilePath.Substring(index + 1);
                ShapefileWorkspaceFactory pWorkspaceFactory = new ShapefileWorkspaceFactory();
                IFeatureWorkspace pFeatWorkspace;
                pFeatWorkspace = (IFeatureWorkspace)pWorkspaceFactory.OpenFromFile(filePath, 0);
                IFeatureClass pFeatureClass;
                pFeatureClass = pFeatWorkspace.OpenFeatureClass(fileName);

                FeatureLayer pFeatLayer = new FeatureLayer();
                pFeatLayer.FeatureClass = pFeatureClass;
                pFeatLayer.Name = pFeatLayer.FeatureClass.AliasName;
                return pFeatLayer;
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetShapefileFeature Err:" + ex.ToString(), (int)MSG_TYPE.ERR);
                return null;
            }
        }



        /// <summary>
        /// 选择Shape文件并导入到当前地图
        /// </summary>
        public static bool AddShapefile(string strFilePath)
        {
            // Opens the shapefile as in GetShapefileFeature, copies it through FeatureUtil into
            // class "Otestdb" of a geodatabase beside the shapefile, and reads that class back as
            // a layer. Returns true only when the reloaded layer exists and has been added to the
            // map. Exceptions are logged and give false.
            try
            {
                if (strFilePath == "")
                {
                    return false;
                }
                IFeatureLayer pFeatLayer;
                //创建并打开shapefile工作空间
                int index = strFilePath.LastIndexOf("\\");
                string filePath = strFilePath.Substring(0, index);
                string fileName = strFilePath.Substring(index + 1);
                ShapefileWorkspaceFactory pWorkspaceFactory = new ShapefileWorkspaceFactory();
                IFeatureWorkspace pFeatWorkspace;
                pFeatWorkspace = (IFeatureWorkspace)(pWorkspaceFactory.OpenFromFile(filePath, 0));
                IFeatureClass pFeatureClass;
                pFeatureClass = pFeatWorkspace.OpenFeatureClass(fileName);
                pFeatLayer = new FeatureLayer();
                pFeatLayer.FeatureClass = pFeatureClass;
                pFeatLayer.Name = pFeatLayer.FeatureClass.AliasName;
                IMap map = MapUtil.GetIMap();
                // Example: for "D:\in\a.shp", filePath is "D:\in" and gdbPath becomes
                // "D:\in\HuanbaoGeodatabase.gdb".
                string gdbPath = filePath + "\\HuanbaoGeodatabase.gdb";
                // Called before the save so the geodatabase at gdbPath is ready for it; the
                // returned workspace is not kept here.
                MapUtil.GetWorkspace2(gdbPath);
                FeatureUtil.saveSelectLineFeatureToGDB(map, pFeatLayer, gdbPath, "Otestdb");

                // The map receives the layer read back from the geodatabase, not the shapefile
                // layer built above.
                IFeatureLayer pFeatLayer1 = FeatureUtil.GetLayerFromGDBByName(gdbPath, "Otestdb");
                
                if (pFeatLayer1 != null)
                {
                    map.AddLayer((ILayer)pFeatLayer1);
                }

                return pFeatLayer1 != null;
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("AddShapefile Err" + ex.ToString(), (int)MSG_TYPE.ERR);
                return false;
            }
        }

        /// <summary>
        /// Draws a geometry as a graphic element on the map, with the symbol chosen by geometry
        /// type. Points get a 15-point circle marker with an outline in outlineRgbColor. Polylines
        /// get a solid 5-point line, and polygons a cross-hatched fill, both in rgbColor. Other
        /// geometry types leave element null and nothing is added. The view is not refreshed here.
        /// </summary>
        public void AddGraphicToMap(IMap map, ESRI.ArcGIS.Geometry.IGeometry geometry, IRgbColor rgbColor, IRgbColor outlineRgbColor)
        {
            IGraphicsContainer graphicsContainer = (IGraphicsContainer)map;
            IElement element = null;

            // The three type checks are separate ifs, but a geometry has one type, so at most one
            // of them builds an element.
            if (geometry.GeometryType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
            {
                ISimpleMarkerSymbol makerSymbol = new SimpleMarkerSymbolClass() as ISimpleMarkerSymbol;
                makerSymbol.Color = rgbColor;
                makerSymbol.Outline = true;
                makerSymbol.OutlineColor = outlineRgbColor;
                makerSymbol.Size = 15.0;
                makerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;

                MarkerElement ele = new MarkerElementClass();
                ele.Symbol = makerSymbol;
                element = (IElement)ele;

            }

            if (geometry.GeometryType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
            {
                ISimpleLineSymbol lineSymbol = new SimpleLineSymbolClass() as ISimpleLineSymbol;
                lineSymbol.Color = rgbColor;
                lineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
                lineSymbol.Width = 5.0;

                LineElement ele = new LineElementClass();
                ele.Symbol = lineSymbol;
                element = (IElement)ele;

            }

            if (geometry.GeometryType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
            {
                ISimpleFillSymbol fillSymbol = new SimpleFillSymbolClass() as ISimpleFillSymbol;
                fillSymbol.Color = rgbColor;
                fillSymbol.Style = esriSimpleFillStyle.esriSFSCross;
                IFillShapeElement ele = new PolygonElementClass();
                ele.Symbol = fillSymbol;
                element = (IElement)ele;

            }

            // Multipoints, envelopes and other types reach here with element still null and are
            // skipped.
            if (element != null)
            {
                element.Geometry = geometry;
                // The element takes its shape from the geometry and is added to the map's graphics
                // container with a z-order of 0.
                graphicsContainer.AddElement(element, 0);
            }



        }

        /// <summary>
        /// 根据图层获取要素指针
        /// </summary>
        public static IFeatureCursor GetFeatureCursor(ILayer pLayer)
        {
            // A layer that is not a feature layer casts to null, which the overload below turns
            // into a null cursor.
            return GetFeatureCursor(pLayer as IFeatureLayer);
        }
        /// <summary>
        /// The meaning of the count depends on the layer type. For a group layer it is the number
        /// of direct child layers, not features; a group with three sublayers gives 3. For a
        /// feature layer it counts features by walking a full cursor. Any other layer gives 0.
        /// </summary>
        public static int GetFeatureCnt(ILayer pLayer)
        {
            int iTotalFeat = 0;
            // The group test comes first, so a layer that is both a group and a feature layer is
            // counted by its children.
            if (pLayer is IGroupLayer)
            { 
                iTotalFeat = (pLayer as ICompositeLayer).Count;
            }
            else if (pLayer is IFeatureLayer)
            {
                IFeatureCursor pFeatCursor = GetFeatureCursor(pLayer as IFeatureLayer);
                if (pFeatCursor == null)
                {
                    // No cursor was opened on this path, so there is nothing to release.
                    return iTotalFeat;
                }
                // Counting walks every feature the cursor returns, so the cost grows with the
                // feature count.
                IFeature pFeat = pFeatCursor.NextFeature();
                while (pFeat != null)
                {
                    pFeat = pFeatCursor.NextFeature();
                    iTotalFeat++;
                }
                // The cursor is released once it is drained so the data source is not held open.
                ComReleaser.ReleaseCOMObject(pFeatCursor);
            }
            return iTotalFeat;
        }
        /// <summary>
        /// 根据图层获取要素指针
        /// </summary>
        public static IFeatureCursor GetFeatureCursor(IFeatureLayer pFeatureLayer)
        {

            // Returns null for a null layer or a layer without a feature class. Otherwise it
            // returns a cursor over every feature that the layer search yields. The cursor is not
            // released here, so that is left to the caller.
            if (pFeatureLayer == null)
            {
                return null;
            }
            if (pFeatureLayer.FeatureClass == null)
            {
                return null;
            }
            //获取一个数据集的游标
            IFeatureCursor pFeatCursor = pFeatureLayer.Search(null, false);
            return pFeatCursor;
        }

        /// <summary>
        /// 获取图层中所有要素的Shape
        /// </summary>
        public static List<IGeometry> GetGeometry(ILayer pLayer)
        {
            // Returns null for a layer that is not a feature layer; otherwise a list with one
            // shape per feature, in cursor order, which is empty for a layer with no features.
            IFeatureLayer pFeatLyr = pLayer as IFeatureLayer;
            if (pFeatLyr == null)
            {
                return null;
            }
            // The cursor is non-recycling so that each stored pFeature.Shape still belongs to its
            // own feature after the next call to NextFeature.
            IFeatureCursor pFeatCursor = pFeatLyr.Search(null, false);
            List<IGeometry> listGeo = new List<IGeometry>();
            //循环所有要素
            IFeature pFeature = pFeatCursor.NextFeature();
            while (pFeature != null)
            {
                IGeometry pGeo = pFeature.Shape;//获取Geometry
                listGeo.Add(pGeo);
                pFeature = pFeatCursor.NextFeature();
            }
            // Released once drained; the shapes in the list stay with the caller.
            ComReleaser.ReleaseCOMObject(pFeatCursor);
            return listGeo;
        }

        public static void SelectAllFeature(IFeatureLayer pFeatureLyr)
        {

            // 使用游标选择图层中所有要素
            IFeatureSelection pFeatSel = pFeatureLyr as IFeatureSelection;
            // A null filter with esriSelectionResultNew replaces any current selection with every
            // feature, and false for justOne selects them all. The layer must implement
            // IFeatureSelection, or pFeatSel is null here.
            pFeatSel.SelectFeatures(null, esriSelectionResultEnum.esriSelectionResultNew, false);
        }

        /// <summary>
        /// 获取选中的feature之集合
        /// </summary>
        public static IFeatureCursor GetSelectedFeatures(IFeatureLayer pFeatLyr)
        {
            // Returns null both for a null layer and for an empty selection, so callers cannot
            // tell these apart. Otherwise it returns a non-recycling cursor over the selected
            // rows, cast to IFeatureCursor and not released here.
            ICursor pCursor = null;
            if (pFeatLyr == null)
            {
                return null;
            }

            IFeatureSelection pFeatSel = pFeatLyr as IFeatureSelection;
            ISelectionSet pSelectionSet = pFeatSel.SelectionSet;//获取选择集
            if (pSelectionSet.Count == 0)
            {
                return null;
            }
            pSelectionSet.Search(null, false, out pCursor);
            return pCursor as IFeatureCursor;
        }

        /// <summary>
        /// 递归判断组图层是否存在。
        /// </summary>
        /// <param name="layer">图层名称</param>
        /// <returns>图层</returns>
        public static IFeatureLayer GetFeatureLayerFromGroupLaer(ILayer layer)
        {
            // Depth-first search for the first feature layer below a composite layer, in child
            // order. Nested group layers are searched when reached, and other layer types are
            // skipped. Returns null when none is found. The argument must be a composite layer,
            // because compositeLayer is used without a null check. CreateLayer uses it to find one
            // workspace for each top-level group.
            IFeatureLayer featureLayer = null;
            ICompositeLayer compositeLayer = layer as ICompositeLayer;
            for (int j = 0; j < compositeLayer.Count; j++)
            {
                if (compositeLayer.get_Layer(j) is IFeatureLayer)
                {
                    return compositeLayer.get_Layer(j) as IFeatureLayer;
                }
                else
                {
                    if (compositeLayer.get_Layer(j) is IGroupLayer)
                    {
                        featureLayer = GetFeatureLayerFromGroupLaer(compositeLayer.get_Layer(j) as IGroupLayer);
                        if (featureLayer != null)
                        {
                            return featureLayer;
                        }
                    }
                }
            }

            return featureLayer;
        }

        /// <summary>
        /// Builds the layer name as strLayer + "_" + wkid + a type suffix: Sign adds "_Sign", Track
        /// adds "_Dem" or "_Track" by bDem, and ShapeFile adds "_Shape". Example: "Line" with a
        /// wkid of 4326, Track and bDem false gives "Line_4326_Track". Other iType values get only
        /// the wkid part. An existing child of pGroupLayer with that name is reused. Otherwise a
        /// feature class is created in the cached geodatabase and added to pGroupLayer. Returns
        /// null on failure.
        /// </summary>
        public static ILayer CreateLayer(int iType,IGroupLayer pGroupLayer,bool bGroupLayerCreated,string strLayer,uint idOmap,bool bDem=false)
        {
            //图层根据wkid进行命名，不同类型的图层追加相应的后缀
            //20190411
            strLayer = strLayer + "_" + GlobalValue.GetWkid(false);
            if (iType == (int)LayerType.Sign)
            {
                strLayer += "_Sign";
            }
            else if (iType == (int)LayerType.Track)
            {
                if (bDem == true)
                {
                    strLayer += "_Dem";
                }
                else
                {
                    strLayer += "_Track";
                }
                
            }
            else if (iType == (int)LayerType.ShapeFile)
            {
                strLayer += "_Shape";
            }
            

            IMap pMap = MapUtil.GetIMap();
            IFeatureLayer pFeatLayer = null;

            //先看图层是否存在，不存在才创建
            ILayer layer = GetLayerByName(pGroupLayer, strLayer);
            // Only pGroupLayer's subtree is searched, so a layer with the same name elsewhere in
            // the map is not reused.
            if (layer != null)
            {
                int layerId = GetLayerId(layer);
                int gisId = IdManager.GetIdManagerInstance(false).GetGisId(layerId, idOmap);
                // A gisId of -1 means IdManager holds no feature for idOmap in this layer. Any
                // other value is a feature id in the layer, and that feature is deleted before the
                // existing layer is returned.
                if (gisId != -1)
                {
                    //删除掉shapefile里面的要素
                    IFeatureLayer featLayer = layer as IFeatureLayer;
                    if (featLayer != null)
                    {
                        IFeature pFeat = featLayer.FeatureClass.GetFeature(gisId);
                        if (pFeat != null)
                        {
                            pFeat.Delete();//先删除
                        }
                    }
                }
                return layer;
            }

            // Holds the workspace path of the last feature layer seen in the scan below; it
            // becomes the base path when no OmapDatabase.gdb is found.
            string strPath = null;//保存上一个图层的本地存储路径

            // The geodatabase is resolved only while the static cache is null; once set, it is
            // reused by later calls for any group and the map is not scanned again.
            if (g_pWorkspaceGdb == null)
            {
                //获取工作空间路径
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    IFeatureLayer pFeatureLayer = null;
                    // A top-level group adds only the first feature layer found inside it to the
                    // scan.
                    if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        pFeatureLayer = GetFeatureLayerFromGroupLaer(pMap.get_Layer(i));
                    }
                    else
                    {
                        pFeatureLayer = pMap.get_Layer(i) as IFeatureLayer;
                    }
                    if (pFeatureLayer != null)
                    {
                        // Layers whose feature class is missing give no workspace and are skipped.
                        if(pFeatureLayer.FeatureClass==null)
                            continue;
                        IDataset dataset = pFeatureLayer as IDataset;
                        IWorkspace2 workspace = dataset.Workspace as IWorkspace2;
                        if (workspace != null)
                        {
                            strPath = dataset.Workspace.PathName;//此路径也是图层的本地存放路径信息
                            // The EndsWith test is case-sensitive, so a differently cased
                            // "omapdatabase.gdb" is not matched.
                            if (strPath.EndsWith("OmapDatabase.gdb"))
                            {
                                g_pWorkspaceGdb = workspace;
                                break;
                            }
                        }
                    }
                }
                //不存在对应的数据库，创建数据库
                if (g_pWorkspaceGdb == null)
                {

                    // strPath stays null when no top-level layer gave a feature layer with a
                    // workspace; the user is told to open a document and null is returned.
                    if (strPath == null)
                    {
                        MapUtil.LogMessage("请先打开一个工作文档后再进行数据的发送。", (int)MSG_TYPE.INFO);
                        return null;
                    }
                    //以当前文档路径作为存储路径
                    int index = strPath.LastIndexOf('\\');
                    // Example: "C:\proj\data.gdb" becomes "C:\proj\OmapDatabase.gdb", and a
                    // shapefile folder "C:\proj\shp" also becomes "C:\proj\OmapDatabase.gdb". When
                    // index is 0 or less, the path is passed on unchanged.
                    if (index > 0)
                    {
                        strPath = strPath.Substring(0, index + 1) + "OmapDatabase.gdb";
                    }
                    // The result is stored in the static cache, so later calls skip the scan
                    // above.
                    g_pWorkspaceGdb =  MapUtil.GetWorkspace2 (strPath);
                    if (g_pWorkspaceGdb == null)
                    {
                        return null;
                    }
                }
            }

            // The field set depends on iType, so each layer type gets its own schema.
            IFields pFields = FieldUtil.InitOmapFields(iType,null);
            // bNewLayer is set by CreateFeatureClass through ref and decides below whether the
            // IdManager tables are set up.
            bool bNewLayer = false;

            IFeatureClass featureClass = FeatureUtil.CreateFeatureClass(g_pWorkspaceGdb, null,
                strLayer, pFields, null, null, "",ref bNewLayer);
            // When no class can be created, nothing is added to the group.
            if (featureClass == null)
            {
                return null;
            }

            // A new layer object wraps the class on every call that reaches here, including when
            // CreateFeatureClass did not set bNewLayer.
            pFeatLayer = new FeatureLayerClass();
            pFeatLayer.FeatureClass = featureClass;
            pFeatLayer.Name = pFeatLayer.FeatureClass.AliasName;

            //初始化图层渲染器
            VelveNix.Utils.OmapUniqueRender.initOmapLayerUniqueRender(pFeatLayer, iType);

            // The layer goes into the group passed in, and the active view is refreshed so it
            // shows at once.
            pGroupLayer.Add(pFeatLayer);
            ArcMap.Document.ActiveView.Refresh();
           
            ILayer pRetLyr = pFeatLayer;

            // Only a class flagged as new has its IdManager mapping set up; then any feature
            // already mapped to idOmap is deleted, as on the reuse path above.
            if (bNewLayer == true)
            {
                IdManager.GetIdManagerInstance(false).InitLayerOmapFields(pRetLyr);//创建图层对于的obj_id对应关系表
                int layerId = GetLayerId(pRetLyr);
                int gisId = IdManager.GetIdManagerInstance(false).GetGisId(layerId, idOmap);
                if (gisId != -1)
                {
                    //删除掉shapefile里面的要素
                    IFeature pFeat = featureClass.GetFeature(gisId);
                    if (pFeat != null)
                    {
                        pFeat.Delete();//先删除
                    }
                }
            }

            return pRetLyr;


            
        }

        /// <summary>
        /// 获取ILayer的Id
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static int GetLayerId(ILayer layer)
        {
            // Returns 0 for a layer that is not a feature layer or has no feature class, so id 0
            // also matches such layers in the id lookups. Otherwise it returns ObjectClassID when
            // that is not -1. If it is -1, the id is MathUtil.Md5Func of workspace path + "\" +
            // dataset name. Example: path "C:\d" and name "roads" hash "C:\d\roads".
            IFeatureLayer featLayer = layer as IFeatureLayer;
            if (featLayer == null)
                return 0;
            if (featLayer.FeatureClass == null)
                return 0;
            string strPath = GetLayerPath(layer);//图层的本地存储路径

            int classId = featLayer.FeatureClass.ObjectClassID;
            if (classId != -1)
            {
                return classId;
            }
            return MathUtil.Md5Func(strPath + "\\" + ((IDataset)featLayer.FeatureClass).Name);
        }
        /// <summary>
        /// Name search inside a group, case-insensitive through ToUpper. Feature layers are always
        /// compared by name. For other layers, bFindLyr true compares their own names and does not
        /// descend into nested groups. With bFindLyr false, nested group layers are searched
        /// recursively instead. Example: with bFindLyr true, "roads" matches a subgroup named
        /// "ROADS".
        /// </summary>
        public static ILayer GetLayerFromGroupLayer(ILayer pGroupLayer, string sLyrName, bool bFindLyr = false)
        {
            ILayer iLayer = null;
            ICompositeLayer compositeLayer = pGroupLayer as ICompositeLayer;
            for (int j = 0; j < compositeLayer.Count; j++)
            {
                string strType = (compositeLayer.get_Layer(j)).ToString();
                if (compositeLayer.get_Layer(j) is IFeatureLayer)
                {
                    if (compositeLayer.get_Layer(j).Name.ToUpper() == sLyrName.ToUpper())
                    {
                        return compositeLayer.get_Layer(j);
                    }
                }
                else
                {
                    if (bFindLyr)
                    {
                        if (compositeLayer.get_Layer(j).Name.ToUpper() == sLyrName.ToUpper())
                        {
                            return compositeLayer.get_Layer(j);
                        }
                    }
                    else
                    {
                        if (compositeLayer.get_Layer(j) is IGroupLayer)
                        {
                            // This branch runs only when bFindLyr is false, so the recursion
                            // passes false down.
                            iLayer = GetLayerFromGroupLayer(compositeLayer.get_Layer(j) as IGroupLayer, sLyrName, bFindLyr);
                            if (iLayer != null)
                            {
                                return iLayer;
                            }
                        }
                    }
                }
            }

            return iLayer;
        }

        /// <summary>
        /// 递归判断组图层是否存在。
        /// </summary>
        /// <param name="sLyrName">图层名称</param>
        /// <returns>图层</returns>
        public static ILayer GetLayerByName(IMap pMap, string sLyrName, bool bFindLyr = false)
        {
            // Case-insensitive name search over the map. Top-level feature layers and layers whose
            // ToString is "VelveNix.Map.OmapMapLayer" are compared by name. Group layers are
            // searched through GetLayerFromGroupLayer, but their own names are not compared here.
            // Other layers match only when bFindLyr is true. Exceptions are logged and give null.
            ILayer pRetLyr = null;
            try
            {
                for (int j = 0; j < pMap.LayerCount; j++)
                {
                    // For a managed class that does not override ToString, this is its full type
                    // name, which the branch below compares against.
                    string strType = (pMap.get_Layer(j)).ToString();
                    if (pMap.get_Layer(j) is IFeatureLayer)
                    {
                        if (pMap.get_Layer(j).Name.ToUpper() != sLyrName.ToUpper())
                        {
                            continue;
                        }
                        return pMap.get_Layer(j);
                    }
                    else if (strType == "VelveNix.Map.OmapMapLayer")
                    {
                        if (pMap.get_Layer(j).Name.ToUpper() != sLyrName.ToUpper())
                        {
                            continue;
                        }
                        return pMap.get_Layer(j);
                    }
                    else
                    {
                        if (pMap.get_Layer(j) is IGroupLayer)
                        {
                            pRetLyr = GetLayerFromGroupLayer(pMap.get_Layer(j) as IGroupLayer, sLyrName, bFindLyr);
                            // With no match inside this group, the search moves on to the next
                            // top-level layer.
                            if (pRetLyr == null)
                            {
                                continue;
                            }
                            return pRetLyr;
                        }
                        else
                        {
                            if (bFindLyr)
                            {
                                if (pMap.get_Layer(j).Name.ToUpper() == sLyrName.ToUpper())
                                {
                                    return pMap.get_Layer(j);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex )
            {
                MapUtil.LogMessage("GetLayerByName Err:" + ex.ToString(), (int)MSG_TYPE.ERR);
            }
            return null;
        }

        /// <summary>
        /// Id-based twin of the name search above: only feature layers are compared, using
        /// GetLayerId, and nested group layers are searched recursively. Each comparison may
        /// compute a hash, so the cost grows with the number of layers.
        /// </summary>
        public static ILayer GetLayerFromGroupLayer(ILayer pGroupLayer, int idLayer)
        {
            ILayer iLayer = null;
            ICompositeLayer compositeLayer = pGroupLayer as ICompositeLayer;
            for (int j = 0; j < compositeLayer.Count; j++)
            {
                if (compositeLayer.get_Layer(j) is IFeatureLayer)
                {
                    if (GetLayerId(compositeLayer.get_Layer(j)) == idLayer)
                    {
                        return compositeLayer.get_Layer(j);
                    }
                }
                else
                {
                    if (compositeLayer.get_Layer(j) is IGroupLayer)
                    {
                        iLayer = GetLayerFromGroupLayer(compositeLayer.get_Layer(j) as IGroupLayer, idLayer);
                        if (iLayer != null)
                        {
                            return iLayer;
                        }
                    }
                }
            }

            return iLayer;
        }
        /// <summary>
        /// Finds the first layer, in map order, whose GetLayerId equals idLayer, checking top-level
        /// feature layers directly and searching group layers with GetLayerFromGroupLayer. Returns
        /// null when nothing matches or an exception is logged, because pRetLyr is non-null only
        /// when it is returned at once.
        /// </summary>
        public static ILayer GetLayerById(int idLayer)
        {
            IMap pMap = MapUtil.GetIMap(); 
            ILayer pLayer = null;
            ILayer pRetLyr = null;
            try
            {
                for (int j = 0; j < pMap.LayerCount; j++)
                {
                    if (pMap.get_Layer(j) is IFeatureLayer)
                    {
                        pLayer = pMap.get_Layer(j);
                        if(GetLayerId(pLayer)!=idLayer)
                        {
                            continue;
                        }
                        return pLayer;
                    }
                    else
                    {
                        if (pMap.get_Layer(j) is IGroupLayer)
                        {
                            pRetLyr = GetLayerFromGroupLayer(pMap.get_Layer(j) as IGroupLayer, idLayer);
                            if (pRetLyr == null)
                            {
                                continue;
                            }
                            else
                            {
                                return pRetLyr;
                            }
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetLayerById Err:" + ex.ToString(), (int)MSG_TYPE.ERR);
            }
            return pRetLyr;
        }

        public static void GetIFeatureLayer(ILayer layer)
        {
            if (!(layer is IFeatureLayer ||
                layer is CadAnnotationLayer ||
                layer is IRasterLayer ||
                layer is ILasDatasetLayer
                ) )
            {
                return;
            }
        }

        public static bool SetFeatureLayerToOmap(ILayer layer, bool bFirstIn=true)
        {
            if (!(layer is IFeatureLayer))
            {
                if (layer is IGroupLayer )
                {
                    ICompositeLayer compositeLayer = layer as ICompositeLayer;
                    for (int j = 0; j < compositeLayer.Count; j++)
                    {
                        if (compositeLayer.get_Layer(j) is IFeatureLayer)
                        {
                            ILayer subLayer = compositeLayer.get_Layer(j) as ILayer;
                        }
                        else
                        {
                            if (compositeLayer.get_Layer(j) is IGroupLayer)
                            {
                                SetFeatureLayerToOmap(compositeLayer.get_Layer(j), false);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cache of the geodatabase workspace that CreateLayer creates feature classes in. It stays
        /// null until CreateLayer first resolves it, and it is then shared by all later calls.
        /// </summary>
        private static IWorkspace2 g_pWorkspaceGdb=null;
    }

}
