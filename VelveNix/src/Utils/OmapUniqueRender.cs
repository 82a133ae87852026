/*
 * Keeps unique-value colour renderers for line and area layers in step with the colours their
 * features use. initOmapLayerUniqueRender gives a layer a renderer keyed on O_LClr or O_AClr, with
 * five preset colours. initDicClrs must run before AddCurrentClrs, which collects colour values
 * per layer id for layers whose renderer uses those fields. UpdateLayerClrs then adds a simple
 * symbol for each collected colour the renderer lacks, and refreshes the view. The static
 * dictionaries carry this state between the calls.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
namespace VelveNix.Utils
{
    class OmapUniqueRender
    {
        /// <summary>
        /// Preset colours for path and track layers, built once on first use.
        /// </summary>
        static List<IRgbColor> m_TrackClrDef = null;
        /// <summary>
        /// Preset colours for shape layers, built once; they hold the same five colours as the
        /// track list.
        /// </summary>
        static List<IRgbColor> m_ShapeClrDef = null;
        /// <summary>
        /// Maps a layer id to the colour values seen on that layer. Keys and values are equal, so
        /// the inner dictionary works as a set.
        /// </summary>
        static Dictionary<int, Dictionary<int, int>> dicClrs;
        /// <summary>
        /// Caches, per layer id, whether the layer's renderer is keyed on O_LClr or O_AClr: the id
        /// itself if it is, the negated id if not.
        /// </summary>
        static Dictionary<int, int> dicNotbyOmap;
        static void initClrList()
        {
            if (m_TrackClrDef == null)
            {
                m_TrackClrDef = new List<IRgbColor>();
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(0, 0, 255));//蓝
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(255, 0, 0));//红
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(255, 255, 255));//白
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(0, 255, 0));//绿
                m_TrackClrDef.Add(SymbolUtil.GetRgbColor(0, 0, 0));//黑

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
        public static void initOmapLayerUniqueRender(ILayer layer, int iType)
        {
            initClrList();
            string strField;
            List<IRgbColor> Colors = null;

            IUniqueValueRenderer pUniqueRender = new UniqueValueRendererClass();

            // The renderer uses a single field, which is the field the colour values are matched
            // against.
            pUniqueRender.FieldCount = 1;
            if (iType == OmapCLI.OAPIMO.OMTYPE_PATH ||
                iType == OmapCLI.OAPIMO.OMTYPE_TRACK)
            {
                strField = "O_LClr";
                Colors = m_TrackClrDef;
                pUniqueRender.set_Field(0, strField);
                for (int i = 0; i < Colors.Count; i++)
                {
                    // Each value is the integer from IColorTodwClr written in decimal. It has to
                    // equal the field's text for the feature to get this symbol.
                    string strCalr = "" + MathUtil.IColorTodwClr(Colors[i]);
                    ISimpleLineSymbol symbol = new SimpleLineSymbolClass();
                    symbol.Color = Colors[i];
                    // The field name is given as the heading of every preset value.
                    pUniqueRender.AddValue(strCalr, strField, symbol as ISymbol);
                }
            }
            else if (iType == OmapCLI.OAPIMO.OMTYPE_SHAPE)
            {
                strField = "O_AClr";
                Colors = m_ShapeClrDef;
                pUniqueRender.set_Field(0, strField);
                for (int i = 0; i < Colors.Count; i++)
                {
                    string strCalr = "" + MathUtil.IColorTodwClr(Colors[i]);
                    ISimpleFillSymbol symbol = new SimpleFillSymbolClass();
                    symbol.Color = Colors[i];
                    pUniqueRender.AddValue(strCalr, strField, symbol as ISymbol);
                }
            }
            else
            {
                // Any other type leaves the layer's renderer unchanged.
                return;
            }
            (layer as IGeoFeatureLayer).Renderer = pUniqueRender as IFeatureRenderer;
        }
        public static void initDicClrs()
        {
            // Both tables start empty after this call; earlier contents are dropped.
            if( dicClrs != null )
            {
               dicClrs.Clear();
            }
            dicClrs = new Dictionary<int, Dictionary<int, int>>();
            if (dicNotbyOmap != null)
            {
                dicNotbyOmap.Clear();
            }
            dicNotbyOmap = new Dictionary<int, int>();
        }
        public static void AddCurrentClrs(ILayer layer, int clr)
        {
            int idLayer = LayerUtil.GetLayerId(layer);
            // Layer id 0 is ignored.
            if (idLayer == 0)
                return;
            if (dicNotbyOmap.ContainsKey(idLayer))
            {
                // A negative cache entry means the renderer is not colour-keyed, so nothing is
                // collected for that layer.
                if (dicNotbyOmap[idLayer] < 0)
                    return;
            }
            else
            {
                // The first time a layer is seen, its renderer is checked and the result cached.
                // For layer 5 keyed on O_LClr the entry becomes 5; for any other field or renderer
                // it becomes -5 and the call returns.
                IUniqueValueRenderer pUniqueRender = (layer as IGeoFeatureLayer).Renderer as IUniqueValueRenderer;
                if (pUniqueRender != null && pUniqueRender.FieldCount == 1)
                {
                    string strField = pUniqueRender.get_Field(0);
                    if (strField == "O_LClr" || strField == "O_AClr")
                    {
                        dicNotbyOmap[idLayer] = idLayer;
                    }
                    else
                    {
                        dicNotbyOmap[idLayer] = -idLayer;
                        return;
                    }
                }
                else
                {
                    dicNotbyOmap[idLayer] = -idLayer;
                    return;
                }
            }

            if (!dicClrs.ContainsKey(idLayer))
            {
                dicClrs[idLayer] = new Dictionary<int, int>();
            }
            // Duplicate colours are ignored: adding the same value twice leaves one entry.
            if (!dicClrs[idLayer].ContainsKey(clr))
            {
                dicClrs[idLayer].Add(clr, clr);
            }
        }  
        public static void UpdateLayerClrs()
        {
            string strCalr = "";
            foreach (KeyValuePair<int, Dictionary<int, int>> data in dicClrs)
            {
                ILayer layer = LayerUtil.GetLayerById(data.Key);
                IUniqueValueRenderer pUniqueRender = (layer as IGeoFeatureLayer).Renderer as IUniqueValueRenderer;
                if (pUniqueRender != null && pUniqueRender.FieldCount == 1)
                {
                    string strField = pUniqueRender.get_Field(0);
                    int iType = 0;
                    // The field decides the symbol kind: O_LClr gives line symbols and O_AClr
                    // gives fill symbols. Any other field leaves iType at 0 and the layer is
                    // skipped.
                    if (strField == "O_LClr")
                    {
                        iType = OmapCLI.OAPIMO.OMTYPE_PATH;
                    }
                    else if (strField == "O_AClr")
                    {
                        iType = OmapCLI.OAPIMO.OMTYPE_SHAPE;
                    }
                    if (iType > 0)
                    {
                        Dictionary<int, int> clrs = data.Value;
                        int iTotal = pUniqueRender.ValueCount;
                        // Colours the renderer already has are removed from the collected set. If
                        // three colours were collected and two match existing symbols, only one
                        // remains to be added.
                        for (int i = 0; i < iTotal; i++)
                        {
                            strCalr = pUniqueRender.get_Value(i);
                            ISymbol symbol = pUniqueRender.get_Symbol(strCalr);
                            // -1 stays when the symbol is not of the expected kind, so nothing is
                            // removed for that value.
                            int clrPixel = -1;
                            if (iType == OmapCLI.OAPIMO.OMTYPE_PATH)
                            {
                                ISimpleLineSymbol symbol1 = symbol as ISimpleLineSymbol;
                                if (symbol1 != null)
                                {
                                    clrPixel = MathUtil.IColorTodwClr(symbol1.Color);
                                }
                            }
                            else if (iType == OmapCLI.OAPIMO.OMTYPE_SHAPE)
                            {
                                ISimpleFillSymbol symbol1 = symbol as ISimpleFillSymbol;
                                if (symbol1 != null)
                                {
                                    clrPixel = MathUtil.IColorTodwClr(symbol1.Color);
                                }
                            }
                            if (clrPixel != -1)
                            {
                                // Removal changes the stored dictionary, so afterwards dicClrs
                                // holds only the colours added by this call.
                                clrs.Remove(clrPixel);
                            }
                        }
                        // Each missing colour gets a new symbol built through
                        // MathUtil.GetRgbColor. Its decimal string serves as both value and
                        // heading.
                        foreach (int clrPixel in clrs.Values)
                        {
                              strCalr = "" + clrPixel;
                             if (iType == OmapCLI.OAPIMO.OMTYPE_PATH)
                             {
                                 ISimpleLineSymbol symbol = new SimpleLineSymbolClass();
                                 symbol.Color = MathUtil.GetRgbColor(clrPixel);
                                 pUniqueRender.AddValue(strCalr, strCalr, symbol as ISymbol);
                             }
                             else if (iType == OmapCLI.OAPIMO.OMTYPE_SHAPE)
                             {
                                 ISimpleFillSymbol symbol = new SimpleFillSymbolClass();
                                 symbol.Color = MathUtil.GetRgbColor(clrPixel);
                                 pUniqueRender.AddValue(strCalr, strCalr, symbol as ISymbol);
                             }
                        }
                        // The renderer is set back on the layer only when at least one colour was
                        // added.
                        if (clrs.Count > 0)
                        {
                            (layer as IGeoFeatureLayer).Renderer = pUniqueRender as IFeatureRenderer;
                        }
                    }
                }
            }
            // The view is refreshed once after all layers, even when nothing changed.
            MapUtil.RefreshViewByLayer();
        }    
    }
}
