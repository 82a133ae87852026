/*
 * Receives the viewer's callbacks through static handlers and turns them into add-in state, map
 * layer updates and log messages. The main path starts with the open-viewer event in NullParameh,
 * which checks the coordinate projection and prepares colours, fields, folder names and id tables.
 * It then asks OmapOperation for the selected object tree. The sign, track and shape array
 * handlers and the object-tree handler hand arrays to the layer utilities inside a progress bar
 * and log exceptions. Other handlers store settings in GlobalValue or MaplayerDef, forward map
 * files and contour results, and write viewer object ids back into layer rows.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using VelveNix.Utils;
using OmapCLI;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static VelveNix.OmapDef;

namespace VelveNix
{
    //作为整个奥维通信逻辑枢纽
    public static class OmapEventHander
    {
        #region 处理奥维回调给插件的函数
        /// <summary>
        /// Only the window-to-top and get-data event types act; every other type falls through to
        /// the default case and is ignored.
        /// </summary>
        public static void NullParameh(OmapCLI.eEventHanderType eType)
        {
            switch (eType)
            {
                case OmapCLI.eEventHanderType.eBringWindowsToTop:
                    OmapOperation.BringWindowsToTop();
                    break;
                case OmapCLI.eEventHanderType.eOmapBtnCliked://按下了“打开奥维”按钮
                    {
                        try
                        {
                            // The whole import is skipped when the projection check fails, and any
                            // exception from the steps below is logged as an error rather than
                            // passed back to the caller.
                            if (GlobalValue.CheckCoordProjAvailable(false, false))
                            {
                                GlobalValue.GetWkid(true);

                                MapUtil.bOutBoundTip = true;//只要开始同步数据，就要求一旦图形数据有超出地图的话立即置位提示
                                MapUtil.LogMessage("准备接收数据。。。");
                                // Colours, fields, folder names and ids are all prepared before
                                // GetOmapSelObjectTree is called, and layer colours are applied
                                // only after it returns, so new steps have to keep this order.
                                OmapUniqueRender.initDicClrs();//根据图形颜色赋上id
                                FieldUtil.InitAllLayersOmapFields();
                                FeatureUtil.InitMapInvalidFolderName();
                                IdManager.GetIdManagerInstance().InitAllLayersOmapIds();//初始化标记

                                OmapOperation.GetOmapSelObjectTree(3, 1);//奥维选中的对象树
                                OmapUniqueRender.UpdateLayerClrs();//赋值
                                //导入后要刷新图层，保证xml信息写到grouplayer中
                                //还没有刷新过grouplayer的，只能弄一个空的grouplayer来刷新
                                ILayer tempgroup = new GroupLayer();
                                string tmpgroupname = "__OMAP_TEMP_GROUPLAYER__";
                                tempgroup.Name = tmpgroupname;
                                tempgroup.Visible = false;
                                MapUtil.GetIMap().AddLayer(tempgroup);
                                // The layer that gets deleted is whatever LayerUtil.GetLayerByName
                                // returns for this name, so the name has to stay distinct from
                                // every user layer name.
                                tempgroup = LayerUtil.GetLayerByName(tmpgroupname);
                                MapUtil.GetIMap().DeleteLayer(tempgroup);
                                MapUtil.RefreshView();

                                MapUtil.LogMessage("导入对象完毕。");
                                FeatureUtil.ShowMapInvalidFolderName();
                            }
                        }
                        catch (Exception er)
                        {
                            string tmp = "Get Object From Omap Err:" + er.ToString();
                            MapUtil.LogMessage(tmp, MapLogState.ERROR);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        //0:既没有按下任何按钮
        //1：按下了“打开奥维”按钮
        public static void SetOmapBtn(int iBtnStatus)
        {
            // The status value is stored exactly as given, with no range check.
            DlgWindowsCmd.iOmapBtnStatus = iBtnStatus;
        }
        public static void GetLatlng(OmapCLI.tagOmapLatlngCli oll)
        {
            string latlngtext = string.Format("{0:F6},{1:F6}", oll.lat, oll.lng);
        }

        public static void GetOmapPluginVer(tagPluginVer pVer)
        {
            if (pVer == null)
            {
                GlobalValue.pPluginVer = null;
                return;
            }

            GlobalValue.pPluginVer = pVer;
        }
        public static void GetGeoDecode(OmapCLI.tagOmapGeoDecodeCli gd)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("经纬度:{0:F6},{1:F6}\r\n解析结果:\r\n",
                                gd.oll.lat, gd.oll.lng);

            // nLevel is both a status and a count. The two negative codes add a status line, and
            // because the loop runs only while i < nLevel, they add no area lines. A level of 3
            // appends strArea[0] through strArea[2].
            if (gd.nLevel == GEO_DECODE_ERR_WAIT)
            {
                mText.AppendFormat("等待数据中，请1秒后再次请求\r\n");
            }
            else if (gd.nLevel == GEO_DECODE_ERR_NO_DATA)
            {
                mText.AppendFormat("找不到对应信息\r\n");
            }

            for (int i = 0; i < gd.nLevel; i++)
            {
                mText.AppendFormat("{0}\r\n", gd.strArea[i]);
            }
        }

        public static void GetLatlngByTime(tagOphotoMapPicCli[] pOmps)
        {
            int iMaxOfObj = pOmps.Length;

            //计算有多少张照片获得了数据
            int nOfCountetOut = 0;
            {
                for (int i = 0; i < iMaxOfObj; i++)
                {
                    // A photo counts as located when its latitude or longitude is non-zero, so a
                    // photo at exactly 0,0 counts as unlocated.
                    if (pOmps[i].lat != 0 || pOmps[i].lng != 0)
                    {
                        nOfCountetOut++;
                    }
                }
            }

            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("共有{0}张照片获得经纬度:\r\n", nOfCountetOut);

            // The second pass numbers only the located photos, so located photos at indexes 0 and
            // 2 are listed as 1 and 2 beneath the count line.
            int n = 0;
            for (int i = 0; i < iMaxOfObj; i++)
            {
                if (pOmps[i].lat != 0 || pOmps[i].lng != 0)
                {
                    mText.AppendFormat("第{0}张经纬度：{1:F6},{2:F6}\r\n",
                        ++n, pOmps[i].lat, pOmps[i].lng);
                }
            }
        }
        public static void GetObjList(tagOApiItemList[] pOlvs)
        {
            int iMaxOfObj = pOlvs.Length;
            for (int i = 0; i < iMaxOfObj; i++)
            {
                string type;
                // Any type code outside the five OMAP_OBJ_TYPE values gets the unknown label.
                if (pOlvs[i].iType == OMAP_OBJ_TYPE_GROUP)
                    type = "文件夹";
                else if (pOlvs[i].iType == OMAP_OBJ_TYPE_SIGN)
                    type = "标签";
                else if (pOlvs[i].iType == OMAP_OBJ_TYPE_TRACK)
                    type = "轨迹";
                else if (pOlvs[i].iType == OMAP_OBJ_TYPE_SHAPE)
                    type = "图形";
                else if (pOlvs[i].iType == OMAP_OBJ_TYPE_DIR)
                    type = "路线";
                else
                    type = "未知";

                System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(type);
                lvi.SubItems.Add(pOlvs[i].strName);
                lvi.Tag = pOlvs[i].idObj;
            }
        }
        public static void GetObjSign(tagOApiMapSign pSign)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("SignName={0}\r\n", pSign.strName);
            mText.AppendFormat("latlng={0:F6},{1:F6}\r\n", pSign.lat, pSign.lng);
        }
        public static void GetObjTrack(tagOApiMapTrack pTrack)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("TrackName={0}\r\n", pTrack.strName);
            mText.AppendFormat("TrackPointCount={0}\r\n", pTrack.nMtp);
        }
        public static void GetObjShape(tagOApiMapShape pShape)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("ShapeName={0}\r\n", pShape.strName);
            mText.AppendFormat("ShapeVertexCount={0}\r\n", pShape.nMtp);
        }
        public static void GetObjDirections(tagOApiMapDirections pDir)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("DirectionsName={0}\r\n", pDir.strName);
            mText.AppendFormat("DirectionsUnit={0}\r\n", pDir.nUnit);
        }
        public static void GetObjGroup(tagOApiObjGroup pGroup)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("GroupName={0}\r\n", pGroup.strName);
            mText.AppendFormat("NumberOfChild={0}\r\n", pGroup.nChild);
        }
        public static void GetObjSignArray(tagOApiMapSign[] pSigns)
        {
            // The progress bar is created before the try block, so a null array throws here. An
            // exception during the import itself is logged, and the progress bar is still hidden.
            StatusBarUtil.InitProgressor("正在导入标签对象。。。", 1, pSigns.Length);
            try
            {
                SignUtil.AddPointsToLayer(pSigns);
            }
            catch (Exception er)
            {
                string tmp = "GetObjSignArray Err:" + er.ToString();
                MapUtil.LogMessage(tmp, MapLogState.ERROR);
            }
            StatusBarUtil.HideProgressor();
        }
        public static void GetObjTrackArray(tagOApiMapTrack[] pTracks)
        {
            StatusBarUtil.InitProgressor("正在导入轨迹对象。。。", 1, pTracks.Length);
            try
            {
                // The plain track import passes false, while the object-tree import passes true.
                TrackUtil.AddTracksToLayer(pTracks, false);
            }
            catch (Exception er)
            {
                string tmp = "GetObjTrackArray Err:" + er.ToString();
                MapUtil.LogMessage(tmp, MapLogState.ERROR);
            }
            StatusBarUtil.HideProgressor();
        }
        public static void GetObjShapeArray(tagOApiMapShape[] pShapes)
        {
            StatusBarUtil.InitProgressor("正在导入图形对象。。。", 1, pShapes.Length);
            try
            {
                ShapeUtil.AddShapesToLayer(pShapes);
            }
            catch (Exception er)
            {
                string tmp = "GetObjSignArray Err:" + er.ToString();
                MapUtil.LogMessage(tmp, MapLogState.ERROR);
            }
            StatusBarUtil.HideProgressor();
        }
        public static void GetObjDirectionsArray(tagOApiMapDirections[] pDirs)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("收到路线{0}个\r\n", pDirs.Length);
        }

        public static void GetObjGroupArray(tagOApiObjGroup[] pGroups)
        {
            // There is no progress bar or exception handling here, so any exception from
            // GroupUtil.InitGroupMap propagates to the caller.
            GroupUtil.InitGroupMap(pGroups);
        }
        public static void GetObjChange(tagOApiObjChageHdrCli pOch)
        {
            // A single id with flag 1 that lies between 202 and 400 inclusive is dropped. For
            // example, id 250 returns here, while id 401, two ids, or flag 0 are listed.
            // Short-circuit evaluation means pdwList[0] is read only after nList == 1 has passed.
            if (pOch.iFlag == 1 && pOch.nList == 1 && pOch.pdwList[0] >= OMAP_TMP_OBJ_GROUP_ID && pOch.pdwList[0] <= 400)
            {
                return;
            }

            StringBuilder mText = new StringBuilder();
            // Flag 0 lists the ids as added or modified; every other flag value lists them as
            // deleted.
            if (pOch.iFlag == 0)
            {
                mText.Append("添加或修改对象id如下：\r\n");
            }
            else
            {
                mText.Append("删除对象id如下：\r\n");
            }

            for (int i = 0; i < pOch.nList; i++)
            {
                mText.AppendFormat("{0}\r\n", pOch.pdwList[i]);
            }
        }

        public static void GetWinMapInfo(tagWinMapInfoCli pWmi)
        {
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
            // Exactly 28 entries are required. Anything else, including null, clears both arrays
            // and logs an error, so later readers find null instead of values from an earlier
            // reply.
            if (pOpi == null || pOpi.Length != 28)
            {
                Map.MaplayerDef.googlePixleX = null;
                Map.MaplayerDef.googlePixleY = null;
                MapUtil.LogMessage("获取谷歌28级像素失败！", MapLogState.ERROR);
                return;
            }

            // The arrays get 29 slots so the level can be used as the index: pOpi[0] goes to index
            // 1, pOpi[27] goes to index 28, and index 0 stays 0.
            Map.MaplayerDef.googlePixleX = new double[29];
            Map.MaplayerDef.googlePixleY = new double[29];

            //数组从1~28
            for (int i = 1; i < 29; i++)
            {
                Map.MaplayerDef.googlePixleX[i] = pOpi[i - 1].dMeterX;
                Map.MaplayerDef.googlePixleY[i] = pOpi[i - 1].dMeterY;
            }
        }
        public static void GetSysCoorCenter(tagOApiRelatePoint pOrp)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("平面坐标系的中心点：{0:F6},{1:F6}\r\n", pOrp.x, pOrp.y);
        }
        public static void GetSysCoorInfo(tagOApiSysCoorInfoCli pSci)
        {
            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("坐标类型：{0},\r\n坐标信息：{1}\r\n", pSci.iCoorType, pSci.strInfo);
        }

        public static void TestObjTree(tagOApiObjTree pOtree)
        {
            // Walks the siblings through pNext and recurses into each child list first. It then
            // appends _Add in place to the first non-null payload, checked in the order group,
            // sign, track, shape, directions.
            while (pOtree != null)
            {
                if (pOtree.pChild != null)
                {
                    TestObjTree(pOtree.pChild);
                }
                if (pOtree.pGroup != null)
                {
                    pOtree.pGroup.strName = pOtree.pGroup.strName + "_Add";
                }
                else if (pOtree.pSign != null)
                {
                    pOtree.pSign.strName = pOtree.pSign.strName + "_Add";
                }
                else if (pOtree.pTrack != null)
                {
                    pOtree.pTrack.strName = pOtree.pTrack.strName + "_Add";
                }
                else if (pOtree.pShape != null)
                {
                    pOtree.pShape.strName = pOtree.pShape.strName + "_Add";
                }
                else if (pOtree.pDir != null)
                {
                    pOtree.pDir.strName = pOtree.pDir.strName + "_Add";
                }
                pOtree = pOtree.pNext;
            }
        }
        public static void GetOmapObjTree(tagOApiObjTree pOtree)
        {
            // Only the top-level nodes along pNext are counted and children are never visited. A
            // null tree returns before any progress bar appears.
            int cnt = 0;
            tagOApiObjTree tp = pOtree;
            while (tp != null)
            {
                tp = tp.pNext;
                cnt++;
            }

            if (cnt == 0)
            {
                return;
            }

            tagOApiMapTrack[] pTracks = new tagOApiMapTrack[cnt];
            tp = pOtree;

            int i = 0;
            while (tp != null)
            {
                // Each node's pTrack is taken as is, so a node carrying another payload
                // contributes null; three nodes always give a three-element array.
                pTracks[i++] = tp.pTrack;
                tp = tp.pNext;
            }

            StatusBarUtil.InitProgressor("正在加载高程数据。。。", 1, cnt);
            try
            {
                // Colour ids are reset before these tracks are added, because this path does not
                // go through NullParameh.
                OmapUniqueRender.initDicClrs();//根据图形颜色赋上id
                TrackUtil.AddTracksToLayer(pTracks, true);
            }
            catch (Exception er)
            {
                string tmp = "GetObjTrackArray Err:" + er.ToString();
                MapUtil.LogMessage(tmp, MapLogState.ERROR);
            }
            StatusBarUtil.HideProgressor();
        }
        public static void GetProgressRate(double dProgRate,
            OmapCLI.eEventHanderType eTpye)
        {
            // Progress reports are handled only for the object-tree event type.
            if (eTpye != OmapCLI.eEventHanderType.eDecodeObjTree)
                return;

            StringBuilder mText = new StringBuilder();
            mText.AppendFormat("进度：{0},类型{1},\r\n", dProgRate, (int)eTpye);
        }
        public static void GetObjSrh(tagOApiObjectSrhResCli[] pRes)
        {
            // Only the first result's id is kept, and a null or empty result resets
            // GlobalValue.idObj to 0.
            if (pRes != null && pRes.Length > 0)
            {
                GlobalValue.idObj = pRes[0].idObj;// 老版本查询传入处理
            }
            else
            {
                GlobalValue.idObj = 0;
            }
        }
        public static void GetOmapMapData(tagOmapGetMapCli pMapData)
        {
            using (MemoryStream ms = new MemoryStream(pMapData.pData))
            // Image.FromStream throws ArgumentException when the bytes are not a supported image
            // format, and nothing here catches it.
            using (Image image = Image.FromStream(ms))
            {
                StringBuilder mText = new StringBuilder();
                mText.AppendFormat("获得的图片像素为({0}×{1})\r\n", image.Width, image.Height);
            }
        }

        public static void GetOmapMapFile(tagOmapGetMapFileCli pMapFile)
        {
            // The call goes through the static helper on Map.OmapMapLayer, so that field must be
            // set before a map-file reply arrives.
            Map.OmapMapLayer._omapHelper.GetOmapMapFile(pMapFile);
        }

        public static void GetContour(tagOmapReqContourCli pReq)
        {
            // Non-negative results start at INFO level and negative ones at level 1. PART_OK
            // switches back to INFO, but it adds no text, so nothing is logged for it.
            int msgLevel = pReq.iRet < 0 ? 1 : MapLogState.INFO;
            StringBuilder mText = new StringBuilder();
            if (pReq.iRet >= 0)
            {
                mText.AppendFormat("获取高程成功！\r\n");
            }
            else if (pReq.iRet == OmapDef.GET_CONTOUR_RET_ERR_PART_OK)
            {
                msgLevel = MapLogState.INFO;
            }
            else if (pReq.iRet == OmapDef.GET_CONTOUR_RET_ERR_EXCEED_ONE)
            {
                mText.AppendFormat("当前操作(取高程)超出系统支持的范围！\r\n请缩小范围后再操作！\r\n");
            }
            else if (pReq.iRet == OmapDef.OAPI_RET_ERR_VIP_LEVEL)
            {
                mText.Append("当前操作(取高程)需要SVIP");
            }
            else if (pReq.iRet == OmapDef.OAPI_RET_ERR_ARGV_REQ)
            {
                // For the argument error on elevation, the check result decides: complete data
                // silently triggers OmapOperation.ReGetContour, while partial or missing data
                // tells the user to download elevation first.
                if (pReq.iCheckResult == OAPI_DATA_HAS_FULL)
                {
                    OmapOperation.ReGetContour();
                }
                else if (pReq.iCheckResult == OAPI_DATA_PART_ONLY)
                {
                    mText.AppendFormat("检测到高程数据不完整！\r\n请先到奥维中下载高程数据。");
                }
                else
                {
                    mText.AppendFormat("检测到没有高程数据！\r\n请先到奥维中下载高程数据。");
                }
            }
            else
            {
                // Any other negative code, such as OAPI_RET_ERR_MEMORY_OUT (-5), gets its text
                // from OmapOperation.GetOmapDataErrMsg.
                mText.AppendFormat("{0}", OmapOperation.GetOmapDataErrMsg(pReq.iRet));
            }

            if (mText.Length > 0)
            {
                MapUtil.LogMessage(mText.ToString(), msgLevel);
            }


        }


        public static void GetWebSocketConf(tagWebSocketConf wsc)
        {
            // Fields are copied one by one into the existing GlobalValue.wsc rather than replacing
            // it, and a null configuration leaves the stored one unchanged.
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
            // Ids are written back only while IniUtil.bWriteOmapId is set.
            if (!IniUtil.bWriteOmapId)
            {
                return;
            }

            try
            {
                int idCnt = pObjIds.Length;
                IdManager idmg = IdManager.GetIdManagerInstance();
                // The progress maximum is 3 plus one per hundred ids, so 250 ids give 5. A null
                // array throws inside the try block, and the exception is logged.
                StatusBarUtil.InitProgressor("正在回写OmapId（耗时操作）。。。", 1, 3 + idCnt / 100);

                idmg.InitMapLayerId();
                StatusBarUtil.StepProgressor();
                for (int i = 0; i < idCnt; i++)
                {
                    // Entries with layer id 0 are skipped. The rest update both id maps with idGis
                    // cast to uint, and UpdateGisIdByRow then runs once after the loop.
                    if (pObjIds[i].idLayer != 0)
                    {
                        idmg.UpdateId(pObjIds[i].idLayer, (uint)pObjIds[i].idGis, pObjIds[i].idObj);
                        idmg.UpdateOmapId(pObjIds[i].idLayer, (uint)pObjIds[i].idGis, pObjIds[i].idObj);
                    }
                }
                StatusBarUtil.StepProgressor();
                idmg.UpdateGisIdByRow();
                StatusBarUtil.HideProgressor();
            }
            catch (Exception er)
            {
                string tmp = er.ToString();
                MapUtil.LogMessage("WriteOmapIdErr:" + tmp, MapLogState.ERROR);
                StatusBarUtil.HideProgressor();
            }
        }
        #endregion

        public static void GetSysCoordProj(OmapCLI.tagPrj prj)
        {
            int ret = VelveNix.Utils.GlobalValue.CheckCoordProj(prj);
            // A negative result from CheckCoordProj marks the projection unavailable, and zero or
            // a positive result marks it available.
            VelveNix.Utils.GlobalValue.bProjAvailable = ret < 0 ? false : true;
        }
    }
}
