/*
 * Reference ellipsoids; the members after eXian_1980 take the implicit values 2 through 5.
 */
namespace VelveNix
{
    // 定义坐标系统类型

    /// <summary>
    /// 定义坐标系统类型
    /// </summary>
    public enum eSPHEROID
    {

        eWGS_1984 = 0,
        eXian_1980 = 1,
        eKrasovsky_1940,
        eUTM,
        eCGCS2000,
        eCustomType
    };
}
