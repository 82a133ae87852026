/*
 * Shared static tile settings: a 256-pixel tile size, two 19-level arrays of map units per pixel
 * (all zeros until filled), a map centre, and small min/max helpers.
 */
using ESRI.ArcGIS.Geometry;

namespace VelveNix.Map
{
    class MaplayerDef
    {
        //以下是格式为 [ Zoom级别, X和 Y坐标缩小倍数 ]，共计19个级别。
        // OMAP采用4326坐标系，所以该计算过程跟 google 中的不一样。
        public const int TileSize = 256;   //定义瓦片大小
        public static double[] googlePixleX = new double[19];
        public static double[] googlePixleY = new double[19];   //每个级别的像素代表的地理坐标长度
        public static IPoint pMapCenter; 

        public static int iPriority = 0;
        public static double  min(double a, double b)
        {
            return (a > b) ? b : a;
        }
        public static double max(double a, double b)
        {
            return (a > b) ? a : b;
        }
    }

}
