/*
 * Pairs a field name and geodatabase field type with a length.
 */
using ESRI.ArcGIS.Geodatabase;

namespace VelveNix.Utils
{
    struct OmapFilds
    {
        public string strName;
        public esriFieldType eType;
        public int FieldLen;//only for string
        public OmapFilds(string str, esriFieldType type, int len = 0)
        {
            strName = str;
            eType = type;
            // The length defaults to 0 when the caller omits it.
            FieldLen = len;
        }
    }
}
