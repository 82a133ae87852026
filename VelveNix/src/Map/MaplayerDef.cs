/*
 * Shared tile-map state: the fixed 256-pixel tile size, pixel arrays, the drawing centre, a
 * priority counter, and min/max helpers that the overlap test in OmapUtil uses.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using System.Drawing.Imaging;
using VelveNix.Utils;

namespace VelveNix.Map
{
    class MaplayerDef
    {

        public const int TileSize = 256;
        /// <summary>
        /// Both arrays start null and nothing here fills them.
        /// </summary>
        public static double[] googlePixleX = null;    //谷歌
        public static double[] googlePixleY = null;

        public static IPoint pMapCenter;              //GIS联网地图绘制的几何中心
        /// <summary>
        /// Shift, in map units, from where Omap drew a tile to where it is placed; set in DlgSetMapOffset.
        /// </summary>
        public static double dOffsetX = 0, dOffsetY = 0;
        public static int iPriority = 0;

        public static double min(double a, double b)
        {
            if (a > b)
                return b;
            return a;
        }

        public static double max(double a, double b)
        {
            if (a > b)
                return a;
            return b;
        }

    }

}
