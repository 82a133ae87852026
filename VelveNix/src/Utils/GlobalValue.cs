/*
 * Holds process-wide static settings and checks them against the external application. The screen
 * width, the map's WKID and the temp folder are computed on first use and cached. CheckOmapVer
 * compares the version record from OmapOperation with minimum and known versions.
 * CheckCoordProjAvailable records the caller's mode flags for CheckCoordProj, which compares an
 * incoming projection with ArcMap's or with the last accepted one, shows DlgCoordTips on
 * disagreement, and may send ArcMap's projection back.
 */
using System;
using System.Windows.Forms;
using OmapCLI;

using VelveNix;
using VelveNix.Map;
using System.IO;

namespace VelveNix.Utils
{
	class GlobalValue
	{
		public static UInt32 idObj = 0;
		public static int iBlobSize = 65536;
		public const int NullHeightPcsde = 65536;	//altitude of a track point that starts a new path

		private static string strTempDir = null;

		public static tagCustomMap[] pCusMaps = null;
		public static tagDefMap[] pDefMaps = null;
		public static int iOmapVer = 911;
		public static int iOmapVerBase = 911;
		public static int iGisVer = 112;
		public static byte bRealLl = 0;		//设置看完提示后的标志，在设置显示坐标方式时，变成0，与bLatLonSmall不同，未配置坐标时，可能先添加点，后设置坐标系统，需要转换

		private static int WKID = 0;

		public static tagPluginVer pPluginVer = null;
		public static tagWinMapInfoCli pMapInfo = null;

		private static int XPixel = 0;

		public static tagWebSocketConf wsc = new tagWebSocketConf();

