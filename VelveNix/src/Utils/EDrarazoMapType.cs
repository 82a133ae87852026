/*
 * Base-map source codes. Every member has an explicit value, so the number, not the declaration
 * position, identifies a source.
 */
namespace VelveNix.Utils
{
    public enum EDrarazoMapType
    {
        BING_SATELLITE_MAP = 103,
        OPEN_CYCLE_MAP = 104,
        TIANDITU_SATELLITE_MAP = 113,
        NULL_MAP = 999,

        GOOGLE_MAP = 10100,
        GOOGLE_SATELLITE_MAP = 10101,
        GOOGLE_CONTOUR_MAP = 10102,
        BAIDU_MAP = 10105,
        GOOGLE_EARTH_MAP = 10107,
        CRESDA_MAP = 10110,
        CRESDA_HIS_MAP = 10111,
        CRESDA_HIS_XQ_MAP = 10112,
        TIANDITU_VEC_WEB_MAP = 10114,

        GOOGLE_SATELLITE_TXT_MAP = 10115,

        GOOGLE_MAP_BIG = 10130,
        GOOGLE_CONTOUR_MAP_BIG = 10132,
        BAIDU_MAP_BIG = 10135,
        BAIDU_SATELLITE_MAP = 10137,
        BAIDU_SATELLITE_TXT_MAP = 10138,
        GOOGLE_LAYER_TXT = 10160,
        GOOGLE_LAYER_TXT_BIG = 10161,
        TIANDITU_MAP_WEB_TXT = 10162,    //天地图地图带路网
        TIANDITU_MAP_LATLNG_TXT = 10163,  //天地图带经纬度地图
        TIANDITU_SATELLITE_TXT_MAP = 10168,  //天地图卫星图带路网

        /// <summary>
        /// Declared last but takes 99, which is lower than every other code except none, so sorting
        /// by value does not follow the declaration order.
        /// </summary>
        DEFAULT_MAP = 99
    }//enum EDrarazoMapType
}
