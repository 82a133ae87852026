using System;
using System.Linq;
using System.Text;
using OmapStandIn;

namespace OmapCLI
{
    /// <summary>
    /// Requests to Omap: each converts its arguments to the native records and calls the native entry
    /// (omapApi_&lt;Method&gt;). Omap answers through the registered window (OnCopyData) before the call returns.
    /// Results: &gt;= 0 success, negative = OmapOperation.AlertErrSendOmapMsg's codes.
    /// </summary>
    public partial class COmapApiCLI
    {
        private const int OMAP_API_ERR_ARGV = -4;

        /// <summary>
        /// Decodes one message from Omap by its command and raises it through the converters and WndCmd.
        /// </summary>
        internal unsafe void OnCopyData(int iCmd, byte* p, int n)
        {
            switch (iCmd)
            {
                case OmapCmd.GET_PLUGIN_VER:
                    WndCmd(Dll2CLI((tagOApiPluginVer*)p));
                    break;
                case OmapCmd.GET_COORD_PROJ:
                    WndCmd(Dll2CLI((_tagOApiPrj*)p));
                    break;
                case OmapCmd.GET_PIXEL_INFO:
                    WndCmd(Dll2CLI((tagOApiPixelInfo*)p, n / sizeof(tagOApiPixelInfo)));
                    break;
                case OmapCmd.SRH_OBJ:
                    DecodeObjSrhRes((tagOApiObjectSrhRes*)p, n / sizeof(tagOApiObjectSrhRes));
                    break;
                case OmapCmd.SET_OBJ_TREE:
                    SetObjTree((tagOApiObjDataItem*)p, n / sizeof(tagOApiObjDataItem));
                    break;
                case OmapCmd.GET_SEL_OBJ_TREE:
                    DecodeOmapObjBuf2TreeStruct((tagOApiObjectOptHdr*)p);
                    break;
                case OmapCmd.GET_OBJ:
                    DecodeOmapObj((tagOApiObjectOptHdr*)p);
                    break;
                case OmapCmd.SET_BTN:
                    WndCmd(*(int*)p);
                    break;
                case OmapCmd.CLICK_BTN:
                    WndCmd(eEventHanderType.eOmapBtnCliked);
                    break;
                case OmapCmd.PROGRESS:
                    tagOApiProgress* pr = (tagOApiProgress*)p;
                    WndCmd(pr->dRate, pr->iCmd == OmapCmd.GET_SEL_OBJ_TREE ? eEventHanderType.eDecodeObjTree : eEventHanderType.eTest);
                    break;
                case OmapCmd.GET_CONTOUR:
                    DecodeContour((tagOmapReqContour*)p);
                    break;
                case OmapCmd.GET_MAP_FILE:
                    DecodeMapFile((tagOmapGetMapFile*)p);
                    break;
                case OmapCmd.GET_MAP_DATA:
                    DecodeMapData((tagOmapGetMap*)p, p + sizeof(tagOmapGetMap), n - sizeof(tagOmapGetMap));
                    break;
                case OmapCmd.GET_MAP_INFO:
                case OmapCmd.FOLLOW_MAP_INFO:
                    WndCmd(Dll2CLI((tagWinMapInfo*)p));
                    break;
                case OmapCmd.GET_DEF_MAP_CFG:
                    WndCmd(Dll2CLI((tagOApiDefMap*)p, n / sizeof(tagOApiDefMap)));
                    break;
                case OmapCmd.GET_CUS_MAP_CFG:
                    WndCmd(Dll2CLI((tagOApiCustomMap*)p, n / sizeof(tagOApiCustomMap)));
                    break;
                case OmapCmd.GET_WEB_SOCKET_CONF:
                    WndCmd(Dll2CLI((tagOApiWebSocketConf*)p));
                    break;
                case OmapCmd.GET_LATLNG:
                    WndCmd(Dll2CLI((tagOmapLatlng*)p));
                    break;
                case OmapCmd.LATLNG_GEOCODE:
                    WndCmd(Dll2CLI((tagOmapGeoDecode*)p));
                    break;
                case OmapCmd.TIME_TO_LATLNG:
                    WndCmd(Dll2CLI((tagOPhotoMapPic*)p, n / sizeof(tagOPhotoMapPic)));
                    break;
                case OmapCmd.GET_OBJ_LIST:
                case OmapCmd.GET_SEL_LIST:
                    WndCmd(Dll2CLI((tagOApiItemListV1*)p, n / sizeof(tagOApiItemListV1)));
                    break;
                case OmapCmd.FOLLOW_OBJ_CHG_LIST:
                    WndCmd(Dll2CLI((tagOApiObjChageHdr*)p));
                    break;
                case OmapCmd.GET_SYS_COOR_CENTER:
                    WndCmd(Dll2CLI((tagOApiRelatePointV1*)p));
                    break;
                case OmapCmd.GET_SYS_COOR_INFO:
                    WndCmd(Dll2CLI((tagOApiSysCoorInfo*)p));
                    break;
            }
        }

