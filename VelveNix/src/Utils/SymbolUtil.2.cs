/*
 * Turns ArcGIS symbols into SymbolProperty records of packed colours and style codes, and caches
 * one LayerSymbol per layer id. GetRgbColor builds range-checked colours. The private line and
 * fill readers take an ISymbol and fill a fresh SymbolProperty, whose constructor defaults remain
 * wherever the symbol supplies nothing. GetFeatureLayerSymbol shares the static m_dictSymbol cache
 * with ClearDicSymbol, which must be called before a layer is looked up again. A nested AxHost
 * subclass converts between Image and IPictureDisp.
 */
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using stdole;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VelveNix.Utils
{
    /// <summary>
    /// 专门用作显示图形属性
    /// </summary>
    class SymbolUtil
    {
        /// <summary>
        /// 生成RGB值
        /// </summary>
        /// <param name="intR">R</param>
        /// <param name="intG">G</param>
        /// <param name="intB">B</param>
        /// <returns></returns>
        public static IRgbColor GetRgbColor(int intR, int intG, int intB)
        {
            IRgbColor pColor = null;
            // Any channel outside 0–255 yields null rather than a clamped colour: for example
            // (256, 0, 0) returns null, so callers must check the result.
            if (intR < 0 || intR > 255 || intG < 0 || intG > 255 || intB < 0 || intB > 255)
                return pColor;
            pColor = new RgbColorClass();
            pColor.Red = intR;
            pColor.Green = intG;
            pColor.Blue = intB;
            return pColor;
        }
        public static void SetOmapSignSymbol(IFeature pFeature, int idLayer, ref OmapCLI.tagOApiMapSign pSign)
        {
        }
        /// <summary>
        /// 生成线属性
        /// </summary>
        private static SymbolProperty GetSimpleLineSymbol(ISymbol pSymbol)
        {
            SymbolProperty pSymbolProperty = new SymbolProperty();
            ILineSymbol pLineSymbol = pSymbol as ILineSymbol;
            // MathUtil.IColorTodwClr packs the ArcGIS colour into the uint form that
            // SymbolProperty stores.
            pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pLineSymbol.Color);
            if (pSymbol is ISimpleLineSymbol)
            {
                ISimpleLineSymbol pSimpleLineSymbol = pSymbol as ISimpleLineSymbol;
                // Only simple line symbols carry a style enum. Its value is stored as a byte in
                // iLineType, and other line symbols keep the default 0.
                pSymbolProperty.iLineType = (byte)(int)pSimpleLineSymbol.Style;
            }

            return pSymbolProperty;
        }

        /// <summary>
        /// 生成面的默认属性
        /// </summary>
        /// <param name="pSymbol"></param>
        private static SymbolProperty GetSimpleFillSymbol(ISymbol pSymbol)
        {
            SymbolProperty pSymbolProperty = new SymbolProperty();
            // A null symbol, a non-fill symbol, or a fill with no colour returns the constructor
            // defaults: width 3, blue line colour, area alpha 50.
            if (pSymbol == null)
                return pSymbolProperty;
            IFillSymbol pFillSymbol = pSymbol as IFillSymbol;
            if (pFillSymbol == null || pFillSymbol.Color == null)
                return pSymbolProperty;
            try
            {
                pSymbolProperty.iAreaClr = (uint)MathUtil.IColorTodwClr(pFillSymbol.Color);
                // Without an outline the boundary takes the fill colour, so iLineClr ends up equal
                // to iAreaClr.
                if (pFillSymbol.Outline == null)
                    pSymbolProperty.iLineClr = pSymbolProperty.iAreaClr;
                else
                    pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pFillSymbol.Outline.Color);
                // A transparent top-level fill on a multi-layer symbol does not give the visible
                // colour, so its layers are scanned instead.
                if (pFillSymbol.Color.NullColor && pSymbol is IMultiLayerFillSymbol) ///复杂的面符号
                {
                    IMultiLayerFillSymbol pLayerFillSymbol = pSymbol as IMultiLayerFillSymbol;
                    for (int j = 0; j < pLayerFillSymbol.LayerCount; j++)
                    {
                        IFillSymbol pLayFillSymbol = pLayerFillSymbol.get_Layer(j);
                        // The first simple fill layer with a real colour wins and replaces both
                        // colours read above. If no layer qualifies, the top-level values stay.
                        if (pLayFillSymbol != null && pLayFillSymbol is ISimpleFillSymbol && !pLayFillSymbol.Color.NullColor)
                        {
                            pSymbolProperty.iAreaClr = (uint)MathUtil.IColorTodwClr(pLayFillSymbol.Color);
                            if (pLayFillSymbol.Outline == null)
                                pSymbolProperty.iLineClr = pSymbolProperty.iAreaClr;
                            else
                                pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pLayFillSymbol.Outline.Color);
                            return pSymbolProperty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at level 2, and whatever was filled before the failure is
                // still returned.
                MapUtil.LogMessage("GetSimpleFillSymbol Err" + ex.ToString(),2);
            }
            return pSymbolProperty;
        }
        /// <summary>
        /// Per-layer cache keyed by the id from LayerUtil.GetLayerId. Entries live until
        /// ClearDicSymbol empties it.
        /// </summary>
        private static Dictionary<int, LayerSymbol> m_dictSymbol = new Dictionary<int, LayerSymbol>();
        //得到符号属性
        public static LayerSymbol GetFeatureLayerSymbol(ILayer layer)
        {
            int layerId = LayerUtil.GetLayerId(layer);
            LayerSymbol symbol = null;
            // A cached entry is returned as is, so later changes to the layer's renderer are not
            // seen until the cache is cleared.
            if (m_dictSymbol.ContainsKey(layerId))
            {
                symbol = m_dictSymbol[layerId];
                return symbol;
            }
            try
            {
                // The object is created before any COM call, so even when a later step throws,
                // symbol is non-null and is cached for this layer id.
                symbol = new LayerSymbol();
                IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)layer;
                IFeatureClass pFeatureClass = pGeoFeatureLayer.FeatureClass;
                // A recycling cursor is opened only to fetch a feature, so the renderer can be
                // asked which symbol applies to it.
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, true);
                IFeature pFeature = pFeatureCursor.NextFeature();
                if (pFeature == null)
                    pFeature = pFeatureCursor.NextFeature();
                ISymbol pSymbol = pGeoFeatureLayer.Renderer.get_SymbolByFeature(pFeature);
                // Releasing the cursor right after use frees its COM resources without waiting for
                // garbage collection.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pFeatureCursor);
                // Each branch casts the symbol to the interface matching the geometry type. A
                // mismatch throws InvalidCastException, which the catch below logs.
                if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                {
                    ILineSymbol pLineSymbol = (ILineSymbol)pSymbol;
                }
                else if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                {
                    IFillSymbol pFillSymbol = (IFillSymbol)pSymbol;
                }
                else if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                {
                    IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)pSymbol;
                }
                else
                {
                    MessageBox.Show("GetColor Else");
                    IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)pSymbol;
                }
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("GetFeatureLayerSymbol Err"+ex.ToString(), 2);
            }
            if (symbol != null)
                m_dictSymbol[layerId] = symbol;
            return symbol;
        }
        
        /// <summary>
        /// Define the conversion between System.Drawing.Icon and stdole.IPictureDisp
        /// </summary>
        internal class AxHostCoverter : AxHost
        {
            /// <summary>
            /// The private constructor means the class is never instantiated. It exists only to
            /// reach AxHost's protected static picture converters.
            /// </summary>
            private AxHostCoverter() : base("") { }

            /// <summary>
            /// Convert Image to IPictureDisp
            /// </summary>
            public static IPictureDisp ImageToPictureDisp(Image image)
            {
                return (IPictureDisp)GetIPictureDispFromPicture(image);
            }

            /// <summary>
            /// Convert IPictureDisp to Image
            /// </summary>
            public static Image PictureDispToImage(IPictureDisp pictureDisp)
            {
                return GetPictureFromIPicture(pictureDisp);
            }
        }
        public static void ClearDicSymbol()
        {
            // Forces every layer to be looked up afresh on its next GetFeatureLayerSymbol call.
            m_dictSymbol.Clear();
        }
    }

    /// <summary>
    /// Plain record of a symbol's display settings. Colours are packed uint values produced by
    /// MathUtil.
    /// </summary>
    public class SymbolProperty
    {
        public int iLineWidth;
        public uint iLineClr;      //LineColor
        public uint iAreaClr;      //AreaColor
        public double dAngle ;
        public double dSize;
        public double dxOffset;
        public double dyOffset;

        public byte iLineType;
        public int iFillType;
        public int iFillSubType;
        public uint dwFillPattern;
        public float fFillRotate;  //float
        public float fFillOffsetX; //float
        public float fFillOffsetY;    //float
        public byte iAreaAlpha;
        public uint dwFillChgClr;     //ChgColor
        public SymbolProperty()
        {
            // Defaults apply whenever a symbol gives no value: line width 3, blue line colour,
            // area alpha 50. All other fields stay 0.
            iLineWidth = 3;
            iLineClr = MathUtil.RGBTodwClr(0, 0, 255);
            iAreaAlpha = 50;
        }
    }
    /// <summary>
    /// Per-layer symbol holder: one single property, plus a string-keyed property map together with
    /// the field names and indexes it draws on.
    /// </summary>
    class LayerSymbol
    {
        public SymbolProperty pSymbolProperty;
        public Dictionary<string, SymbolProperty> dicSymbolProperty; //唯一符号属性
        public List<string> listField;                      //唯一符号包含的属性
        public List<int> listFieldIndex;
        public LayerSymbol()
        {
            // All members start null (listFieldIndex by default), so consumers must check them
            // before use.
            pSymbolProperty = null;
            dicSymbolProperty = null;
            listField = null;

        }
    }
}
