using System;

namespace OmapCLI
{
    /// <summary>
    /// Coordinate types of a projection (tagPrj.iCoordType).
    /// </summary>
    public enum enumPrjType
    {
        PROJECTION_TYPE_XY,
        PROJECTION_TYPE_UTM,
        PROJECTION_TYPE_LATLON,
        PROJECTION_TYPE_RELATIVE,
        PROJECTION_TYPE_OMAPFLAT,
    };

    public enum OAPI_OBJ_TYPE
    {
        OAPI_OBJ_GROUP = 30,
    };

    public enum OAPI_MAP_OBJ_TYPE
    {
        OAPI_MAP_OBJ_PLACE = 7,
        OAPI_MAP_OBJ_TRACK = 8,
        OAPI_MAP_OBJ_DIR = 11,
        OAPI_MAP_OBJ_SHP = 13,
    };

    /// <summary>
    /// Map object kinds as plain ints: lines (tracks, paths) and shapes.
    /// </summary>
    public static class OAPIMO
    {
        public const int OMTYPE_TRACK = 8;
        public const int OMTYPE_PATH = 11;
        public const int OMTYPE_SHAPE = 13;
    }

    public class tagPluginVer
    {
        public int iOmapVer;
        public int iCadPluginVer;
        public int iGisPluginVer;
    }

    public class tagPrj
    {
        public int iVersion, iPrjType, iCoordType;
        public string strPrjType, strPrjName, strGeogcs, strDatum, strSpheroid, strAngularUnit, strLinearUnit, strProjection;
        public double dSemimajorAxis, dSemiminorAxis, dInverseFlattening, dPrimeMeridian, dAngularUnit, dLinearUnit;
        public double dFalseEasting, dFalseNorthing, dCentralMeridian, dScaleFactor, dLatitudeOfOrigin, dLatitudeOfCenter;
        public double dStandardParallel_1, dStandardParallel_2, dLatitude_Of_1st_Point, dLatitude_Of_2nd_Point;
        public double dLongitude_Of_1st_Point, dLongitude_Of_2nd_Point, dAzimuth, dLongitudeOfCenter;
    }

    public class tagDefMap
    {
        public int idMap, iMinLevel, iMaxLevel, iCoordType, iTileFormat, iTileSize;
        public uint iVersion;
        public string strName;
    }

    public class tagCustomMap
    {
        public int idMap, idLayerBig, idLayerSmall, iMinLevel, iMaxLevel, iCoordType, iTileFormat, iTileSize;
        public uint iLayerBigFlag, iLayerSmallFlag, iVersion;
        public byte bUseLayer, bIsSatellite, iHostStart, iHostEnd;
        public ushort wPort;
        public string strName, strHost, strUrl;
    }

    public class tagWebSocketConf
    {
        public int iWssFlag, bHttpTileService;
        public uint dwWssUserLimitIP, wPort, iThreeInterfType;
        public string strPsk, strSslCaFn, strSslCertFn, strSslKeyFn;
    }

    public class tagOmapReqContourCli
    {
        public long idMap;
        public double x_lng1, y_lat1, x_lng2, y_lat2;
        public byte bRealLl;
        public int iMapLevel, iElevValue, iCheckFlag, iCheckResult, iRet, iNeedVip, iPostCnt, iValue;
    }

    public class tagOApiSysCoorInfoCli
    {
        public int iCoorType;
        public byte[] hash;
        public string strInfo;
    }

    public class tagOApiPixelInfoCli
    {
        public double dMeterX, dMeterY;
        public int iLevel;
    }

    public class tagWinMapInfoCli
    {
        public double lng, lat, x_lng, y_lat;
        public byte bReal, bReal2;
        public int iMapLevel, iMapType;
    }

    public class tagOApiItemList
    {
        public uint idObj;
        public int iType;
        public string strName;
    }

    public class tagOphotoMapPicCli
    {
        public long idPic;
        public uint tmPhoto;
        public double lat, lng;
        public int iAction, iTmp;
    }

    public class tagOmapLatlngCli
    {
        public double lat, lng;
        public byte bReal;
    }

    public class tagOApiRelatePoint
    {
        public double lng, lat, x, y;
        public byte bReal;
    }

    public class tagOApiObjectSrhReqCli
    {
        public int iReqVer, iSrhOpt, iObjType, iMaxCnt, iSrhValue;
        public uint idParent, idShapeSelect;
        public byte bNoChild, bNoCase;
        public string strSrhTxt;
    }

    public class tagOApiObjectSrhResCli
    {
        public uint idObj;
        public int iObjType;
    }

    public class tagOApiObjIdItem
    {
        public int iDataLen, iObjType, idLayer, idGis;
        public uint idObj, idParent;
    }

    public class tagOmapGetMapCli
    {
        public double x_lng1, y_lat1, x_lng2, y_lat2;
        public byte bRealLl;
        public long iMaxPixel;
        public int iMaxLevel;
        public uint width, height;
        public byte[] pData;
    }