        public unsafe tagOmapGeoDecodeCli Dll2CLI(tagOmapGeoDecode* p)
        {
            tagOmapGeoDecodeCli g = new tagOmapGeoDecodeCli();
            g.oll = new tagOmapLatlngCli();
            g.oll.lat = p->lat;
            g.oll.lng = p->lng;
            g.oll.bReal = p->bReal;
            g.nLevel = p->nLevel;
            g.strArea = new string[Math.Max(0, Math.Min(g.nLevel, 8))];
            for (int i = 0; i < g.strArea.Length; i++)
            {
                g.strArea[i] = cast_strUtf8_to_String((sbyte*)p->strArea + 64 * i);
            }
            return g;
        }

        public unsafe tagOApiObjChageHdrCli Dll2CLI(tagOApiObjChageHdr* p)
        {
            tagOApiObjChageHdrCli c = new tagOApiObjChageHdrCli();
            c.iFlag = p->iFlag;
            c.nList = p->nList;
            c.pdwList = new uint[p->nList];
            for (int i = 0; i < p->nList; i++)
            {
                c.pdwList[i] = ((uint*)(p + 1))[i];
            }
            return c;
        }

        public int GetOmapPluginVer()
        {
            return OmapApi.omapApi_GetOmapPluginVer();
        }

        public int GetSysCoordProj()
        {
            return OmapApi.omapApi_GetSysCoordProj();
        }

        public unsafe int SetSysCoordProj(tagPrj prj)
        {
            _tagOApiPrj p = new _tagOApiPrj();
            p.iVersion = prj.iVersion;
            p.iPrjType = prj.iPrjType;
            p.iCoordType = prj.iCoordType;
            Utf8(p.strPrjType, 32, prj.strPrjType);
            Utf8(p.strPrjName, 64, prj.strPrjName);
            Utf8(p.strGeogcs, 64, prj.strGeogcs);
            Utf8(p.strDatum, 32, prj.strDatum);
            Utf8(p.strSpheroid, 36, prj.strSpheroid);
            Utf8(p.strAngularUnit, 32, prj.strAngularUnit);
            Utf8(p.strLinearUnit, 32, prj.strLinearUnit);
            Utf8(p.strProjection, 32, prj.strProjection);
            p.dSemimajorAxis = prj.dSemimajorAxis;
            p.dSemiminorAxis = prj.dSemiminorAxis;
            p.dInverseFlattening = prj.dInverseFlattening;
            p.dPrimeMeridian = prj.dPrimeMeridian;
            p.dAngularUnit = prj.dAngularUnit;
            p.dLinearUnit = prj.dLinearUnit;
            p.dFalseEasting = prj.dFalseEasting;
            p.dFalseNorthing = prj.dFalseNorthing;
            p.dCentralMeridian = prj.dCentralMeridian;
            p.dScaleFactor = prj.dScaleFactor;
            p.dLatitudeOfOrigin = prj.dLatitudeOfOrigin;
            p.dLatitudeOfCenter = prj.dLatitudeOfCenter;
            p.dStandardParallel_1 = prj.dStandardParallel_1;
            p.dStandardParallel_2 = prj.dStandardParallel_2;
            p.dLatitude_Of_1st_Point = prj.dLatitude_Of_1st_Point;
            p.dLatitude_Of_2nd_Point = prj.dLatitude_Of_2nd_Point;
            p.dLongitude_Of_1st_Point = prj.dLongitude_Of_1st_Point;
            p.dLongitude_Of_2nd_Point = prj.dLongitude_Of_2nd_Point;
            p.dAzimuth = prj.dAzimuth;
            p.dLongitudeOfCenter = prj.dLongitudeOfCenter;
            return OmapApi.omapApi_SetSysCoordProj(&p);
        }

        public void GetCoorPixelInfo(double x, double y)
        {
            OmapApi.omapApi_GetCoorPixelInfo(x, y);
        }

