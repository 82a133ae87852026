/*
 * Pairs a field name with a selection flag, set through the constructor.
 */
namespace VelveNix.Utils
{
    public class NodeField        // 对象类型节点
    {
        public string strField;    // 字段名
        public bool bSelect;       // 选择
        public NodeField(string strField, bool bSelect)
        {
            this.strField = strField;
            this.bSelect = bSelect;
        }
    }
}
