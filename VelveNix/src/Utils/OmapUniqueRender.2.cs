/*
 * Builds and extends ArcGIS unique-value renderers that color features by the integer color stored
 * in the O_LClr (line) or O_AClr (polygon) field. initOmapLayerUniqueRender gives a layer a new
 * renderer with one simple symbol per entry of a fixed five-color palette. A separate
 * collect-then-apply cycle handles colors passed in later: initDicClrs resets the static tables,
 * AddCurrentClrs records each color per layer id, and UpdateLayerClrs adds a symbol for every
 * recorded color the layer's renderer lacks. All this state is static and shared, so initDicClrs
 * must run before AddCurrentClrs.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;

using ESRI.ArcGIS.Display;
using System.Drawing;

namespace VelveNix.Utils
{
    class OmapUniqueRender
    {

        /// <summary>
        /// Palettes for line and polygon layers, filled by initClrList only while null and reused
        /// by every later call.
        /// </summary>
        private static List<IRgbColor> m_TrackClrDef;
        private static List<IRgbColor> m_ShapeClrDef;

        static private void initClrList()
        {
            if (m_TrackClrDef == null)
            {
                m_TrackClrDef = new List<IRgbColor>();
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(0, 0, 255));
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(255, 0, 0));
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(255, 255, 255));
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(0, 255, 0));
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(0, 0, 0));
            }
            if (m_ShapeClrDef == null)
            {
                m_ShapeClrDef = new List<IRgbColor>();
                m_ShapeClrDef.Add(SymbolUtil.GetRgbColor(0, 0, 255));
                m_ShapeClrDef.Add(SymbolUtil.GetRgbColor(255, 0, 0));
                m_ShapeClrDef.Add(SymbolUtil.GetRgbColor(255, 255, 255));
                m_ShapeClrDef.Add(SymbolUtil.GetRgbColor(0, 255, 0));
                m_ShapeClrDef.Add(SymbolUtil.GetRgbColor(0, 0, 0));
            }
        }
        /// <summary>
        ///设置颜色分层渲染  iType:图层类型：
        /// </summary>
        public static void initOmapLayerUniqueRender(ILayer layer, int iType)
        {
            initClrList();   //初始化颜色
            string sValueField;
            List<IRgbColor> clrDef = null;
            // A fresh renderer is built on every call, so for types 8 and 13 any symbols already
            // on the layer are replaced rather than merged.
            IUniqueValueRenderer pUniqueValueRenderer = new UniqueValueRendererClass();
            pUniqueValueRenderer.FieldCount = 1;
            // Only types 8 and 13 are handled; any other value returns before the layer's renderer
            // is touched.
            if (iType == 8)	//轨迹
            {
                sValueField = "O_LClr";
                clrDef = m_TrackClrDef;
                pUniqueValueRenderer.set_Field(0, sValueField);
                for (int i = 0; i < clrDef.Count; i++)
                {
                    // The value is the decimal string of the integer MathUtil.IColorTodwClr makes
                    // from the palette color, so it matches features whose field holds that
                    // integer.
                    string strValue = string.Format("{0}", MathUtil.IColorTodwClr(clrDef[i]));
                    ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
                    pLineSymbol.Color = clrDef[i] ;
                    pUniqueValueRenderer.AddValue(strValue, sValueField, pLineSymbol as ISymbol);
                }
            }
            else if (iType == 13) //多边形
            {
                sValueField = "O_AClr";
                clrDef = m_ShapeClrDef;
                pUniqueValueRenderer.set_Field(0, sValueField);
                for (int i = 0; i < clrDef.Count; i++)
                {
                    string strValue = string.Format("{0}", MathUtil.IColorTodwClr(clrDef[i]));
                    ISimpleFillSymbol pPolygonSymbol = new SimpleFillSymbolClass();
                    pPolygonSymbol.Color = clrDef[i];
                    pUniqueValueRenderer.AddValue(strValue, sValueField, pPolygonSymbol as ISymbol);
                }
            }
            else
                return;
            (layer as IGeoFeatureLayer).Renderer = pUniqueValueRenderer as IFeatureRenderer;
        }

        /// <summary>
        /// Per layer id, the set of color integers to add; each inner entry maps a color to itself
        /// and serves only for membership.
        /// </summary>
        private static Dictionary<int, Dictionary<int, int>> dicClrs;
        /// <summary>
        /// Per layer id, the cached result of the renderer check; a value below zero makes
        /// AddCurrentClrs ignore that layer's colors.
        /// </summary>
        private static Dictionary<int, int> dicNotbyOmap;

        /// <summary>
        /// 初始化下标颜色表
        /// </summary>
        static public void initDicClrs()
        {
            // Old tables are cleared and then replaced by new empty ones, so cached checks and
            // collected colors all start over.
            if (dicClrs != null)
                dicClrs.Clear();
            dicClrs = new Dictionary<int, Dictionary<int, int>>();
            if (dicNotbyOmap != null)
                dicNotbyOmap.Clear();
            dicNotbyOmap = new Dictionary<int, int>();
        }

        /// <summary>
        /// 将下标颜色加入表中
        /// </summary>
       static public void AddCurrentClrs(ILayer layer, int clr)
        {
            // A layer id of 0 is treated as unknown and nothing is recorded.
            int iLayerId = VelveNix.Utils.LayerUtil.GetLayerId(layer);
            if (iLayerId == 0)
                return;
            // The renderer check runs only the first time a layer id is seen; later calls reuse
            // the stored result even if the layer's renderer has changed since.
            if (dicNotbyOmap.ContainsKey(iLayerId))
            {
                if (dicNotbyOmap[iLayerId] < 0)
                    return;
            }
            else
            {
                IUniqueValueRenderer pRender = (layer as IGeoFeatureLayer).Renderer as IUniqueValueRenderer;
                if (pRender != null && pRender.FieldCount == 1)
                {
                    string name = pRender.get_Field(0);
                    if (name == "O_LClr" || name == "O_AClr")
                        dicNotbyOmap[iLayerId] = iLayerId;
                    else
                    {
                        // For a positive id the negated value is below zero, so the check above
                        // skips every later color for this layer.
                        dicNotbyOmap[iLayerId] = -iLayerId;
                        return;
                    }
                }
                else
                {
                    dicNotbyOmap[iLayerId] = -iLayerId;
                    return;
                }
            }
            if (!dicClrs.ContainsKey(iLayerId))
                dicClrs[iLayerId] = new Dictionary<int, int>();
            // Duplicates are ignored, so each color is kept once per layer; passing 10 twice
            // leaves one entry.
            if (!dicClrs[iLayerId].ContainsKey(clr))
                dicClrs[iLayerId].Add(clr, clr);
        }

        /// <summary>
        /// 将颜色添加到对应的unicol分层渲染表中
        /// </summary>
        static public void UpdateLayerClrs()
        {
            string strValue = "";
            foreach (var pid in dicClrs)
            {
                ILayer layer = LayerUtil.GetLayerById(pid.Key);
                IUniqueValueRenderer pRender = (layer as IGeoFeatureLayer).Renderer as IUniqueValueRenderer;
                if (pRender != null && pRender.FieldCount == 1)
                {
                    string name = pRender.get_Field(0);
                    int iType = 0;      //1:LColor。  2：AColor
                    if (name == "O_LClr")
                        iType = 1;
                    else if (name == "O_AClr")
                        iType = 2;
                    if (iType > 0)
                    {
                        var Clrs = pid.Value;
                        // Each existing value's symbol color is turned back into an integer and
                        // removed from the collected set, leaving only colors the renderer lacks;
                        // e.g. collected {10, 20} with an existing symbol whose color converts to
                        // 10 leaves {20}.
                        for (int i = 0; i < pRender.ValueCount; i++)
                        {
                            strValue = pRender.get_Value(i);
                            ISymbol symbol = pRender.get_Symbol(strValue);
                            // -1 remains when the symbol is not a simple line or fill symbol of
                            // the expected kind, and then nothing is removed.
                            int iClr = -1;
                            if (iType == 1)
                            {
                                ISimpleLineSymbol symLine = symbol as ISimpleLineSymbol;
                                if (symLine != null)
                                {
                                    iClr = MathUtil.IColorTodwClr(symLine.Color);
                                }
                            }
                            else if (iType == 2)
                            {
                                ISimpleFillSymbol symShap = symbol as ISimpleFillSymbol;
                                if (symShap != null)
                                {
                                    iClr = MathUtil.IColorTodwClr(symShap.Color);
                                }
                            }
                            if (iClr != -1)
                            {
                                // This changes the shared dicClrs entry itself, so removed colors
                                // are gone for later calls as well.
                                Clrs.Remove(iClr);
                            }
                        }
                        foreach (int i in Clrs.Values)
                        {
                            // Remaining colors are keyed by their decimal string, the same form
                            // initOmapLayerUniqueRender uses, and MathUtil.GetRgbColor turns the
                            // integer back into a color.
                            string strV = string.Format("{0}", i);
                            if (iType == 1)
                            {
                                ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
                                pLineSymbol.Color = MathUtil.GetRgbColor(i); 
                                pRender.AddValue(strV, strV, pLineSymbol as ISymbol);
                            }
                            else
                            {
                                ISimpleFillSymbol pPolygonSymbol = new SimpleFillSymbolClass();
                                pPolygonSymbol.Color = MathUtil.GetRgbColor(i);
                                pRender.AddValue(strV, strV, pPolygonSymbol as ISymbol);
                            }
                        }
                        // After the loop Clrs holds exactly the colors just added, so the renderer
                        // is reassigned only when something new was added.
                        if (Clrs.Count > 0)
                            (layer as IGeoFeatureLayer).Renderer = pRender as IFeatureRenderer;
                    }
                }
            }
            MapUtil.RefreshViewByLayer(null, null);
        }
    }
}