        public unsafe int SrhOmapObject(tagOApiObjectSrhReqCli req)
        {
            tagOApiObjectSrhReq r = new tagOApiObjectSrhReq();
            r.iReqVer = req.iReqVer;
            r.iSrhOpt = req.iSrhOpt;
            r.iObjType = req.iObjType;
            r.idParent = req.idParent;
            r.idShapeSelect = req.idShapeSelect;
            r.bNoChild = req.bNoChild;
            r.iMaxCnt = req.iMaxCnt;
            Utf8(r.strSrhTxt, 100, req.strSrhTxt);
            r.iSrhValue = req.iSrhValue;
            r.bNoCase = req.bNoCase;
            return OmapApi.omapApi_SrhOmapObject(&r);
        }

        /// <summary>
        /// Sends one tree of objects under idParent; Omap answers the ids it gave them (SetObjTree).
        /// </summary>
        public int SetOmapSelObjectTree(tagOApiObjTree pObjTree, uint idParent)
        {
            PrePareSetObjTree(idParent);
            AddObjTree(pObjTree, idParent);
            return CommitObjTree();
        }

        /// <summary>
        /// Sends the trees added since PrePareSetObjTree and frees the buffer.
        /// </summary>
        public unsafe int CommitObjTree()
        {
            if (m_ptagBuf == null)
            {
                return OMAP_API_ERR_ARGV;
            }
            int iRet = OmapApi.omapApi_SetOmapSelObjectTree(m_ptagBuf->pData, m_idParent);
            FreeObjBuf();
            return iRet;
        }

        public int GetOmapSelObjectTree(byte bLlType, byte bBatchGetObjTree)
        {
            m_bBatchGetObjTree = bBatchGetObjTree;
            return OmapApi.omapApi_GetOmapSelObjectTree(bLlType);
        }

        public unsafe int SetOmapButton(int iAdd, string strTip, int iTimeoutMs)
        {
            fixed (byte* p = Encoding.UTF8.GetBytes(strTip + "\0"))
            {
                return OmapApi.omapApi_SetOmapButton(iAdd, p, iTimeoutMs);
            }
        }

        public long SetOmapObject(uint idObj, tagOApiObjGroup pGroup, uint idParent, int iPosition)
        {
            return SetObject(idObj, pGroup, idParent, iPosition);
        }

        public long SetOmapObject(uint idObj, tagOApiMapSign pSign, uint idParent, int iPosition)
        {
            return SetObject(idObj, pSign, idParent, iPosition);
        }

        public long SetOmapObject(uint idObj, tagOApiMapTrack pTrack, uint idParent, int iPosition)
        {
            return SetObject(idObj, pTrack, idParent, iPosition);
        }

        public long SetOmapObject(uint idObj, tagOApiMapShape pShape, uint idParent, int iPosition)
        {
            return SetObject(idObj, pShape, idParent, iPosition);
        }

        public long SetOmapObject(uint idObj, tagOApiMapDirections pDir, uint idParent, int iPosition)
        {
            return SetObject(idObj, pDir, idParent, iPosition);
        }

        private unsafe long SetObject(uint idObj, object o, uint idParent, int iPosition)
        {
            tagOApiObjDataItem it = new tagOApiObjDataItem();
            byte[] rec = ObjRecord(o, ref it);
            fixed (byte* p = rec)
            {
                return OmapApi.omapApi_SetOmapObject(idObj, it.iObjType, p, rec.Length, idParent, iPosition);
            }
        }

        /// <summary>
        /// Asks the contours of a box; they arrive as one object tree (DecodeContour). The request is kept for
        /// ReGetOmapContour.
        /// </summary>
        public unsafe int GetOmapContour(tagOmapReqContourCli req)
        {
            m_tagConBox.pReq = req;
            m_bBatchGetObjTree = 0;
            tagOmapReqContour r = new tagOmapReqContour();
            r.idMap = req.idMap;
            r.iValue = req.iValue;
            r.x_lng1 = req.x_lng1;
            r.y_lat1 = req.y_lat1;
            r.x_lng2 = req.x_lng2;
            r.y_lat2 = req.y_lat2;
            r.bRealLl = req.bRealLl;
            r.iMapLevel = req.iMapLevel;
            r.iElevValue = req.iElevValue;
            r.iCheckFlag = req.iCheckFlag;
            r.iPostCnt = req.iPostCnt;
            return OmapApi.omapApi_GetOmapContour(&r);
        }

        public int ReGetOmapContour()
        {
            return m_tagConBox.pReq == null ? OMAP_API_ERR_ARGV : GetOmapContour(m_tagConBox.pReq);
        }

