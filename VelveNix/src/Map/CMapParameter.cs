/*
 * Holds the state that relates the active view to the base map: the map and view centre points,
 * the centre's percentage position and tile offsets, the map size in degrees, and the zoom levels.
 * Only strPath and the fields below are per instance; iPriority is shared by all instances.
 */
using ESRI.ArcGIS.Geometry;

namespace VelveNix.Map
{
    // 讲述视图与地图，Omap之间的转换关系
    class CMapParameter
    {
        public static int iPriority = 0;
        public string strPath;      //地图路径前缀：e_omap
        /// <summary>
        /// Creates both points up front, so callers can set their coordinates without checking for
        /// null; the zoom level starts at 0.
        /// </summary>
        public CMapParameter()      //构造函数.
        {
            iLevel = 0;
            pMapCenter = new PointClass();
            pViewCenter = new PointClass();
        }
        public IPoint pMapCenter;  //严格意义上的地图中心，跟OMAP计算所得是一致的，用来更新iX,iY
        

        public IPoint pViewCenter;  //真实的当前活动视图的中心点
        public int iX;      // 地图中心点的X信息（百分比）是通过dX = (pntMapCen.x – envView.XMin) / (double)envView.Width; 得来的
        public int iY;      // 地图中心点的Y信息（百分比）是通过dY = (pntMapCen.y – envView.YMin) / (double)envView.Height; 得来的
        public int iXOff;   // 地图中心点相对于A的偏离距离（以瓦片为单位）
        public int iYOff;   //地图中心Y方向上的偏移量（以瓦片为单位）
        public double dXOffset;     // iXOff+ iX 的精确小数部分
        public double dYOffset;
        public int xBox;    //显示框控制（百分比）
        public int yBox;
        public double dWid;     // 地图宽度度值
        public double dHei;     // 地图宽度高值
        public int iLevel;    // Zoom level
        public int iOmapLevel;
        public int iMapType=-1;// 这里-1 是为了后续判断是否为2，和1 其中 google传输为标准墨卡托坐标系；omap采用4326；
    }
}
