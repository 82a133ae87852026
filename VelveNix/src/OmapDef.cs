/*
 * Holds the integer codes shared with the external map viewer: command ids, result and error
 * codes, object types, coordinate types, search options, track styles and Windows message ids.
 * Every value is a compile-time constant, so code such as the event handler imports them with a
 * static using and compares raw integers from the viewer against them. Several groups reuse the
 * same numbers, so a code has meaning only together with the command it answers. A few instance
 * helpers classify search options and error codes and round sizes up to an 8-byte boundary.
 */
using OmapCLI;



using ESRI.ArcGIS.ADF.CATIDs;

namespace VelveNix
{
    /// <summary>
    /// Every constant can be reached as OmapDef.Name without an instance, but the help functions at
    /// the end are instance methods and need an OmapDef object to be called.
    /// </summary>
    public class OmapDef
    {
        /// <summary>
        /// Being const, these values are compiled into every assembly that reads them, so changing
        /// one means rebuilding those callers as well.
        /// </summary>
        public const int OMAP_WIN_API_VERSION = 101;
        public const int OMAP_WIN_API_FLAG = 1001;
        /// <summary>
        /// Window commands fill the contiguous block 20000 to 20015, object commands start at 20100
        /// and coordinate commands at 20201; a new code placed inside one of these blocks would
        /// collide with an existing command.
        /// </summary>
        public const int OMAP_WIN_CMD_REGISTER = 20000;
        public const int OMAP_WIN_CMD_GET_LATLNG = 20001;
        public const int OMAP_WIN_CMD_SET_LATLNG = 20002;
        public const int OMAP_WIN_CMD_LATLNG_GEOCODE = 20003;
        public const int OMAP_WIN_CMD_SHOW_PIC = 20004;
        public const int OMAP_WIN_CMD_TIME_TO_LATLNG = 20005;
        public const int OMAP_WIN_CMD_GET_VERSION = 20006;
        public const int OMAP_WIN_CMD_SET_MAP_LOCATION = 20007;
        public const int OMAP_WIN_CMD_CLOSE = 20008;
        public const int OMAP_WIN_CMD_SAVE_CFG = 20009;
        public const int OMAP_WIN_CMD_CLEAN_TMP_OBJ = 20010;
        public const int OMAP_WIN_CMD_SET_MAP_LOCATION_EXT = 20011;
        public const int OMAP_WIN_CMD_GET_MAP_INFO = 20012;
        /// <summary>
        /// 当前地图窗口内容改变通知（保留）
        /// </summary>
        public const int OMAP_WIN_CMD_FOLLW_MAP_INFO = 20013;
        /// <summary>
        /// 对象改变通知(保留)
        /// </summary>
        public const int OMAP_WIN_CMD_FOLLW_OBJ_CHG_FLAG = 20014;
        /// <summary>
        /// 对象改变通知(保留)
        /// </summary>
        public const int OMAP_WIN_CMD_FOLLW_OBJ_CHG_LIST = 20015;


        /// <summary>
        /// The projection set and get commands sit at 20221 and 20222, just above the plane
        /// coordinate commands 20201 to 20204 declared further down.
        /// </summary>
        public const int OMAP_API_CMD_SET_COORD_PROJ = 20221;

        public const int OMAP_API_CMD_GET_COORD_PROJ = 20222;

        /// <summary>
        /// 获取对象列表，未指定对象ID时，返回全部一级对象
        /// </summary>
        public const int OMAP_API_CMD_GET_OBJ_LIST = 20100;

        /// <summary>
        /// 获取对象信息(含子节点状态信息)，未指定对象ID时，返回一级对象最后节点
        /// </summary>
        public const int OMAP_API_CMD_GET_OBJ = 20101;

        /// <summary>
        /// 添加/修改对象(含子节点状态信息)
        /// 数据中的数据结构为：tagOApiSet
        /// </summary>
        public const int OMAP_API_CMD_SET_OBJ = 20102;

