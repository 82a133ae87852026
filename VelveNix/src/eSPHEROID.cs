/*
 * Lists the spheroids and coordinate systems a map can use.
 */
namespace VelveNix
{
    public enum eSPHEROID
    {
        eWGS_1984,
        eXian_1980,
        eKrasovsky_1940,
        eUTM,
        // 2000国家大地坐标系
        eCGCS2000,
        // 暂时为自定义类型
        eCustomType
    }
}
