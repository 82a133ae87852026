/*
 * Holds per-map drawing parameters and an integer x/y offset pair as plain data containers with
 * public fields. Neither class has behaviour beyond construction.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using System.Drawing.Imaging;
using OmapCLI;
using System.Windows.Forms;
using VelveNix.Utils;

namespace VelveNix.Map
{
    //附加地图参数类
    class CMapParameter
    {
        public IPoint pMapCenter;     //地图绘制中心
        public IPoint pViewCenter;    //地图中心
        public int iX, iY;
        public int iXOff, iYOff;
        public double dXOffset, dYOffset;
        public int xBox, yBox;
        public double dWid, dHei;
        /// <summary>
        /// Static, so one priority value is shared by every parameter instance rather than kept per
        /// map.
        /// </summary>
        public static int iPriority;
        public int iLevel, iOmapLevel;
        public string strPath;
        public int iMapType;
        public CMapParameter()
        {
            // Starts at level 0 with both centre points already created, so callers can set
            // coordinates on them without null checks.
            iLevel = 0;
            pMapCenter = new PointClass();
            pViewCenter = new PointClass();
        }
    }

    class CMapOffSet
    {
        public CMapOffSet(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int x;
        public int y;
    }
}
