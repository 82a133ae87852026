/*
 * Static helpers for base-map tiles: they pick the cache folder for a map type, give the
 * resolution and centre of an extent, and read and write six-line world files (.pgw) next to
 * 256-pixel tile images. The same world-file layout, pixel size and 256-pixel tile width are used
 * for writing and reading, so a file written by WritePgw is read back by ReadPgw. bIntersectWith
 * tests a tile extent against the view, optionally grown, to decide whether the tile overlaps it.
 */
using System;
using System.Drawing;
using System.IO;
using ESRI.ArcGIS.Geometry;
using VelveNix.Utils;
using OmapCLI;

namespace VelveNix.Map
{
    internal class OmapUtil
    {
        #region 基础属性方法
        /// <summary>
        /// Computed on first use and then reused for the rest of the process.
        /// </summary>
        static string baseCacheDir;
        /// <summary>
        /// 创建omap瓦片缓存文件
        /// </summary>
        /// <param name="enumOmapTileLayer"></param>
        /// <returns></returns>
        public static FileCache GetFileCache(EOmapMapType enumOmapTileLayer, string strSpaName)
        {
            if (baseCacheDir == null)
            {
                baseCacheDir = GlobalValue.GetTempDir() + "\\OmapMapDate\\";
            }
            
            // Formatting the enum gives its name, so each map type gets its own subfolder under
            // the base cache directory.
            string cacheDir = GetCacheDirectory(enumOmapTileLayer, baseCacheDir);
            
            string fileExtension = "png";
            return new FileCache(cacheDir, fileExtension,strSpaName);
        }
        /// <summary>
        /// 创建一个特定的图层文件夹
        /// </summary>
        /// <param name="layerType"></param>
        /// <returns></returns>
        private static string GetCacheDirectory(EOmapMapType layerType,string baseCacheDir)
        {
            return string.Format("{0}{1}", baseCacheDir, layerType);
        }
        /// <summary>
        /// 获得地图分辨率
        /// </summary>
        /// <param name="env"></param>
        /// <param name="mapWidth"></param>
        /// <returns></returns>
        public static float GetMapResolution(IEnvelope env, int mapWidth)
        {
            // Map units per pixel across the width; with XMin 100, XMax 101 and a width of 256,
            // the result is about 0.0039.
            var resolution = Convert.ToSingle((env.XMax - env.XMin) / mapWidth);
            return resolution;
        }
        /// <summary>
        /// 得到地图中心
        /// </summary>
        /// <param name="env"></param>
        /// <returns></returns>
        public static PointF GetCenterPoint(IEnvelope env)
        {
            var center = new PointF()
            {
                X = Convert.ToSingle(env.XMin + (env.XMax - env.XMin) / 2),
                Y = Convert.ToSingle(env.YMin + (env.YMax - env.YMin) / 2)
            };
            return center;
        }
        #endregion

        #region 判定是否相交

        /// <summary>
        /// 保存OmapGetMapFile得到的地图，包括pgm和经纬度范围
        /// </summary>
        /// <param name="pMapFile"></param>
        /// <returns></returns>
        public static bool WritePgw(tagOmapGetMapFileCli pMapFile)
        {
            // Written in the standard world-file order: pixel width, two rotation terms, pixel
            // height, then the x and y of the upper-left corner.
            double[] pgwPara = new double[6];
            pgwPara[0] = (pMapFile.x_lng2 - pMapFile.x_lng1) / 256;// pixle width 
            pgwPara[1] = 0;// rotation about the y axis
            pgwPara[2] = 0;// rotation about the x axis
            // lat1 minus lat2 is negative when lat2 is the northern edge, which gives the usual
            // negative pixel height for a north-up image.
            pgwPara[3] = (pMapFile.y_lat1 - pMapFile.y_lat2) / 256; //  pixle height 
            // Drops the last four characters, a dot and a three-letter extension, so tile.png
            // becomes tile.pgw.
            string strFile = pMapFile.strFile.Substring(0, pMapFile.strFile.Length - 4);
            string strPath = strFile + ".pgw";
            pgwPara[4] = pMapFile.x_lng1;   // x of upperleft point
            pgwPara[5] = pMapFile.y_lat2;   // y of upperleft point

            FileInfo file = new FileInfo(strPath);
            StreamWriter sw = file.CreateText();
            for (int i = 0; i < 6; i++)
            {
                sw.WriteLine("" + pgwPara[i]);
            }
            sw.Close();

            return true;
        }
        /// <summary>
        /// 读取pgw文件到ienvev
        /// </summary>
        /// <param name="strPgw">文件路径及文件名</param>
        /// <returns></returns>
        public static IEnvelope ReadPgw(string strPgw)
        {
            IEnvelope envev = new EnvelopeClass();
            StreamReader c_sr = new StreamReader(strPgw);
            double[] pgwPara = new double[6];

            int i = 0;
            for (; !c_sr.EndOfStream && i < 6; i++)
            {
                String text2 = c_sr.ReadLine();
                pgwPara[i] = Convert.ToDouble(text2);
            }//data has been read total 6 lines
            // A file with fewer than six lines gives null instead of a partial envelope.
            if (i != 6)
            {
                c_sr.Close();
                return null;
            }
            c_sr.Close();
            envev.XMin = pgwPara[4];
            envev.YMax = pgwPara[5];
            // The tile width is 256 pixels times the pixel size; the height comes from the pixel
            // height in the same way, so it is negative when that value is negative.
            envev.Width = 256 * pgwPara[0];
            envev.Height = 256 * pgwPara[3];
            envev.XMax = envev.XMin + envev.Width;
            // Adding the height to the top edge gives the bottom edge; for example, YMax 40 with a
            // height of -1 gives YMin 39.
            envev.YMin = envev.YMax + envev.Height;

            return envev;
        }
        /// <summary>
        /// 判断地图框是否与地图的目标内容相交
        /// </summary>
        /// <param name="boxTile"></param>
        /// <param name="boxActive"></param>
        /// <param name="dRate"></param>
        /// <returns></returns>
        public static bool bIntersectWith(IEnvelope boxTile, IEnvelope boxActive, double dRate = 1)
        {
            // Each side of the active box moves out by (dRate - 1) / 2 of its size; with a width
            // of 100 and dRate 1.5, that is 25 per side, for a total width of 150. A dRate of 1
            // leaves the box as it is.
            double boxWidth = boxActive.Width * (dRate - 1) / 2;
            double boxHight = boxActive.Height * (dRate - 1) / 2;
            double MaxX = boxActive.XMax + boxWidth;
            double MinX = boxActive.XMin - boxWidth;
            double MaxY = boxActive.YMax + boxHight;
            double MinY = boxActive.YMin - boxHight;
            // The overlap is strict on both axes, so a tile that only touches the box at an edge
            // does not count as intersecting.
            if ((MaplayerDef.min(boxTile.XMax, MaxX) > MaplayerDef.max(boxTile.XMin, MinX)) &&
                (MaplayerDef.min(boxTile.YMax, MaxY) > MaplayerDef.max(boxTile.YMin, MinY)))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