    public class tagOmapGetMapFileCli
    {
        public int iMapType, iMapLevel, idMap, iValue, iRet, width, height, iFlag;
        public bool bFile;
        public byte bRealLl, bImageType, bSendReq;
        public double x_lng1, y_lat1, x_lng2, y_lat2;
        public string strFile;
    }

    public class tagOApiObjGroup
    {
        public int nChild;
        public string strName, strLink;
        public byte bSaveMerge, bGroup, bAutoLoad, iShowLevel, iShowLevelBak, bShare, bReadOnly, bNotHotId, bRelate, bLink, bLinkAutoCheck;
        public uint dwBind, dwBindCheck, biChildiOverlay;
        public uint idObj, idParent;
    }

    public class tagOApiMapSign
    {
        public class tagSignPic
        {
            public byte iSignAlignFlag, iSignPicNum, iPicScale, iSignPicNumOffx, iSignPicNumOffy, iSignPicNumClr, iSignPicNumSize;
            public int iSignPic;
            public uint dwSignClr;
        }

        public class tagMapSignExtInfo
        {
            public string strFontName, strExtTypeName;
            public byte bShowComment, bCommentAlign, bFontZoomWithMap, bFontWithBox, iFontAlpha, bFontEffect, bFontBkStyle,
                nFontBindLevel, nFontMinLevel, nFontMaxLevel, bNoHotFontEvent, bExtEditable, bExtMapShow, bExtMapThumb,
                bExtMapZoom, nExtMapBindLevel, nExtMapMinLevel, nExtMapMaxLevel, nExtMapAlpha, bNoHotMapEvent;
            public int iFontSize, nExtDataLen, nExtMapWidth, nExtMapHeight;
            public uint dwFontClr, dwFontBkClr;
            public float fFontRotateAngle, fMapRotateAngle, fXScale, fYScale;
            public long idExt;
            public long[] idExtBak = new long[10];
        }

        public class tagMapSignEvent
        {
            public uint nRadius, dwShowClr;
        }

        public uint iTime;
        public double lat, lng;
        public int iAltitude;
        public string strName, pstrComment;
        public byte bEditMode, iOverlayIdx, bRealLl, iTxtShowSta, iTxtShowStaSet, iTxtType, iShowLevel, iShowLevelBak, iShowLevelMax, bTimeUncertain;
        public uint idObj, idParent;
        public int idLayer, idGis;
        public tagSignPic pic = new tagSignPic();
        public tagMapSignExtInfo ei = new tagMapSignExtInfo();
        public tagMapSignEvent mse = new tagMapSignEvent();
    }

    public class tagOApiMapTrackPoint
    {
        public double lng, lat, dCadBulge;
        public int iAltitude;

        public tagOApiMapTrackPoint()
        {
        }

        public tagOApiMapTrackPoint(double x, double y, int iAltitude)
        {
            lng = x;
            lat = y;
            this.iAltitude = iAltitude;
        }
    }

    public class tagOApiMapTrack
    {
        /// <summary>
        /// How the track is drawn.
        /// </summary>
        public class tagMapTrackDraw
        {
            public int iShowType, iLineWidth, iLineAlpha;
            public byte iLineType, bClose;
            public uint dwLineClr;
        }

        public string strName, pstrComment;
        public byte bRealLl;
        public int nMtp, idLayer, idGis, iTrackType;
        public uint idObj, idParent;
        public tagOApiMapTrackPoint[] pMtp;
        public tagMapTrackDraw mtd = new tagMapTrackDraw();
    }

    public class tagOApiMapShape
    {
        public string strName, pstrComment;
        public byte bRealLl;
        public int nMtp, idLayer, idGis, iFillType, iFillSubType, iLineWidth, iLineAlpha, iAreaAlpha;
        public uint idObj, idParent, dwLineClr, dwAreaClr, dwFillPattern, dwFillChgClr;
        public float fFillOffsetX, fFillOffsetY, fFillRotate, fFillScale;
        public ushort iOuterRgnIdx;
        public double dStartAngle, dEndAngle;
        public tagOApiMapTrackPoint[] pMtp;
    }

    public class tagOApiMapDirections
    {
        public string strName;
        public int nUnit;
        public uint idObj, idParent;
    }

    public class tagOApiObjTree
    {
        public int iObjType;
        public tagOApiObjTree pChild, pNext;
        public tagOApiObjGroup pGroup;
        public tagOApiMapSign pSign;
        public tagOApiMapTrack pTrack;
        public tagOApiMapShape pShape;
        public tagOApiMapDirections pDir;
    }

    public class tagOApiObjChageHdrCli
    {
        public int iFlag, nList;
        public uint[] pdwList;
    }

    public class tagOmapGeoDecodeCli
    {
        public int nLevel;
        public tagOmapLatlngCli oll;
        public string[] strArea;
    }

    public class tagOApiShapeFillCadPatItemCli
    {
        public uint id;
        public string strName;
    }

    /// <summary>
    /// The last contour request, kept for ReGetOmapContour.
    /// </summary>
    internal class tagConBox
    {
        public tagOmapReqContourCli pReq;
    }

    public class tagSysMsg
    {
    }
}
