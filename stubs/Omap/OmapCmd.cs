// Stand-in for the message ids of Omap's API: the command (WM_COPYDATA dwData) of each reply and notification that
// the Omap program sends to the window registered by omapApi_Register.
namespace OmapStandIn
{
    public static class OmapCmd
    {
        public const int WM_COPYDATA = 74;
        public const int GET_LATLNG = 20001;
        public const int LATLNG_GEOCODE = 20003;
        public const int TIME_TO_LATLNG = 20005;
        public const int GET_MAP_INFO = 20012;
        public const int FOLLOW_MAP_INFO = 20013;
        public const int FOLLOW_OBJ_CHG_LIST = 20015;
        public const int PROGRESS = 20016;
        public const int GET_OBJ_LIST = 20100;
        public const int GET_OBJ = 20101;
        public const int GET_SEL_LIST = 20104;
        public const int SRH_OBJ = 20105;
        public const int GET_SEL_OBJ_TREE = 20110;
        public const int SET_OBJ_TREE = 20112;
        public const int GET_SYS_COOR_INFO = 20202;
        public const int GET_PLUGIN_VER = 20204;
        public const int GET_SYS_COOR_CENTER = 20205;
        public const int GET_PIXEL_INFO = 20206;
        public const int GET_COORD_PROJ = 20222;
        public const int GET_MAP_DATA = 20301;
        public const int GET_CONTOUR = 20310;
        public const int GET_MAP_FILE = 20320;
        public const int SET_BTN = 20401;
        public const int CLICK_BTN = 20402;
        public const int GET_WEB_SOCKET_CONF = 20850;
        public const int GET_CUS_MAP_CFG = 20860;
        public const int GET_DEF_MAP_CFG = 20861;
    }
}
