// Stand-in for the native record layouts of Omap's API (the C header the native DLL and OmapCLI share):
// the fields this stand-in reads and writes, at the byte offsets 002's converters use.
using System;
using System.Runtime.InteropServices;

namespace OmapStandIn
{
    [StructLayout(LayoutKind.Sequential)] unsafe struct CopyData { public UIntPtr dwData; public int cbData; public byte* lpData; }
    [StructLayout(LayoutKind.Explicit, Size = 12)] struct PluginVer { [FieldOffset(0)] public int iOmapVer; [FieldOffset(4)] public int iCadPluginVer; [FieldOffset(8)] public int iGisPluginVer; }
    [StructLayout(LayoutKind.Explicit, Size = 528)]
    unsafe struct Prj
    {
        [FieldOffset(4)] public fixed byte strPrjType[32];
        [FieldOffset(100)] public fixed byte strGeogcs[64]; [FieldOffset(164)] public fixed byte strDatum[32]; [FieldOffset(196)] public fixed byte strSpheroid[36];
        [FieldOffset(232)] public double dSemimajorAxis; [FieldOffset(240)] public double dSemiminorAxis; [FieldOffset(248)] public double dInverseFlattening;
        [FieldOffset(296)] public fixed byte strAngularUnit[32]; [FieldOffset(328)] public double dAngularUnit;
        [FieldOffset(408)] public double dFalseEasting; [FieldOffset(416)] public double dFalseNorthing; [FieldOffset(424)] public double dCentralMeridian;
        [FieldOffset(432)] public double dScaleFactor; [FieldOffset(440)] public double dLatitudeOfOrigin;
        [FieldOffset(520)] public int iPrjType; [FieldOffset(524)] public int iCoordType;
    }
    [StructLayout(LayoutKind.Explicit, Size = 488)] unsafe struct DefMap { [FieldOffset(0)] public int idMap; [FieldOffset(4)] public int iMinLevel; [FieldOffset(8)] public int iMaxLevel; [FieldOffset(12)] public int iCoordType; [FieldOffset(20)] public int iTileSize; [FieldOffset(28)] public fixed byte strName[460]; }
    [StructLayout(LayoutKind.Explicit, Size = 1088)] unsafe struct CustomMap { [FieldOffset(0)] public int idMap; [FieldOffset(20)] public int iMinLevel; [FieldOffset(24)] public int iMaxLevel; [FieldOffset(28)] public int iCoordType; [FieldOffset(36)] public int iTileSize; [FieldOffset(46)] public fixed byte strName[64]; [FieldOffset(178)] public fixed byte strUrl[910]; }
    [StructLayout(LayoutKind.Explicit, Size = 852)] struct WebSocketConf { }
    [StructLayout(LayoutKind.Explicit, Size = 192)]
    struct ReqContour
    {
        [FieldOffset(16)] public double x_lng1; [FieldOffset(24)] public double y_lat1; [FieldOffset(32)] public double x_lng2; [FieldOffset(40)] public double y_lat2;
        [FieldOffset(48)] public byte bRealLl; [FieldOffset(56)] public int iElevValue; [FieldOffset(64)] public int iCheckResult; [FieldOffset(68)] public int iRet; [FieldOffset(88)] public int nData;
    }
    [StructLayout(LayoutKind.Explicit, Size = 72)] unsafe struct SysCoorInfo { [FieldOffset(40)] public int iCoorType; [FieldOffset(44)] public fixed byte hash[16]; [FieldOffset(64)] public byte* strInfo; }
    [StructLayout(LayoutKind.Explicit, Size = 104)] struct PixelInfo { [FieldOffset(0)] public double dMeterX; [FieldOffset(8)] public double dMeterY; [FieldOffset(16)] public int iLevel; }
    [StructLayout(LayoutKind.Explicit, Size = 56)] struct WinMapInfo { [FieldOffset(0)] public double lng; [FieldOffset(8)] public double lat; [FieldOffset(16)] public byte bReal; [FieldOffset(24)] public double x_lng; [FieldOffset(32)] public double y_lat; [FieldOffset(44)] public int iMapLevel; [FieldOffset(48)] public int iMapType; }
    [StructLayout(LayoutKind.Explicit, Size = 108)] unsafe struct ItemList { [FieldOffset(0)] public uint idObj; [FieldOffset(4)] public int iType; [FieldOffset(8)] public fixed byte strName[100]; }
    [StructLayout(LayoutKind.Explicit, Size = 40)] struct PhotoPic { [FieldOffset(0)] public long idPic; [FieldOffset(8)] public uint tmPhoto; [FieldOffset(16)] public double lat; [FieldOffset(24)] public double lng; }
    [StructLayout(LayoutKind.Explicit, Size = 24)] struct Latlng { [FieldOffset(0)] public double lat; [FieldOffset(8)] public double lng; [FieldOffset(16)] public byte bReal; }
    [StructLayout(LayoutKind.Explicit, Size = 40)] struct RelatePoint { [FieldOffset(0)] public double lng; [FieldOffset(8)] public double lat; [FieldOffset(16)] public byte bReal; [FieldOffset(24)] public double x; [FieldOffset(32)] public double y; }
    [StructLayout(LayoutKind.Explicit, Size = 136)]
    unsafe struct SrhReq { [FieldOffset(4)] public int iSrhOpt; [FieldOffset(8)] public int iObjType; [FieldOffset(12)] public uint idParent; [FieldOffset(20)] public byte bNoChild; [FieldOffset(24)] public int iMaxCnt; [FieldOffset(28)] public fixed byte strSrhTxt[100]; [FieldOffset(132)] public byte bNoCase; }
    [StructLayout(LayoutKind.Explicit, Size = 48)] struct SrhRes { [FieldOffset(0)] public uint idObj; [FieldOffset(4)] public int iObjType; }
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    struct DataItem { [FieldOffset(0)] public int iDataLen; [FieldOffset(4)] public int iObjType; [FieldOffset(8)] public uint idObj; [FieldOffset(12)] public uint idParent; [FieldOffset(24)] public int iParentIndex; }
    [StructLayout(LayoutKind.Explicit, Size = 8)] struct OptHdr { [FieldOffset(0)] public int nObj; [FieldOffset(4)] public int iDataLen; }
    [StructLayout(LayoutKind.Explicit, Size = 64)] struct GetMap { [FieldOffset(0)] public double x_lng1; [FieldOffset(8)] public double y_lat1; [FieldOffset(16)] public double x_lng2; [FieldOffset(24)] public double y_lat2; [FieldOffset(40)] public long iMaxPixel; [FieldOffset(48)] public int iMaxLevel; [FieldOffset(52)] public uint width; [FieldOffset(56)] public uint height; }
    [StructLayout(LayoutKind.Explicit, Size = 328)]
    unsafe struct GetMapFile
    {
        [FieldOffset(0)] public int iMapType; [FieldOffset(16)] public int iRet; [FieldOffset(20)] public int width; [FieldOffset(24)] public int height;
        [FieldOffset(32)] public double x_lng1; [FieldOffset(40)] public double y_lat1; [FieldOffset(48)] public double x_lng2; [FieldOffset(56)] public double y_lat2;
        [FieldOffset(64)] public byte bRealLl; [FieldOffset(65)] public byte bFile; [FieldOffset(66)] public byte bImageType; [FieldOffset(68)] public fixed byte strFile[260];
    }
    [StructLayout(LayoutKind.Explicit, Size = 400)] unsafe struct GroupRec { [FieldOffset(0)] public int nChild; [FieldOffset(12)] public fixed byte strName[100]; [FieldOffset(113)] public byte bGroup; }
    [StructLayout(LayoutKind.Explicit, Size = 456)]
    unsafe struct SignRec { [FieldOffset(0)] public uint iTime; [FieldOffset(8)] public double lat; [FieldOffset(16)] public double lng; [FieldOffset(24)] public int iAltitude; [FieldOffset(28)] public fixed byte strName[100]; [FieldOffset(138)] public byte bRealLl; [FieldOffset(148)] public int iSignPic; [FieldOffset(152)] public uint dwSignClr; }
    [StructLayout(LayoutKind.Explicit, Size = 32)] struct PointRec { [FieldOffset(0)] public double lng; [FieldOffset(8)] public double lat; [FieldOffset(24)] public int iAltitude; }
    [StructLayout(LayoutKind.Explicit, Size = 128)]
    unsafe struct TrackRec { [FieldOffset(0)] public fixed byte strName[100]; [FieldOffset(100)] public byte bRealLl; [FieldOffset(102)] public byte bClose; [FieldOffset(108)] public int nMtp; [FieldOffset(112)] public int iShowType; [FieldOffset(116)] public int iLineWidth; [FieldOffset(124)] public uint dwLineClr; }
    [StructLayout(LayoutKind.Explicit, Size = 176)]
    unsafe struct ShapeRec { [FieldOffset(0)] public fixed byte strName[100]; [FieldOffset(100)] public byte bRealLl; [FieldOffset(104)] public int nMtp; [FieldOffset(108)] public int iLineWidth; [FieldOffset(116)] public int iAreaAlpha; [FieldOffset(128)] public uint dwLineClr; [FieldOffset(132)] public uint dwAreaClr; }
    [StructLayout(LayoutKind.Explicit, Size = 8)] struct ObjChange { [FieldOffset(0)] public int iFlag; [FieldOffset(4)] public int nList; }
    [StructLayout(LayoutKind.Explicit, Size = 536)] unsafe struct GeoDecode { [FieldOffset(0)] public double lat; [FieldOffset(8)] public double lng; [FieldOffset(16)] public byte bReal; [FieldOffset(20)] public int nLevel; [FieldOffset(24)] public fixed byte strArea[8 * 64]; }
    [StructLayout(LayoutKind.Explicit, Size = 16)] struct Progress { [FieldOffset(0)] public double dRate; [FieldOffset(8)] public int iCmd; }
    [StructLayout(LayoutKind.Explicit, Size = 8)] struct PatHdr { [FieldOffset(0)] public int nItem; }
    [StructLayout(LayoutKind.Explicit, Size = 64)] unsafe struct PatItem { [FieldOffset(0)] public uint id; [FieldOffset(4)] public fixed byte strName[60]; }
}