        /// <summary>
        /// 删除选择的对象
        /// </summary>
        public const int OMAP_API_CMD_DEL_OBJ = 20103;

        /// <summary>
        /// 获取当前选择的对象列表
        /// </summary>
        public const int OMAP_API_CMD_GET_SEL_LIST = 20104;

        /// <summary>
        /// 以特定方式查找对象
        /// </summary>
        public const int OMAP_API_CMD_SRH_OBJ = 20105;

        /// <summary>
        /// 设置当前对象选择ID
        /// </summary>
        public const int OMAP_API_CMD_SET_SEL_ID_LIST = 20106;

        /// <summary>
        /// 扩展以特定方式查找对象（返回标签对象坐标为文本显示的原始经纬度）
        /// </summary>
        public const int OMAP_API_CMD_SRH_OBJ_EXT = 20107;

        /// <summary>
        /// 获取当前选择的对象树
        /// </summary>
        public const int OMAP_API_CMD_GET_SEL_OBJ_TREE = 20110;

        /// <summary>
        /// 设置多个对象的对象树(暂未实现)
        /// 数据中的数据结构为：tagOApiObjTree
        /// </summary>
        public const int OMAP_API_CMD_SET_OBJ_TREE = 20112;

        /// <summary>
        /// 设置系统平面坐标系的基准位置及比例尺
        /// </summary>
        public const int OMAP_API_CMD_SET_SYS_COOR_POINT = 20201;

        /// <summary>
        /// 获取平面坐标系状态信息
        /// </summary>
        public const int OMAP_API_CMD_GET_SYS_COOR_INFO = 20202;

        /// <summary>
        /// 请求接口兼容版本号
        /// </summary>
        public const int OMAP_API_CMD_REQ_INTERFACE_VER = 20203;

        /// <summary>
        /// 获取插件版本号
        /// </summary>
        public const int OMAP_API_CMD_GET_PLUGIN_VER = 20204;

        /// <summary>
        /// 获取图片
        /// </summary>
        public const int OMAP_API_CMD_GET_MAP_DATA = 20301;


        /// <summary>
        /// 设置侧边栏按钮状态
        /// </summary>
        public const int OMAP_API_CMD_SET_BTN = 20401;

        /// <summary>
        /// 模拟侧边栏按钮点击事件
        /// </summary>
        public const int OMAP_API_CMD_CLICK_BTN = 20402;
        /// <summary>
        /// 获取状态栏信息
        /// </summary>
        public const int OMAP_API_CMD_GET_STATUS_INFO = 20501;

        /// <summary>
        /// 奥维的VIP5申请提示
        /// </summary>
        public const int OMAP_AIP_CMD_REQ_VIP5_DEMO = 20503;

        /// <summary>
        /// 获取当前配置的WebSocket信息
        /// </summary>
        public const int OMAP_API_CMD_GET_WEB_SOCKET_CONF = 20850;

        /// <summary>
        /// 获取当前配置的用户自定义地图信息
        /// </summary>
        public const int OMAP_API_CMD_GET_CUS_MAP_CFG = 20860;


        //OMAP_API_CMD_SET_SYS_COOR_POINT（设置平面坐标系）的返回值
        /// <summary>
        /// 坐标类型错误
        /// </summary>
        public const int OMAP_RET_SYS_COOR_TYPE_ERR = -2;

        /// <summary>
        /// 模拟参数错误
        /// </summary>
        public const int OMAP_RET_SYS_COOR_SIM_PARAM_ERR = -1;

        /// <summary>
        /// 成功
        /// </summary>
        public const int OMAP_RET_SYS_COOR_OK = 0;


        //OMAP_API_CMD_SET_BTN（设置侧边栏按钮）的参数

        /// <summary>
        /// 鼠标移动响应
        /// </summary>
        public const int ACTION_MOUSE_MOVE = 1;

