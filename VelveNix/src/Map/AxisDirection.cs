/*
 * Tells whether the tile grid's Y axis is normal or inverted.
 */
namespace VelveNix.Map
{
    public enum AxisDirection
    {
        Normal = 0,
        InvertedY = 1,
    }
}
