/*
 * Static handlers that take OmapCLI structures and either store them in shared state (GlobalValue,
 * Map.MaplayerDef, DlgWindowsCmd), import them into ArcGIS map layers, or format their fields as
 * text. The import handlers for signs, tracks and shapes wrap the layer utilities in a status bar
 * progressor and log any exception rather than letting it escape. NullParameh's GetObjFromOmap
 * branch resets colour, field, folder-name and id state before it requests the selected object
 * tree and recolours the layers. SetObjIds writes object ids back through the shared IdManager
 * instance, gated by an ini setting.
 */
using ESRI.ArcGIS.Carto;
using VelveNix.Utils;
using OmapCLI;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace VelveNix
{
    public static class OmapEventHander
    {
        /// <summary>
        /// Object type codes compared against tagOApiItemList.iType in GetObjList, each mapped to a
        /// display label there; any other code falls to the unknown label.
        /// </summary>
        private const int OMAP_API_OBJ_GROUP = 30;
        private const int OMAP_API_OBJ_SIGN = 7;
        private const int OMAP_API_OBJ_TRACK = 8;
        private const int OMAP_API_OBJ_SHAPE = 13;
        private const int OMAP_API_OBJ_DIRECTIONS = 11;

        /// <summary>
        /// Dispatches on the event type; types other than BringToTop and GetObjFromOmap fall
        /// through the switch and do nothing.
        /// </summary>
        public static void NullParameh(eEventHanderType eType)
        {
            switch (eType)
            {
                case eEventHanderType.BringToTop:
                    OmapOperation.BringWindowsToTop();
                    break;
                case eEventHanderType.GetObjFromOmap:
                    try
                    {
                        // Stops the import when the coordinate projection check fails, before any
                        // shared state below is reset.
                        if (GlobalValue.CheckCoordProjAvailable(false, false) == false) break;
                        GlobalValue.GetWkid(true);
                        MapUtil.bOutBoundTip = true;
                        MapUtil.LogMessage("准备接收数据。。。", 0);
                        // The colour dictionary, layer fields, invalid-folder-name list and layer
                        // ids are initialised before the object tree is requested, so the request
                        // at the next step starts from fresh state.
                        OmapUniqueRender.initDicClrs();
                        FieldUtil.InitAllLayersOmapFields();
                        FeatureUtil.InitMapInvalidFolderName();
                        IdManager.GetIdManagerInstance(false).InitAllLayersOmapIds();
                        OmapOperation.GetOmapSelObjectTree(3, 1);
                        OmapUniqueRender.UpdateLayerClrs();
                        // A hidden group layer is added to the map, fetched back by name and
                        // deleted, so the map ends with the same layer set before the view is
                        // refreshed.
                        ILayer pLayerNewGroupTmp = new GroupLayerClass();
                        string pNameGroupTmp = "__OMAP_TEMP_GROUPLAYER__";
                        pLayerNewGroupTmp.Name = pNameGroupTmp; pLayerNewGroupTmp.Visible = false;
                        MapUtil.GetIMap().AddLayer(pLayerNewGroupTmp);
                        pLayerNewGroupTmp = LayerUtil.GetLayerByName(pNameGroupTmp, false);
                        MapUtil.GetIMap().DeleteLayer(pLayerNewGroupTmp);
                        MapUtil.RefreshView();
                        MapUtil.LogMessage("导入对象完毕。", 0);

                        // Runs only when every earlier step succeeded; an exception skips it and
                        // is logged at level 2 instead.
                        FeatureUtil.ShowMapInvalidFolderName();
                    }
                    catch (Exception ex)
                    {
                        MapUtil.LogMessage("Get Object From Omap Err:" + ex.ToString(), 2);
                    }                    
                    break;
            }
        }




        public static void SetOmapBtn(int iBtnStatus)
        {
            DlgWindowsCmd.iOmapBtnStatus = iBtnStatus;
        }

        public static void GetLatlng(tagOmapLatlngCli oll)
        {
            string sLatlng = string.Format("{0:F6},{1:F6}", oll.lat, oll.lng);
        }

        /// <summary>
        /// Both branches leave GlobalValue.pPluginVer equal to pVer, so a null version clears any
        /// stored one.
        /// </summary>
        public static void GetOmapPluginVer(tagPluginVer pVer)
        {
            if (pVer == null)
            {
                GlobalValue.pPluginVer = null;
                return;
            }
            GlobalValue.pPluginVer = pVer;
        }

        public static void GetGeoDecode(tagOmapGeoDecodeCli gd)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("经纬度:{0:F6},{1:F6}\r\n解析结果:\r\n", gd.oll.lat, gd.oll.lng);
            // An nLevel of -1 or -2 adds a status line, and because the loop below runs only while
            // i < nLevel, a negative level lists no areas.
            if (gd.nLevel == -1)
            {
                pSbMsg.AppendFormat("等待数据中，请1秒后再次请求\r\n");
            }
            else if (gd.nLevel == -2)
            {
                pSbMsg.AppendFormat("找不到对应信息\r\n");
            }
            // Reads nLevel entries from strArea, so the array must hold at least that many.
            for (int i = 0; i < gd.nLevel; i++)
            {
                pSbMsg.AppendFormat("{0}\r\n", gd.strArea[i]);
            }
        }

        /// <summary>
        /// A photo whose lat and lng are both exactly 0 is treated as having no position, both in
        /// the count and in the listing.
        /// </summary>
        public static void GetLatlngByTime(tagOphotoMapPicCli[] pOmps)
        {
            int nPicCount = pOmps.Length;
            int nGetCount = 0;
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            for (int i = 0; i < nPicCount; i++)
            {
                if (pOmps[i].lat != 0 || pOmps[i].lng != 0) nGetCount++;
            }
            pSbMsg.AppendFormat("共有{0}张照片获得经纬度:\r\n", nGetCount);
            int nIndex = 0;
            for (int i = 0; i < nPicCount; i++)
            {
                if (pOmps[i].lat == 0 && pOmps[i].lng == 0) continue;
                // The number shown is 1-based among located photos only: for photos at (0,0),
                // (30,120) and (31,121), the count is 2 and the second and third photos are listed
                // as 1 and 2.
                pSbMsg.AppendFormat("第{0}张经纬度：{1:F6},{2:F6}\r\n", nIndex++ + 1, pOmps[i].lat, pOmps[i].lng);
            }
        }

        public static void GetObjList(tagOApiItemList[] pOlvs)
        {
            int nCount = pOlvs.Length;
            for (int i = 0; i < nCount; i++)
            {
                string pVsType;
                // Maps the numeric type code to a label through the constants above, with the
                // unknown label as the fallback.
                switch (pOlvs[i].iType)
                {
                    case OMAP_API_OBJ_GROUP: pVsType = "文件夹"; break;
                    case OMAP_API_OBJ_SIGN: pVsType = "标签"; break;
                    case OMAP_API_OBJ_TRACK: pVsType = "轨迹"; break;
                    case OMAP_API_OBJ_SHAPE: pVsType = "图形"; break;
                    case OMAP_API_OBJ_DIRECTIONS: pVsType = "路线"; break;
                    default: pVsType = "未知"; break;
                }
                ListViewItem pItem = new ListViewItem(pVsType);
                pItem.SubItems.Add(pOlvs[i].strName);
                // The object id travels in the item's Tag, with the type label as the main text
                // and the name as a sub-item.
                pItem.Tag = pOlvs[i].idObj;
            }
        }

        public static void GetObjSign(tagOApiMapSign pSign)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("SignName={0}\r\n", pSign.strName);
            pSbMsg.AppendFormat("latlng={0:F6},{1:F6}\r\n", pSign.lat, pSign.lng);
        }

        public static void GetObjTrack(tagOApiMapTrack pTrack)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("TrackName={0}\r\n", pTrack.strName);
            pSbMsg.AppendFormat("TrackPointCount={0}\r\n", pTrack.nMtp);
        }

        public static void GetObjShape(tagOApiMapShape pShape)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("ShapeName={0}\r\n", pShape.strName);
            pSbMsg.AppendFormat("ShapeVertexCount={0}\r\n", pShape.nMtp);
        }

        public static void GetObjDirections(tagOApiMapDirections pDir)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("DirectionsName={0}\r\n", pDir.strName);
            pSbMsg.AppendFormat("DirectionsUnit={0}\r\n", pDir.nUnit);
        }

        public static void GetObjGroup(tagOApiObjGroup pGroup)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("GroupName={0}\r\n", pGroup.strName);
            pSbMsg.AppendFormat("NumberOfChild={0}\r\n", pGroup.nChild);
        }

        /// <summary>
        /// The progressor is sized to the array length, and HideProgressor runs whether or not the
        /// add throws, because the catch logs the exception and swallows it.
        /// </summary>
        public static void GetObjSignArray(tagOApiMapSign[] pSigns)
        {
            StatusBarUtil.InitProgressor("正在导入标签对象。。。", 1, pSigns.Length);
            try
            {
                SignUtil.AddPointsToLayer(pSigns);
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetObjSignArray Err:" + ex.ToString(), 2);
            }
            StatusBarUtil.HideProgressor();
        }

        public static void GetObjTrackArray(tagOApiMapTrack[] pTracks)
        {
            StatusBarUtil.InitProgressor("正在导入轨迹对象。。。", 1, pTracks.Length);
            try
            {
                // Passes false here, while GetOmapObjTree passes true for the same call.
                TrackUtil.AddTracksToLayer(pTracks,false);
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetObjTrackArray Err:" + ex.ToString(), 2);
            }
            StatusBarUtil.HideProgressor();
        }

        public static void GetObjShapeArray(tagOApiMapShape[] pShapes)
        {
            StatusBarUtil.InitProgressor("正在导入图形对象。。。", 1, pShapes.Length);
            try
            {
                // The log text on failure reuses the sign-array prefix.
                ShapeUtil.AddShapesToLayer(pShapes);                
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetObjSignArray Err:" + ex.ToString(), 2);
            }
            StatusBarUtil.HideProgressor();
        }

        public static void GetObjDirectionsArray(tagOApiMapDirections[] pDirs)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("收到路线{0}个\r\n", pDirs.Length);
        }

        /// <summary>
        /// The group array goes to GroupUtil unchanged.
        /// </summary>
        public static void GetObjGroupArray(tagOApiObjGroup[] pGroups)
        {
            GroupUtil.InitGroupMap(pGroups);
        }

        public static void GetObjChange(tagOApiObjChageHdrCli pOch)
        {
            // Skips a deletion notice (iFlag 1) that carries a single id between 202 and 400
            // inclusive.
            if (pOch.iFlag == 1 && pOch.nList == 1 && pOch.pdwList[0] >= 202u && pOch.pdwList[0] <= 400u) return;
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            // An iFlag of 0 selects the add-or-modify heading, and any other value selects the
            // deletion heading.
            if (pOch.iFlag == 0) pSbMsg.Append("添加或修改对象id如下：\r\n"); else pSbMsg.Append("删除对象id如下：\r\n");
            // Reads nList ids from pdwList, so the list must hold at least nList entries.
            for (int i = 0; i < pOch.nList; i++)
            {
                pSbMsg.AppendFormat("{0}\r\n", pOch.pdwList[i]);
            }
        }

        public static void GetWinMapInfo(tagWinMapInfoCli pWmi)
        {
            // Stores the received reference itself in GlobalValue, as do the two config-list
            // handlers below.
            GlobalValue.pMapInfo = pWmi;
        }

        public static void GetDefMapCfgList(tagDefMap[] pMaps)
        {
            GlobalValue.pDefMaps = pMaps;
        }

        public static void GetCusMapCfgList(tagCustomMap[] pMaps)
        {
            GlobalValue.pCusMaps = pMaps;
        }

        public static void GetGooglePixelInfo(tagOApiPixelInfoCli[] pOpi)
        {
            // Requires exactly 28 entries. Null or any other length clears both arrays to null and
            // logs an error.
            if (pOpi==null||pOpi.Length != 28)
            {
                Map.MaplayerDef.googlePixleX = null;
                Map.MaplayerDef.googlePixleY = null;
                MapUtil.LogMessage("获取谷歌28级像素失败！", 2);
                return;
            }
            // Arrays have 29 slots so each index matches its level from 1 to 28, and slot 0 stays
            // 0.0. For example, pOpi[0] fills googlePixleX[1] and pOpi[27] fills googlePixleX[28].
            Map.MaplayerDef.googlePixleX = new double[29];
            Map.MaplayerDef.googlePixleY = new double[29];
            for (int i = 1; i < 29; i++)
            {
                Map.MaplayerDef.googlePixleX[i] = pOpi[i -1].dMeterX;
                Map.MaplayerDef.googlePixleY[i] = pOpi[i -1].dMeterY;
            }

        }

        public static void GetSysCoorCenter(tagOApiRelatePoint pOrp)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("平面坐标系的中心点：{0:F6},{1:F6}\r\n", pOrp.x, pOrp.y);
        }

        public static void GetSysCoorInfo(tagOApiSysCoorInfoCli pSci)
        {
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("坐标类型：{0},\r\n坐标信息：{1}\r\n", pSci.iCoorType, pSci.strInfo);
        }

        /// <summary>
        /// Walks siblings through pNext in the loop and children through recursion, so a node's
        /// children are renamed before the node itself.
        /// </summary>
        public static void TestObjTree(tagOApiObjTree pOtree)
        {
            while (pOtree != null)
            {
                if (pOtree.pChild != null) TestObjTree(pOtree.pChild);
                // Only the first non-null payload, checked in the order group, sign, track, shape,
                // directions, gets the suffix.
                if (pOtree.pGroup != null) pOtree.pGroup.strName = pOtree.pGroup.strName + "_Add";
                else if (pOtree.pSign != null) pOtree.pSign.strName = pOtree.pSign.strName + "_Add";
                else if (pOtree.pTrack != null) pOtree.pTrack.strName = pOtree.pTrack.strName + "_Add";
                else if (pOtree.pShape != null) pOtree.pShape.strName = pOtree.pShape.strName + "_Add";
                else if (pOtree.pDir != null) pOtree.pDir.strName = pOtree.pDir.strName + "_Add";
                pOtree = pOtree.pNext;
            }
        }

        public static void GetOmapObjTree(tagOApiObjTree pOtree)
        {
            // The count and copy follow only the pNext chain, so child nodes are not included.
            int nTrkCount = 0;
            tagOApiObjTree pOtreeIdx = pOtree;
            while (pOtreeIdx != null)
            {
                pOtreeIdx = pOtreeIdx.pNext;
                nTrkCount++;
            }
            // An empty tree returns before the progressor is shown, so it is never left visible.
            if (nTrkCount == 0) return;
            tagOApiMapTrack[] pTracks = new tagOApiMapTrack[nTrkCount];
            pOtreeIdx = pOtree;
            int nIdx = 0;
            while (pOtreeIdx != null)
            {
                // Copies each node's pTrack as it stands, whatever else the node holds.
                pTracks[nIdx++] = pOtreeIdx.pTrack;
                pOtreeIdx = pOtreeIdx.pNext;
            }
            StatusBarUtil.InitProgressor("正在加载高程数据。。。", 1, nTrkCount);
            try
            {
                // The colour dictionary is reinitialised before the tracks are added.
                OmapUniqueRender.initDicClrs();
                TrackUtil.AddTracksToLayer(pTracks,true);
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetObjTrackArray Err:" + ex.ToString(), 2);
            }
            StatusBarUtil.HideProgressor();
        }

        public static void GetProgressRate(double dProgRate, eEventHanderType eTpye)
        {
            // Only the CalcAreaDownFile progress type is handled, and other types are ignored.
            if (eTpye == eEventHanderType.CalcAreaDownFile)
            {
                System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
                pSbMsg.AppendFormat("进度：{0},类型{1},\r\n", dProgRate, (int)eTpye);
            }
        }

        /// <summary>
        /// Keeps only the first search result's id, and a null or empty result resets
        /// GlobalValue.idObj to 0.
        /// </summary>
        public static void GetObjSrh(tagOApiObjectSrhResCli[] pRes)
        {
            if (pRes == null || pRes.Length == 0)
            {
                GlobalValue.idObj = 0;
                return;
            }
            GlobalValue.idObj = pRes[0].idObj;
        }

        public static void GetOmapMapData(tagOmapGetMapCli pMapData)
        {
            // The image is disposed before its MemoryStream, because an Image created by
            // Image.FromStream needs the stream open for as long as the image is alive.
            System.IO.MemoryStream pMem = new System.IO.MemoryStream(pMapData.pData);
            System.Drawing.Image pImg =System.Drawing.Image.FromStream(pMem);
            System.Text.StringBuilder pSbMsg = new System.Text.StringBuilder();
            pSbMsg.AppendFormat("获得的图片像素为({0}×{1})\r\n", pImg.Width, pImg.Height);
            pImg.Dispose();
            pMem.Dispose();
        }

        public static void GetOmapMapFile(tagOmapGetMapFileCli pMapFile)
        {
            // File responses are handed to the OmapMapLayer helper as they are.
            Map.OmapMapLayer._omapHelper.GetOmapMapFile(pMapFile);            
        }

        public static void GetContour(tagOmapReqContourCli pReq)
        {
            // Failure codes are logged at level 1 and success at level 0, and branches below may
            // override this.
            int showMsgLevel = (pReq.iRet < 0) ? 1 : 0;
            StringBuilder sbMsg = new StringBuilder();
            #region 获取状态码对应信息
            if (pReq.iRet >=0)
            {
                sbMsg.AppendFormat("获取高程成功！\r\n");
            }
            else if (pReq.iRet == -102)
            {
                // Code -102 sets level 0 but adds no text, so the check at the end logs nothing.
                showMsgLevel = 0;
            }
            else if (pReq.iRet == -101)
            {
                sbMsg.AppendFormat("当前操作(取高程)超出系统支持的范围！\r\n请缩小范围后再操作！\r\n");
            }
            else if (pReq.iRet == -1)
            {
                sbMsg.Append("当前操作(取高程)需要SVIP");
            }
            else if (pReq.iRet == -7)
            {
                // For code -7, a check result of 1 requests the contour again and adds no text, so
                // nothing is logged. A result of 2 reports incomplete elevation data, and any
                // other result reports that none exists.
                if (pReq.iCheckResult == 1)
                {
                    OmapOperation.ReGetContour();
                }
                else if (pReq.iCheckResult == 2)
                {
                    sbMsg.AppendFormat("检测到高程数据不完整！\r\n请先到奥维中下载高程数据。");
                }
                else
                {
                    sbMsg.AppendFormat("检测到没有高程数据！\r\n请先到奥维中下载高程数据。");
                }
            }
            else
            {
                // Negative codes with no branch of their own get their text from
                // GetOmapDataErrMsg.
                sbMsg.AppendFormat("{0}", OmapOperation.GetOmapDataErrMsg(pReq.iRet));
            }
            if (sbMsg.Length > 0)
                MapUtil.LogMessage(sbMsg.ToString(), showMsgLevel);
            #endregion
        }

        /// <summary>
        /// Copies fields into the existing GlobalValue.wsc object rather than replacing the
        /// reference, and a null argument keeps the previous settings.
        /// </summary>
        public static void GetWebSocketConf(tagWebSocketConf wsc)
        {
            if (wsc != null)
            {
                GlobalValue.wsc.bHttpTileService = wsc.bHttpTileService;
                GlobalValue.wsc.dwWssUserLimitIP = wsc.dwWssUserLimitIP;
                GlobalValue.wsc.iThreeInterfType = wsc.iThreeInterfType;
                GlobalValue.wsc.iWssFlag = wsc.iWssFlag;
                GlobalValue.wsc.strSslCaFn = wsc.strSslCaFn;
                GlobalValue.wsc.strSslCertFn = wsc.strSslCertFn;
                GlobalValue.wsc.strSslKeyFn = wsc.strSslKeyFn;
                GlobalValue.wsc.wPort = wsc.wPort;
            }
        }

        public static void SetObjIds(tagOApiObjIdItem[] pObjIds)
        {            
            // Does nothing unless the ini setting allows id write-back.
            if (IniUtil.bWriteOmapId == false)
            {
                return;
            }
            try
            {
                int nCountPoint = pObjIds.Length;
                IdManager pManager = IdManager.GetIdManagerInstance(false);
                // The progressor maximum is 3 plus one step per 100 ids (integer division), so 250
                // ids give 5. This method steps it twice before hiding it.
                StatusBarUtil.InitProgressor("正在回写OmapId（耗时操作）。。。", 1, 3+nCountPoint / 100 );
                // The layer id map is initialised before any per-item update.
                pManager.InitMapLayerId();
                StatusBarUtil.StepProgressor();
                for (int i = 0; i < nCountPoint; i++)
                {
                    // Items with a layer id of 0 are skipped, and for the rest idGis is cast to
                    // uint for both updates.
                    if (pObjIds[i].idLayer == 0) continue;
                    pManager.UpdateId(pObjIds[i].idLayer, (uint)pObjIds[i].idGis, pObjIds[i].idObj);
                    pManager.UpdateOmapId(pObjIds[i].idLayer, (uint)pObjIds[i].idGis, pObjIds[i].idObj);
                }
                StatusBarUtil.StepProgressor();
                    // Runs once after all per-item updates have been applied.
                    pManager.UpdateGisIdByRow();
                StatusBarUtil.HideProgressor();
            }
            catch (Exception ex)
            {
                string showMsg = ex.ToString();
                MapUtil.LogMessage("WriteOmapIdErr:" + showMsg, 2);
                // The catch also hides the progressor, so neither path leaves it on screen.
                StatusBarUtil.HideProgressor();
            }
        }

        public static void GetSysCoordProj(tagPrj prj)
        {
            // Any non-negative result from CheckCoordProj, zero included, marks the projection as
            // available.
            GlobalValue.bProjAvailable =
                (GlobalValue.CheckCoordProj(prj) < 0) ? false : true;
        }
    }
}
