/*
 * Numbers the tile map sources. The values have gaps, so they do not form a dense index range.
 */
namespace VelveNix.Map
{
    public enum EnumOmapTileLayer
    {
        GOOGLE_MAP = 0,
        GOOGLE_SATELLITE_MAP = 1,
        GOOGLE_CONTOUR_MAP = 4,
        BAIDU_MAP = 5,
        GOOGLE_SATELLITE_TXT_MAP = 6,
        BING_SATELLITE_MAP = 7,
        OPEN_CYCLE_MAP = 8,
        CRESDA_MAP = 22,
        CRESDA_HIS_MAP = 23,
        CRESDA_HIS_XQ_MAP = 24,
        DEFAULT_MAP = 25,
        NULL_MAP = 26,
    }
}