        /// <summary>
        /// 鼠标点击响应
        /// </summary>
        public const int ACTION_MOUSE_CLICK = 2;
        /// <summary>
        /// 等待数据
        /// </summary>
        public const int GEO_DECODE_ERR_WAIT = -1;
        /// <summary>
        /// 没有数据
        /// </summary>
        public const int GEO_DECODE_ERR_NO_DATA = -2;
        public const int MAX_API_NAME_LEN = 100;
        public const int MAX_API_DIR_WAYPOINTS = 8;
        /// <summary>
        /// 组
        /// </summary>
        public const int OMAP_OBJ_TYPE_GROUP = 30;
        /// <summary>
        /// 标签
        /// </summary>
        public const int OMAP_OBJ_TYPE_SIGN = 7;
        /// <summary>
        /// 轨迹
        /// </summary>
        public const int OMAP_OBJ_TYPE_TRACK = 8;
        /// <summary>
        /// 图形
        /// </summary>
        public const int OMAP_OBJ_TYPE_SHAPE = 13;
        /// <summary>
        /// 路线
        /// </summary>
        public const int OMAP_OBJ_TYPE_DIR = 11;

        //OMAP_API_CMD_GET_OBJ（获取对象数据）的返回值
        /// <summary>
        /// 成功
        /// </summary>
        public const int OMAP_API_ERR_OK = 1;
        /// <summary>
        /// 找不到奥维地图窗口
        /// </summary>
        public const int OMAP_API_ERR_WND = -1;
        /// <summary>
        /// 接口未注册
        /// </summary>
        public const int OMAP_API_ERR_REGISTER = -2;
        /// <summary>
        /// 接口兼容版本不一致
        /// </summary>
        public const int OMAP_API_ERR_VER = -3;
        /// <summary>
        /// 参数错误
        /// </summary>
        public const int OMAP_API_ERR_ARGV = -4;
        /// <summary>
        /// VIP用户才能使用
        /// </summary>
        public const int OMAP_API_ERR_NOT_VIP = -5;
        /// <summary>
        /// 处理失败
        /// </summary>
        public const int OMAP_API_ERR_DEAL = -6;
        /// <summary>
        /// SVIP5用户才能使用
        /// </summary>
        public const int OMAP_API_ERR_NOT_VIP5 = -7;
        /// <summary>
        /// These continue the negative error series that starts at -1. Success in this series is 1,
        /// not 0 as in the plane coordinate result codes. Only -5 to -8 count as interrupting
        /// errors in IS_OMAP_API_INTERRUPT_ERR.
        /// </summary>
        public const int OMAP_API_ERR_UNLOAD_OBJ = -8;
        public const int OMAP_API_ERR_CMD = -9;
        public const int OMAP_API_ERR_DISABLE = -10;
        public const int OAPI_APP_ID_QUERY = -100;
        public const int OAPI_APP_ID_ALL = -1;
        public const int OAPI_APP_ID_NONE = 0;
        /// <summary>
        /// USER has the same value as WM_USER below, but the two are separate constants, so
        /// changing one does not move the other.
        /// </summary>
        public const int USER = 1024;
        /// <summary>
        /// 默认GCJ02坐标
        /// </summary>
        public const int OAPI_LL_TYPE_DEFAULT = 0;
        /// <summary>
        /// 真实地理坐标
        /// </summary>
        public const int OAPI_LL_TYPE_REAL = 1;
        /// <summary>
        /// 模拟坐标偏移坐标
        /// </summary>
        public const int OAPI_LL_TYPE_OFFSET = 2;
        /// <summary>
        /// 平面坐标系坐标
        /// </summary>
        public const int OAPI_LL_TYPE_PLANE = 3;
        /// <summary>
        /// 谷歌28级像素点 1~28级换算后的米
        /// </summary>
        public const int OAPI_LL_TYPE_GOOGLE_PX = 4;
        /// <summary>
        /// 无差别（对象可看、可编辑、可选、可移动）
        /// </summary>
        public const int OBJ_SELECT_CHECK_FLAG_ALL = 0;
        /// <summary>
        /// 组加入对象（对象可看、可编辑、可选、可移动）
        /// </summary>
        public const int OBJ_SELECT_CHECK_FLAG_GROUP_JOIN = 1;
        /// <summary>
        /// 仅处理当前选择对象（对象可看、可编辑、可选、可移动）
        /// </summary>
        public const int OBJ_SELECT_CHECK_FLAG_SEL_ONLY = 2;
        /// <summary>
        /// 不加入组处理（对象可看、可编辑、可选、可移动）
        /// </summary>
        public const int OBJ_SELECT_CHECK_FLAG_NO_GROUP = 3;
        public const int OAPI_INTERFACE_TYPE_CAD = 1;
        /// <summary>
        /// This is the lower bound of the id range 202 to 400 that OmapEventHander.GetObjChange
        /// drops when a single id arrives with flag 1.
        /// </summary>
        public const int OMAP_TMP_OBJ_GROUP_ID = 202;
        /// <summary>
        /// The value 74 matches the Win32 WM_COPYDATA message number, 0x004A.
        /// </summary>
        public const int WM_COPYDATA = 74;
        /// <summary>
        /// 0x0400
        /// </summary>
        public const int WM_USER = 1024;
        /// <summary>
        /// This works out to 1025, the first value in the range that Windows leaves to applications
        /// for private messages.
        /// </summary>
        public const int WM_SAVE_SHPFILE = (WM_USER + 1);
        /// <summary>
        /// 按对象名称模糊查找
        /// </summary>
        public const int SRH_OBJ_OPT_NAME_FUZZY = 0;
        /// <summary>
        /// 按对象名称头部配置查找
        /// </summary>
        public const int SRH_OBJ_OPT_NAME_HEADER = 1;
        /// <summary>
        /// 按对象注释模糊查找
        /// </summary>
        public const int SRH_OBJ_OPT_COMMENT_FUZZY = 2;
        /// <summary>
        /// 按对象注释头部配置查找
        /// </summary>
        public const int SRH_OBJ_OPT_COMMENT_HEADER = 3;
        /// <summary>
        /// 查找相同对象创建者(不含对象名称)
        /// </summary>
        public const int SRH_OBJ_OPT_SRH_SAME = 4;
        /// <summary>
        /// 按对象名称全匹配查找
        /// </summary>
        public const int SRH_OBJ_OPT_NAME_MATCH = 5;
        /// <summary>
        /// 按对象注释全匹配查找
        /// </summary>
        public const int SRH_OBJ_OPT_COMMENT_MATCH = 6;
        /// <summary>
        /// Integer-valued search options are 11 and 12 for signs and 21 to 23 for tracks. They
        /// leave a gap after the text options 0 to 6, and IS_INT_SRH_OBJ_OPT accepts exactly these
        /// five.
        /// </summary>
        public const int SRH_OBJ_OPT_SIGN_SHOW_STYLE = 11;
        public const int SRH_OBJ_OPT_SIGN_ICON_ID = 12;
        public const int SRH_OBJ_OPT_TRACK_LINET_TYPE = 21;
        public const int SRH_OBJ_OPT_TRACK_SHOW_STYLE = 22;
        public const int SRH_OBJ_OPT_TRACK_CLASS0 = 23;

