/*
 * Finds each map source's tile cache folder and writes or reads a six-line world file beside each
 * 256-pixel tile image. It also derives resolution, centre point and overlap from envelopes.
 * WritePgw and ReadPgw are a matched pair: ReadPgw rebuilds the tile envelope from the line order
 * and sign of pixel height that WritePgw produces. bIntersectWith then tests such tile envelopes
 * against the visible extent.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using VelveNix.Utils;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using OmapCLI;

namespace VelveNix.Map
{
    class OmapUtil
    {
        /// <summary>
        /// Built on the first GetFileCache call and reused afterwards, so the temp directory is
        /// read only that once.
        /// </summary>
        private static string baseCacheDir;

        /// <summary>
        /// 获取文件缓存
        /// </summary>
        /// <param name="enumOmapTileLayer">图层类型</param>
        /// <param name="strSpaName">缓存的空间名称</param>
        /// <returns>文件缓存</returns>
        public static FileCache GetFileCache(EOmapMapType enumOmapTileLayer, string strSpaName)
        {
            if (baseCacheDir == null)
            {
                baseCacheDir = GlobalValue.GetTempDir() + "\\OmapMapDate\\";
            }

            // Each source gets a subfolder named after its enum member, e.g. base plus
            // "GOOGLE_MAP"; a value with no member formats as its number.
            string cacheDirectory = GetCacheDirectory(enumOmapTileLayer, baseCacheDir);
            string fileExtension = "png";
            FileCache fileCache = new FileCache(cacheDirectory, fileExtension, strSpaName);
            return fileCache;
        }

        private static string GetCacheDirectory(EOmapMapType layerType, string baseCacheDir)
        {
            string cacheDirectory;
            cacheDirectory = string.Format("{0}{1}", baseCacheDir, layerType);
            return cacheDirectory;
        }

        /// <summary>
        /// 取得当前地图的屏幕分辨率
        /// </summary>
        static public float GetMapResolution(IEnvelope env, int mapWidth)
        {
            // Map units per pixel across the width: 512 units over 256 pixels gives 2.0. A zero
            // mapWidth yields infinity or NaN rather than an exception.
            double x = env.XMax - env.XMin;
            float fMapResolution = Convert.ToSingle(x / mapWidth);
            return fMapResolution;
        }

        static public PointF GetCenterPoint(IEnvelope env)
        {
            //当前地图中心
            PointF centerPoint = new PointF()
            {
                X = Convert.ToSingle(env.XMin + (env.XMax - env.XMin) / 2),
                Y = Convert.ToSingle(env.YMin + (env.YMax - env.YMin) / 2)
            };
            return centerPoint;
        }


        /// <summary>
        /// 生成PGW文件
        /// </summary>
        static public bool WritePgw(tagOmapGetMapFileCli pMapFile)
        {
            double[] lines = new double[6];
            lines[0] = (pMapFile.x_lng2 - pMapFile.x_lng1) / 256; //pixel width
            lines[1] = 0;
            lines[2] = 0;
            lines[3] = (pMapFile.y_lat1 - pMapFile.y_lat2) / 256; //pixel height (negative)
            // Swaps the last four characters, the image extension, for ".pgw"; a name shorter than
            // four characters throws.
            string strPgw = pMapFile.strFile.Substring(0, pMapFile.strFile.Length - 4) + ".pgw";
            // The tile is placed shifted by the map offset the user set.
            lines[4] = pMapFile.x_lng1 + MaplayerDef.dOffsetX; //X of upper left pixel
            lines[5] = pMapFile.y_lat2 + MaplayerDef.dOffsetY; //Y of upper left pixel
            FileInfo f = new FileInfo(strPgw);

            // CreateText replaces any existing file. Numbers are written in the current culture,
            // which matches how ReadPgw parses them.
            StreamWriter w = f.CreateText();
            for (int i = 0; i < 6; i++)
            {
                w.WriteLine(lines[i]);
            }
            w.Close();
            // Always true; write failures surface as exceptions instead.
            return true;
        }

        //读取PGW文件，得到文件的边框
        public static IEnvelope ReadPgw(string strPgw)
        {
            IEnvelope envelopeImg = new EnvelopeClass();

            string strLine = strPgw;
            StreamReader r = new StreamReader(strLine);

            double[] pg = new double[6];
            int lines;

            // Reads at most six lines and stops early at end of file; a line that is not a number
            // throws.
            for (lines = 0; !r.EndOfStream && lines < 6; ++lines)
            {
                string text = r.ReadLine();
                pg[lines] = Convert.ToDouble(text);
            }

            r.Close();
            // A short file returns null, so callers must check before using the envelope.
            if (lines != 6)
                return null;
            //赋值矩形左上
            envelopeImg.XMin = pg[4];
            envelopeImg.YMax = pg[5];
            //图片长度
            envelopeImg.Width = 256 * pg[0];
            // The bottom edge comes from adding the height term to the top, which relies on pg[3]
            // being the negative pixel height WritePgw writes.
            envelopeImg.Height = 256 * pg[3];
            //赋值矩形右下角
            envelopeImg.XMax = envelopeImg.XMin + envelopeImg.Width;
            envelopeImg.YMin = envelopeImg.YMax + envelopeImg.Height;

            return envelopeImg;
        }

        public static bool bIntersectWith(IEnvelope boxTile, IEnvelope boxActive, double dRate = 1)
        {
            // dRate grows the active box about its centre: width 400 at rate 1.5 gives offsetW
            // 100, widening each side by 100; rate 1 leaves it unchanged.
            double offsetW = boxActive.Width * (dRate - 1) / 2;
            double offsetH = boxActive.Height * (dRate - 1) / 2;
            //判定是否重叠
            double dw2 = boxActive.XMax + offsetW;
            double dw1 = boxActive.XMin - offsetW;
            double dh2 = boxActive.YMax + offsetH;
            double dh1 = boxActive.YMin - offsetH;

            double x = MaplayerDef.min(boxTile.XMax, dw2);
            double x1 = MaplayerDef.max(boxTile.XMin, dw1);
            double y = MaplayerDef.min(boxTile.YMax, dh2);
            double y1 = MaplayerDef.max(boxTile.YMin, dh1);

            // Strict comparison means tiles that only touch along an edge do not count as
            // overlapping.
            if ((x > x1) && (y > y1))
                return true;
            else
                return false;
        }
    }


    internal class TileMapMsg
    {
        public string strPath;
        int Idmap;
        private IEnvelope box;
        int idGis;
        int iLivel, iMapType;
        public TileMapMsg()
        {
            // The envelope is created up front so it is never null.
            box = new EnvelopeClass();
        }
    }

}