        public unsafe int GetOmapMapFile(tagOmapGetMapFileCli[] pReqs)
        {
            tagOmapGetMapFile[] a = new tagOmapGetMapFile[pReqs.Length];
            for (int i = 0; i < a.Length; i++)
            {
                tagOmapGetMapFileCli f = pReqs[i];
                a[i].iMapType = f.iMapType;
                a[i].iMapLevel = f.iMapLevel;
                a[i].idMap = f.idMap;
                a[i].iValue = f.iValue;
                a[i].width = f.width;
                a[i].height = f.height;
                a[i].iFlag = f.iFlag;
                a[i].x_lng1 = f.x_lng1;
                a[i].y_lat1 = f.y_lat1;
                a[i].x_lng2 = f.x_lng2;
                a[i].y_lat2 = f.y_lat2;
                a[i].bRealLl = f.bRealLl;
                a[i].bImageType = f.bImageType;
                a[i].bSendReq = f.bSendReq;
                fixed (tagOmapGetMapFile* p = &a[i])
                {
                    Utf8(p->strFile, 260, f.strFile);
                }
            }
            fixed (tagOmapGetMapFile* p = a)
            {
                return OmapApi.omapApi_GetOmapMapFile(p, a.Length);
            }
        }

        public void GetWinMapInfo(byte bRealLl)
        {
            OmapApi.omapApi_GetWinMapInfo(bRealLl);
        }

        public int SetOmapLevelAndLocationExt(int iMapID, int iMapLevel, double x_lng, double y_lat, byte bActive, byte bReal, int iTimeoutMs)
        {
            return OmapApi.omapApi_SetOmapLevelAndLocationExt(iMapID, iMapLevel, x_lng, y_lat, bActive, bReal, iTimeoutMs);
        }

        public int GetDefMapCfgList()
        {
            return OmapApi.omapApi_GetDefMapCfgList();
        }

        public int GetCusMapCfgList()
        {
            return OmapApi.omapApi_GetCusMapCfgList();
        }

        public void SetOmapInternalApi(bool bEnable)
        {
            OmapApi.omapApi_SetOmapInternalApi(bEnable ? 1 : 0);
        }

        public int GetWebSocketConf()
        {
            return OmapApi.omapApi_GetWebSocketConf();
        }

        public void SetOmapTmpSign(double lat, double lng, bool bGcj02)
        {
            OmapApi.omapApi_SetOmapTmpSign(lat, lng, bGcj02 ? 1 : 0);
        }

        public void CleanOmapTmpObject()
        {
            OmapApi.omapApi_CleanOmapTmpObject();
        }

        public int GetLatlng()
        {
            return OmapApi.omapApi_GetLatlng();
        }

        public void GeoDecodeLatlng(double lat, double lng, bool bGcj02)
        {
            OmapApi.omapApi_GeoDecodeLatlng(lat, lng, bGcj02 ? 1 : 0);
        }

        private static tagOPhotoMapPic[] CLI2Dll(tagOphotoMapPicCli[] pics)
        {
            return pics.Select(c => new tagOPhotoMapPic { idPic = c.idPic, tmPhoto = c.tmPhoto, lat = c.lat, lng = c.lng, iAction = c.iAction, iTmp = c.iTmp }).ToArray();
        }

        public unsafe int SetPicSignList(tagOphotoMapPicCli[] pPics)
        {
            fixed (tagOPhotoMapPic* p = CLI2Dll(pPics))
            {
                return OmapApi.omapApi_SetPicSignList(p, pPics.Length);
            }
        }

        public unsafe int GetLatlngByTime(tagOphotoMapPicCli[] pPics)
        {
            fixed (tagOPhotoMapPic* p = CLI2Dll(pPics))
            {
                return OmapApi.omapApi_GetLatlngByTime(p, pPics.Length);
            }
        }

        public int GetOmapObjectList(uint idParent)
        {
            return OmapApi.omapApi_GetOmapObjectList(idParent);
        }

        public int GetOmapObject(uint idObj, byte bLlType)
        {
            return OmapApi.omapApi_GetOmapObject(idObj, bLlType);
        }

        public unsafe int DelOmapObject(uint[] pidList, int nId, bool bNoGroup, bool bForceDel)
        {
            fixed (uint* p = pidList)
            {
                return OmapApi.omapApi_DelOmapObject(p, nId, bNoGroup ? 1 : 0, bForceDel ? 1 : 0);
            }
        }