        //OMAP_API_CMD_GET_CONTOUR_UPDATA（获取等高线数据）的返回值
        //获取成功标志(内容需要做业务提示)
        /// <summary>
        /// 当前获取高程数据超限
        /// </summary>
        public const int GET_CONTOUR_RET_ERR_EXCEED_ONE = -101;
        /// <summary>
        /// 获取到的高程为部分数据（圆内/矩形内沒有数据），需要做业务提示，同时建议重新选择等高线类型操作
        /// </summary>
        public const int GET_CONTOUR_RET_ERR_PART_OK = -102;
        /// <summary>
        /// 部分数据没有（技术保留）
        /// </summary>
        public const int GET_CONTOUR_RET_ERR_PART_ERR = -103;

        //标准错误(需要做业务错误提示)
        public const int OAPI_RET_ERR_VIP_LEVEL = -1;
        /// <summary>
        /// These generic codes overlap the OMAP_API_ERR values, since both series start at -1, so
        /// the same integer means different things per command. GetContour tests -1 and -7 by name
        /// and hands any other unnamed negative code to OmapOperation.GetOmapDataErrMsg.
        /// </summary>
        public const int OAPI_RET_ERR_VIP5_NEED = -2;
        public const int OAPI_RET_ERR_LATLNG_INVALID = -3;
        public const int OAPI_RET_ERR_ARGV = -4;
        public const int OAPI_RET_ERR_MEMORY_OUT = -5;
        public const int OAPI_RET_ERR_UNKNOWN = -6;
        /// <summary>
        /// （被请求的）参数错误-对应高程无数据
        /// </summary>
        public const int OAPI_RET_ERR_ARGV_REQ = -7;
        public const int OAPI_RET_ERR_MEMORY_END = -8;

