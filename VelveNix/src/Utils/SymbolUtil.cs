/*
 * Reads each layer's renderer symbols once, turns them into SymbolProperty values and writes their
 * colours, line types and fill settings either into a feature's own fields or into track and shape
 * records. The four Update and SetOmap methods share one path. Each looks up the layer id in a
 * static cache, builds and caches a LayerSymbol on a miss, then takes a property from one
 * simple-renderer symbol or from a per-value dictionary keyed by the feature's renderer field
 * values. Line methods read symbols through GetSimpleLineSymbol and shape methods through
 * GetSimpleFillSymbol, and cached entries last until ClearDicSymbol.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using VelveNix.Utils;

namespace VelveNix.Utils
{
    class SymbolUtil
    {
        /// <summary>
        /// Static cache from layer id to its LayerSymbol, shared by the line, shape and
        /// GetFeatureLayerSymbol paths. An id keeps whichever kind of entry was built first for it,
        /// and entries are never refreshed on their own. Access to it is not locked.
        /// </summary>
        private static Dictionary<int, LayerSymbol> m_dictSymbol = new Dictionary<int, LayerSymbol>();

        /// <summary>
        /// Empties the cache so the next call for any layer reads its renderer again; cached
        /// colours and field indexes are otherwise reused even after the layer's styling or fields
        /// change.
        /// </summary>
        public static void ClearDicSymbol()
        {
            m_dictSymbol.Clear();
        }

        /// <summary>
        /// Returns null instead of a colour when any component lies outside 0 to 255; for example,
        /// GetRgbColor(0, 0, 256) yields null, so callers must check the result.
        /// </summary>
        public static IRgbColor GetRgbColor(int intR, int intG, int intB)
        {
            IRgbColor pRgbColor = null;
            if (intR < 0 || intR > 255 || intG < 0 || intG > 255 || intB < 0 || intB > 255)
                return pRgbColor;

            pRgbColor = new ESRI.ArcGIS.Display.RgbColorClass();
            pRgbColor.Red = intR;
            pRgbColor.Green = intG;
            pRgbColor.Blue = intB;
            return pRgbColor;
        }

        #region 符号设置

        #region Line Symbol
        /// <summary>
        /// Writes the line colour of the renderer symbol matching this feature into the field named
        /// by FieldUtil.OTrackField[3]. Only simple and unique-value renderers are read. For any
        /// other renderer, or a unique-value renderer with no values, nothing is written and
        /// nothing is cached, so the renderer is inspected again on the next call.
        /// </summary>
        public static void UpdateLineFeatureSymbol(IFeature pFeature, int idLayer)
        {
            LayerSymbol pLayerSymbol = null;
            if (m_dictSymbol.ContainsKey(idLayer))
            {
                pLayerSymbol = m_dictSymbol[idLayer];
            }
            else
            {
                pLayerSymbol = new LayerSymbol();
                ILayer pLayer = LayerUtil.GetLayerById(idLayer);
                IGeoFeatureLayer pGeoLayer = pLayer as IGeoFeatureLayer;
                // A simple renderer draws every feature with one symbol, so only pSymbolProperty
                // is filled and the entry is cached at once.
                if (pGeoLayer.Renderer is ISimpleRenderer)
                {
                    ISimpleRenderer pRender = pGeoLayer.Renderer as ISimpleRenderer;
                    ISymbol pSymbol = pRender.Symbol;
                    pLayerSymbol.pSymbolProperty = SymbolUtil.GetSimpleLineSymbol(pSymbol);
                    m_dictSymbol.Add(idLayer, pLayerSymbol);
                }
                else if (pGeoLayer.Renderer is IUniqueValueRenderer)
                {
                    IUniqueValueRenderer pUiqRender = pGeoLayer.Renderer as IUniqueValueRenderer;
                    Dictionary<string, SymbolProperty> dic = new Dictionary<string, SymbolProperty>();
                    // The keys are the renderer's own value strings, which the per-feature key
                    // built below must reproduce character for character.
                    for (int iSymbol = 0; iSymbol < pUiqRender.ValueCount; iSymbol++)
                    {
                        string strValue = pUiqRender.get_Value(iSymbol);
                        SymbolProperty pSymbol = SymbolUtil.GetSimpleLineSymbol(pUiqRender.get_Symbol(strValue));
                        dic.Add(strValue, pSymbol);
                    }
                    // Field names and indexes are stored only when at least one value exists; with
                    // no values the entry is not cached and keeps both property references null.
                    if (dic.Count > 0)
                    {
                        pLayerSymbol.listField = new List<string>(pUiqRender.FieldCount);
                        pLayerSymbol.strFieldDelimiter = pUiqRender.FieldDelimiter;
                        pLayerSymbol.listFieldIndex = new List<int>(pUiqRender.FieldCount);
                        for (int iField = 0; iField < pUiqRender.FieldCount; iField++)
                        {
                            pLayerSymbol.listField.Add(pUiqRender.get_Field(iField));
                            // Field indexes are resolved against this first feature and cached
                            // with the layer, so every later feature for the same layer id is read
                            // at these column positions. An index of -1 is treated below as a
                            // missing field.
                            pLayerSymbol.listFieldIndex.Add(FieldUtil.GetFieldIndex(pFeature, pLayerSymbol.listField[iField]));
                        }
                        pLayerSymbol.dicSymbolProperty = dic;
                        m_dictSymbol.Add(idLayer, pLayerSymbol);
                    }
                }
            }

            // The per-value dictionary takes precedence; pSymbolProperty is consulted only when no
            // dictionary was built.
            if (pLayerSymbol.dicSymbolProperty != null)
            {
                string key = "";
                int index = -1;

                // Builds the key by joining the feature's values in renderer field order with the
                // renderer's field delimiter. For example, two fields holding "A" and 2 with a ", "
                // delimiter give "A, 2", and a single field holding "A" gives just "A".
                for (int idex = 0; idex < pLayerSymbol.listField.Count; idex++)
                {
                    index = pLayerSymbol.listFieldIndex[idex];
                    // A missing field stops the loop with index still at -1, which the check below
                    // uses to skip the lookup so a partial key is never matched. A renderer with
                    // no fields also leaves index at -1.
                    if (index == -1)
                    {
                        break;
                    }
                    key += pFeature.get_Value(index).ToString();
                    if (idex < pLayerSymbol.listField.Count - 1)
                    {
                        key += pLayerSymbol.strFieldDelimiter;
                    }
                }
                // A feature whose key matches no listed renderer value keeps its current field
                // value.
                if (index != -1 && pLayerSymbol.dicSymbolProperty.ContainsKey(key))
                {
                    SymbolProperty pProperty = pLayerSymbol.dicSymbolProperty[key];
                    FieldUtil.SetFieldValue(pFeature, FieldUtil.OTrackField[3].strName, pProperty.iLineClr);
                }
            }
            else if (pLayerSymbol.pSymbolProperty != null)
            {
                FieldUtil.SetFieldValue(pFeature, FieldUtil.OTrackField[3].strName, pLayerSymbol.pSymbolProperty.iLineClr);
            }

            return;
        }

        /// <summary>
        /// Uses the same lookup as UpdateLineFeatureSymbol but copies width, colour and line type
        /// into the track record passed by reference. When nothing matches, pTrack.mtd is left as
        /// the caller set it. GetSimpleLineSymbol never reads a width, so iLineWidth carries
        /// SymbolProperty's default of 3.
        /// </summary>
        public static void SetOmapTrackSymbol(IFeature pFeature, int idLayer, ref OmapCLI.tagOApiMapTrack pTrack)
        {
            LayerSymbol pLayerSymbol = null;
            if (m_dictSymbol.ContainsKey(idLayer))
            {
                pLayerSymbol = m_dictSymbol[idLayer];
            }
            else
            {
                pLayerSymbol = new LayerSymbol();
                ILayer pLayer = LayerUtil.GetLayerById(idLayer);
                IGeoFeatureLayer pGeoLayer = pLayer as IGeoFeatureLayer;
                if (pGeoLayer.Renderer is ISimpleRenderer)
                {
                    ISimpleRenderer pRender = pGeoLayer.Renderer as ISimpleRenderer;
                    ISymbol pSymbol = pRender.Symbol;
                    pLayerSymbol.pSymbolProperty = SymbolUtil.GetSimpleLineSymbol(pSymbol);
                    m_dictSymbol.Add(idLayer, pLayerSymbol);
                }
                else if (pGeoLayer.Renderer is IUniqueValueRenderer)
                {
                    IUniqueValueRenderer pUiqRender = pGeoLayer.Renderer as IUniqueValueRenderer;
                    Dictionary<string, SymbolProperty> dic = new Dictionary<string, SymbolProperty>();
                    for (int iSymbol = 0; iSymbol < pUiqRender.ValueCount; iSymbol++)
                    {
                        string strValue = pUiqRender.get_Value(iSymbol);
                        SymbolProperty pSymbol = SymbolUtil.GetSimpleLineSymbol(pUiqRender.get_Symbol(strValue));
                        dic.Add(strValue, pSymbol);
                    }
                    if (dic.Count > 0)
                    {
                        pLayerSymbol.listField = new List<string>(pUiqRender.FieldCount);
                        pLayerSymbol.strFieldDelimiter = pUiqRender.FieldDelimiter;
                        pLayerSymbol.listFieldIndex = new List<int>(pUiqRender.FieldCount);
                        for (int iField = 0; iField < pUiqRender.FieldCount; iField++)
                        {
                            pLayerSymbol.listField.Add(pUiqRender.get_Field(iField));
                            pLayerSymbol.listFieldIndex.Add(FieldUtil.GetFieldIndex(pFeature, pLayerSymbol.listField[iField]));
                        }
                        pLayerSymbol.dicSymbolProperty = dic;
                        m_dictSymbol.Add(idLayer, pLayerSymbol);
                    }
                }
            }

            if (pLayerSymbol.dicSymbolProperty != null)
            {
                string key = "";
                int index = -1;

                for (int idex = 0; idex < pLayerSymbol.listField.Count; idex++)
                {
                    index = pLayerSymbol.listFieldIndex[idex];
                    if (index == -1)
                    {
                        break;
                    }
                    key += pFeature.get_Value(index).ToString();
                    if (idex < pLayerSymbol.listField.Count - 1)
                    {
                        key += pLayerSymbol.strFieldDelimiter;
                    }
                }
                if (index != -1 && pLayerSymbol.dicSymbolProperty.ContainsKey(key))
                {
                    SymbolProperty pProperty = pLayerSymbol.dicSymbolProperty[key];
                    pTrack.mtd.iLineWidth = pProperty.iLineWidth;
                    pTrack.mtd.dwLineClr = pProperty.iLineClr;
                    pTrack.mtd.iLineType = pProperty.iLineType;
                }
            }
            else if (pLayerSymbol.pSymbolProperty != null)
            {
                pTrack.mtd.iLineWidth = pLayerSymbol.pSymbolProperty.iLineWidth;
                pTrack.mtd.dwLineClr = pLayerSymbol.pSymbolProperty.iLineClr;
                pTrack.mtd.iLineType = pLayerSymbol.pSymbolProperty.iLineType;
            }
            return;
        }
        #endregion

        #region Sign Symbol
        public static void SetOmapSignSymbol(IFeature pFeature, int idLayer, ref OmapCLI.tagOApiMapSign pSign)
        {
        }
        #endregion

        #region Shape Symbol
        /// <summary>
        /// Writes both outline and fill colours of the feature's matching fill symbol into its
        /// shape colour fields. Unlike the line path, it accepts renderer values that have no
        /// symbol. It also reads symbols through GetSimpleFillSymbol, which returns defaults for
        /// null or non-fill symbols.
        /// </summary>
        public static void UpdateShapeFeatureSymbol(IFeature pFeature, int idLayer)
        {
            LayerSymbol pLayerSymbol= null;
            if (m_dictSymbol.ContainsKey(idLayer))
            {
                pLayerSymbol = m_dictSymbol[idLayer];
            }else{
                pLayerSymbol = new LayerSymbol();
                ILayer pLayer = LayerUtil.GetLayerById(idLayer);
                IGeoFeatureLayer pGeoLayer = pLayer as IGeoFeatureLayer;
                if (pGeoLayer.Renderer is ISimpleRenderer)
                {
                    ISimpleRenderer pRender = pGeoLayer.Renderer as ISimpleRenderer;
                    ISymbol pSymbol = pRender.Symbol;
                    pLayerSymbol.pSymbolProperty = SymbolUtil.GetSimpleFillSymbol(pSymbol);
                    m_dictSymbol.Add(idLayer, pLayerSymbol);
                }
                else if (pGeoLayer.Renderer is IUniqueValueRenderer)
                {
                    IUniqueValueRenderer pUiqRender = pGeoLayer.Renderer as IUniqueValueRenderer;
                    Dictionary<string, SymbolProperty> dic = new Dictionary<string, SymbolProperty>();
                    string strPreValue = "";
                    for (int iSymbol = 0; iSymbol < pUiqRender.ValueCount; iSymbol++)
                    {
                        
                         string strValue = pUiqRender.get_Value(iSymbol);
                         ISymbol pISymbol = pUiqRender.get_Symbol(strValue);
                         // A value without a symbol borrows the properties of the value listed
                         // before it. For example, "A" with a red fill followed by "B" with no
                         // symbol gives "B" the same SymbolProperty object as "A". A symbol-less
                         // first value gets a new default SymbolProperty.
                         if (pISymbol != null)
                         {
                             SymbolProperty pSymbol = SymbolUtil.GetSimpleFillSymbol(pISymbol);
                             dic.Add(strValue, pSymbol);
                         }
                         else if (strPreValue != "")
                         {
                             // This stores one object under two keys, so a change to either
                             // entry's properties shows in both.
                             dic.Add(strValue, dic[strPreValue]);
                         }
                         else
                         {
                             dic.Add(strValue, new SymbolProperty());
                         }
                        strPreValue = strValue;
                    }
                    if (dic.Count > 0)
                    {
                        pLayerSymbol.listField = new List<string>(pUiqRender.FieldCount);
                        pLayerSymbol.strFieldDelimiter = pUiqRender.FieldDelimiter;
                        pLayerSymbol.listFieldIndex = new List<int>(pUiqRender.FieldCount);
                        for (int iField = 0; iField < pUiqRender.FieldCount; iField++)
                        {
                            string strField = pUiqRender.get_Field(iField);
                            pLayerSymbol.listField.Add(strField);
                            pLayerSymbol.listFieldIndex.Add(FieldUtil.GetFieldIndex(pFeature, pLayerSymbol.listField[iField]));
                        }
                        pLayerSymbol.dicSymbolProperty = dic;
                        m_dictSymbol.Add(idLayer, pLayerSymbol);
                    }
                }
            }
            if (pLayerSymbol.dicSymbolProperty != null)
            {
                string key = "";
                int index = -1;

                for (int idex = 0; idex < pLayerSymbol.listField.Count; idex++)
                {
                    index = pLayerSymbol.listFieldIndex[idex];
                    if (index == -1)
                    {
                        break;
                    }
                    key += pFeature.get_Value(index).ToString();
                    if (idex < pLayerSymbol.listField.Count - 1)
                    {
                        key += pLayerSymbol.strFieldDelimiter;
                    }
                }
                if (index != -1 && pLayerSymbol.dicSymbolProperty.ContainsKey(key))
                {
                    SymbolProperty pProperty = pLayerSymbol.dicSymbolProperty[key];
                    // The outline colour goes to the LINECOLOR field and the fill colour to
                    // AREACOLOR, both as the uint values produced by MathUtil.IColorTodwClr.
                    FieldUtil.SetFieldValue(pFeature, FieldUtil.OShapeField[(int)(OShapeFieldIdx.LINECOLOR)].strName,pProperty.iLineClr) ;

                    FieldUtil.SetFieldValue(pFeature, FieldUtil.OShapeField[(int)(OShapeFieldIdx.AREACOLOR)].strName, pProperty.iAreaClr);
                }
            }
            else if (pLayerSymbol.pSymbolProperty != null)
            {
                FieldUtil.SetFieldValue(pFeature, FieldUtil.OShapeField[(int)(OShapeFieldIdx.LINECOLOR)].strName, pLayerSymbol.pSymbolProperty.iLineClr);

                FieldUtil.SetFieldValue(pFeature, FieldUtil.OShapeField[(int)(OShapeFieldIdx.AREACOLOR)].strName, pLayerSymbol.pSymbolProperty.iAreaClr);
            }
            return;
        }

        /// <summary>
        /// Shape counterpart of SetOmapTrackSymbol: it copies colours and fill settings into the
        /// shape record passed by reference and leaves the record untouched when nothing matches.
        /// It shares cache entries with UpdateShapeFeatureSymbol, so whichever runs first for a
        /// layer id builds the entry the other reuses.
        /// </summary>
        public static void SetOmapShapeSymbol(IFeature pFeature, int idLayer, ref OmapCLI.tagOApiMapShape pShape)
        {
            LayerSymbol pLayerSymbol= null;
            if (m_dictSymbol.ContainsKey(idLayer))
            {
                pLayerSymbol = m_dictSymbol[idLayer];
            }else{
                pLayerSymbol = new LayerSymbol();
                ILayer pLayer = LayerUtil.GetLayerById(idLayer);
                IGeoFeatureLayer pGeoLayer = pLayer as IGeoFeatureLayer;
                if (pGeoLayer.Renderer is ISimpleRenderer)
                {
                    ISimpleRenderer pRender = pGeoLayer.Renderer as ISimpleRenderer;
                    ISymbol pSymbol = pRender.Symbol;
                    pLayerSymbol.pSymbolProperty = SymbolUtil.GetSimpleFillSymbol(pSymbol);
                    m_dictSymbol.Add(idLayer, pLayerSymbol);
                }
                else if (pGeoLayer.Renderer is IUniqueValueRenderer)
                {
                    IUniqueValueRenderer pUiqRender = pGeoLayer.Renderer as IUniqueValueRenderer;
                    Dictionary<string, SymbolProperty> dic = new Dictionary<string, SymbolProperty>();
                    string strPreValue = "";
                    for (int iSymbol = 0; iSymbol < pUiqRender.ValueCount; iSymbol++)
                    {
                        
                         string strValue = pUiqRender.get_Value(iSymbol);
                         ISymbol pISymbol = pUiqRender.get_Symbol(strValue);
                         if (pISymbol != null)
                         {
                             SymbolProperty pSymbol = SymbolUtil.GetSimpleFillSymbol(pISymbol);
                             dic.Add(strValue, pSymbol);
                         }
                         else if (strPreValue != "")
                         {
                             dic.Add(strValue, dic[strPreValue]);
                         }
                         else
                         {
                             dic.Add(strValue, new SymbolProperty());
                         }
                        strPreValue = strValue;
                    }
                    if (dic.Count > 0)
                    {
                        pLayerSymbol.listField = new List<string>(pUiqRender.FieldCount);
                        pLayerSymbol.strFieldDelimiter = pUiqRender.FieldDelimiter;
                        pLayerSymbol.listFieldIndex = new List<int>(pUiqRender.FieldCount);
                        for (int iField = 0; iField < pUiqRender.FieldCount; iField++)
                        {
                            string strField = pUiqRender.get_Field(iField);
                            pLayerSymbol.listField.Add(strField);
                            pLayerSymbol.listFieldIndex.Add(FieldUtil.GetFieldIndex(pFeature, pLayerSymbol.listField[iField]));
                        }
                        pLayerSymbol.dicSymbolProperty = dic;
                        m_dictSymbol.Add(idLayer, pLayerSymbol);
                    }
                }
            }
            if (pLayerSymbol.dicSymbolProperty != null)
            {
                string key = "";
                int index = -1;

                for (int idex = 0; idex < pLayerSymbol.listField.Count; idex++)
                {
                    index = pLayerSymbol.listFieldIndex[idex];
                    if (index == -1)
                    {
                        break;
                    }
                    key += pFeature.get_Value(index).ToString();
                    if (idex < pLayerSymbol.listField.Count - 1)
                    {
                        key += pLayerSymbol.strFieldDelimiter;
                    }
                }
                if (index != -1 && pLayerSymbol.dicSymbolProperty.ContainsKey(key))
                {
                    SymbolProperty pProperty = pLayerSymbol.dicSymbolProperty[key];
                    // GetSimpleFillSymbol sets only the two colours, so rotation, offsets, fill
                    // type, subtype, pattern and change colour come from SymbolProperty's field
                    // defaults, which are zero.
                    pShape.dwLineClr = pProperty.iLineClr;
                    pShape.dwAreaClr = pProperty.iAreaClr;
                    pShape.fFillRotate = pProperty.fFillRotate;
                    pShape.fFillOffsetX = pProperty.fFillOffsetX;
                    pShape.fFillOffsetY = pProperty.fFillOffsetY;
                    pShape.iFillType = pProperty.iFillType;
                    pShape.iFillSubType = pProperty.iFillSubType;
                    pShape.dwFillPattern = pProperty.dwFillPattern;
                    pShape.dwFillChgClr = pProperty.dwFillChgClr;
                }
            }
            else if (pLayerSymbol.pSymbolProperty != null)
            {
                pShape.dwLineClr = pLayerSymbol.pSymbolProperty.iLineClr;
                pShape.dwAreaClr = pLayerSymbol.pSymbolProperty.iAreaClr;
                pShape.fFillRotate = pLayerSymbol.pSymbolProperty.fFillRotate;
                pShape.fFillOffsetX = pLayerSymbol.pSymbolProperty.fFillOffsetX;
                pShape.fFillOffsetY = pLayerSymbol.pSymbolProperty.fFillOffsetY;
                pShape.iFillType = pLayerSymbol.pSymbolProperty.iFillType;
                pShape.iFillSubType = pLayerSymbol.pSymbolProperty.iFillSubType;
                pShape.dwFillPattern = pLayerSymbol.pSymbolProperty.dwFillPattern;
                pShape.dwFillChgClr = pLayerSymbol.pSymbolProperty.dwFillChgClr;
            }
            return;
        }
        #endregion

        #region Get Simple Smbol
        /// <summary>
        /// Reads any line symbol's colour into iLineClr and, for a simple line symbol, its style
        /// enum value into iLineType. Other line symbol kinds keep line type 0, and the width stays
        /// at the constructor's 3 because it is not read here.
        /// </summary>
        private static SymbolProperty GetSimpleLineSymbol(ISymbol pSymbol)
        {
            SymbolProperty pSymbolProperty = new SymbolProperty();
            ILineSymbol pLineSymbol = pSymbol as ILineSymbol;
            pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pLineSymbol.Color);
            if (pSymbol is ISimpleLineSymbol)
            {
                ISimpleLineSymbol pSimpleLineSymbol = pSymbol as ISimpleLineSymbol;
                pSymbolProperty.iLineType = (byte)pSimpleLineSymbol.Style;
            }
            return pSymbolProperty;
        }
        /// <summary>
        /// Reads a marker symbol's colour into iLineClr and returns it with every other property at
        /// its default.
        /// </summary>
        private static SymbolProperty GetSimpleMarkerSymbol(ISymbol pSymbol)
        {
            SymbolProperty pSymbolProperty = new SymbolProperty();
            IMarkerSymbol pMarkerSymbol = pSymbol as IMarkerSymbol;
            pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pMarkerSymbol.Color);
            if (pSymbol is ISimpleMarkerSymbol)
            {
                ISimpleMarkerSymbol pSimpleMarkerSymbol = pSymbol as ISimpleMarkerSymbol;
                int type = (int)pSimpleMarkerSymbol.Style;
            }
            else if (pSymbol is IArrowMarkerSymbol)
            {
                IArrowMarkerSymbol pArrowMarkerSymbol = pSymbol as IArrowMarkerSymbol;
                int type = (int)pArrowMarkerSymbol.Style;
            }
            else if (pSymbol is ICharacterMarkerSymbol)
            {
                ;
            }
            else if (pSymbol is IPictureMarkerSymbol)
            {
                ;
            }
            else if (pSymbol is IMultiLayerMarkerSymbol)
            {
                IMultiLayerMarkerSymbol pMultiLayerSymbol = pSymbol as IMultiLayerMarkerSymbol;
                for (int index = 0; index < pMultiLayerSymbol.LayerCount; index++)
                {
                    ISymbol pSmallSymbol = pMultiLayerSymbol.get_Layer(index) as ISymbol;
                    SymbolUtil.GetSimpleMarkerSymbol(pSmallSymbol);
                }
            }
            else
            {
                // Any other symbol type shows a modal message box, which blocks until dismissed,
                // and the colour read above is still returned.
                System.Windows.Forms.MessageBox.Show("未知Symbol", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            return pSymbolProperty;
        }
        /// <summary>
        /// Builds fill properties from an IFillSymbol, taking the area colour from its fill and the
        /// line colour from its outline. Null or non-fill input returns the defaults, an
        /// RGB(0,0,255) line colour with area colour 0, instead of throwing.
        /// </summary>
        private static SymbolProperty GetSimpleFillSymbol(ISymbol pSymbol)
        {
            SymbolProperty pSymbolProperty = new SymbolProperty();

            if (pSymbol == null)
            {
                return pSymbolProperty;
            }

            IFillSymbol pFillSymbol = pSymbol as IFillSymbol;
            if (pFillSymbol == null)
            {
                return pSymbolProperty;
            }
            pSymbolProperty.iAreaClr = (uint)MathUtil.IColorTodwClr(pFillSymbol.Color);
            // With no outline, the line colour is copied from the area colour.
            if (pFillSymbol.Outline == null)
            {
                pSymbolProperty.iLineClr = pSymbolProperty.iAreaClr;
            }
            else
            {
                pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pFillSymbol.Outline.Color);
            }

            // When the top-level fill colour is a null colour on a multi-layer fill, the first
            // layer with a real colour supplies both colours instead. For example, layers [null
            // colour, green fill with a black outline] give a green area and a black line. If
            // every layer is null-coloured, the values read above are kept.
            if (pFillSymbol.Color.NullColor && (pSymbol is IMultiLayerFillSymbol))
            {//过滤NullColor Symbol,获取第一个非空Symbol
                IMultiLayerFillSymbol pMulLayerFillSymbol = pSymbol as IMultiLayerFillSymbol;
                for (int idx = 0; idx < pMulLayerFillSymbol.LayerCount; idx++)
                {
                    IFillSymbol pTempFillSymbol = pMulLayerFillSymbol.get_Layer(idx);
                    if (pTempFillSymbol != null && !pTempFillSymbol.Color.NullColor)
                    {
                        pSymbolProperty.iAreaClr = (uint)MathUtil.IColorTodwClr(pTempFillSymbol.Color);
                        if (pTempFillSymbol.Outline == null)
                        {
                            pSymbolProperty.iLineClr = pSymbolProperty.iAreaClr;
                        }
                        else
                        {
                            pSymbolProperty.iLineClr = (uint)MathUtil.IColorTodwClr(pTempFillSymbol.Outline.Color);
                        }                                                                 
                        return pSymbolProperty;                                                    
                    }
                }

            }
            return pSymbolProperty;
        }
        #endregion

        #region Set Symbol From Layer
        /// <summary>
        /// Returns the cached LayerSymbol for the layer's id, or else returns a new one.
        /// The new one has neither pSymbolProperty nor dicSymbolProperty set, so it is not cached
        /// and the Update and SetOmap methods still build their own entry for the id.
        /// </summary>
        public static LayerSymbol GetFeatureLayerSymbol(ILayer layer)
        {
            int id = LayerUtil.GetLayerId(layer);
            LayerSymbol pLayerSymbol = null;
            if (m_dictSymbol.ContainsKey(id))
            {
                pLayerSymbol = m_dictSymbol[id];
                return pLayerSymbol;
            }
            IFeatureCursor pCursor = null;
            try
            {
                pLayerSymbol = new LayerSymbol();
                IGeoFeatureLayer pGFLayer = (IGeoFeatureLayer)layer;
                IFeatureClass pFC = pGFLayer.FeatureClass;
                // A recycling cursor is enough here because only the first feature is read and
                // nothing from it is kept after the symbol lookup.
                pCursor = pFC.Search(null, true);
                IFeature pFeature = pCursor.NextFeature();
                if (pFeature == null)
                {
                    pFeature = pCursor.NextFeature();
                }
                ISymbol pSymbol = pGFLayer.Renderer.get_SymbolByFeature(pFeature);
                if (pFC.ShapeType == esriGeometryType.esriGeometryPolyline)
                {
                    ILineSymbol pLineSymbol = (ILineSymbol)pSymbol;
                }
                else if (pFC.ShapeType == esriGeometryType.esriGeometryPolygon)
                {
                    IFillSymbol pFillSymbol = (IFillSymbol)pSymbol;
                }
                else if (pFC.ShapeType == esriGeometryType.esriGeometryPoint)
                {
                    IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)pSymbol;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("GetColor Else");
                    IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)pSymbol;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an invalid cast when the symbol's kind doesn't match the
                // geometry type, is logged at level 2, and the new entry is still returned below.
                string logtext = "GetFeatureLayerSymbol Err" + ex.ToString();
                MapUtil.LogMessage(logtext, 2);
            }
            finally
            {
                if (pCursor != null)
                {
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                }
            }
            if (pLayerSymbol != null && (pLayerSymbol.pSymbolProperty != null || pLayerSymbol.dicSymbolProperty != null))
            {
                // Assigning through the indexer replaces any existing entry instead of throwing as
                // Add would. Only an entry holding a symbol property is stored here.
                m_dictSymbol[id] = pLayerSymbol;

            }
            return pLayerSymbol;
        }
        #endregion

        #endregion

        /// <summary>
        /// Nested AxHost subclass that exposes AxHost's protected static conversions between
        /// System.Drawing.Image and OLE IPictureDisp; its private constructor keeps it from being
        /// instantiated.
        /// </summary>
        class AxHostCoverter : System.Windows.Forms.AxHost
        {
            private AxHostCoverter() : base("") { }

            /// <summary>
            /// Wraps a managed image as an OLE picture for APIs that take stdole.IPictureDisp.
            /// </summary>
            public static stdole.IPictureDisp ImageToPictureDisp(System.Drawing.Image image)
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }

            /// <summary>
            /// Converts an OLE picture back to a System.Drawing.Image using
            /// AxHost.GetPictureFromIPicture.
            /// </summary>
            public static System.Drawing.Image PictureDispToImage(stdole.IPictureDisp pictureDisp)
            {
                return GetPictureFromIPicture(pictureDisp);
            }
        }

    }
}
