/*
 * Implements an ArcMap toolbar button that sends the layers a user picks to Omap as a tree of
 * groups and objects. OnClick checks the data-frame coordinate system and Omap, then shows
 * DlgLayerSetting and copies its selection and field maps into this instance's fields. It then
 * walks the map's layers and builds a tagOApiObjTree whose groups are chained with pChild for the
 * first child and pNext for later siblings. Group layers recurse through SetGroupLayerToOmap, and
 * feature layers fill their group through SetLayerToOmap. The finished tree is sent with
 * OmapOperation.SetOmapSelObjectTree. The two field dictionaries must be set by OnClick before
 * either helper runs, because both index them by layer id.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.DataSourcesFile;

using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using Newtonsoft.Json.Linq;

using OmapCLI;
using VelveNix.Utils;
using VelveNix.Map;

namespace VelveNix
{
    public class Send : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        /// <summary>
        /// Set from the dialog's m_tvLayersBak after OK. Selected layers are matched against it by
        /// name, not by layer object.
        /// </summary>
        TreeView m_tvLayers;                    // 传递所选图层的树控件
        /// <summary>
        /// Built with the Dictionary copy constructor, so later changes to the dialog's own
        /// dictionary do not reach it.
        /// </summary>
        Dictionary<int, bool> m_ckLayerId;      // 专递所选图层的HashTable,key:图层Id,value:bChecked(具体显隐)

        /// <summary>
        /// Per layer id, the fields chosen for object names and for comments. OnClick fills both
        /// maps from DlgLayerSetting. A layer with a non-zero id is sent only if it has an entry in
        /// both.
        /// </summary>
        Dictionary<int, List<NodeField>> mapLayerNameFields;
        Dictionary<int, List<NodeField>> mapLayerCommentFields;

        public Send()
        {
            DlgWindowsCmd.initTimer();
        }
                     
        /// <summary>
        /// Adds an element to the map's graphics container at index 0. Points get a 15-size circle
        /// marker with an outline colour, polylines a solid 5-width line, and polygons a
        /// forward-diagonal hatch. Any other geometry type leaves pElement null, so nothing is
        /// added. The view is not refreshed here.
        /// </summary>
        public void AddGraphicToMap(IMap map, IGeometry geometry,IRgbColor rgbColor,IRgbColor outlineRgbColor)
        {
            IGraphicsContainer pGraphContainer = map as IGraphicsContainer;
            IElement pElement = null;
            if (geometry.GeometryType == esriGeometryType.esriGeometryPoint)          // 点
            {
                ISimpleMarkerSymbol smsymbol = new SimpleMarkerSymbolClass();
                smsymbol.Color = rgbColor;
                smsymbol.Outline = true;
                smsymbol.OutlineColor = outlineRgbColor;
                smsymbol.Size = 15;
                smsymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;

                IMarkerElement pMarkerElement = new MarkerElementClass();
                pMarkerElement.Symbol = smsymbol as IMarkerSymbol;

                pElement = pMarkerElement as IElement;
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolyline)     // 线
            {
                ISimpleLineSymbol slSymbol = new SimpleLineSymbolClass();
                slSymbol.Color = rgbColor;
                slSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
                slSymbol.Width = 5;

                ILineElement pLineElement = new LineElementClass();
                pLineElement.Symbol = slSymbol;
                pElement = pLineElement as IElement;
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolygon)  // 面
            {
                ISimpleFillSymbol sfsSymbol = new SimpleFillSymbolClass();
                sfsSymbol.Color = rgbColor;
                sfsSymbol.Style = esriSimpleFillStyle.esriSFSForwardDiagonal;

                IFillShapeElement pFillShapeElement = new PolygonElementClass();
                pFillShapeElement.Symbol = sfsSymbol;
                pElement = pFillShapeElement as IElement;
            }
            if (pElement != null)
            {
                pElement.Geometry = geometry;
                pGraphContainer.AddElement(pElement, 0);
            }
        }

        /// <summary>
        /// Fills pObjGroup with one layer's features by passing its feature cursor to
        /// GeometryUtil.SendObjectsToOmap. The field lists are read through the indexer, so callers
        /// first check ContainsKey. Any exception, including a missing key, is logged and the group
        /// is left as it was.
        /// </summary>
        private void SetLayerToOmap(ILayer layer, ref tagOApiObjTree pObjGroup)
        {
            try
            {
                int flag = 0;
                IFeatureLayer featureLayter = layer as IFeatureLayer;

                int idLayer = LayerUtil.GetLayerId(layer);
                IFeatureCursor pFeatureCursor = LayerUtil.GetFeatureCursor(layer);

                List<NodeField> layerNameFields = mapLayerNameFields[idLayer];
                List<NodeField> layerCommentFields = mapLayerCommentFields[idLayer];

                int iFeaCntOri = LayerUtil.GetFeatureCnt(layer);
                // Caps the progressor range for large layers. For example, 5000 features give a
                // range of 1 to 100, while 300 features keep 1 to 300.
                int iFeaCntStep = iFeaCntOri;
                if (iFeaCntStep > 1000)
                {
                    iFeaCntStep = 100;
                }
                StatusBarUtil.InitProgressor("正在发送图层(" + layer.Name + ")", 1, iFeaCntStep);

                GeometryUtil.SendObjectsToOmap(pFeatureCursor, ref pObjGroup, idLayer, ref flag, iFeaCntOri, layerNameFields, layerCommentFields);

                // The cursor is released as soon as sending finishes, before the progressor is
                // hidden.
                ComReleaser.ReleaseCOMObject(pFeatureCursor);

                StatusBarUtil.HideProgressor();

                // flag comes back through ref from SendObjectsToOmap. It overwrites the child
                // count given to CreateGroup, so nChild matches what was actually sent.
                pObjGroup.pGroup.nChild = flag;
            }
            catch (Exception e)
            {
                MapUtil.LogMessage("SetLayerToOmap Err:" + e.ToString(), 2);
            }
        }

        /// <summary>
        /// Recursively mirrors one group layer's sublayers as Omap groups under pObjTreeRoot. Each
        /// sublayer is found by name among rootNode's children, so sublayers missing from the
        /// dialog tree are skipped. pObjTree tracks the last sibling added. The first group hangs
        /// from pObjTreeRoot.pChild and each later one is linked through pNext.
        /// </summary>
        private void SetGroupLayerToOmap(ILayer pGroupLayer,ref tagOApiObjTree pObjTreeRoot, uint idParent, DlgLayerSetting dlg, TreeNode rootNode)
        {
            tagOApiObjTree pObjTree =  pObjTreeRoot;
            ICompositeLayer pCompLayer = pGroupLayer as ICompositeLayer;
            for (int idx = 0; idx < pCompLayer.Count; idx++)
            {
                ILayer pLayer = pCompLayer.get_Layer(idx);
                TreeNode childNode =  dlg.GetLayerByName(rootNode.Nodes, pLayer.Name);
                if (childNode != null)
                {
                    int idLayer = LayerUtil.GetLayerId(pLayer);

                    // A layer id of 0 gets no field-map check. It is skipped only when none of its
                    // tree node's children are selected. Layers with any other id need entries in
                    // both field maps.
                    if (idLayer == 0 )
                    {
                        if(dlg.GetSelectCount(childNode.Nodes) == 0)
                            continue;
                    }
                    else
                    {
                        if (mapLayerNameFields.ContainsKey(idLayer) == false || mapLayerCommentFields.ContainsKey(idLayer)==false)
                        {
                            continue;
                        }
                    }
                    if (dlg.IsNodeHasSelectedChild(childNode))
                    {
                        // Feature layers count their features, while group layers count selected
                        // children in the dialog tree instead.
                        int iChildCnt = LayerUtil.GetFeatureCnt(pLayer);
                        if (pLayer is IGroupLayer)
                        {
                            iChildCnt = dlg.GetSelectCount(childNode.Nodes);
                        }

                        // The search result is not kept. The CreateGroup call below reads
                        // GlobalValue.idObj right after it.
                        GroupUtil.SrhOmapGroupId(pLayer.Name, idParent);

                        tagOApiObjTree pObjGroup = GroupUtil.CreateGroup(pLayer.Name, iChildCnt, GlobalValue.idObj, idParent);
                        if (pCompLayer.get_Layer(idx) is IFeatureLayer)
                        {
                           
                            if (pObjTreeRoot.pChild == null)
                            {
                                pObjTreeRoot.pChild = pObjGroup;
                                pObjTree = pObjGroup;
                            }
                            else
                            {
                                pObjTree.pNext = pObjGroup;
                                pObjTree = pObjGroup;
                            }

                            // A feature layer with no features still gets an empty group, but no
                            // features are sent.
                            if (iChildCnt != 0)
                            {
                                SetLayerToOmap(pLayer, ref pObjGroup);
                            }

                        }else if (pLayer is IGroupLayer)
                        {    
                            if (pObjTreeRoot.pChild == null)
                            {
                                pObjTreeRoot.pChild = pObjGroup;
                                pObjTree = pObjGroup;
                            }
                            else
                            {
                                pObjTree.pNext = pObjGroup;
                                pObjTree = pObjGroup;
                            }

                            // The nested group's children are attached beneath pObjGroup, using
                            // GlobalValue.idObj as their parent id.
                            SetGroupLayerToOmap(pLayer, ref pObjGroup,GlobalValue.idObj, dlg, childNode);
                        }

                    }

                }
            }
            return;
        }

        /// <summary>
        /// Builds a graphic element whose class follows the geometry: an envelope gives a
        /// rectangle, a polygon gives a polygon, and a polyline gives a line. Null geometry or
        /// colours, or any other geometry type, return null. A fill symbol with a cross hatch,
        /// fillColor and an outline of lineColor is then applied. Exceptions are shown in a message
        /// box.
        /// </summary>
        private static  IElement CreateElement(IGeometry pGeometry, IRgbColor lineColor, IRgbColor fillColor)
        {
            if (pGeometry == null || lineColor == null|| fillColor == null)
            {
                return null;
            }

            IElement pEleAdd = null;
            try
            {
                if (pGeometry is IEnvelope)
                {
                    pEleAdd = new RectangleElementClass();
                }
                else if (pGeometry is IPolygon)
                {
                    pEleAdd = new PolygonElementClass();
                }
                else if (pGeometry is ICircularArc)
                {

                    // A circular arc is not a closed shape by itself. It is wrapped as the only
                    // segment of a new polygon, which becomes the circle element's geometry.
                    ISegment pSegment = pGeometry as ISegment;

                    IPolygon pPolygon = new PolygonClass() as IPolygon;
                    System.Object Missing = Type.Missing;
                    // Add the segment to the segment collection
                    (pPolygon as ISegmentCollection).AddSegment(pSegment, ref Missing, ref Missing);
                    pGeometry = pPolygon as IPolygon;
                    pEleAdd = new CircleElementClass();

                }
                else if (pGeometry is IPolyline)
                {
                    pEleAdd = new LineElementClass();
                }

               
                if (pEleAdd == null)
                {
                    return null;
                }
                pEleAdd.Geometry = pGeometry;

                IFillShapeElement pFillShapeElement = pEleAdd as IFillShapeElement;
                ISimpleFillSymbol pSimpleFillSymbol = new SimpleFillSymbolClass();
                pSimpleFillSymbol.Color = fillColor;       
                pSimpleFillSymbol.Outline.Color = lineColor; 
                pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSCross;
                if (pSimpleFillSymbol == null)
                {
                    return null;
                }
                pFillShapeElement.Symbol = pSimpleFillSymbol;               
               
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return pEleAdd;
        }

        /// <summary>
        /// Runs the whole send. It validates the environment, shows the layer dialog, builds the
        /// group tree and sends it to Omap. Every failed check logs or returns early. The finally
        /// block disposes the dialog on every path, including early returns and exceptions.
        /// </summary>
        protected override void OnClick()
        {
            DlgLayerSetting dlg = null;
            try
            {
                // 检查ArcMap坐标系是否为空,是否可用
                ISpatialReference sr = MapUtil.GetIMap().SpatialReference;
                if (sr == null)
                {
                    MapUtil.LogMessage("获取数据框坐标系失败！", 1);
                    return;
                }
                // A data frame in Web Mercator is rejected before Omap is contacted.
                if (sr.Name == "WGS_1984_Web_Mercator_Auxiliary_Sphere")
                {
                    MapUtil.LogMessage("当前坐标为Web墨卡托，不支持该操作", 1);
                    return;
                }

                // 检查Omap是否已经启动
                if (!GlobalValue.CheckOmapVer())
                {
                    return;
                }
                // 检查Omap地图坐标系
                if (GlobalValue.CheckCoordProjAvailable(false, false) == false)
                {
                    return;
                }
                // The pixel info is fetched once and cached in MaplayerDef. Its query point is the
                // full extent's centre: for an extent with X from 100 to 300 and Y from 0 to 50,
                // that is (200, 25). If the value is still null after the call, the send stops.
                if (MaplayerDef.googlePixleY == null)
                {
                    IEnvelope extent = MapUtil.GetActiveView().FullExtent;
                    MaplayerDef.pMapCenter = new PointClass();
                    MaplayerDef.pMapCenter.X = (extent.XMax + extent.XMin) / 2;
                    MaplayerDef.pMapCenter.Y = (extent.YMax + extent.YMin) / 2;
                    OmapOperation.GetCoorPixelInfo(MaplayerDef.pMapCenter.X, MaplayerDef.pMapCenter.Y);
                    if (MaplayerDef.googlePixleY == null)
                    {
                        MapUtil.LogMessage("获取谷歌地图28级像素失败", 2);
                        return;
                    }
                }

                // 获取地图坐标系
                GlobalValue.GetWkid(true);

                // The symbol cache is cleared so that symbols are rebuilt for this send.
                SymbolUtil.ClearDicSymbol();

                string mapTitle = MapUtil.GetMapTitle();

                IMap map = MapUtil.GetIMap();
                
                dlg = new DlgLayerSetting(map);
                dlg.ShowDialog();
                // Cancelling the dialog ends the click without sending anything.
                if (!dlg.m_bClickedOK)
                {
                    return;
                }
                m_tvLayers = dlg.m_tvLayersBak;

                int nSelectCount = dlg.GetSelectCount(m_tvLayers.Nodes);
                if (nSelectCount == 0)
                {
                    MapUtil.LogMessage("您没有选择图层！", 1);
                    return;
                }

                // The selection and field maps are copied into fields here, because SetLayerToOmap
                // and SetGroupLayerToOmap read them during the walk below.
                m_ckLayerId = new Dictionary<int, bool>(dlg.m_ckLayerId);
                mapLayerNameFields = DlgLayerSetting.CopyMapLayerFields(DlgLayerSetting.mapLayerNameFields);
                mapLayerCommentFields = DlgLayerSetting.CopyMapLayerFields(DlgLayerSetting.mapLayerCommentFields);


                // root(GIS工作空间 1) folder(地图标题 选择图层) folder,....

                if (GroupUtil.SrhOmapGroupId("GIS工作空间", 0) < 0)
                {
                    return;
                }

                tagOApiObjTree pObjTreeRoot = null;
                tagOApiObjTree pObjGroup = null;
                tagOApiObjTree pObjTreeRootBak = null;
                string mapName = MapUtil.GetMapTitle();
                uint idMap = 0;
                // When GlobalValue.idObj is 0, a new root group named for the GIS workspace is
                // built, holding the map-title group as its single child. Otherwise the map-title
                // group itself becomes the root, with GlobalValue.idObj as its parent. In both
                // cases pObjTreeRootBak starts at the map group.
                if (GlobalValue.idObj == 0)
                {
                    pObjTreeRoot = GroupUtil.CreateGroup("GIS工作空间", 1, GlobalValue.idObj, 0);
                    pObjGroup = GroupUtil.CreateGroup(mapName, nSelectCount, 0, 0);
                    pObjTreeRoot.pChild = pObjGroup;
                    pObjTreeRootBak = pObjGroup;
                }
                else
                {
                    idMap = GlobalValue.idObj;
                    if (GroupUtil.SrhOmapGroupId(mapName, GlobalValue.idObj) < 0)
                    {
                        return;
                    }
                    
                    pObjGroup = GroupUtil.CreateGroup(mapName, nSelectCount, GlobalValue.idObj, idMap);
                    pObjTreeRoot = pObjGroup;
                    pObjTreeRootBak = pObjGroup;
                }

                // From here on, top-level layer groups are created with GlobalValue.idObj as their
                // parent.
                idMap = GlobalValue.idObj;        //树形传送
                

                // Only top-level layers are walked here. Nested layers are handled by
                // SetGroupLayerToOmap.
                for (int i = 0; i < map.LayerCount; i++)
                {
                    ILayer layer = map.get_Layer(i);
                    TreeNode childNode = dlg.GetLayerByName(m_tvLayers.Nodes, layer.Name);
                    if (childNode != null)
                    {
                        int idLayer = LayerUtil.GetLayerId(layer);

                        if (idLayer == 0)
                        {
                            if(dlg.GetSelectCount(childNode.Nodes) == 0)
                                continue;
                        }
                        else
                        {
                            if (mapLayerNameFields.ContainsKey(idLayer) == false || mapLayerCommentFields.ContainsKey(idLayer) == false)
                            {
                                continue;
                            }
                        }


                        if (dlg.IsNodeHasSelectedChild(childNode))  //判断节点的子节点是否有选中的,若没有则不发送该图层
                        {
                            int iChildCnt = LayerUtil.GetFeatureCnt(layer);        
                            
                            GroupUtil.SrhOmapGroupId(layer.Name, idMap);

                            if (layer is IGroupLayer)
                            {
                                iChildCnt = dlg.GetSelectCount(childNode.Nodes);
                            }

                            tagOApiObjTree pObjTree = GroupUtil.CreateGroup(layer.Name, iChildCnt, GlobalValue.idObj, idMap);
                            // Each layer group is attached under the map group. The first one goes
                            // on pChild, and later ones are chained from the previous sibling
                            // through pNext.
                            if (pObjGroup.pChild == null)
                            {
                                pObjGroup.pChild = pObjTree;
                                pObjTreeRootBak = pObjTree;
                            }
                            else
                            {
                                pObjTreeRootBak.pNext = pObjTree;
                                pObjTreeRootBak = pObjTree;
                            }

                            if (iChildCnt != 0)
                            {
                                if (layer is IGroupLayer)
                                {
                                    SetGroupLayerToOmap(layer, ref pObjTree,GlobalValue.idObj,dlg, childNode);
                                }
                                else if (layer is IFeatureLayer)
                                {
                                    // Annotation state is cleared before each top-level feature
                                    // layer is sent.
                                    AnnotationUtil.ClearData();
                                    SetLayerToOmap(layer, ref pObjTree);
                                }

                            }
                        }
                    }
                }

                // The whole tree is sent in one call, starting from the root built above.
                OmapOperation.SetOmapSelObjectTree(pObjTreeRoot, 0);
            }
            catch (Exception e)
            {
                MapUtil.LogMessage(e.ToString(), 2);
                return;
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Dispose();
                }
            }
        }

        /// <summary>
        /// The button is enabled only while ArcMap.Application is available.
        /// </summary>
        protected override void OnUpdate()
        {
            Enabled = ArcMap.Application != null;
        }
    }
}