		public static bool IsBigScreen()
		{
			// The width is read once, with 0 meaning not yet read, so later resolution changes are
			// not seen; a width of exactly 1920 counts as not big.
			if (XPixel == 0)
			{
				XPixel = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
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

		public static System.Drawing.Font GetBigScreenFont(float fSize = 8f)
		{
			System.Drawing.Font font = new System.Drawing.Font("宋体", fSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			return font;
		}

		public static bool bProjAvailable = false;
		public static bool bProjMercatorOnly = false;
		public static int iCoordTypeSetting = 0;
		static tagPrj OmapPrj = null;
		public static bool m_bSetPrj = false;    //标志一下，在检查坐标提示框中，拒绝修改时，还是要弹出没有更改提示

		public static int GetSysDpi()
		{
			return 0;
		}
		public static int GetWkid(bool bReGet = false)
		{
			// FactoryCode is cached; a map whose code is 0 is re-read on every call, and bReGet
			// forces a refresh.
			if (WKID == 0 || bReGet)
			{
				WKID = MapUtil.GetIMap().SpatialReference.FactoryCode;
			}
			return WKID;
		}
		public static bool CheckOmapVer()
		{
			if (null == pPluginVer)
			{
				int iRet = OmapOperation.GetOmapPluginVer();
				// pPluginVer is checked again after GetOmapPluginVer; if it is still null the
				// check fails, and the message is logged only when the call returned 0.
				if (null == pPluginVer)
				{
					if (0 == iRet)
					{
						MapUtil.LogMessage("获取奥维版本号失败！\n请确保奥维和ArcMap都不是通过[管理员身份]运行的。\n还可能因为奥维版本太低（要求不低于874），请到官网下载最新版本。", 1);
					}
					return false;
				}
			}
			bool b = true;
			// A version below iOmapVerBase fails outright, so with both at 911 a reported 900
			// returns false. A version between the base and iOmapVer lowers iOmapVer to it and
			// sets b, so the download page is not opened twice.
			if (pPluginVer.iOmapVer < iOmapVer)
			{
				if (pPluginVer.iOmapVer < iOmapVerBase)
				{
					MapUtil.LogMessage("当前奥维的版本太低，无法正常使用该插件。\n请到官网下载最新版！", 1);
					System.Diagnostics.Process.Start("https://www.mapvendor.example/download/");
					pPluginVer = null;
					return false;
				}
				else if (pPluginVer.iOmapVer < iOmapVer)
				{
					iOmapVer = pPluginVer.iOmapVer;
					MapUtil.LogMessage("当前奥维的版本太低，请到官网下载最新版！", 1);
					System.Diagnostics.Process.Start("https://www.mapvendor.example/download/");
					pPluginVer = null;
					b = false;
				}
			}
			// A newer add-in version raises iGisVer, so the notice appears once per version; each
			// warning path clears pPluginVer to force a fresh query, yet still returns true.
			if (pPluginVer.iGisPluginVer > iGisVer)
			{
				iGisVer = pPluginVer.iGisPluginVer;
				MapUtil.LogMessage("插件已更新，请到官网下载最新版！", 1);
				if (b)
				{
					System.Diagnostics.Process.Start("https://www.mapvendor.example/download/");
				}
				pPluginVer = null;
			}
			return true;
		}

		public static void CreateDir(string strDir)
		{
			DirectoryInfo dirInfo = new DirectoryInfo(strDir);
			if (!dirInfo.Exists)
			{
				dirInfo.Create();
			}
		}

		public static string GetTempDir()
		{
			if (null == strTempDir)
			{
				strTempDir = System.Environment.GetEnvironmentVariable("TEMP"); //系统临时目录

				//数据目录，临时读取OM的数据转换数据文件时，放到这个目录下
				int iFind = strTempDir.IndexOf(@"\Temp", StringComparison.OrdinalIgnoreCase);
				if (iFind >= 0)
				{
					// Cuts just after the first "\Temp", ignoring case, so a TEMP of
					// ...\Local\Temp\2 gives ...\Local\Temp\VelveNix; without "\Temp" the folder
					// name is appended to TEMP unchanged.
					strTempDir = strTempDir.Substring(0, iFind + (@"\Temp").Length) + @"\VelveNix";
				}
				else
				{
					strTempDir = strTempDir + @"\VelveNix";
				}

				CreateDir(strTempDir);
			}
			return strTempDir;
		}
		public static bool CheckCoordProjAvailable(bool bMercatorOnly = false, bool bSetPrj = false)
		{
			m_bSetPrj = bSetPrj;
			bProjMercatorOnly = bMercatorOnly;
			// This method only ever sets bProjAvailable to false, so it returns true only if the
			// flag has become true by the time GetSysCoordProj returns.
			bProjAvailable = false;

			int iRet = OmapOperation.GetSysCoordProj();
			if (iRet < 0)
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
			if (prj.iCoordType == 2)
			{
				GlobalValue.bRealLl = 1;
			}
			else if (prj.iCoordType == 4)
			{
				GlobalValue.bRealLl = 2;
			}

			tagPrj _prj = MapUtil.GetPrj();

			if (_prj == null)
			{
				return -1;
			}
			if (bProjMercatorOnly)
			{
				if (_prj.iCoordType != 4)
				{
					MapUtil.LogMessage("当前操作只支持横轴墨卡托坐标系！", 1);
					return -1;
				}
			}

			bool bConsistent = true;

			// With setting 0 the reference is ArcMap's projection; otherwise it is the last
			// accepted projection, and if none was accepted yet the two count as consistent. For
			// type 4 each parameter must be within 0.01, so meridians 117 and 117.005 agree while
			// 117 and 117.02 do not.
			if (iCoordTypeSetting == 0) //判断配置
			{
				//检查ArcGIS的地图配置和Omap的地图配置是否一致，如果不一致，给出【更改坐标系统提示】
				if (prj.iCoordType != _prj.iCoordType)
				{
					bConsistent = false;
				}
				else if (prj.iCoordType == 4)	//目前只支持横轴墨卡托
				{
					bConsistent &= (Math.Abs(prj.dCentralMeridian - _prj.dCentralMeridian) < 0.01);
					bConsistent &= (Math.Abs(prj.dFalseEasting - _prj.dFalseEasting) < 0.01);
					bConsistent &= (Math.Abs(prj.dFalseNorthing - _prj.dFalseNorthing) < 0.01);
					bConsistent &= (Math.Abs(prj.dInverseFlattening - _prj.dInverseFlattening) < 0.01);
					bConsistent &= (Math.Abs(prj.dScaleFactor - _prj.dScaleFactor) < 0.01);
					bConsistent &= (Math.Abs(prj.dSemimajorAxis - _prj.dSemimajorAxis) < 0.01);
					bConsistent &= (Math.Abs(prj.dSemiminorAxis - _prj.dSemiminorAxis) < 0.01);
				}
			}
			else if (null != OmapPrj)
			{
				//检查ArcGIS的地图配置和Omap的地图配置是否一致，如果不一致，给出【更改坐标系统提示】
				if (prj.iCoordType != OmapPrj.iCoordType)
				{
					bConsistent = false;
				}
				else if (prj.iCoordType == 4)	//目前只支持横轴墨卡托
				{
					bConsistent &= (Math.Abs(prj.dCentralMeridian - OmapPrj.dCentralMeridian) < 0.01);
					bConsistent &= (Math.Abs(prj.dFalseEasting - OmapPrj.dFalseEasting) < 0.01);
					bConsistent &= (Math.Abs(prj.dFalseNorthing - OmapPrj.dFalseNorthing) < 0.01);
					bConsistent &= (Math.Abs(prj.dInverseFlattening - OmapPrj.dInverseFlattening) < 0.01);
					bConsistent &= (Math.Abs(prj.dScaleFactor - OmapPrj.dScaleFactor) < 0.01);
					bConsistent &= (Math.Abs(prj.dSemimajorAxis - OmapPrj.dSemimajorAxis) < 0.01);
					bConsistent &= (Math.Abs(prj.dSemiminorAxis - OmapPrj.dSemiminorAxis) < 0.01);
				}
			}
			if (!bConsistent)
			{
				bool bSetPrj = m_bSetPrj;

				MapUtil.SetForrgroundWindow();

				DlgCoordTips dlg = new DlgCoordTips(prj, m_bSetPrj);
				// The flag is cleared before the dialog so later calls do not repeat the
				// already-consistent message; its earlier value, kept in bSetPrj, decides the
				// cancel result.
				m_bSetPrj = false;  //没更改也不提示
				dlg.ShowDialog();
				if (dlg.bClickedOk)
				{
					OmapPrj = prj;
					if (iCoordTypeSetting == 0)
					{
						if (_prj.iCoordType == 2)
						{
							GlobalValue.bRealLl = 1;
						}
						else if (_prj.iCoordType == 4)
						{
							GlobalValue.bRealLl = 2;
						}
						// Under setting 0, accepting sends ArcMap's projection to the external
						// application and returns that call's result; under other settings only
						// OmapPrj changes.
						return OmapOperation.SetSysCoordProj(_prj);
					}
					else
					{
						return 0;
					}
				}
				else
				{
					if (bSetPrj)
					{
						return 0;
					}
					else
					{
						return -1;
					}
				}
			}
			else
			{
				if (m_bSetPrj)
				{
					MapUtil.LogMessage("当前[ArcMap]和[Omap]的坐标系一致，无需再设置。", 1);
				}
			}
			return 0;
		}
	}
}
