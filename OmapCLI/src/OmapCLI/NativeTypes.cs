using System;
using System.Runtime.InteropServices;

/// <summary>
/// C runtime memory calls; Marshal's HGlobal calls are malloc/free on Mono and pair with each other everywhere.
/// </summary>
internal static unsafe class NativeMethods
{
    public static void free(void* p) => Marshal.FreeHGlobal((IntPtr)p);

    public static void DeleteArray(void* p) => Marshal.FreeHGlobal((IntPtr)p);
}

namespace OmapCLI
{
    // Native records exchanged with Omap: byte offsets as the converters read them; char[N] is UTF-8, NUL-terminated.

    /// <summary>Opaque window handle.</summary>
    public struct HWND__ { }

    /// <summary>WM_COPYDATA payload: dwData = command id.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct COPYDATASTRUCT
    {
        public UIntPtr dwData;
        public int cbData;
        public byte* lpData;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct tagOApiPluginVer
    {
        [FieldOffset(0)] public int iOmapVer;
        [FieldOffset(4)] public int iCadPluginVer;
        [FieldOffset(8)] public int iGisPluginVer;
    }

    [StructLayout(LayoutKind.Explicit, Size = 528)]
    public unsafe struct _tagOApiPrj
    {
        [FieldOffset(0)] public int iVersion;
        [FieldOffset(4)] public fixed byte strPrjType[32];
        [FieldOffset(36)] public fixed byte strPrjName[64];
        [FieldOffset(100)] public fixed byte strGeogcs[64];
        [FieldOffset(164)] public fixed byte strDatum[32];
        [FieldOffset(196)] public fixed byte strSpheroid[36];
        [FieldOffset(232)] public double dSemimajorAxis;
        [FieldOffset(240)] public double dSemiminorAxis;
        [FieldOffset(248)] public double dInverseFlattening;
        [FieldOffset(288)] public double dPrimeMeridian;
        [FieldOffset(296)] public fixed byte strAngularUnit[32];
        [FieldOffset(328)] public double dAngularUnit;
        [FieldOffset(336)] public fixed byte strLinearUnit[32];
        [FieldOffset(368)] public double dLinearUnit;
        [FieldOffset(376)] public fixed byte strProjection[32];
        [FieldOffset(408)] public double dFalseEasting;
        [FieldOffset(416)] public double dFalseNorthing;
        [FieldOffset(424)] public double dCentralMeridian;
        [FieldOffset(432)] public double dScaleFactor;
        [FieldOffset(440)] public double dLatitudeOfOrigin;
        [FieldOffset(448)] public double dLatitudeOfCenter;
        [FieldOffset(456)] public double dStandardParallel_1;
        [FieldOffset(464)] public double dStandardParallel_2;
        [FieldOffset(472)] public double dLatitude_Of_1st_Point;
        [FieldOffset(480)] public double dLatitude_Of_2nd_Point;
        [FieldOffset(488)] public double dLongitude_Of_1st_Point;
        [FieldOffset(496)] public double dLongitude_Of_2nd_Point;
        [FieldOffset(504)] public double dAzimuth;
        [FieldOffset(512)] public double dLongitudeOfCenter;
        [FieldOffset(520)] public int iPrjType;
        [FieldOffset(524)] public int iCoordType;
    }

    [StructLayout(LayoutKind.Explicit, Size = 488)]
    public unsafe struct tagOApiDefMap
    {
        [FieldOffset(0)] public int idMap;
        [FieldOffset(4)] public int iMinLevel;
        [FieldOffset(8)] public int iMaxLevel;
        [FieldOffset(12)] public int iCoordType;
        [FieldOffset(16)] public int iTileFormat;
        [FieldOffset(20)] public int iTileSize;
        [FieldOffset(24)] public uint iVersion;
        [FieldOffset(28)] public fixed byte strName[460];
    }

    [StructLayout(LayoutKind.Explicit, Size = 1088)]
    public unsafe struct tagOApiCustomMap
    {
        [FieldOffset(0)] public int idMap;
        [FieldOffset(4)] public int idLayerBig;
        [FieldOffset(8)] public int idLayerSmall;
        [FieldOffset(12)] public uint iLayerBigFlag;
        [FieldOffset(16)] public uint iLayerSmallFlag;
        [FieldOffset(20)] public int iMinLevel;
        [FieldOffset(24)] public int iMaxLevel;
        [FieldOffset(28)] public int iCoordType;
        [FieldOffset(32)] public int iTileFormat;
        [FieldOffset(36)] public int iTileSize;
        [FieldOffset(40)] public uint iVersion;
        [FieldOffset(44)] public byte bUseLayer;
        [FieldOffset(45)] public byte bIsSatellite;
        [FieldOffset(46)] public fixed byte strName[64];
        [FieldOffset(110)] public fixed byte strHost[64];
        [FieldOffset(174)] public ushort wPort;
        [FieldOffset(176)] public byte iHostStart;
        [FieldOffset(177)] public byte iHostEnd;
        [FieldOffset(178)] public fixed byte strUrl[910];
    }

    [StructLayout(LayoutKind.Explicit, Size = 852)]
    public unsafe struct tagOApiWebSocketConf
    {
        [FieldOffset(0)] public int iWssFlag;
        [FieldOffset(4)] public uint dwWssUserLimitIP;
        [FieldOffset(8)] public int wPort;
        [FieldOffset(12)] public fixed byte strPsk[64];
        [FieldOffset(76)] public fixed byte strSslCaFn[256];
        [FieldOffset(332)] public fixed byte strSslCertFn[256];
        [FieldOffset(588)] public fixed byte strSslKeyFn[256];
        [FieldOffset(844)] public int bHttpTileService;
        [FieldOffset(848)] public uint iThreeInterfType;
    }

    /// <summary>
    /// Contour request/reply header; an object buffer (tagOApiObjectOptHdr) of nData bytes follows at 192.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 192)]
    public unsafe struct tagOmapReqContour
    {
        [FieldOffset(0)] public long idMap;
        [FieldOffset(8)] public int iValue;
        [FieldOffset(16)] public double x_lng1;
        [FieldOffset(24)] public double y_lat1;
        [FieldOffset(32)] public double x_lng2;
        [FieldOffset(40)] public double y_lat2;
        [FieldOffset(48)] public byte bRealLl;
        [FieldOffset(52)] public int iMapLevel;
        [FieldOffset(56)] public int iElevValue;
        [FieldOffset(60)] public int iCheckFlag;
        [FieldOffset(64)] public int iCheckResult;
        [FieldOffset(68)] public int iRet;
        [FieldOffset(72)] public int iNeedVip;
        [FieldOffset(80)] public byte* pData;
        [FieldOffset(88)] public int nData;
        [FieldOffset(104)] public int iPostCnt;
    }

    [StructLayout(LayoutKind.Explicit, Size = 72)]
    public unsafe struct tagOApiSysCoorInfo
    {
        [FieldOffset(40)] public int iCoorType;
        [FieldOffset(44)] public fixed byte hash[16];
        [FieldOffset(64)] public byte* strInfo;
    }

    [StructLayout(LayoutKind.Explicit, Size = 104)]
    public struct tagOApiPixelInfo
    {
        [FieldOffset(0)] public double dMeterX;
        [FieldOffset(8)] public double dMeterY;
        [FieldOffset(16)] public int iLevel;
    }

    [StructLayout(LayoutKind.Explicit, Size = 56)]
    public struct tagWinMapInfo
    {
        [FieldOffset(0)] public double lng;
        [FieldOffset(8)] public double lat;
        [FieldOffset(16)] public byte bReal;
        [FieldOffset(24)] public double x_lng;
        [FieldOffset(32)] public double y_lat;
        [FieldOffset(44)] public int iMapLevel;
        [FieldOffset(48)] public int iMapType;
    }

    [StructLayout(LayoutKind.Explicit, Size = 108)]
    public unsafe struct tagOApiItemListV1
    {
        [FieldOffset(0)] public uint idObj;
        [FieldOffset(4)] public int iType;
        [FieldOffset(8)] public fixed byte strName[100];
    }

    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public struct tagOPhotoMapPic
    {
        [FieldOffset(0)] public long idPic;
        [FieldOffset(8)] public uint tmPhoto;
        [FieldOffset(16)] public double lat;
        [FieldOffset(24)] public double lng;
        [FieldOffset(32)] public int iAction;
        [FieldOffset(36)] public int iTmp;
    }

    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public struct tagOmapLatlng
    {
        [FieldOffset(0)] public double lat;
        [FieldOffset(8)] public double lng;
        [FieldOffset(16)] public byte bReal;
    }

    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public struct tagOApiRelatePointV1
    {
        [FieldOffset(0)] public double lng;
        [FieldOffset(8)] public double lat;
        [FieldOffset(16)] public byte bReal;
        [FieldOffset(24)] public double x;
        [FieldOffset(32)] public double y;
    }

    [StructLayout(LayoutKind.Explicit, Size = 136)]
    public unsafe struct tagOApiObjectSrhReq
    {
        [FieldOffset(0)] public int iReqVer;
        [FieldOffset(4)] public int iSrhOpt;
        [FieldOffset(8)] public int iObjType;
        [FieldOffset(12)] public uint idParent;
        [FieldOffset(16)] public uint idShapeSelect;
        [FieldOffset(20)] public byte bNoChild;
        [FieldOffset(24)] public int iMaxCnt;
        [FieldOffset(28)] public fixed byte strSrhTxt[100];
        [FieldOffset(128)] public int iSrhValue;
        [FieldOffset(132)] public byte bNoCase;
    }

    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public struct tagOApiObjectSrhRes
    {
        [FieldOffset(0)] public uint idObj;
        [FieldOffset(4)] public int iObjType;
    }

    /// <summary>
    /// One object in an object buffer, followed by iDataLen bytes of its record (padded to 8). iParentIndex is the
    /// parent's position (from 1) in the same buffer; 0: the parent is idParent.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public struct tagOApiObjDataItem
    {
        [FieldOffset(0)] public int iDataLen;
        [FieldOffset(4)] public int iObjType;
        [FieldOffset(8)] public uint idObj;
        [FieldOffset(12)] public uint idParent;
        [FieldOffset(16)] public int idGis;
        [FieldOffset(20)] public int idLayer;
        [FieldOffset(24)] public int iParentIndex;
    }

    /// <summary>
    /// Head of an object buffer: nObj items (tagOApiObjDataItem + record) in iDataLen bytes follow.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct tagOApiObjectOptHdr
    {
        [FieldOffset(0)] public int nObj;
        [FieldOffset(4)] public int iDataLen;
    }

    /// <summary>
    /// A growing object buffer: pData (malloc'ed) holds a tagOApiObjectOptHdr and its items.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe struct tagOApiMemBuf
    {
        [FieldOffset(0)] public byte* pData;
    }

    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public struct tagOmapGetMap
    {
        [FieldOffset(0)] public double x_lng1;
        [FieldOffset(8)] public double y_lat1;
        [FieldOffset(16)] public double x_lng2;
        [FieldOffset(24)] public double y_lat2;
        [FieldOffset(32)] public byte bRealLl;
        [FieldOffset(40)] public long iMaxPixel;
        [FieldOffset(48)] public int iMaxLevel;
        [FieldOffset(52)] public uint width;
        [FieldOffset(56)] public uint height;
    }

    [StructLayout(LayoutKind.Explicit, Size = 328)]
    public unsafe struct tagOmapGetMapFile
    {
        [FieldOffset(0)] public int iMapType;
        [FieldOffset(4)] public int iMapLevel;
        [FieldOffset(8)] public int idMap;
        [FieldOffset(12)] public int iValue;
        [FieldOffset(16)] public int iRet;
        [FieldOffset(20)] public int width;
        [FieldOffset(24)] public int height;
        [FieldOffset(28)] public int iFlag;
        [FieldOffset(32)] public double x_lng1;
        [FieldOffset(40)] public double y_lat1;
        [FieldOffset(48)] public double x_lng2;
        [FieldOffset(56)] public double y_lat2;
        [FieldOffset(64)] public byte bRealLl;
        [FieldOffset(65)] public byte bFile;
        [FieldOffset(66)] public byte bImageType;
        [FieldOffset(67)] public byte bSendReq;
        [FieldOffset(68)] public fixed byte strFile[260];
    }

    [StructLayout(LayoutKind.Explicit, Size = 400)]
    public unsafe struct tagOApiObjGroupV2
    {
        [FieldOffset(0)] public int nChild;
        [FieldOffset(12)] public fixed byte strName[100];
        [FieldOffset(112)] public byte bSaveMerge;
        [FieldOffset(113)] public byte bGroup;
        [FieldOffset(114)] public byte bAutoLoad;
        [FieldOffset(115)] public byte iShowLevel;
        [FieldOffset(116)] public byte iShowLevelBak;
        [FieldOffset(118)] public byte bShare;
        [FieldOffset(119)] public byte bReadOnly;
        [FieldOffset(120)] public byte bNotHotId;
        [FieldOffset(121)] public byte bRelate;
        [FieldOffset(124)] public uint dwBind;
        [FieldOffset(128)] public uint dwBindCheck;
        [FieldOffset(132)] public byte bLink;
        [FieldOffset(133)] public byte bLinkAutoCheck;
        [FieldOffset(134)] public fixed byte strLink[258];
        [FieldOffset(392)] public uint biChildiOverlay;
    }

    /// <summary>
    /// In an object buffer the comment text follows the record and the receiver points pstrComment at it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 456)]
    public unsafe struct tagOApiMapSignV2
    {
        [FieldOffset(0)] public uint iTime;
        [FieldOffset(8)] public double lat;
        [FieldOffset(16)] public double lng;
        [FieldOffset(24)] public int iAltitude;
        [FieldOffset(28)] public fixed byte strName[100];
        [FieldOffset(128)] public byte* pstrComment;
        [FieldOffset(136)] public byte bEditMode;
        [FieldOffset(137)] public byte iOverlayIdx;
        [FieldOffset(138)] public byte bRealLl;
        [FieldOffset(139)] public byte iTxtShowSta;
        [FieldOffset(140)] public byte iTxtShowStaSet;
        [FieldOffset(144)] public byte iSignAlignFlag;
        [FieldOffset(145)] public byte iSignPicNum;
        [FieldOffset(146)] public byte iPicScale;
        [FieldOffset(148)] public int iSignPic;
        [FieldOffset(152)] public uint dwSignClr;
        [FieldOffset(156)] public byte iSignPicNumOffx;
        [FieldOffset(157)] public byte iSignPicNumOffy;
        [FieldOffset(158)] public byte iSignPicNumClr;
        [FieldOffset(159)] public byte iSignPicNumSize;
        [FieldOffset(160)] public byte iTxtType;
        [FieldOffset(161)] public byte iShowLevel;
        [FieldOffset(162)] public byte iShowLevelBak;
        [FieldOffset(163)] public byte iShowLevelMax;
        [FieldOffset(164)] public byte bTimeUncertain;
        [FieldOffset(168)] public fixed byte strFontName[100];
        [FieldOffset(268)] public byte bShowComment;
        [FieldOffset(269)] public byte bCommentAlign;
        [FieldOffset(270)] public byte bFontZoomWithMap;
        [FieldOffset(271)] public byte bFontWithBox;
        [FieldOffset(272)] public byte iFontAlpha;
        [FieldOffset(273)] public byte bFontEffect;
        [FieldOffset(274)] public byte bFontBkStyle;
        [FieldOffset(275)] public byte nFontBindLevel;
        [FieldOffset(276)] public byte nFontMinLevel;
        [FieldOffset(277)] public byte nFontMaxLevel;
        [FieldOffset(280)] public int iFontSize;
        [FieldOffset(284)] public uint dwFontClr;
        [FieldOffset(288)] public uint dwFontBkClr;
        [FieldOffset(292)] public float fFontRotateAngle;
        [FieldOffset(296)] public byte bNoHotFontEvent;
        [FieldOffset(304)] public long idExt;
        [FieldOffset(312)] public fixed long idExtBak[10];
        [FieldOffset(392)] public byte bExtEditable;
        [FieldOffset(396)] public int nExtDataLen;
        [FieldOffset(400)] public fixed byte strExtTypeName[10];
        [FieldOffset(410)] public byte bExtMapShow;
        [FieldOffset(411)] public byte bExtMapThumb;
        [FieldOffset(412)] public byte bExtMapZoom;
        [FieldOffset(413)] public byte nExtMapBindLevel;
        [FieldOffset(414)] public byte nExtMapMinLevel;
        [FieldOffset(415)] public byte nExtMapMaxLevel;
        [FieldOffset(416)] public byte nExtMapAlpha;
        [FieldOffset(420)] public float fMapRotateAngle;
        [FieldOffset(424)] public byte bNoHotMapEvent;
        [FieldOffset(428)] public int nExtMapWidth;
        [FieldOffset(432)] public int nExtMapHeight;
        [FieldOffset(436)] public float fXScale;
        [FieldOffset(440)] public float fYScale;
        [FieldOffset(448)] public uint nRadius;
        [FieldOffset(452)] public uint dwShowClr;
    }

    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public struct tagOApiMapTrackPointV1
    {
        [FieldOffset(0)] public double lng;
        [FieldOffset(8)] public double lat;
        [FieldOffset(16)] public double dCadBulge;
        [FieldOffset(24)] public int iAltitude;
    }

    /// <summary>
    /// Followed by nMtp tagOApiMapTrackPointV1, then the comment text.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128)]
    public unsafe struct tagOApiMapTrackV2
    {
        [FieldOffset(0)] public fixed byte strName[100];
        [FieldOffset(100)] public byte bRealLl;
        [FieldOffset(101)] public byte iLineType;
        [FieldOffset(102)] public byte bClose;
        [FieldOffset(104)] public int iTrackType;
        [FieldOffset(108)] public int nMtp;
        [FieldOffset(112)] public int iShowType;
        [FieldOffset(116)] public int iLineWidth;
        [FieldOffset(120)] public int iLineAlpha;
        [FieldOffset(124)] public uint dwLineClr;
    }

    /// <summary>
    /// Followed by nMtp tagOApiMapTrackPointV1, then the comment text.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 176)]
    public unsafe struct tagOApiMapShapeV2
    {
        [FieldOffset(0)] public fixed byte strName[100];
        [FieldOffset(100)] public byte bRealLl;
        [FieldOffset(102)] public ushort iOuterRgnIdx;
        [FieldOffset(104)] public int nMtp;
        [FieldOffset(108)] public int iLineWidth;
        [FieldOffset(112)] public int iLineAlpha;
        [FieldOffset(116)] public int iAreaAlpha;
        [FieldOffset(120)] public int iFillType;
        [FieldOffset(124)] public int iFillSubType;
        [FieldOffset(128)] public uint dwLineClr;
        [FieldOffset(132)] public uint dwAreaClr;
        [FieldOffset(136)] public uint dwFillPattern;
        [FieldOffset(140)] public uint dwFillChgClr;
        [FieldOffset(144)] public float fFillOffsetX;
        [FieldOffset(148)] public float fFillOffsetY;
        [FieldOffset(152)] public float fFillRotate;
        [FieldOffset(156)] public float fFillScale;
        [FieldOffset(160)] public double dStartAngle;
        [FieldOffset(168)] public double dEndAngle;
    }

    [StructLayout(LayoutKind.Explicit, Size = 104)]
    public unsafe struct tagOApiMapDirectionsV1
    {
        [FieldOffset(0)] public fixed byte strName[100];
        [FieldOffset(100)] public int nUnit;
    }

    /// <summary>
    /// Followed by nList object ids (u32).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct tagOApiObjChageHdr
    {
        [FieldOffset(0)] public int iFlag;
        [FieldOffset(4)] public int nList;
    }

    [StructLayout(LayoutKind.Explicit, Size = 536)]
    public unsafe struct tagOmapGeoDecode
    {
        [FieldOffset(0)] public double lat;
        [FieldOffset(8)] public double lng;
        [FieldOffset(16)] public byte bReal;
        [FieldOffset(20)] public int nLevel;
        [FieldOffset(24)] public fixed byte strArea[8 * 64];
    }

    /// <summary>
    /// Progress of a request: dRate in [0, 1] and the command being served.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct tagOApiProgress
    {
        [FieldOffset(0)] public double dRate;
        [FieldOffset(8)] public int iCmd;
    }

    /// <summary>
    /// Fill-pattern table: nItem tagOApiShapeFillCadPatItem follow.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct tagOApiShapeFillCadPatHdr
    {
        [FieldOffset(0)] public int nItem;
    }

    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe struct tagOApiShapeFillCadPatItem
    {
        [FieldOffset(0)] public uint id;
        [FieldOffset(4)] public fixed byte strName[60];
    }
}
