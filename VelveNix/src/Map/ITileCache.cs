/*
 * Contract for a cache keyed by tile index that adds, finds and removes tiles of any type.
 */
namespace VelveNix.Map
{
    public interface ITileCache<T>
    {
        void Add(TileIndex index, T tile);
        T Find(TileIndex index);
        void Remove(TileIndex index);
    }
}
