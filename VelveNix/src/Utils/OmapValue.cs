/*
 * Gathers shared constants: the names of fields present in every layer (name, comment, id, sign
 * picture), two default names, and numeric settings used elsewhere.
 */
using ESRI.ArcGIS.Geodatabase;
using OmapCLI;

namespace VelveNix.Utils
{
    /// <summary>
    /// 存储的公共字段。
    /// </summary>
    class OmapValue
    {
        /// <summary>
        /// 所有图层中，都有的字段
        /// </summary>
        public const string strFieldName = "O_Name";
        public const string strFieldComment = "O_Commment";
        public const string strFieldID = "O_Id";
        public const string strFieldSignPic = "O_SignPic";
        public const string strDefName = "def_Name";
        public const string strDefComment = "def_Comment";

        public const int iSignPoc = (0x4);
        public const int PontPerAngle = 3;
        public static byte bReall = (byte)(0x02);
        /// <summary>
        /// Shifting 1 left by 16 bits gives 65536.
        /// </summary>
        public const int iAltNewBegin = 0x1 << 16;
        public const int iDefClr = 0x00FF0000;
    }
}
