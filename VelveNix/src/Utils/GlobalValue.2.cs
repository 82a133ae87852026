/*
 * Holds process-wide static settings and cached values, and the checks that compare them with the
 * external map program reached through OmapOperation. Several getters compute a value once and
 * cache it: the screen width, the map's WKID and the temp directory. CheckOmapVer tests the
 * version record in pPluginVer against a minimum and a wanted version and clears it so the next
 * check asks again. CheckCoordProjAvailable stores flags that CheckCoordProj later reads.
 * CheckCoordProj compares a projection with the one from MapUtil.GetPrj, sets bRealLl, and on a
 * mismatch asks the user through DlgCoordTips.
 */
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using OmapCLI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VelveNix.Utils
{
    class GlobalValue
    {
        public static uint idObj = 0;
        public static int iBlobSize = 65536;
        static private string strTempDir = null;
        public static tagCustomMap[] pCusMaps = null;
        public static tagDefMap[] pDefMaps = null;
        /// <summary>
        /// iOmapVer is the wanted version and can be lowered at run time to the version actually
        /// reported. iOmapVerBase is the floor below which CheckOmapVer fails. iGisVer is the known
        /// plugin version and is raised when a newer one is reported.
        /// </summary>
        public static int iOmapVer = 1068;
        public static int iOmapVerBase = 1068;
        public static int iGisVer = 118;
        /// <summary>
        /// Set by CheckCoordProj: 1 for the UtmXYMeter coordinate type and 2 for the Proj or Utm
        /// types. Any other type leaves the previous value.
        /// </summary>
        public static byte bRealLl = 0;
        /// <summary>
        /// 0 means the code has not been read yet (see GetWkid).
        /// </summary>
        static private int WKID = 0;
        public static tagPluginVer pPluginVer = null;
        public static tagWinMapInfoCli pMapInfo = null;
        /// <summary>
        /// Cached primary screen width in pixels, 0 until IsBigScreen first runs.
        /// </summary>
        private static int XPixel = 0;
        public static tagWebSocketConf wsc = new tagWebSocketConf();

        public static bool IsBigScreen()
        {
            // The width is read only once, so later changes of resolution or primary screen are
            // not seen. Widths above 1920 count as big: 2560 gives true and 1920 gives false.
            if (XPixel == 0)
            {
                XPixel = Screen.PrimaryScreen.Bounds.Width;
            }
            if (XPixel <= 1920)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static Font GetBigScreenFont(float fSize = 8)
        {
            Font font = new Font("宋体", fSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            return font;
        }

        public static int GetSysDpi()
        {
            return 0;
        }

        /// <summary>
        /// 获取当前地图的坐标系WKID号
        /// </summary>
        public static int GetWkid(bool bReGet = false)
        {
            // 已经获取过坐标系参数但该方法又被调用，则不再重新获取
            if ((WKID == 0) | bReGet)
            {
                // The map is read again when no code is cached or bReGet is set. A spatial
                // reference whose FactoryCode is 0 leaves WKID at 0, so every later call reads the
                // map again.
                IMap map = MapUtil.GetIMap();

                WKID = map.SpatialReference.FactoryCode;
            }

            return WKID;
        }

        /// <summary>
        /// 检查奥维和插件版本是否符合要求
        /// </summary>
        static public bool CheckOmapVer()
        {
            // pPluginVer caches the reported versions. When it is empty, GetOmapPluginVer is
            // called and the field is tested again.
            if (pPluginVer == null)
            {
                int ret = OmapOperation.GetOmapPluginVer();
                if (pPluginVer == null)
                {
                    // Only a zero return gets the failure message. Any other return with the field
                    // still null fails without a message.
                    if (ret == 0)
                    {
                        MapUtil.LogMessage("获取奥维版本号失败！\n请确保奥维和ArcMap都不是通过[管理员身份]运行的。" +
                             "\n还可能因为奥维版本太低（要求不低于874），请到官网下载最新版本。", 1);
                    }
                    return false;
                }
            }

            // bOpenWeb stops the download page from being opened twice in one call when both the
            // program and the plugin are out of date.
            bool bOpenWeb = true;
            // 奥维版本过低
            if (pPluginVer.iOmapVer < iOmapVer)
            {
                // 基本版本要求高于当前奥维版本，不能使用本插件
                if (pPluginVer.iOmapVer < iOmapVerBase)
                {
                    // Below the base version the check fails outright. pPluginVer is cleared so
                    // the next call queries again.
                    MapUtil.LogMessage("当前奥维的版本太低，无法正常使用该插件。\n请到官网下载最新版！", 1);
                    Process.Start("https://www.welbebex.com/download/");
                    pPluginVer = null;
                    return false;
                }
                else if (pPluginVer.iOmapVer < iOmapVer)
                {
                    // Between the base and the wanted version, the wanted value is lowered to the
                    // reported one, so this warning is not repeated for that version.
                    iOmapVer = pPluginVer.iOmapVer;
                    MapUtil.LogMessage("当前奥维的版本太低，请到官网下载最新版！", 1);
                    Process.Start("https://www.welbebex.com/download/");
                    pPluginVer = null;
                    bOpenWeb = false;
                }
            }

            // 奥维插件版本过低
            if (pPluginVer.iGisPluginVer > iGisVer)
            {
                // A reported plugin version above iGisVer is stored, so the update notice appears
                // once per new version and the method still returns true. For example, iGisVer 118
                // and a reported 120 make iGisVer 120.
                iGisVer = pPluginVer.iGisPluginVer;
                MapUtil.LogMessage("插件已更新，请到官网下载最新版！", 1);
                if (bOpenWeb)
                {
                    Process.Start("https://www.welbebex.com/download/");
                }
                pPluginVer = null;
                return true;
            }
            return true;
        }

        static public void CreateDir(string strDir)
        {
            // DirectoryInfo.Create also makes any missing parent directories.
            DirectoryInfo di = new DirectoryInfo(strDir);
            if (!di.Exists)
            {
                di.Create();
            }
        }

        static public string GetTempDir()
        {
            // The directory is worked out once and cached in strTempDir.
            if (strTempDir == null)
            {
                strTempDir = Environment.GetEnvironmentVariable("TEMP");
                string flag = "\\Temp";
                int iPos = strTempDir.IndexOf(flag);
                if (iPos >= 0)
                {
                    strTempDir = strTempDir.Substring(0, iPos + flag.Length);
                }
                strTempDir += "\\VelveNix";
                CreateDir(strTempDir);
            }
            return strTempDir;
        }

        public static bool bProjAvailable = false;
        public static bool bProjMercatorOnly = false;
        public static int iCoordTypeSetting = 0;   // 0：不能修改坐标系，1：可以修改坐标系
        /// <summary>
        /// The last projection the user accepted in DlgCoordTips. It is the comparison target when
        /// iCoordTypeSetting is not 0.
        /// </summary>
        static private tagPrj OmapPrj = null;
        /// <summary>
        /// Marks the current check as an explicit set request. CheckCoordProj consumes this flag
        /// when it shows its dialog.
        /// </summary>
        public static bool m_bSetPrj = false;

        /// <summary>
        /// 检查奥维和[ArcMap]的绘图坐标系是否一致，并且不会主动提示修改奥维的绘图坐标系
        /// </summary>
        /// <returns>
        /// [true]：可用气泡提示用户修改奥维的绘图坐标系参数，并且重载mapctrl。
        /// [false]：不可用气泡提示用户修改奥维的绘图坐标系参数。
        /// </returns>
        public static bool CheckCoordProjAvailable(bool bMercatorOnly = false, bool bSetPrj = false)
        {
            // Both flags are stored for CheckCoordProj, which reads them on its next run.
            m_bSetPrj = bSetPrj;

            bProjMercatorOnly = bMercatorOnly;
            // 奥维未打开，或版本过低，则不能同步地图坐标系，或不会提示用户修改绘图坐标系
            bProjAvailable = false;
            // A negative result from GetSysCoordProj keeps bProjAvailable false.
            if (OmapOperation.GetSysCoordProj() < 0)
            {
                bProjAvailable = false;
            }

            if (!bProjAvailable)
            {
                return false;
            }
            return true;
        }

        public static int CheckCoordProj(tagPrj prj)
        {
            // bRealLl follows prj's coordinate type before any check, so it is updated even when
            // the method later returns -1.
            if (prj.iCoordType == (int)eCoordType.eCoordWgs84_UtmXYMeter)
            {
                bRealLl = 1;
            }
            else if (prj.iCoordType == (int)eCoordType.eCoordProj || prj.iCoordType == (int)eCoordType.eCoordWgs84_Utm)
            {
                bRealLl = 2;
            }

            // Without a projection from MapUtil.GetPrj there is nothing to compare, so -1 is
            // returned.
            tagPrj pPrj = MapUtil.GetPrj();
            if (pPrj == null)
            {
                return -1;
            }

            // In Mercator-only mode, any GetPrj projection other than the Proj type is rejected
            // with a message.
            if (bProjMercatorOnly && pPrj.iCoordType != (int)eCoordType.eCoordProj)
            {
                MapUtil.LogMessage("当前操作只支持横轴墨卡托坐标系！", 1);
                return -1;
            }

            // 检查奥维的绘图坐标系是否与当前[ArcMap]地图的属于同一类型，横轴墨卡托投影/UTM投影、或都为假设平面坐标系
            bool bEqual = true;

            if (iCoordTypeSetting == 0)
            {
                // When prj is of the Utm type and both type codes are above 100, only the codes
                // are compared. Otherwise seven parameters must each agree within 0.01: central
                // meridians 117 and 117.005 match, but false eastings 500000 and 500000.02 do not.
                if (prj.iCoordType == (int)eCoordType.eCoordWgs84_Utm
                    && prj.iPrjType > 100 && pPrj.iPrjType > 100)
                {
                    bEqual = (prj.iPrjType == pPrj.iPrjType);
                }
                else
                {
                    bEqual = bEqual && Math.Abs(prj.dCentralMeridian - pPrj.dCentralMeridian) < 0.01;
                    bEqual = bEqual && Math.Abs(prj.dFalseEasting - pPrj.dFalseEasting) < 0.01;
                    bEqual = bEqual && Math.Abs(prj.dFalseNorthing - pPrj.dFalseNorthing) < 0.01;
                    bEqual = bEqual && Math.Abs(prj.dInverseFlattening - pPrj.dInverseFlattening) < 0.01;
                    bEqual = bEqual && Math.Abs(prj.dScaleFactor - pPrj.dScaleFactor) < 0.01;
                    bEqual = bEqual && Math.Abs(prj.dSemimajorAxis - pPrj.dSemimajorAxis) < 0.01;
                    bEqual = bEqual && Math.Abs(prj.dSemiminorAxis - pPrj.dSemiminorAxis) < 0.01;
                }
            }
            else
            {
                // If no projection has been accepted yet, bEqual stays true and no dialog appears.
                if (OmapPrj != null)
                {
                    if (prj.iPrjType > 100 && OmapPrj.iPrjType > 100)
                    {
                        bEqual = (prj.iPrjType == OmapPrj.iPrjType);
                    }
                    else
                    {
                        bEqual = bEqual && Math.Abs(prj.dCentralMeridian - OmapPrj.dCentralMeridian) < 0.01;
                        bEqual = bEqual && Math.Abs(prj.dFalseEasting - OmapPrj.dFalseEasting) < 0.01;
                        bEqual = bEqual && Math.Abs(prj.dFalseNorthing - OmapPrj.dFalseNorthing) < 0.01;
                        bEqual = bEqual && Math.Abs(prj.dInverseFlattening - OmapPrj.dInverseFlattening) < 0.01;
                        bEqual = bEqual && Math.Abs(prj.dScaleFactor - OmapPrj.dScaleFactor) < 0.01;
                        bEqual = bEqual && Math.Abs(prj.dSemimajorAxis - OmapPrj.dSemimajorAxis) < 0.01;
                        bEqual = bEqual && Math.Abs(prj.dSemiminorAxis - OmapPrj.dSemiminorAxis) < 0.01;
                    }
                }
            }

            if (!bEqual)
            {
                // 只修改奥维的绘图坐标系参数
                bool bSetPrj = m_bSetPrj;
                MapUtil.SetForrgroundWindow();
                DlgCoordTips dlg = new DlgCoordTips(prj, m_bSetPrj);
                m_bSetPrj = false;
                dlg.ShowDialog();
                if (dlg.bClickedOk)
                {
                    // The accepted prj becomes the cached comparison target for later calls.
                    OmapPrj = prj;
                    if (iCoordTypeSetting == 0)
                    {
                        // bRealLl is then taken from the GetPrj projection. That projection is
                        // pushed with SetSysCoordProj, and its result is returned.
                        if (pPrj.iCoordType == (int)eCoordType.eCoordWgs84_UtmXYMeter)
                        {
                            bRealLl = 1;
                        }
                        else if (pPrj.iCoordType == (int)eCoordType.eCoordProj || pPrj.iCoordType == (int)eCoordType.eCoordWgs84_Utm)
                        {
                            bRealLl = 2;
                        }

                        return OmapOperation.SetSysCoordProj(pPrj);
                    }
                    return 0;
                }
                else
                {
                    // Declining still returns 0 when the call was a set request; otherwise -1
                    // tells the caller the projections differ.
                    if (bSetPrj)
                    {
                        return 0;
                    }
                    return -1;
                }
            }
            else
            {
                // On a match m_bSetPrj is not cleared. It stays set until a later dialog consumes
                // it or CheckCoordProjAvailable overwrites it.
                if (m_bSetPrj)
                {
                    MapUtil.LogMessage("当前[ArcMap]和[Omap]的坐标系一致，无需再设置。", 1);
                }
            }

            return 0;
        }
    }
}
