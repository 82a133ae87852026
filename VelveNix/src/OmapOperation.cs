/*
 * Wraps the OmapCLI API object behind static calls, shows Windows message boxes for failure codes,
 * and finds or starts the map program's window. The static constructor runs once, before any
 * static member is first used. It creates oform, then builds one delegate per result kind, each
 * pointing at an OmapEventHander method, and registers each one with g_omapApi. Most public
 * methods forward their arguments to g_omapApi and pass the returned status code to
 * AlertErrSendOmapMsg. A few methods first reset a GlobalValue field before sending the request.
 * StartOmap reads the install path from the current user's registry when the program's window is
 * not found, and starts the program from that path.
 */
using System;
using OmapCLI;
using System.Runtime.InteropServices;
using VelveNix.Utils;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
namespace VelveNix
{
    /// <summary>
    /// Every member is static, so all callers share one API object, one set of registered handlers
    /// and one stored parent window handle.
    /// </summary>
    public class OmapOperation
    {
        /// <summary>
        /// Stays IntPtr.Zero until SetParentHandle is called. While it is zero, BringWindowsToTop
        /// shows a prompt instead of activating a window.
        /// </summary>
        private static IntPtr m_ParentHwnd = IntPtr.Zero;	// 父窗口
        public static OmapWndCLI oform = new OmapWndCLI();
        /// <summary>
        /// Static field initializers run in textual order, so oform has been constructed before
        /// OmapWndCLI.g_omapCli is read here. Both run before the static constructor body calls
        /// oform.Create.
        /// </summary>
        public static COmapApiCLI g_omapApi = OmapWndCLI.g_omapCli;
        /// <summary>
        /// Each delegate is stored in a static field for the lifetime of the class, so it stays
        /// reachable for as long as it is registered with g_omapApi.
        /// </summary>
        static GetLatlngEventHander g_ehGetLatlng = null;		// 获取屏幕中轴经纬度委托
        static GetGeoDecodeEventHander g_ehGeoDecode = null;	// 获取大地地理位置委托
        static GetLatlngByTimeEventHander g_ehGetLatlngByTime = null;	// 获取图片经纬度委托
        static GetObjListEventHander g_ehGetObjList = null;		// 获取对象列表委托
        static GetObjSignEventHander g_ehGetSign = null;		// 获取单个图片标注对象信息委托
        static GetObjTrackEventHander g_ehGetTrack = null;		// 获取单个轨迹标注对象信息委托
        static GetObjShapeEventHander g_ehGetShape = null;		// 获取单个区域对象信息委托
        static GetObjDirectionsEventHander g_ehGetDir = null;	// 获取单个路线对象信息委托
        static GetObjGroupEventHander g_ehGetGroup = null;		// 获取对象组信息委托
        static GetObjSignArrayEventHander g_ehGetSigns = null;	// 获取一组图片标注对象信息委托
        static GetObjTrackArrayEventHander g_ehGetTracks = null;	// 获取一组轨迹标注对象信息委托
        static GetObjShapeArrayEventHander g_ehGetShapes = null;	// 获取一组区域对象信息委托
        static GetObjDirectionsArrayEventHander g_ehGetDirs = null;	// 获取一组路线对象信息委托
        static GetObjGroupArrayEventHander g_ehGetGroups = null;	// 获取一组对象组信息委托
        static NullParamEventHander g_ehNullParam = null;		// 获取空数据参数委托
        static GetObjChangeEventHander g_ehGetObjChange = null; // 跟踪获取对象变化委托
        static GetMapInfoEventHander g_ehGetMapInfo = null;	// 获取主窗口地图信息委托
        static GetGooglePixelInfoEventHander g_ehGetPixelInfo = null;// 获取谷歌投影坐标系某点像素委托
        static GetSysCoorCenterEventHander g_ehGetSysCoorCenter = null; // 获取屏幕中心坐标点委托
        static GetSysCoorInfoEventHander g_ehGetSysCoorInfo = null;	// 获取平面坐标系信息委托
        static GetObjTreeStructEventHander g_ehGetObjTree = null;	// 获取组对象及其子对象结构委托
        static GetProgressRateEventHander g_ehGetProgRate = null;	// 获取相应进度委托
        static GetOmapMapDataEventHander g_ehGetMapData = null;		// 获取奥维地图数据委托
        static GetOmapMapFileEventHander g_ehGetMapFile = null;		// 获取地图文件数据委托
        static GetObjSrhResEventHander g_ehGetObjSrh = null;	// 获取对象搜索结果委托
        static GetContourEventHander g_ehGetContour = null;		// 获取当前显示的地图等高线
        static SetObjTreeEventHander g_ehSetObjIds = null;		// 创建带树状关联关系的一组对象结果事件
        static SetOmapBtnEventHander g_ehSetOmapBtn = null;		// 获取按钮栏按钮接口的事件
        static GetWebSocketConfEventHander g_ehGetWebSocketConf = null;	// 获取OmapHttpService访问webSocket地址的端口事件
        static GetCustomMapEventHander g_ehGetCusMap = null;	// 获取自定义地图列表
        static GetDefMapEventHander g_ehGetDefMap = null;		// 获取自带地图列表
        static GetSysCoordProjEventHander g_ehGetSysCoordProj = null; // 获取系统选择坐标系
        static GetOmapPluginVerEventHander g_ehGetOmapPluginVer = null; // 获取OmapPlugin版本号
        /// <summary>
        /// Used by StartOmap to look up a running window by its class name alone; a null title
        /// matches any title.
        /// </summary>
        [DllImport("User32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        //ShowWindow 控制台窗体句柄 显示窗口
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        /// <summary>
        /// Only SW_SHOW is passed by this class. It is used to restore a minimized window before
        /// SetForegroundWindow.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_SHOWNORMAL = 1;
        public const int SW_SHOW = 5;
        /// <summary>
        /// Returns true when the given window is minimized. StartOmap and BringWindowsToTop use it
        /// to decide whether to call ShowWindow first.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);
        //===========================================
        public static void SetParentHandle(IntPtr hwnd)
        {
            m_ParentHwnd = hwnd;
        }
        /// <summary>
        /// Maps a status code to a message that starts with a newline, so it can be appended to
        /// other text. Non-negative codes and -7 return the empty string before the switch. -102
        /// also gives an empty string, because its case breaks without assigning. Any unlisted
        /// negative code gets the generic text. For example, -104 yields the "pixels too high"
        /// message, while -9 falls to default.
        /// </summary>
        public static string GetOmapDataErrMsg(int iRet)
        {
            string strRet = "";
            if (iRet >= 0 || iRet == -7)
                return strRet;

            switch (iRet)
            {
                //omapApi_GetOmapMapData 返回错误码参考（如果有新增错误码，请及时通知我们更新）
                case -1:
                    strRet = "\n奥维VIP级别不够！";
                    break;
                case -2:
                    strRet = "\n该功能需要升级到SVIP！";
                    break;
                case -101:
                    strRet = "\n坐标系设置错误(或位置偏差过大)！";
                    break;
                case -103:
                    strRet = "\n地图尺寸太大！";
                    break;
                case -104:
                    strRet = "\n地图像素太高！";
                    break;
                case -105:
                    strRet = "\n创建地图失败！";
                    break;
                case -106:
                    strRet = "\n地图扭曲太大！请纠正位置或重新设置平面坐标系。";
                    break;
                case -102:
                    break;
                case -3:
                    strRet = "\n坐标系错误！";
                    break;
                case -6:
                    strRet = "\n未知错误！";
                    break;
                case -5:
                    strRet = "\n内存异常！";
                    break;
                case -4:
                    strRet = "\n参数错误！";
                    break;
                default:
                    strRet = "\n其他错误！";
                    break;
            }

            return strRet;
        }
        /// <summary>
        /// Takes a long so that both int and Int64 results can be passed in. A non-negative code
        /// returns at once. Each negative code shows one modal message box, which blocks the
        /// calling thread until it is dismissed. Codes below -8, such as -9, reach the default
        /// "unknown error" box.
        /// </summary>
        public static void AlertErrSendOmapMsg(long iRet)
        {
            if (iRet >= 0)
                return;
            switch (iRet)
            {
                case -1:
                    System.Windows.Forms.MessageBox.Show("没有找到奥维地图程序窗口");
                    break;
                case -2:
                    System.Windows.Forms.MessageBox.Show("向奥维地图程序注册失败");
                    break;
                case -3:
                    System.Windows.Forms.MessageBox.Show("奥维地图程序版本太低");
                    break;
                case -4:
                    System.Windows.Forms.MessageBox.Show("参数非法");
                    break;
                case -5:
                    System.Windows.Forms.MessageBox.Show("当前奥维地图绑定用户不是VIP用户，不支持此API接口");
                    break;
                case -6:
                    System.Windows.Forms.MessageBox.Show("消息处理失败");
                    break;
                case -7:
                    System.Windows.Forms.MessageBox.Show("当前奥维地图绑定用户不是SVIP用户，不支持此API接口");
                    break;
                case -8:
                    System.Windows.Forms.MessageBox.Show("奥维对象未载入, 请稍候...");
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("未知错误");
                    break;
            }
        }
        public static int iInferfaceVer = 220;
        // 奥维地图显示操作。参数说明：
        //   lat:标识地理纬度，lng:标识地理经度, bGcj02:标识输入的经纬度是否为GCJ-02坐标系，如果是false, 则输入的坐标系为WGS-84坐标系。
        //  GCJ-02说明：中国国家测绘局在WGS-84基础上制定了GCJ-02坐标系
        public static void SetOmapTmpSign(double lat, double lng, bool bGcj02 = false)
        {
            // Forwards the coordinates and flag without checking a status; nothing is returned to
            // the caller.
            g_omapApi.SetOmapTmpSign(lat, lng, bGcj02);
        }
        public static void CleanOmapTmpObject()
        {
            g_omapApi.CleanOmapTmpObject();
        }
        /// <summary>
        /// The five SetOmapObject overloads differ only in the object type passed on. Each returns
        /// g_omapApi's Int64 result unchanged after alerting on a negative value. idParent 0 places
        /// the object at the top of the tree.
        /// </summary>
        public static Int64 SetOmapObject(uint idObj, tagOApiObjGroup pGroup, uint idParent = 0, int iPosition = 0)
        {
            Int64 iRet = g_omapApi.SetOmapObject(idObj, pGroup, idParent, iPosition);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        public static Int64 SetOmapObject(uint idObj, tagOApiMapSign pSign, uint idParent = 0, int iPosition = 0)
        {
            Int64 iRet = g_omapApi.SetOmapObject(idObj, pSign, idParent, iPosition);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        public static Int64 SetOmapObject(uint idObj, tagOApiMapTrack pTrack, uint idParent = 0, int iPosition = 0)
        {
            Int64 iRet = g_omapApi.SetOmapObject(idObj, pTrack, idParent, iPosition);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        public static Int64 SetOmapObject(uint idObj, tagOApiMapShape pShape, uint idParent = 0, int iPosition = 0)
        {
            Int64 iRet = g_omapApi.SetOmapObject(idObj, pShape, idParent, iPosition);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        public static Int64 SetOmapObject(uint idObj, tagOApiMapDirections pDir, uint idParent = 0, int iPosition = 0)
        {
            Int64 iRet = g_omapApi.SetOmapObject(idObj, pDir, idParent, iPosition);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        // 跳转到指定经纬度位置(输入的坐标系为WGS-84坐标系)
        public static int SetOmapLevelAndLocationExt(int iMapID, int iMapLevel, double x_lng, double y_lat, byte bActive, byte bReal, int iTimeoutMs = -1)
        {
            // iTimeoutMs defaults to -1 and is forwarded as is. bActive and bReal are bytes and
            // are not validated here.
            int iRet = g_omapApi.SetOmapLevelAndLocationExt(iMapID, iMapLevel, x_lng, y_lat, bActive, bReal, iTimeoutMs);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        public static int GetLatlng()
        {
            // The returned int is only the request status. The registered GetLatlngEventHander
            // delegate points at OmapEventHander.GetLatlng.
            int iRet = g_omapApi.GetLatlng();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        public static int SetPicSignList(tagOphotoMapPicCli[] pOm)
        {
            // The whole array is passed through. A negative status triggers the alert but is still
            // returned to the caller.
            int iRet = g_omapApi.SetPicSignList(pOm);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        public static void GeoDecodeLatlng(double lat, double lng, bool bGcj02 = false)
        {
            // Unlike most wrappers, this one neither returns nor checks a status code. The
            // registered geo-decode delegate points at OmapEventHander.GetGeoDecode.
            g_omapApi.GeoDecodeLatlng(lat, lng, bGcj02);
        }

        public static int GetLatlngByTime(tagOphotoMapPicCli[] pOmps)
        {
            // The registered GetLatlngByTimeEventHander delegate points at
            // OmapEventHander.GetLatlngByTime.
            int iRet = g_omapApi.GetLatlngByTime(pOmps);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        // 获取指定组对象下一级指定类型对象列表
        // 奥维地图存在树状关联组织的对象结构。0 为奥维树状关联结构的最顶层，非0 为某个组的ID 值。
        public static int GetObjList(uint idParent)
        {
            // Calls the API's GetOmapObjectList; the wrapper's shorter name does not match it.
            // Passing 0 lists the top level.
            int iRet = g_omapApi.GetOmapObjectList(idParent);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        /// <summary>
        /// 获取指定对象的信息
        /// </summary>
        /// <param name="idObj">对象ID</param>
        /// <param name="bLlType">坐标类型0 - GCJ02,1 - WGS84</param>
        public static int GetObj(uint idObj, byte bLlType = 0)
        {
            // bLlType defaults to 0, the GCJ-02 value in the summary above.
            int iRet = g_omapApi.GetOmapObject(idObj, bLlType);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        // 删除指定对象
        // 返回:0 - 成功；负数 - 在AlertErrSendOmapMsg 里定义，奥维出错原因
        public static int DelOmapObject(uint[] pidList, int nId, bool bNoGroup = false,bool bForceDel = false)
        {
            // pidList, nId and both flags are forwarded unchanged; the flags default to false.
            int iRet = g_omapApi.DelOmapObject(pidList, nId, bNoGroup, bForceDel);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        /// <summary>
        /// Reads LastVersion and LastRunPath from one key under HKEY_CURRENT_USER. A missing key
        /// leaves runKey null, so the GetValue call throws; a missing or non-int LastVersion makes
        /// the cast throw. Either exception lands in the catch, which shows a box and returns
        /// false. In that case iVersion may already be 0 and strAppPath is left as the caller
        /// passed it.
        /// </summary>
        public static bool GetOmapVersion(ref int iVersion, ref string strAppPath)
        {
            RegistryKey rootRegKey; //放在HKEY_CURRENT_USER\\下的根键
            rootRegKey = Registry.CurrentUser;
            try
            {
                RegistryKey runKey;//表示MainFrm键
                runKey = rootRegKey.OpenSubKey("Software\\Welbebex Software\\omap\\MainFrm");
                using (runKey)
                {
                iVersion = 0;
				// The value is unboxed with a direct cast, so it must be stored as a 32-bit
				// integer (DWORD); any other type throws and is handled by the catch.
				iVersion = (int)runKey.GetValue("LastVersion");
                strAppPath = (string)runKey.GetValue("LastRunPath");
                }
                // Reached only when both reads succeed, after the using block has disposed runKey.
                rootRegKey.Close();
            }
            catch
            {
                MessageBox.Show("获取Omap版本号失败！");
                return false;
            }


            return true;
        }

        //启动Omap
        public static bool StartOmap(string strAppPath = null)
        {
            // A zero handle means no top-level window with class "omapWin" exists. That sends
            // control to the launch branch; otherwise the existing window is activated.
            IntPtr iWnd = FindWindow("omapWin", null);

            if (iWnd == IntPtr.Zero)
            {
                // The registry is consulted only when the caller gave no path. The version read
                // there is discarded; only the path is used.
                if (strAppPath == null)
                {
                    int iVersion = 0;
                    if (OmapOperation.GetOmapVersion(ref iVersion, ref strAppPath) == false)
                        return false;
                }
                //启动奥维地图安装目录下面的应用程序
                try
                {
                    // Any exception from Process.Start, such as a path that no longer exists, is
                    // caught below and reported as a registry-path mismatch. On success the method
                    // returns true without waiting for the new window to appear.
                    Process.Start(strAppPath);
                }
                catch
                {
                    MessageBox.Show("注册表路径与实际路径不符");
                    return false;
                }
            }
            else
            {
                // A minimized window is shown first, because activating it alone would leave it
                // minimized.
                if (IsIconic(iWnd))
                {
                    //最小化时
                    ShowWindow(iWnd, SW_SHOW);
                }
                SetForegroundWindow(iWnd);
            }

            return true;
        }
        public static void BringWindowsToTop()
        {
            // Uses the handle stored by SetParentHandle. This is the same restore-then-activate
            // sequence StartOmap applies to the map window.
            if (m_ParentHwnd != IntPtr.Zero)
            {
                if (IsIconic(m_ParentHwnd))
                {
                    //最小化时
                    ShowWindow(m_ParentHwnd, SW_SHOW);
                }
                SetForegroundWindow(m_ParentHwnd);
            }
            else
            {
                MessageBox.Show("请先调用函数[SetParentHandle]设置m_ParentHwnd！");
            }
        }
        static OmapOperation()
        {
            // Create runs before any handler is registered. Any wrapper call therefore reaches the
            // API only after both steps have finished, since the first access to the class runs
            // this constructor.
            oform.Create();

            // Each pair builds a delegate and passes it to SetEventHander. The C# compiler picks
            // the overload from the delegate's type, so each result kind is bound to its own
            // OmapEventHander method. Adding a result kind means adding a field and a pair here.
            g_ehGetLatlng = new GetLatlngEventHander(OmapEventHander.GetLatlng);
            g_omapApi.SetEventHander(g_ehGetLatlng);
            g_ehGeoDecode = new GetGeoDecodeEventHander(OmapEventHander.GetGeoDecode);
            g_omapApi.SetEventHander(g_ehGeoDecode);
            g_ehGetLatlngByTime = new GetLatlngByTimeEventHander(OmapEventHander.GetLatlngByTime);
            g_omapApi.SetEventHander(g_ehGetLatlngByTime);
            g_ehGetObjList = new GetObjListEventHander(OmapEventHander.GetObjList);
            g_omapApi.SetEventHander(g_ehGetObjList);
            g_ehGetSign = new GetObjSignEventHander(OmapEventHander.GetObjSign);
            g_omapApi.SetEventHander(g_ehGetSign);
            g_ehGetTrack = new GetObjTrackEventHander(OmapEventHander.GetObjTrack);
            g_omapApi.SetEventHander(g_ehGetTrack);
            g_ehGetShape = new GetObjShapeEventHander(OmapEventHander.GetObjShape);
            g_omapApi.SetEventHander(g_ehGetShape);
            g_ehGetDir = new GetObjDirectionsEventHander(OmapEventHander.GetObjDirections);
            g_omapApi.SetEventHander(g_ehGetDir);
            g_ehGetGroup = new GetObjGroupEventHander(OmapEventHander.GetObjGroup);
            g_omapApi.SetEventHander(g_ehGetGroup);
            g_ehGetSigns = new GetObjSignArrayEventHander(OmapEventHander.GetObjSignArray);
            g_omapApi.SetEventHander(g_ehGetSigns);
            g_ehGetTracks = new GetObjTrackArrayEventHander(OmapEventHander.GetObjTrackArray);
            g_omapApi.SetEventHander(g_ehGetTracks);
            g_ehGetShapes = new GetObjShapeArrayEventHander(OmapEventHander.GetObjShapeArray);
            g_omapApi.SetEventHander(g_ehGetShapes);
            g_ehGetDirs = new GetObjDirectionsArrayEventHander(OmapEventHander.GetObjDirectionsArray);
            g_omapApi.SetEventHander(g_ehGetDirs);
            g_ehGetGroups = new GetObjGroupArrayEventHander(OmapEventHander.GetObjGroupArray);
            g_omapApi.SetEventHander(g_ehGetGroups);
            g_ehNullParam = new NullParamEventHander(OmapEventHander.NullParameh);
            g_omapApi.SetEventHander(g_ehNullParam);
            g_ehGetObjChange = new GetObjChangeEventHander(OmapEventHander.GetObjChange);
            g_omapApi.SetEventHander(g_ehGetObjChange);
            g_ehGetMapInfo = new GetMapInfoEventHander(OmapEventHander.GetWinMapInfo);
            g_omapApi.SetEventHander(g_ehGetMapInfo);
            g_ehGetPixelInfo = new GetGooglePixelInfoEventHander(OmapEventHander.GetGooglePixelInfo);
            g_omapApi.SetEventHander(g_ehGetPixelInfo);
            g_ehGetSysCoorCenter=new GetSysCoorCenterEventHander(OmapEventHander.GetSysCoorCenter);
            g_omapApi.SetEventHander(g_ehGetSysCoorCenter);
            g_ehGetSysCoorInfo = new GetSysCoorInfoEventHander(OmapEventHander.GetSysCoorInfo);
            g_omapApi.SetEventHander(g_ehGetSysCoorInfo);
            g_ehGetObjTree = new GetObjTreeStructEventHander(OmapEventHander.GetOmapObjTree);
            g_omapApi.SetEventHander(g_ehGetObjTree);
            g_ehGetProgRate = new GetProgressRateEventHander(OmapEventHander.GetProgressRate);
            g_omapApi.SetEventHander(g_ehGetProgRate);
            g_ehGetMapData = new GetOmapMapDataEventHander(OmapEventHander.GetOmapMapData);
            g_omapApi.SetEventHander(g_ehGetMapData);
            g_ehGetMapFile = new GetOmapMapFileEventHander(OmapEventHander.GetOmapMapFile);
            g_omapApi.SetEventHander(g_ehGetMapFile);
            g_ehGetObjSrh = new GetObjSrhResEventHander(OmapEventHander.GetObjSrh);
            g_omapApi.SetEventHander(g_ehGetObjSrh);
            g_ehGetContour = new GetContourEventHander(OmapEventHander.GetContour);
            g_omapApi.SetEventHander(g_ehGetContour);
            g_ehSetObjIds = new SetObjTreeEventHander(OmapEventHander.SetObjIds);
            g_omapApi.SetEventHander(g_ehSetObjIds);
            g_ehSetOmapBtn = new SetOmapBtnEventHander(OmapEventHander.SetOmapBtn);
            g_omapApi.SetEventHander(g_ehSetOmapBtn);
            g_ehGetWebSocketConf = new GetWebSocketConfEventHander(OmapEventHander.GetWebSocketConf);
            g_omapApi.SetEventHander(g_ehGetWebSocketConf);
            g_ehGetCusMap = new GetCustomMapEventHander(OmapEventHander.GetCusMapCfgList);
            g_omapApi.SetEventHander(g_ehGetCusMap);
            g_ehGetDefMap = new GetDefMapEventHander(OmapEventHander.GetDefMapCfgList);
            g_omapApi.SetEventHander(g_ehGetDefMap);
            g_ehGetSysCoordProj = new GetSysCoordProjEventHander(OmapEventHander.GetSysCoordProj);
            g_omapApi.SetEventHander(g_ehGetSysCoordProj);
            g_ehGetOmapPluginVer = new GetOmapPluginVerEventHander(OmapEventHander.GetOmapPluginVer);
            g_omapApi.SetEventHander(g_ehGetOmapPluginVer);
        }

        //获取OmapPlugin版本
        public static int GetOmapPluginVer()
        {
            // Clears GlobalValue.pPluginVer before sending the request, so the field does not keep
            // a value from an earlier call while this one is pending.
            GlobalValue.pPluginVer = null;
            int iRet = g_omapApi.GetOmapPluginVer();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //跟随奥维对象变化
        public static int FollowObjChange(int iAppID = -1)
        {
            // Returns the API status without alerting. iAppID defaults to -1.
            return g_omapApi.FollowObjChange(iAppID);
        }
        //是否跟踪奥维窗口地图信息改变，iFollowMs=0 - 不跟踪，>0 - 跟踪时间间隔（单位：毫秒。为了用户体验设计，时间不宜过小）
        public static int FollowWinMapInfo(int iFollowMs)
        {
            // Per the comment above, 0 stops following. The status is returned without alerting.
            return g_omapApi.FollowWinMapInfo(iFollowMs);
        }
        //获取奥维地图信息
        public static void GetWinMapInfo(byte bRealLL)
        {
            // Clears GlobalValue.pMapInfo before the request, in the same way as GetOmapPluginVer.
            // No status is returned or checked.
            GlobalValue.pMapInfo = null;
            g_omapApi.GetWinMapInfo(bRealLL);
        }
        // 获取某经纬度点下的谷歌瓦片信息
        public static void GetCoorPixelInfo(double lng_x, double lat_y)
        {
            // Sends a request only; the registered GetGooglePixelInfoEventHander delegate points
            // at OmapEventHander.GetGooglePixelInfo.
            g_omapApi.GetCoorPixelInfo(lng_x, lat_y);
        }
        // 获取窗口屏幕中心经纬度
        public static void GetSysCoorCenter()
        {
            // The registered GetSysCoorCenterEventHander delegate points at
            // OmapEventHander.GetSysCoorCenter.
            g_omapApi.GetSysCoorCenter();
        }
        // 获取平面坐标系
        public static void GetSysCoorInfo()
        {
            // The registered GetSysCoorInfoEventHander delegate points at
            // OmapEventHander.GetSysCoorInfo.
            g_omapApi.GetSysCoorInfo();
        }
        public static void SetSysCoorPoint(int iCoorType, tagOApiRelatePoint[] pPoints)
        {
            // Array form of SetSysCoorPoint. The single-point overload below forwards one
            // tagOApiRelatePoint instead; neither one checks a status.
            g_omapApi.SetSysCoorPoint(iCoorType, pPoints);
        }
        public static void SetSysCoorPoint(int iCoorType, tagOApiRelatePoint pPoint)
        {
            g_omapApi.SetSysCoorPoint(iCoorType, pPoint);
        }
        //检查接口版本
        public static int CheckInterfaceVer(int iType, int iVer, bool bSendReq)
        {
            // bSendReq is forwarded unchanged. A negative result raises the alert and is still
            // returned.
            int iRet = g_omapApi.CheckInterfaceVer(iType, iVer, bSendReq);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //VIP5试用
        public static int ReqVip5Demo(bool bSend)
        {
            // bSend is forwarded; a negative result raises the alert.
            int iRet = g_omapApi.ReqVip5Demo(bSend);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        //获取用户状态信息
        public static int GetOmapStatusInfo()
        {
            // Returns only the request status, after alerting on a negative value.
            int iRet = g_omapApi.GetOmapStatusInfo();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //设置按钮栏按钮
        public static int SetOmapButton(int iAdd, string strTip, int iTimeoutMs = -1)
        {
            // Returns the API result without alerting. iTimeoutMs defaults to -1, as in
            // SetOmapLevelAndLocationExt.
            return g_omapApi.SetOmapButton(iAdd, strTip, iTimeoutMs);
        }
        //获取地图数据
        public static int GetOmapMapData(double x_lng1, double y_lat1, double x_lng2, double y_lat2, long iMaxPixel, int iMaxLevel)
        {
            // The two corners and the pixel and level caps are forwarded unchanged. The status
            // goes through AlertErrSendOmapMsg, not GetOmapDataErrMsg.
            int iRet = g_omapApi.GetOmapMapData(x_lng1, y_lat1, x_lng2, y_lat2, iMaxPixel, iMaxLevel);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //自定义指定图块地图文件数据
        public static int GetOmapMapFile(tagOmapGetMapFileCli[] pReqs)
        {
            // Sends all requests in one call; the registered GetOmapMapFileEventHander delegate
            // points at OmapEventHander.GetOmapMapFile.
            int iRet = g_omapApi.GetOmapMapFile(pReqs);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        // 获取当前选中的对象
        public static int GetOmapSelectList(int iFlag = 1)
        {
            // iFlag defaults to 1 and is forwarded unchanged.
            int iRet = g_omapApi.GetOmapSelectList(iFlag);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //设置当前选中对象列表
        public static int SetOmapSelectIdList(uint[] pidList)
        {
            // Replaces the selection with the given IDs; a negative status triggers the alert.
            int iRet = g_omapApi.SetOmapSelectIdList(pidList);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        // 获取奥维填充图名字对应ID
        public static uint GetPatItemId(string strPatName)
        {
            // Name and ID lookups return the API value directly, with no status check.
            return g_omapApi.GetPatItemId(strPatName);
        }
        // 获取奥维填充图ID对应的名字
        public static string GetPatItem(uint dwFillPattern)
        {
            // The inverse of GetPatItemId: it returns the API's name for the given pattern ID
            // unchanged.
            return g_omapApi.GetPatItem(dwFillPattern);
        }
        public static tagOApiShapeFillCadPatItemCli GetPatItemDef(uint dwFillPattern)
        {
            // Returns the pattern definition structure straight from the API.
            return g_omapApi.GetPatItemDef(dwFillPattern);
        }
        //获取当前选中对象及其子对象树形结构列表
        public static int GetOmapSelObjectTree(byte bLlType, byte bBatchGetObjTree = 0)
        {
            // bBatchGetObjTree defaults to 0. The registered GetObjTreeStructEventHander delegate
            // points at OmapEventHander.GetOmapObjTree.
            int iRet = g_omapApi.GetOmapSelObjectTree(bLlType, bBatchGetObjTree);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        // 释放PC Windows客户端内存资源
        public static void ReleaseRes()
        {
            // Forwards the release request with no status check.
            g_omapApi.ReleaseRes();
        }

        //准备生成对象树形结构
        public static void PrePareSetObjTree(uint idParent)
        {
            // PrePareSetObjTree, AddObjTree and CommitObjTree each forward to the matching API
            // call. Only CommitObjTree's status is checked for negatives: AddObjTree returns a
            // bool and this method returns nothing.
            g_omapApi.PrePareSetObjTree(idParent);
        }

        public static bool AddObjTree(tagOApiObjTree pObjTree, uint idParent)
        {
            // The bool from the API is returned as is, with no alert on false.
            return g_omapApi.AddObjTree(pObjTree,idParent);
        }

        //生成数据
        public static int CommitObjTree()
        {
            // The registered SetObjTreeEventHander delegate points at OmapEventHander.SetObjIds.
            int iRet = g_omapApi.CommitObjTree();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //生成当前选中对象及其子对象树形结构列表
        public static int SetOmapSelObjectTree(tagOApiObjTree pObjTree, uint idParent)
        {
            // Forwards one tree and its parent ID in a single call, and alerts on a negative
            // status.
            int iRet = g_omapApi.SetOmapSelObjectTree(pObjTree, idParent);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //获取地图等高线
        public static int GetOmapContour(tagOmapReqContourCli pReq)
        {
            // The registered GetContourEventHander delegate points at OmapEventHander.GetContour.
            // ReGetContour below calls the API's ReGetOmapContour with no arguments.
            int iRet = g_omapApi.GetOmapContour(pReq);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        //重新获取等高线
        public static int ReGetContour()
        {
            // Takes no request argument; a negative status triggers the alert.
            int iRet = g_omapApi.ReGetOmapContour();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //搜索和设置对象
        public static int SrhOmapObject(tagOApiObjectSrhReqCli pSrhReq)
        {
            // The registered GetObjSrhResEventHander delegate points at OmapEventHander.GetObjSrh.
            int iRet = g_omapApi.SrhOmapObject(pSrhReq);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //获取webSocket使用的端口
        public static int GetWebSocketConf()
        {
            // Resets bHttpTileService in the shared GlobalValue.wsc to 0 before the request, so
            // the field does not keep a value from an earlier call.
            GlobalValue.wsc.bHttpTileService = 0;
            int iRet = g_omapApi.GetWebSocketConf();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        // 设置系统坐标投影方式
        public static int SetSysCoordProj(tagPrj prj)
        {
            // The tagPrj value is forwarded unchanged, and a negative status is alerted.
            int iRet = g_omapApi.SetSysCoordProj(prj);
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        // 获取系统坐标投影方式
        public static int GetSysCoordProj()
        {
            // The registered GetSysCoordProjEventHander delegate points at
            // OmapEventHander.GetSysCoordProj.
            int iRet = g_omapApi.GetSysCoordProj();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        // 获取自带地图列表
        public static int GetDefMapCfgList()
        {
            // Clears GlobalValue.pDefMaps before requesting the built-in map list.
            GlobalValue.pDefMaps=null;
            int iRet = g_omapApi.GetDefMapCfgList();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }
        //获取自定义地图列表
        public static int GetCusMapCfgList()
        {
            // Clears GlobalValue.pCusMaps before requesting the custom map list. The registered
            // delegate points at OmapEventHander.GetCusMapCfgList.
            GlobalValue.pCusMaps=null;
            int iRet = g_omapApi.GetCusMapCfgList();
            AlertErrSendOmapMsg(iRet);
            return iRet;
        }

        // 打开关闭内部测试功能入口
        public static void SetOmapInternalApi(bool bEnable)
        {
            // The flag is forwarded with no status check.
            g_omapApi.SetOmapInternalApi(bEnable);
        }
    };
}
