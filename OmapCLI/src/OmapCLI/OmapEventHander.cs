/*
 * Defines the event kinds and the callback signatures through which decoded Omap data reaches
 * client code. Every delegate here except WndProc returns void and takes either one decoded record
 * or an array of them, so a handler can only consume data and cannot hand a result back to the
 * sender. WndProc returns int and takes pointer-sized wParam and lParam, matching the native
 * window-procedure form that OmapWndCLI.Create passes to Omap as a function pointer.
 */
using System;

namespace OmapCLI
{
    /// <summary>
    /// 客户定义的事件类型
    /// </summary>
    [Serializable]
    [Flags]
    public enum eEventHanderType
    {
        /// <summary>
        /// 当OMAP转换模块对话框激活时置顶插件窗口
        /// </summary>    
        eBringWindowsToTop,
        /// <summary>
        /// 按钮激活事件, 用*** 来区分不同 的 Button, 传入参数为 Button ID
        /// </summary>
        eOmapBtnCliked,
        /// <summary>
        /// 请求全屏数字高清地图的回调消息, 地图参照物
        /// </summary>
        eGetMapProcess,
        /// <summary>
        /// 取得行政区域边界函数. 当隐藏窗口时请求.
        /// </summary>
        eGetContourProcess,
        /// <summary>
        /// 请求手机地图的回调消息
        /// </summary>
        eGetMapFile,
        /// <summary>
        /// 请求解析地址结构体. 
        /// </summary>
        eDecodeObjTree,
        /// <summary>
        /// 设置为保留
        /// </summary>
        eTest = 6,
    };

    #region 事件传递参数

    public delegate void GetContourEventHander(tagOmapReqContourCli pReqCon);
    /// <summary>
    /// Array forms like this one deliver a whole reply in a single call, so a handler sees all
    /// records together rather than one call per record.
    /// </summary>
    public delegate void GetCustomMapEventHander(tagCustomMap[] pCms);
    public delegate void GetDefMapEventHander(tagDefMap[] pDms);
    public delegate void GetGeoDecodeEventHander(tagOmapGeoDecodeCli gd);
    public delegate void GetGooglePixelInfoEventHander(tagOApiPixelInfoCli[] pOpi);
    public delegate void GetLatlngByTimeEventHander(tagOphotoMapPicCli[] pPics);
    public delegate void GetLatlngEventHander(tagOmapLatlngCli oll);
    public delegate void GetMapInfoEventHander(tagWinMapInfoCli pWmi);
    public delegate void GetObjChangeEventHander(tagOApiObjChageHdrCli pOch);
    /// <summary>
    /// Directions, groups, shapes, signs and tracks each have an array form and a single-record
    /// form over the same element type, so one per-element handler can serve both by looping over
    /// the array.
    /// </summary>
    public delegate void GetObjDirectionsArrayEventHander(tagOApiMapDirections[] pDirs);
    public delegate void GetObjDirectionsEventHander(tagOApiMapDirections pDir);
    public delegate void GetObjGroupArrayEventHander(tagOApiObjGroup[] pGroups);
    public delegate void GetObjGroupEventHander(tagOApiObjGroup pGroup);
    public delegate void GetObjListEventHander(tagOApiItemList[] pOlvs);
    public delegate void GetObjShapeArrayEventHander(tagOApiMapShape[] pShapes);
    public delegate void GetObjShapeEventHander(tagOApiMapShape pShape);
    public delegate void GetObjSignArrayEventHander(tagOApiMapSign[] pSigns);
    public delegate void GetObjSignEventHander(tagOApiMapSign pSign);
    public delegate void GetObjSrhResEventHander(tagOApiObjectSrhResCli[] pSrhRes);
    public delegate void GetObjTrackArrayEventHander(tagOApiMapTrack[] pTracks);
    public delegate void GetObjTrackEventHander(tagOApiMapTrack pTrack);
    public delegate void GetObjTreeStructEventHander(tagOApiObjTree pObjTree);
    public delegate void GetOmapMapDataEventHander(tagOmapGetMapCli pMap);
    public delegate void GetOmapMapFileEventHander(tagOmapGetMapFileCli pMapFile);
    public delegate void GetOmapPluginVerEventHander(tagPluginVer pPluginVer);
    /// <summary>
    /// The eEventHanderType argument travels with the progress value, so a single handler can
    /// follow progress for several request kinds and tell their updates apart.
    /// </summary>
    public delegate void GetProgressRateEventHander(double dProgRate, eEventHanderType eType);
    public delegate void GetSysCoorCenterEventHander(tagOApiRelatePoint pOrp);
    public delegate void GetSysCoorInfoEventHander(tagOApiSysCoorInfoCli pSci);
    public delegate void GetSysCoordProjEventHander(tagPrj pPrj);
    public delegate void GetWebSocketConfEventHander(tagWebSocketConf pWebSocket);

    /// <summary>
    /// 无传递参数的事件句柄.
    /// </summary>
    /// <param name="eType">事件类型: eOmapBtnCliked, eBringWindowsToTop</param>
    public delegate void NullParamEventHander(eEventHanderType eType);

    public delegate void SetObjTreeEventHander(tagOApiObjIdItem[] pObjIds);
    /// <summary>
    /// The button status arrives as a bare int with no enum, so the handler has to interpret the
    /// value itself.
    /// </summary>
    public delegate void SetOmapBtnEventHander(int iBtnStatus);

    /// <summary>
    /// Native window-procedure form: window handle, message id, and pointer-sized wParam and
    /// lParam.
    /// </summary>
    internal unsafe delegate int WndProc(HWND__* hWnd, uint msg, UIntPtr wParam, IntPtr lParam);

    #endregion

}
