/*
 * Holds one tile's path, extent and id fields; the constructor creates an empty envelope, so box
 * is never null.
 */
using ESRI.ArcGIS.Geometry;

namespace VelveNix.Map
{
    class TileMapMsg
    {
        private int Idmap;
        public string strPath;// 文件路径
        private IEnvelope box;//瓦片的范围

        private int idGis;
        private int iLivel;
        private int iMapType;  // 地图类型
        public TileMapMsg()
        {
            box = new EnvelopeClass();
        }


    }
}
