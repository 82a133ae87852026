/*
 * SymbolProperty holds the styling read from one layer symbol; SymbolUtil caches it per renderer
 * value and copies it into feature fields or track and shape records.
 */
namespace VelveNix.Utils
{
    public class SymbolProperty
    {
        public int iLineWidth;
        public uint iLineClr;
        public uint iAreaClr;
        public double dAngle;
        public double dSize;
        public double dxOffset;
        public double dyOffset;
        /// <summary>
        /// 线型
        /// </summary>
        public byte iLineType;
        /// <summary>
        /// 填充类型 标志平台数据结构中的成员遍历，非平台使用枚举定义
        /// </summary>
        public int iFillType;//辅助分辨三种填充类型，0 1 3    
        /// <summary>
        /// 填充子类型
        /// </summary>
        public int iFillSubType;
        /// <summary>
        /// 填充图案
        /// </summary>
        public uint dwFillPattern;
        public float fFillRotate;
        public float fFillOffsetX;
        public float fFillOffsetY;
        public byte iAreaAlpha;

        public uint dwFillChgClr;
        /// <summary>
        /// These defaults stay in every field the symbol readers don't set: width 3, line colour
        /// from RGB(0,0,255), area alpha 50, and zero for all others, including area colour and
        /// fill settings.
        /// </summary>
        public SymbolProperty()
        {
            iLineWidth = 3;
            iLineClr= MathUtil.RGBTodwClr(0, 0, 255);
            iAreaAlpha = 50;
        }
    }
}