        //OMAP_API_CMD_GET_CONTOUR_STATE（获取等高线数据文件状态）的返回值
        /// <summary>
        /// 文件齐全
        /// </summary>
        public const int OAPI_DATA_HAS_FULL = 1;
        /// <summary>
        /// 文件不齐，还需要到中心服务器下载
        /// </summary>
        public const int OAPI_DATA_PART_ONLY = 2;
        /// <summary>
        /// 文件没有
        /// </summary>
        public const int OAPI_DATA_IS_NONE = 3;

        //OMAP_API_CMD_GET_MAP_FILE（获取地图图片文件到指定文件）的返回值
        /// <summary>
        /// 坐标类型参数错-只支持OAPI_LL_TYPE_DEFAULT/OAPI_LL_TYPE_REAL/OAPI_LL_TYPE_PLANE
        /// </summary>
        public const int GET_MAP_FILE_RET_ERR_COORD_TYPE = -101;
        /// <summary>
        /// 窗口没有变化通知地图图片不变不保存
        /// </summary>
        public const int GET_MAP_FILE_RET_ERR_IGNORE = -102;
        /// <summary>
        /// 超过32000长宽
        /// </summary>
        public const int GET_MAP_FILE_RET_ERR_SIZE_EXCEED = -103;
        /// <summary>
        /// 超过3200万像素
        /// </summary>
        public const int GET_MAP_FILE_RET_ERR_PIXEL_EXCEED = -104;
        /// <summary>
        /// 创建图片失败
        /// </summary>
        public const int GET_MAP_FILE_RET_ERR_CREATE_IMG = -105;
        /// <summary>
        /// 调整图片大小失败
        /// </summary>
        public const int GET_MAP_FILE_RET_ERR_RESIZE = -106;

        /// <summary>
        /// The image format selector is 0 for PNG and 1 for JPG. The map-file error codes -101 to
        /// -103 above reuse the numbers of the contour codes, so they have to be read in the
        /// context of the map-file request.
        /// </summary>
        public const int GET_MAP_FILE_IMG_TYPE_PNG = 0;
        public const int GET_MAP_FILE_IMG_TYPE_JPG = 1;

