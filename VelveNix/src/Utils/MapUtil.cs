/*
 * Access to the host's map, view and window, and the add-in's log. LogMessage appends every message to
 * VelveNix.log in the temp folder (the log folder DlgSetting opens); level 1 also shows it to the user in a
 * message box, the other levels put it on the status bar. GetPrj describes the map's coordinate system for Omap,
 * GetWorkspace2 opens a file geodatabase and creates it first when it is missing.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using OmapCLI;

namespace VelveNix.Utils
{
    class MapUtil
    {
        /// <summary>
        /// Set when an import from Omap starts.
        /// </summary>
        public static bool bOutBoundTip = false;

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Levels: 0 information, 1 shown to the user, 2 error.
        /// </summary>
        public static void LogMessage(string strMsg, int iLevel = 0)
        {
            File.AppendAllText(Path.Combine(GlobalValue.GetTempDir(), "VelveNix.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + iLevel + "] " + strMsg + Environment.NewLine);
            if (iLevel == 1)
            {
                MessageBox.Show(strMsg, ThisAddIn.Name);
            }
            else if (ArcMap.Application != null)
            {
                StatusBarUtil.SetMessage(strMsg);
            }
        }

        public static IMap GetIMap()
        {
            return ArcMap.Document.FocusMap;
        }

        public static IActiveView GetActiveView()
        {
            return ArcMap.Document.ActiveView;
        }

        public static void RefreshView()
        {
            GetActiveView().Refresh();
        }

        /// <summary>
        /// Redraws the geography of one layer (all layers when null) inside env (the whole view when null).
        /// </summary>
        public static void RefreshViewByLayer(ILayer pLayer = null, IEnvelope env = null)
        {
            GetActiveView().PartialRefresh(esriViewDrawPhase.esriViewGeography, pLayer, env);
        }

        public static void SetViewExtent(IEnvelope env)
        {
            IActiveView pActiveView = GetActiveView();
            pActiveView.Extent = env;
            pActiveView.Refresh();
        }

        /// <summary>
        /// The name of the map (the data frame).
        /// </summary>
        public static string GetMapTitle()
        {
            return GetIMap().Name;
        }

        /// <summary>
        /// The map's coordinate system in Omap's terms, or null when the map has none. A projected system counts as
        /// transverse Mercator, with its parameters and its geographic system's spheroid; a geographic one as
        /// latitude/longitude with its spheroid; anything else as a plane.
        /// </summary>
        public static tagPrj GetPrj()
        {
            ISpatialReference pSpatialRef = GetIMap().SpatialReference;
            if (pSpatialRef == null)
            {
                return null;
            }
            tagPrj prj = new tagPrj();
            prj.iPrjType = pSpatialRef.FactoryCode;
            prj.strPrjName = pSpatialRef.Name;
            prj.iCoordType = (int)enumPrjType.PROJECTION_TYPE_XY;
            IProjectedCoordinateSystem pPcs = pSpatialRef as IProjectedCoordinateSystem;
            IGeographicCoordinateSystem pGcs = pPcs != null ? pPcs.GeographicCoordinateSystem : pSpatialRef as IGeographicCoordinateSystem;
            if (pGcs != null)
            {
                ISpheroid pSpheroid = pGcs.Datum.Spheroid;
                prj.iCoordType = (int)enumPrjType.PROJECTION_TYPE_LATLON;
                prj.dSemimajorAxis = pSpheroid.SemiMajorAxis;
                prj.dSemiminorAxis = pSpheroid.SemiMinorAxis;
                prj.dInverseFlattening = 1 / pSpheroid.Flattening;
            }
            if (pPcs != null)
            {
                prj.iCoordType = (int)enumPrjType.PROJECTION_TYPE_OMAPFLAT;
                prj.dFalseEasting = pPcs.FalseEasting;
                prj.dFalseNorthing = pPcs.FalseNorthing;
                prj.dCentralMeridian = pPcs.get_CentralMeridian(true);
                prj.dScaleFactor = pPcs.ScaleFactor;
            }
            return prj;
        }

        /// <summary>
        /// Brings the host's window to the front (a Win32 call: Windows only; elsewhere the dialog that follows
        /// comes to the front by itself).
        /// </summary>
        public static void SetForrgroundWindow()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetForegroundWindow(new IntPtr(ArcMap.Application.hWnd));
            }
        }

        /// <summary>
        /// Opens the file geodatabase at strGdbPath, creating it first when the folder does not exist. Errors are
        /// logged and give null.
        /// </summary>
        public static IWorkspace2 GetWorkspace2(string strGdbPath)
        {
            try
            {
                IWorkspaceFactory pFactory = new FileGDBWorkspaceFactoryClass();
                if (!Directory.Exists(strGdbPath))
                {
                    pFactory.Create(Path.GetDirectoryName(strGdbPath), Path.GetFileName(strGdbPath), null, 0);
                }
                return pFactory.OpenFromFile(strGdbPath, 0) as IWorkspace2;
            }
            catch (Exception ex)
            {
                LogMessage("GetWorkspace2 Err:" + ex, 2);
                return null;
            }
        }
    }

    // The level names the callers pass to MapUtil.LogMessage (0 information, 1 shown to the user, 2 error).
    static class MsgLevel
    {
        public const int Info = 1;
        public const int Error = 2;
    }

    static class OmapMsgLevel
    {
        public const int Info = 1;
        public const int Warning = 2;
    }

    static class MapLogState
    {
        public const int INFO = 0;
        public const int ERROR = 2;
    }

    enum LogMode
    {
        ERROR = 2
    }

    enum EsriTracesError
    {
        TraceError = 2
    }
}
