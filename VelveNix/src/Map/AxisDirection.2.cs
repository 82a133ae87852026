/*
 * Tile row direction; InvertedY implicitly takes the value 1.
 */
namespace VelveNix.Map
{
    public enum AxisDirection
    {
        Normal = 0,
        InvertedY
    }//enum AxisDirection
}