        //轨迹虚线类型
        /// <summary>
        /// 方向箭头样式
        /// </summary>
        public const int MAP_TRACK_TYPE_ARROW = 0;
        /// <summary>
        /// 接续模式
        /// </summary>
        public const int MAP_TRACK_TYPE_ADD_DIST = 1;
        /// <summary>
        /// 直线样式
        /// </summary>
        public const int MAP_TRACK_TYPE_LINE_DIST = 2;
        /// <summary>
        /// 总距样式
        /// </summary>
        public const int MAP_TRACK_TYPE_TOTAL_DIST = 3;
        /// <summary>
        /// 直线
        /// </summary>
        public const int MAP_TRACK_TYPE_LINE = 4;
        /// <summary>
        /// 直线（CAD样式）
        /// </summary>
        public const int MAP_TRACK_TYPE_CAD_LINE = 5;
        /// <summary>
        /// 连续点线
        /// </summary>
        public const int MAP_TRACK_TYPE_CAD_MPOINT = 6;
        /// <summary>
        /// 圆弧线
        /// </summary>
        public const int MAP_TRACK_TYPE_CAD_CIRCLE = 7;
        /// <summary>
        /// 多边形
        /// </summary>
        public const int MAP_TRACK_TYPE_ZJ = 8;
        /// <summary>
        /// 椭圆线
        /// </summary>
        public const int MAP_TRACK_TYPE_CAD_ELLIPSE = 9;
        /// <summary>
        /// 多点弧线
        /// </summary>
        public const int MAP_TRACK_TYPE_CAD_SPL = 10;
        /// <summary>
        /// 测距
        /// </summary>
        public const int MAP_TRACK_TYPE_MEASURE = 11;

        #region help functions
        /// <summary>
        /// The text options are 0, 1, 2, 3, 5 and 6. Option 4 belongs to IS_SAME_SRH_OBJ_OPT, so
        /// each defined option falls into exactly one of the three classifiers, while an undefined
        /// value such as 7 falls into none.
        /// </summary>
        public bool IS_TXT_SRH_OBJ_OPT(int x)
        {
            return x == SRH_OBJ_OPT_NAME_FUZZY || x == SRH_OBJ_OPT_NAME_HEADER
                || x == SRH_OBJ_OPT_COMMENT_FUZZY || x == SRH_OBJ_OPT_COMMENT_HEADER
                || x == SRH_OBJ_OPT_NAME_MATCH || x == SRH_OBJ_OPT_COMMENT_MATCH;
        }

        /// <summary>
        /// This returns true only for 11, 12, 21, 22 and 23, so values in the gaps such as 13 or 20
        /// return false.
        /// </summary>
        public bool IS_INT_SRH_OBJ_OPT(int x)
        {
            return x == SRH_OBJ_OPT_SIGN_SHOW_STYLE || x == SRH_OBJ_OPT_SIGN_ICON_ID || x == SRH_OBJ_OPT_TRACK_LINET_TYPE
                || x == SRH_OBJ_OPT_TRACK_SHOW_STYLE || x == SRH_OBJ_OPT_TRACK_CLASS0;
        }

        public bool IS_SAME_SRH_OBJ_OPT(int x)
        {
            return x == SRH_OBJ_OPT_SRH_SAME;
        }

        /// <summary>
        /// Rounds x up to the next multiple of 8 and leaves multiples unchanged: 13 gives
        /// (13/8)*8+8 = 8+8 = 16, 16 stays 16, and 0 stays 0.
        /// </summary>
        public int OMAP_ALIGN_8_BYTE(int x)
        {
            // Integer division truncates toward zero, so a negative non-multiple such as -3 gives
            // (0)*8+8 = 8. A value above 2147483640 that is not a multiple of 8 goes past
            // int.MaxValue when 8 is added.
            return x % 8 != 0 ? ((x / 8) * 8) + 8 : x;
        }


        /// <summary>
        /// Returns true only for OMAP_API_ERR_NOT_VIP (-5), OMAP_API_ERR_DEAL (-6),
        /// OMAP_API_ERR_NOT_VIP5 (-7) and OMAP_API_ERR_UNLOAD_OBJ (-8). Success, -1 to -4, -9 and
        /// -10 all return false.
        /// </summary>
        public bool IS_OMAP_API_INTERRUPT_ERR(int x)
        {
            if (x == OMAP_API_ERR_NOT_VIP ||
                x == OMAP_API_ERR_DEAL ||
                x == OMAP_API_ERR_NOT_VIP5 ||
                x == OMAP_API_ERR_UNLOAD_OBJ)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
