/*
 * Plain settable holder pairing a tile's index with its extent.
 */
namespace VelveNix.Map
{
    public class TileInfo
    {
        public TileIndex Index { get; set; }
        public Extent Extent { get; set; }
    }
}