        public int GetOmapSelectList(int iFlag)
        {
            return OmapApi.omapApi_GetOmapSelectList(iFlag);
        }

        public unsafe int SetOmapSelectIdList(uint[] pidList)
        {
            fixed (uint* p = pidList)
            {
                return OmapApi.omapApi_SetOmapSelectIdList(p, pidList.Length);
            }
        }

        public int FollowObjChange(int iAppID)
        {
            return OmapApi.omapApi_FollowObjChange(iAppID);
        }

        public int FollowWinMapInfo(int iFollowMs)
        {
            return OmapApi.omapApi_FollowWinMapInfo(iFollowMs);
        }

        public void GetSysCoorCenter()
        {
            OmapApi.omapApi_GetSysCoorCenter();
        }

        public void GetSysCoorInfo()
        {
            OmapApi.omapApi_GetSysCoorInfo();
        }

        public unsafe void SetSysCoorPoint(int iCoorType, tagOApiRelatePoint[] pPoints)
        {
            tagOApiRelatePointV1[] a = pPoints.Select(c => new tagOApiRelatePointV1 { lng = c.lng, lat = c.lat, bReal = c.bReal, x = c.x, y = c.y }).ToArray();
            fixed (tagOApiRelatePointV1* p = a)
            {
                OmapApi.omapApi_SetSysCoorPoint(iCoorType, p, a.Length);
            }
        }

        public void SetSysCoorPoint(int iCoorType, tagOApiRelatePoint pPoint)
        {
            SetSysCoorPoint(iCoorType, new[] { pPoint });
        }

        public int CheckInterfaceVer(int iType, int iVer, bool bSendReq)
        {
            return OmapApi.omapApi_CheckInterfaceVer(iType, iVer, bSendReq ? 1 : 0);
        }

        public int ReqVip5Demo(bool bSend)
        {
            return OmapApi.omapApi_ReqVip5Demo(bSend ? 1 : 0);
        }

        public int GetOmapStatusInfo()
        {
            return OmapApi.omapApi_GetOmapStatusInfo();
        }

        public int GetOmapMapData(double x_lng1, double y_lat1, double x_lng2, double y_lat2, long iMaxPixel, int iMaxLevel)
        {
            return OmapApi.omapApi_GetOmapMapData(x_lng1, y_lat1, x_lng2, y_lat2, iMaxPixel, iMaxLevel);
        }

        /// <summary>
        /// The fill-pattern table, fetched from Omap on first use (m_pFillCadPatHdr until ReleaseRes).
        /// </summary>
        private unsafe tagOApiShapeFillCadPatItem* PatItems(out int n)
        {
            if (m_pFillCadPatHdr == null)
            {
                m_pFillCadPatHdr = (tagOApiShapeFillCadPatHdr*)OmapApi.omapApi_GetFillCadPatHdr();
            }
            n = m_pFillCadPatHdr->nItem;
            return (tagOApiShapeFillCadPatItem*)(m_pFillCadPatHdr + 1);
        }

        /// <summary>
        /// The pattern with this id; null when there is none.
        /// </summary>
        public unsafe tagOApiShapeFillCadPatItemCli GetPatItemDef(uint dwFillPattern)
        {
            tagOApiShapeFillCadPatItem* items = PatItems(out int n);
            for (int i = 0; i < n; i++)
            {
                if (items[i].id == dwFillPattern)
                {
                    tagOApiShapeFillCadPatItemCli d = new tagOApiShapeFillCadPatItemCli();
                    d.id = items[i].id;
                    d.strName = cast_strUtf8_to_String((sbyte*)items[i].strName);
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// The name of a pattern id; "" when there is none.
        /// </summary>
        public string GetPatItem(uint dwFillPattern)
        {
            tagOApiShapeFillCadPatItemCli d = GetPatItemDef(dwFillPattern);
            return d == null ? "" : d.strName;
        }

        /// <summary>
        /// The id of a pattern name; 0 when there is none.
        /// </summary>
        public unsafe uint GetPatItemId(string strPatName)
        {
            tagOApiShapeFillCadPatItem* items = PatItems(out int n);
            for (int i = 0; i < n; i++)
            {
                if (cast_strUtf8_to_String((sbyte*)items[i].strName) == strPatName)
                {
                    return items[i].id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Frees an uncommitted object buffer and Omap's pattern table.
        /// </summary>
        public unsafe void ReleaseRes()
        {
            FreeObjBuf();
            OmapApi.omapApi_ReleaseRes();
            m_pFillCadPatHdr = null;
        }
    }
}
