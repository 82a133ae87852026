/*
 * Holds two data types: OFieldInfo pairs a field name with an integer type default, and CusMapCfg
 * carries a custom map's id, name and projection index as edited by DlgAddCusMap.
 */
namespace VelveNix.Utils
{
    /// <summary>
    /// shapeClass.FindField(str)获取字段接口，函数每次都会调用大量代码，很占用时间，构造这个结构体表示字段信息
    /// </summary>
    public class OFieldInfo
    {      
        /// <summary>
        /// 字段名
        /// </summary>
        public string strName;
        public int iTypeDefault;

        public OFieldInfo(string name, int iType)
        {
            this.strName = name;
            iTypeDefault = iType;
        }
    }
 

    public class CusMapCfg
    {
        public int id;//地图ID
        public string strName;//地图名称
        public int iCoordType;//地图投影类型

        /// <summary>
        /// The default id of 0 is replaced by the dialog in add mode only after the new id passes
        /// its 200 to 999 and uniqueness checks; index 0 is the first projection entry.
        /// </summary>
        public CusMapCfg()
        {
            id = 0;
            strName = "未知";
            iCoordType = 0;
        }

        public CusMapCfg(int _id,string _strName,int _type)
        {
            id = _id;
            strName = _strName;
            iCoordType = _type;
        }
    };
}
