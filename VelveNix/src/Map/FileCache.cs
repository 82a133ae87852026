/*
 * The tile-cache types the Map code names. FileCache gives the folder that holds one map source's tiles for one
 * coordinate system: <source folder>\<coordinate system name>. The tiling scheme and the tile index and extent are
 * only named (as the type of a field, a parameter or a property), never used, so they carry no members.
 */
namespace VelveNix.Map
{
    public class FileCache
    {
        public string directory;

        /// <param name="strDir">the map source's folder</param>
        /// <param name="strFormat">the tiles' file extension (the tiles are PNG files)</param>
        /// <param name="strSpatialRefName">the name of the coordinate system the tiles are drawn in</param>
        public FileCache(string strDir, string strFormat, string strSpatialRefName)
        {
            directory = strDir + "\\" + strSpatialRefName;
        }
    }

    public class TileSchema
    {
    }

    public class GlobalSphericalMercator : TileSchema
    {
    }

    public struct TileIndex
    {
    }

    public struct Extent
    {
    }
}
