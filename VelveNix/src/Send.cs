/*
 * Sends the layers a user picks to the viewer as a tree of groups. OnClick checks the frame's
 * coordinate system, the viewer and the projection, and makes sure a pixel reference for the map
 * centre exists. It then shows DlgLayerSetting and copies the selection and per-layer field lists
 * into fields that the two send helpers read. Walking the map's layers in order, it links one
 * tagOApiObjTree group per selected layer under a map-title group, fills feature layers and
 * recurses into group layers, then passes the root to OmapOperation.SetOmapSelObjectTree.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using System.Windows.Forms;
using OmapCLI;
using VelveNix.Map;
using VelveNix.Utils;
using static VelveNix.Utils.GlobalValue;
using static VelveNix.Utils.GroupUtil;


namespace VelveNix
{
    public class Send : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        /// <summary>
        /// These fields are set in OnClick only after the dialog returns OK; SetLayerToOmap and
        /// SetGroupLayerToOmap read the two field maps, so they are only valid during a send.
        /// </summary>
        TreeView m_tvLayers = null;
        Dictionary<int, bool> m_ckLayerId = null;
        Dictionary<int, List<NodeField>> mapLayerNameFields = null; //不同的图层对应不同的NameField
        Dictionary<int, List<NodeField>> mapLayerCommentFields = null; //不同的图层对应不同的CommentField
        public Send()
        {
            DlgWindowsCmd.initTimer();
        }

        /// <summary>
        /// 添加要素元素到地图中
        /// </summary>
        /// <param name="map"></param>
        /// <param name="geometry"></param>
        /// <param name="rgbColor"></param>
        /// <param name="outlineRgbColor"></param>
        public void AddGraphicToMap(
            IMap map
            , IGeometry geometry
            , IRgbColor rgbColor
            , IRgbColor outlineRgbColor)
        {

            // Elements are added to the map's graphics container, so they appear as map graphics,
            // not features.
            IGraphicsContainer gc = (IGraphicsContainer)map;
            IElement ele = null;

            //要素为点类型 
            if (geometry.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                //创建点符号。
                ISimpleMarkerSymbol mSym = new SimpleMarkerSymbolClass();
                // A point becomes a 15-point circle marker whose outline uses outlineRgbColor; the
                // line and polygon branches ignore that colour.
                mSym.Color = rgbColor as IColor;
                mSym.Outline = true;
                mSym.OutlineColor = outlineRgbColor as IColor;
                mSym.Size = 15;
                mSym.Style = esriSimpleMarkerStyle.esriSMSCircle;

                //创建点元素。
                IMarkerElement mEle = new MarkerElementClass();
                mEle.Symbol = mSym;

                ele = mEle as IElement;
            }
            //要素类型为线类型 
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolyline)
            {

                // A polyline is drawn solid, width 5, in rgbColor.
                ISimpleLineSymbol lineSymbol = new SimpleLineSymbolClass();
                lineSymbol.Color = rgbColor as IColor;
                lineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
                lineSymbol.Width = 5;

                ILineElement lineElement = new LineElementClass();
                lineElement.Symbol = lineSymbol;
                
                ele = lineElement as IElement;
                

            }
            //要素为面
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolygon)
            {

                // A polygon gets a forward-diagonal hatch in rgbColor with the symbol's default
                // outline.
                ISimpleFillSymbol fillSymbol = new SimpleFillSymbolClass();
                fillSymbol.Color = rgbColor as IColor;
                fillSymbol.Style = esriSimpleFillStyle.esriSFSForwardDiagonal;

                IFillShapeElement fillShapeEle = new PolygonElementClass();
                fillShapeEle.Symbol = fillSymbol;
                
                ele = fillShapeEle as IElement;
            }

            // Any other geometry type leaves ele null, so nothing is added.
            if (ele != null)
            {
                ele.Geometry = geometry;
                gc.AddElement(ele, 0);
            }

        }
        /// <summary>
        /// Sends every feature of one feature layer into the group node pObjGroup. It takes the
        /// layer's cursor and its name and comment field lists and shows a status-bar progressor.
        /// GeometryUtil.SendObjectsToOmap does the work and counts the objects added in iSentCnt.
        /// </summary>
        private void SetLayerToOmap(ILayer layer, ref tagOApiObjTree pObjGroup)
        {
            try
            {
                int iSentCnt = 0;
                IFeatureLayer pLayer = layer as IFeatureLayer;
                string dataSourceType = pLayer.DataSourceType;
                Type l_Type = pLayer.GetType();
                bool visible = pLayer.Visible;
                bool vailable = pLayer.Valid;
                bool selectabled = pLayer.Selectable;
                int pLayerId = LayerUtil.GetLayerId(layer);
                IFeatureCursor pCursor = LayerUtil.GetFeatureCursor(layer);

                // Callers only get here after checking that a non-zero layer id is a key in both
                // field maps; any exception in this method is logged at level 2 and the group
                // keeps what CreateGroup gave it.
                List<NodeField> nameFields = mapLayerNameFields[pLayerId];
                List<NodeField> commFields = mapLayerCommentFields[pLayerId];
                int icount = LayerUtil.GetFeatureCnt(layer);
                // The progressor range is the feature count up to 1000 and then a fixed 100, e.g.
                // 800 features give 1 to 800, 5000 give 1 to 100.
                int iCntProgressor = icount;
                if (iCntProgressor > 1000)
                {
                    iCntProgressor = 100;
                }
                StatusBarUtil.InitProgressor("正在发送图层(" + layer.Name + ")", 1, iCntProgressor);
                try
                {
                    GeometryUtil.SendObjectsToOmap(pCursor, ref pObjGroup, pLayerId, ref iSentCnt, icount, nameFields, commFields);
                }
                finally
                {
                    // The cursor is released right after the send.
                    ComReleaser.ReleaseCOMObject(pCursor);
                    StatusBarUtil.HideProgressor();
                }
                pObjGroup.pGroup.nChild = iSentCnt;
            }
            catch (Exception ex)
            {
                String sTxt = "SetLayerToOmap Err:" + ex.ToString();
                MapUtil.LogMessage(sTxt, 2);
            }
        }

        /// <summary>
        /// Recursively mirrors one group layer under the tree node pObjTreeRoot, adding a group for
        /// each sub-layer whose dialog node has a selected child. Feature layers are filled through
        /// SetLayerToOmap and nested group layers recurse with their own dialog node as rootNode.
        /// </summary>
        private void SetGroupLayerToOmap(ILayer pGroupLayer, ref tagOApiObjTree pObjTreeRoot, uint idParent, DlgLayerSetting dlg, TreeNode rootNode)
        {
            // pPre is the last child appended, so each new group is linked after it in sibling
            // order.
            tagOApiObjTree pPre = pObjTreeRoot;
            ICompositeLayer pCompositeLayer = pGroupLayer as ICompositeLayer;

            // 处理当前图层组中的所有选中的子图层和子图层组
            for (int i = 0; i < pCompositeLayer.Count; i++)
            {
                ILayer curLayer = pCompositeLayer.get_Layer(i);
                // Sub-layers are found by name among rootNode's children only; a sub-layer with no
                // dialog node is skipped.
                TreeNode childNode = dlg.GetLayerByName(rootNode.Nodes, curLayer.Name);
                if (null == childNode)
                {
                    continue;
                }
                int pLayerId = LayerUtil.GetLayerId(curLayer);
                // An id of 0 marks a layer with no field entry; it goes on only if some of its
                // dialog children are selected. A non-zero id must be in both field maps, or the
                // layer is skipped.
                if (0 == pLayerId)
                {
                    int selectCnt = dlg.GetSelectCount(childNode.Nodes);
                    if (0 == selectCnt)
                    {
                        continue;
                    }
                }
                else if (!mapLayerNameFields.ContainsKey(pLayerId) ||
                    !mapLayerCommentFields.ContainsKey(pLayerId))
                {
                    //这一步很重要，判断图层是否可添加，如果我们支持
                    //的就不向下继续否则向下继续
                    continue;
                }
                if (dlg.IsNodeHasSelectedChild(childNode))
                {
                    // A feature layer's group size is its feature count; for a group layer it is
                    // the number of selected dialog children.
                    int icount = LayerUtil.GetFeatureCnt(curLayer);
                    if (curLayer is IGroupLayer)
                    {//如果当前图层是图层组，那么特征要素数目应该由选中的子节点数目而定
                        icount = dlg.GetSelectCount(childNode.Nodes);
                    }
                    // The search runs before CreateGroup, which takes GlobalValue.idObj as its id
                    // and idParent as its parent.
                    SrhOmapGroupId(curLayer.Name, idParent);
                    tagOApiObjTree ptagObjChild = CreateGroup(curLayer.Name, icount, GlobalValue.idObj, idParent);
                    // Gets the same sub-layer as curLayer.
                    ILayer curSubLayer = pCompositeLayer.get_Layer(i);
                    //增加判断如果curSubLayer是IFeatureLayer属性图层
                    if (curSubLayer is IFeatureLayer)
                    {
                        //生成新的子项连接分别填进树中。
                        if (null == pObjTreeRoot.pChild)
                        {
                            // The first group becomes pChild of the parent; later ones are chained
                            // through pNext of the previous one.
                            pObjTreeRoot.pChild = ptagObjChild;
                            pPre = ptagObjChild;
                        }
                        else
                        {
                            pPre.pNext = ptagObjChild;
                            pPre = ptagObjChild;
                        }
                        // A layer with no features still gets its group linked into the tree, but
                        // nothing is sent for it.
                        if (icount != 0)
                        {
                            SetLayerToOmap(curLayer, ref ptagObjChild);
                        }
                    }
                    else if (curLayer is IGroupLayer)
                    {
                        if (null == pObjTreeRoot.pChild)
                        {
                            pObjTreeRoot.pChild = ptagObjChild;
                            pPre = ptagObjChild;
                        }
                        else
                        {
                            pPre.pNext = ptagObjChild;
                            pPre = ptagObjChild;
                        }
                        // Recurses with the new group as root, GlobalValue.idObj as parent id and
                        // the sub-layer's dialog node as rootNode.
                        SetGroupLayerToOmap(curLayer, ref ptagObjChild, GlobalValue.idObj, dlg, childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a graphic element with a cross-hatched fill for an envelope, polygon, circular
        /// arc or polyline. It returns null for any null argument or for an unsupported geometry
        /// type.
        /// </summary>
        static IElement CreateElement(IGeometry pGeometry, IRgbColor lineColor, IRgbColor fillColor)
        {
            if (pGeometry == null || lineColor == null || fillColor == null)
            {
                return null;
            }
            IElement pElement = null;
            try
            {
                // Envelope is tested first, so an envelope always becomes a rectangle element.
                if (pGeometry is IEnvelope)
                {
                    pElement = new RectangleElement();
                }
                else if (pGeometry is IPolygon)
                {
                    pElement = new PolygonElement();
                }
                else if (pGeometry is ICircularArc)
                {
                    // A circular arc is wrapped as the only segment of a new polygon, and that
                    // polygon becomes the circle element's geometry.
                    ISegment seg = pGeometry as ISegment;
                    IPolygon pg = new Polygon() as IPolygon;
                    object m = Type.Missing;
                    (pg as ISegmentCollection).AddSegment(seg, ref m, ref m);
                    pGeometry = pg;
                    pElement = new CircleElement();
                }
                else if (pGeometry is IPolyline)
                {
                    pElement = new LineElement();
                }
                if (pElement == null)
                {
                    return null;
                }
                pElement.Geometry = pGeometry;
                //create a new simple fill symbol and set the color
                IFillShapeElement pFsElement = pElement as IFillShapeElement;
                if (pFsElement == null)
                {
                    return pElement;
                }
                // The fill uses fillColor with a cross hatch, and its outline takes lineColor.
                ISimpleFillSymbol pFsymbol = new SimpleFillSymbol();
                pFsymbol.Color = fillColor as IColor;
                //assign the outline symbol 
                ILineSymbol pOutline = pFsymbol.Outline;
                pOutline.Color = lineColor as IColor;
                pFsymbol.Outline = pOutline;
                pFsymbol.Style = esriSimpleFillStyle.esriSFSCross;
                if (pFsymbol == null)
                {
                    return null;
                }
                pFsElement.Symbol = pFsymbol;
            }
            catch (Exception ex)
            {
                // An error is shown in a message box, and whatever element was made so far is
                // still returned.
                MessageBox.Show(ex.Message);
            }
            return pElement;
        }

        /// <summary>
        /// Runs one send. Any step that fails returns early and sends nothing, and any exception is
        /// logged at level 2.
        /// </summary>
        protected override void OnClick()
        {
            DlgLayerSetting dlg = null;
            try
            {
                ISpatialReference pSpatialRef = MapUtil.GetIMap().SpatialReference;
                if (pSpatialRef == null)
                {
                    MapUtil.LogMessage("获取数据框坐标系失败！",1);
                    return;
                }
                // Sending is refused for a Web Mercator data frame.
                if (pSpatialRef.Name == "WGS_1984_Web_Mercator_Auxiliary_Sphere")
                {
                    MapUtil.LogMessage("当前坐标为Web墨卡托，不支持该操作", 1);
                    return;
                }
                if (!GlobalValue.CheckOmapVer())
                {
                    return;
                }
                if (!GlobalValue.CheckCoordProjAvailable(false,false))
                {
                    return;
                }
                // The pixel reference is worked out once per session, from the centre of the full
                // extent, e.g. XMin 100 and XMax 300 give X 200. GetCoorPixelInfo is expected to
                // fill MaplayerDef.googlePixleY; if it is still null, the send stops.
                if(MaplayerDef.googlePixleY==null)
                {
                    IEnvelope cenv = MapUtil.GetActiveView().FullExtent;
                    MaplayerDef.pMapCenter = new PointClass();
                    MaplayerDef.pMapCenter.X = ((cenv.XMax + cenv.XMin) / 2.0);
                    MaplayerDef.pMapCenter.Y = ((cenv.YMax + cenv.YMin) / 2.0);
                    OmapOperation.GetCoorPixelInfo( MaplayerDef.pMapCenter.X,MaplayerDef.pMapCenter.Y);
                    if(MaplayerDef.googlePixleY == null)
                    {
                        MapUtil.LogMessage("获取谷歌地图28级像素失败",2);
                        return;
                    }
                }
                GlobalValue.GetWkid(true);
                // The symbol cache is cleared on every send, so symbols are rebuilt from the
                // current layers.
                SymbolUtil.ClearDicSymbol();
                MapUtil.GetMapTitle();
                IMap pMap = MapUtil.GetIMap();

                dlg = new DlgLayerSetting(pMap);
                dlg.ShowDialog();
                // Cancelling the dialog ends the send with no change.
                if (!dlg.m_bClickedOK)
                {
                    return;
                }
                m_tvLayers = dlg.m_tvLayersBak;
                // The count of selected nodes over the whole tree is also used as the size of the
                // map-title group.
                int selectCnt = dlg.GetSelectCount(m_tvLayers.Nodes);
                if (0 == selectCnt)
                {
                    MapUtil.LogMessage("您没有选择图层！", 1);
                    return;
                }

                // The selection dictionary is copied into a new one, and the field maps through
                // CopyMapLayerFields, so the send works on its own set of values.
                m_ckLayerId = new Dictionary<int, bool>(dlg.m_ckLayerId);
                mapLayerNameFields = DlgLayerSetting.CopyMapLayerFields(DlgLayerSetting.mapLayerNameFields);
                mapLayerCommentFields = DlgLayerSetting.CopyMapLayerFields(DlgLayerSetting.mapLayerCommentFields);
                //查询是否有一个组专为arcgis地图，如果没有新建。
                int idGis = GroupUtil.SrhOmapGroupId("GIS工作空间", 0);
                if (idGis < 0)
                {
                    return;
                }

                tagOApiObjTree pObjTreeRoot = null;
                tagOApiObjTree pObjChild = null;
                tagOApiObjTree pPreone = null;
                //新建树一级节点
                string sTempTitle = MapUtil.GetMapTitle();
                uint idParent = 0;
                // With idObj 0, a new workspace root is built with the map-title group as its only
                // child. Otherwise the map-title group itself is the root under the existing
                // idObj, after its own search succeeds.
                if (0 == idObj)
                {
                    pObjTreeRoot = GroupUtil.CreateGroup("GIS工作空间", 1, idObj, 0);
                    pObjChild = GroupUtil.CreateGroup(sTempTitle, selectCnt, 0, 0);
                    pObjTreeRoot.pChild = pObjChild;
                    pPreone = pObjChild;
                }
                else
                {
                    idParent = idObj;
                    idGis = SrhOmapGroupId(sTempTitle, idObj);
                    if (idGis < 0)
                    {
                        return;
                    }
                    pObjChild = GroupUtil.CreateGroup(sTempTitle, selectCnt, idObj, idParent);
                    pObjTreeRoot = pObjChild;
                    pPreone = pObjChild;
                }
                // Top-level layer groups are parented to the current idObj.
                idParent = idObj;

                //循环逻辑必须按照与ArcGIS像类似
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    ILayer curLayer = pMap.get_Layer(i);
                    TreeNode pLayername = dlg.GetLayerByName(m_tvLayers.Nodes, curLayer.Name);
                    if (null == pLayername)
                    {
                        continue;
                    }
                    int pLayerId = LayerUtil.GetLayerId(curLayer);
                    // Same filtering as SetGroupLayerToOmap: an id of 0 needs selected dialog
                    // children, and a non-zero id needs entries in both field maps.
                    if (0 == pLayerId)
                    {
                        int selectSubCnt = dlg.GetSelectCount(pLayername.Nodes);
                        if (0 == selectSubCnt)
                        {
                            continue;
                        }
                    }
                    else if (!mapLayerNameFields.ContainsKey(pLayerId) ||
                        !mapLayerCommentFields.ContainsKey(pLayerId))
                    {
                        //这一步很重要，判断图层是否可添加，如果我们支持
                        //的就不向下继续否则向下继续
                        continue;
                    }
                    if (dlg.IsNodeHasSelectedChild(pLayername))
                    {
                        // A feature layer's group size is its feature count; for a group layer it
                        // is the number of selected dialog children.
                        int icount = LayerUtil.GetFeatureCnt(curLayer);
                        SrhOmapGroupId(curLayer.Name, idParent);
                        if (curLayer is IGroupLayer)
                        {//如果当前图层是图层组，那么特征要素数目应该由选中的子节点数目而定
                            icount = dlg.GetSelectCount(pLayername.Nodes);
                        }

                        tagOApiObjTree ptagObjChild = CreateGroup(curLayer.Name, icount, GlobalValue.idObj, idParent);
                        // The first layer group becomes pChild of the map-title group; later ones
                        // are chained through pNext in map order.
                        if (pObjChild.pChild == null)
                        {
                            pObjChild.pChild = ptagObjChild;
                            pPreone = ptagObjChild;
                        }
                        else
                        {
                            pPreone.pNext = ptagObjChild;
                            pPreone = ptagObjChild;
                        }
                        //将图层内容发送到OMAP中去
                        if (icount != 0)
                        {//真的需要发送时才执行
                            if (curLayer is IGroupLayer)
                            {
                                SetGroupLayerToOmap(curLayer, ref ptagObjChild, GlobalValue.idObj, dlg, pLayername);
                            }
                            else if (curLayer is IFeatureLayer)
                            {//发送要素类图层
                                // Annotation data is cleared before each top-level feature layer.
                                AnnotationUtil.ClearData();
                                SetLayerToOmap(curLayer, ref ptagObjChild);
                            }
                        }
                    }
                }
                // The finished tree is sent as one call only after all layers are walked, so a
                // layer that failed inside SetLayerToOmap still appears with its group.
                OmapOperation.SetOmapSelObjectTree(pObjTreeRoot, 0);
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage(ex.ToString(), 2);
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Dispose();
                }
            }
        }
        protected override void OnUpdate()
        {
            // The button is enabled only while the ArcMap application object exists.
            Enabled = ArcMap.Application != null;
        }

    }
}

namespace VelveNix.Utils
{
    /// <summary>
    /// Maps an ArcGIS simple fill style onto the viewer's fill settings in a SymbolProperty.
    /// </summary>
    class SymbolConv
    {
        static public void SetOmapCadFillType(ISimpleFillSymbol pSimpleSymbol,ref SymbolProperty pSymbolPrty)
        {
            if (null != pSimpleSymbol.Outline)
            {
                // The outline width is truncated to int, e.g. 1.5 becomes 1; without an outline
                // the width is left unchanged.
                pSymbolPrty.iLineWidth = (int)pSimpleSymbol.Outline.Width;
            }
            esriSimpleFillStyle fillStyle = pSimpleSymbol.Style;
            switch (fillStyle)
            {
                // The hatched styles all use fill type 3; backward and forward diagonal share one
                // pattern at 45 and 315 degrees, and cross and diagonal cross share another at 0
                // and 45.
                case esriSimpleFillStyle.esriSFSBackwardDiagonal:
                    {
                        pSymbolPrty.iFillType = 3;
                        pSymbolPrty.dwFillPattern = 0x7D41D76D;
                        pSymbolPrty.fFillRotate = 45.0f;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSCross:
                    {
                        pSymbolPrty.iFillType = 3;
                        pSymbolPrty.dwFillPattern = 0x2B73FC2F;
                        pSymbolPrty.fFillRotate = 0.0f;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSDiagonalCross:
                    {
                        pSymbolPrty.iFillType = 3;
                        pSymbolPrty.dwFillPattern = 0x2B73FC2F;
                        pSymbolPrty.fFillRotate = 45.0f;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSForwardDiagonal:
                    {
                        pSymbolPrty.iFillType = 3;
                        pSymbolPrty.dwFillPattern = 0x7D41D76D;
                        pSymbolPrty.fFillRotate = 315.0f;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSHollow:
                    {
                        // Hollow uses fill type 0 and sets iAreaAlpha to 1; solid sets only fill
                        // type 0.
                        pSymbolPrty.iFillType = 0;
                        pSymbolPrty.iAreaAlpha = 1;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSHorizontal:
                    {
                        pSymbolPrty.iFillType = 3;
                        // Horizontal sets no rotation, so fFillRotate keeps the value it came in
                        // with.
                        pSymbolPrty.dwFillPattern = 0x7D41D76D;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSSolid:
                    {
                        pSymbolPrty.iFillType = 0;
                    }
                    break;
                case esriSimpleFillStyle.esriSFSVertical:
                    {
                        pSymbolPrty.iFillType = 3;
                        pSymbolPrty.dwFillPattern = 0x7D41D76D;
                        pSymbolPrty.fFillRotate = 90.0f;
                    }
                    break;
            }
            // A style not in the switch leaves every fill field unchanged.
            return;
        }
    }
}
