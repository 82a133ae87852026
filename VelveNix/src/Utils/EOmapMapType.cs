/*
 * Identifies map sources by fixed numeric codes that differ from EnumOmapTileLayer's numbers for
 * the same names, so convert between them by name, not by casting. GetCacheDirectory names each
 * cache folder after the member, so renaming a member moves its cache.
 */
namespace VelveNix.Utils
{
    public enum EOmapMapType
    {
        BING_SATELLITE_MAP = 0x67,
        OPEN_CYCLE_MAP = 0x68,
        TIANDITU_SATELLITE_MAP = 0x71,
        NULL_MAP = 0x3e7,
        GOOGLE_MAP = 0x2774,
        GOOGLE_SATELLITE_MAP = 0x2775,
        GOOGLE_CONTOUR_MAP = 0x2776,
        BAIDU_MAP = 0x2779,
        GOOGLE_EARTH_MAP = 0x277b,
        CRESDA_MAP = 0x277e,
        CRESDA_HIS_MAP = 0x277f,
        CRESDA_HIS_XQ_MAP = 0x2780,
        TIANDITU_VEC_WEB_MAP = 0x2782,
        GOOGLE_SATELLITE_TXT_MAP = 0x2783,
        GOOGLE_MAP_BIG = 0x2792,
        GOOGLE_CONTOUR_MAP_BIG = 0x2794,
        BAIDU_MAP_BIG = 0x2797,
        BAIDU_SATELLITE_MAP = 0x2799,
        BAIDU_SATELLITE_TXT_MAP = 0x279a,
        GOOGLE_LAYER_TXT = 0x27b0,
        GOOGLE_LAYER_TXT_BIG = 0x27b1,
        TIANDITU_MAP_WEB_TXT = 0x27b2,
        TIANDITU_MAP_LATLNG_TXT = 0x27b3,
        TIANDITU_SATELLITE_TXT_MAP = 0x27b8,
        DEFAULT_MAP = 0x63
    }
}
