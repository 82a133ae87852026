/*
 * Keeps per-layer maps between GIS feature OIDs and external object ids and writes those ids into
 * an attribute field. One shared instance holds idsGis (external id to OID, filled from each
 * feature's O_Id value or through UpdateGisId), idsOmap (OID to external id) and mapLayerId, the
 * set of layers touched since InitMapLayerId. GetIdManagerInstance can replace that instance.
 * InitMapLayerId must run before the members that use idsOmap or mapLayerId without a null test.
 * Lookups load a layer on demand, UpdateGisIdByRow writes ids back to touched layers, and
 * DealByOmapId deletes a feature found by its external id.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Carto;
using System;

namespace VelveNix.Utils
{
    /// <summary>
    /// Wraps one id, which is an OID or an external id depending on the map holding it. The update
    /// methods replace the whole object rather than change Id.
    /// </summary>
    class tagIdFeature
    {
        public UInt32 Id;
        public tagIdFeature(UInt32 id)
        {
            this.Id = id;
        }
        public tagIdFeature()
        {
            this.Id = 0;
        }
    }

    class IdManager
    {
        /// <summary>
        /// Created eagerly. GetIdManagerInstance(true) swaps in a fresh, empty instance, while
        /// callers still holding the old one keep using it.
        /// </summary>
        private static IdManager idManager = new IdManager();

        // 地图中图层与id的关系，上次加载数据后，数据的id与feature的关系
        private Dictionary<int, Dictionary<uint, tagIdFeature>> idsGis;
        // 加载数据后，需要向奥维发送的数据与Omap id的关系
        private Dictionary<int, Dictionary<uint, tagIdFeature>> idsOmap;
        /// <summary>
        /// Used as a set: each key maps to itself.
        /// </summary>
        private Dictionary<int, int> mapLayerId;

        private IdManager()
        {
            // Only idsGis exists after construction; idsOmap and mapLayerId stay null until
            // InitMapLayerId runs.
            this.idsGis = new Dictionary<int, Dictionary<uint, tagIdFeature>>();
        }

        public static IdManager GetIdManagerInstance(bool bCreateNew = false)
        {
            if (bCreateNew)
            {
                idManager = new IdManager();
            }
            return idManager;
        }

        public void UpdateByLayer(ILayer layer)
        {
            int idLayer = LayerUtil.GetLayerId(layer);

            IFeatureCursor pFeatureCursor = LayerUtil.GetFeatureCursor(layer);
            // A layer without a cursor leaves the maps unchanged.
            if (pFeatureCursor == null)
            {
                return;
            }

            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                int iGisId = pFeature.OID;
                // Features whose O_Id is DBNull are skipped. Values that do not fit UInt32, such
                // as negative ones, throw in Convert.ToUInt32; the error is logged and the scan
                // goes on.
                object objId = FieldUtil.GetFieldValue(pFeature, "O_Id");
                if (objId != System.DBNull.Value)
                {
                    try
                    {
                        UInt32 id = System.Convert.ToUInt32(objId);
                        UpdateId(idLayer, (UInt32)iGisId, id);
                    }
                    catch (System.Exception err)
                    {
                        MapUtil.LogMessage("Bigger than Int32:" + objId.ToString() + "\n" + err.ToString());
                    }
                }

                pFeature = pFeatureCursor.NextFeature();
            }

            ComReleaser.ReleaseCOMObject(pFeatureCursor);
        }

        public void UpdateId(int idLayer, UInt32 idGis, UInt32 idOmap)
        {
            // 0 is treated as "no external id", so an O_Id of 0 records nothing. Note that the
            // argument order flips below: UpdateGisId takes the external id before the OID.
            if (idOmap == 0)
            {
                return;
            }
            UpdateGisId(idLayer, idOmap, idGis);
        }

        public void DeleteLayer(int idLayer)
        {
            // Only idsGis is cleared for the layer; idsOmap and mapLayerId keep their entries.
            if (idsGis.ContainsKey(idLayer))
            {
                idsGis.Remove(idLayer);
            }
        }

        public void UpdateOmapId(int idLayer, UInt32 idGis, UInt32 idOmap)
        {
            // idsOmap is keyed from OID to external id, the reverse of idsGis. An existing entry
            // is replaced only when the id differs.
            if (idsOmap.ContainsKey(idLayer))
            {
                if (idsOmap[idLayer].ContainsKey(idGis))
                {
                    if (idsOmap[idLayer][idGis].Id != idOmap)
                    {
                        idsOmap[idLayer][idGis] = new tagIdFeature(idOmap);
                    }
                }
                else
                {
                    idsOmap[idLayer].Add(idGis, new tagIdFeature(idOmap));
                }
            }
            else
            {
                Dictionary<UInt32, tagIdFeature> idsGisToOmap = new Dictionary<UInt32, tagIdFeature>();
                idsGisToOmap.Add(idGis, new tagIdFeature(idOmap));
                idsOmap.Add(idLayer, idsGisToOmap);
            }
        }

        public void UpdateGisIdByFeature(int idLayer, UInt32 idOmap, int idGis)
        {
            // Same upsert as UpdateGisId, but the layer is not registered in mapLayerId.
            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {
                    idsGis[idLayer][idOmap] = new tagIdFeature((UInt32)idGis);
                }
                else
                {
                    idsGis[idLayer].Add(idOmap, new tagIdFeature((UInt32)idGis));
                }
            }
            else
            {
                Dictionary<UInt32, tagIdFeature> idsOmapToGis = new Dictionary<UInt32, tagIdFeature>();
                idsOmapToGis.Add(idOmap, new tagIdFeature((UInt32)idGis));
                idsGis.Add(idLayer, idsOmapToGis);
            }

            // After the in-memory update, the id is also written to the feature's first common
            // field. A missing layer stops here, with the map already changed.
            ILayer pLayer = LayerUtil.GetLayerById(idLayer);
            if (pLayer == null)
            {
                return;
            }

            FieldEditControl pFeatureStruct = null;
            try
            {
                IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                // CheckOmapIdField runs before the edit control is created and the value is
                // written.
                FieldUtil.CheckOmapIdField(pFeatureLayer);
                pFeatureStruct = new FieldEditControl(pFeatureLayer, true);

                // Any failure here, such as a missing feature, is logged and leaves the dictionary
                // change in place.
                IFeature pFt = pFeatureLayer.FeatureClass.GetFeature(idGis);
                FieldUtil.SetFieldValue(pFt, FieldUtil.OCommonField[0].strName, idOmap);
                pFt.Store();

                // Disposing and nulling on the normal path leaves the finally block to dispose
                // only after an exception, so the control is disposed exactly once.
                pFeatureStruct.Dispose();
                pFeatureStruct = null;
            }
            catch (System.Exception e)
            {
                MapUtil.LogMessage(e.ToString());
            }
            finally
            {
                if (pFeatureStruct != null)
                {
                    pFeatureStruct.Dispose();
                }
            }
        }

        public void InitMapLayerId()
        {
            // Both maps are emptied and replaced with new ones. Sending therefore starts with no
            // touched layers and no OID-to-external mappings.
            if (mapLayerId != null)
            {
                mapLayerId.Clear();
            }
            mapLayerId = new Dictionary<int, int>();
            if (idsOmap != null)
            {
                idsOmap.Clear();
            }
            idsOmap = new Dictionary<int, Dictionary<uint, tagIdFeature>>();
        }

        public static void testTable(ILayer layer)
        {
            try
            {
                if (!(layer is IFeatureLayer))
                {
                    return;
                }

                //刷新ID字段
                FieldEditControl refreshfieldctl = new FieldEditControl(layer as IFeatureLayer, true);

                // The layer must also implement ITable. An update cursor over all rows (null
                // filter, no recycling) is then opened, one row is read and the cursor is
                // released, with the FieldEditControl open meanwhile.
                ITable pTable = layer as ITable;

                if (pTable == null)
                {
                    return;
                }
                ICursor pCursor = pTable.Update(null, false);
                pCursor.NextRow();
                ComReleaser.ReleaseCOMObject(pCursor);
                if (refreshfieldctl != null)
                {
                    refreshfieldctl.Dispose();
                    refreshfieldctl = null;
                }
            }
            catch (System.Exception err)
            {
                MapUtil.LogMessage("TestTable Err" + err.ToString());
            }
        }

        public int GetSendLayerCount()
        {
            // Returns 0 before InitMapLayerId has run.
            if (mapLayerId != null)
            {
                return mapLayerId.Keys.Count;
            }

            return 0;
        }

        public void UpdateGisIdByRow()
        {
            FieldEditControl fieldctl = null;
            ICursor pCursor = null;
            try
            {
                // Every layer registered through UpdateGisId since InitMapLayerId is rewritten.
                // Missing layers, non-feature layers, CAD data sources and layers that are not
                // tables are skipped.
                foreach (int idLayer in mapLayerId.Keys)
                {
                    ILayer pLayer = LayerUtil.GetLayerById(idLayer);
                    if (pLayer == null)
                    {
                        continue;
                    }
                    IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                    if (pFeatureLayer == null)
                    {
                        continue;
                    }
                    if (pFeatureLayer.DataSourceType.Contains("CAD"))
                    {
                        continue;
                    }
                    ITable pTable = pLayer as ITable;
                    if (pTable == null)
                    {
                        continue;
                    }

                    FieldUtil.CheckOmapIdField(pFeatureLayer);
                    fieldctl = new FieldEditControl(pFeatureLayer, true);

                    pCursor = pTable.Update(null, false);
                    IRow pRow = pCursor.NextRow();
                    UInt32 iOmapId = 0;
                    // p is the index of the first common field, looked up after CheckOmapIdField.
                    int p = pTable.Fields.FindField(FieldUtil.OCommonField[0].strName);

                    int iCnt = pTable.RowCount(null);
                    long lTick = 0;
                    // The loop runs RowCount(null) times and reads one row per pass.
                    for (int i = 0; i < iCnt; ++i)
                    {
                        // The progressor steps at i = 0, 100, 200 and so on, so 250 rows give 3
                        // steps.
                        if (i % 100 == 0)  // 要素数量较多时才刷新进度标
                        {
                            StatusBarUtil.StepProgressor();
                        }

                        // Rows with no entry in idsOmap get 0 back and are left unwritten.
                        iOmapId = GetOmapId(idLayer, (UInt32)pRow.OID);
                        if (iOmapId != 0)
                        {
                            long lTick2 = System.DateTime.Now.Ticks;
                            pRow.set_Value(p, iOmapId);
                            pCursor.UpdateRow(pRow);
                            lTick += System.DateTime.Now.Ticks - lTick2;
                            lTick2 = System.DateTime.Now.Ticks;
                        }

                        pRow = pCursor.NextRow();
                    }

                    // Per-layer cleanup on success. The finally block covers a layer interrupted
                    // by an exception, which also ends processing of all remaining layers.
                    fieldctl.Dispose();
                    fieldctl = null;
                    ComReleaser.ReleaseCOMObject(pCursor);
                    pCursor = null;
                }
            }
            catch (System.Exception err)
            {
                MapUtil.LogMessage(err.ToString());
            }
            finally
            {
                if (pCursor != null)
                {
                    ComReleaser.ReleaseCOMObject(pCursor);
                    pCursor = null;
                }
                if (fieldctl != null)
                {
                    fieldctl.Dispose();
                    fieldctl = null;
                }
            }
        }

        public void UpdateGisId(int idLayer, UInt32 idOmap, UInt32 idGis)
        {
            // The layer is recorded for UpdateGisIdByRow only once InitMapLayerId has created the
            // set.
            if (mapLayerId != null)
            {
                if (!(mapLayerId.ContainsKey(idLayer)))
                {
                    mapLayerId[idLayer] = idLayer;
                }
            }

            // An existing external id in the layer is overwritten, so the last OID recorded for it
            // wins.
            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {
                    idsGis[idLayer][idOmap] = new tagIdFeature(idGis);
                }
                else
                {
                    idsGis[idLayer].Add(idOmap, new tagIdFeature(idGis));
                }
            }
            else
            {
                Dictionary<UInt32, tagIdFeature> idsOmapToGis = new Dictionary<UInt32, tagIdFeature>();
                idsOmapToGis.Add(idOmap, new tagIdFeature(idGis));
                idsGis.Add(idLayer, idsOmapToGis);
            }
            return;
        }

        public void DeleteId(int idLayer, UInt32 idOmap, UInt32 idGis)
        {
            // Only the external-id entry is removed; the layer key stays even when its map becomes
            // empty.
            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {
                    idsGis[idLayer].Remove(idOmap);
                }
            }
        }

        public void InitLayerOmapFields(ILayer layer)
        {
            int idLayer = LayerUtil.GetLayerId(layer);
            // A layer is scanned only when idsGis has no key for it. A layer whose features carry
            // no usable O_Id never gets a key, so it is scanned again on every call.
            if (!idsGis.ContainsKey(idLayer))
            {
                UpdateByLayer(layer);
            }
        }

        private void InitGroupLayerOmapFields(ILayer layer)
        {
            // Recurses into nested group layers and passes feature layers to InitLayerOmapFields;
            // other layer kinds are ignored.
            ICompositeLayer compositeLayer = (ICompositeLayer)layer;
            for (int i = 0; i < compositeLayer.Count; ++i)
            {
                if (compositeLayer.get_Layer(i) is IFeatureLayer)
                {
                    InitLayerOmapFields(compositeLayer.get_Layer(i) as IFeatureLayer);
                }
                else if (compositeLayer.get_Layer(i) is IGroupLayer)
                {
                    InitGroupLayerOmapFields(compositeLayer.get_Layer(i) as IGroupLayer);
                }
            }
        }

        public void InitAllLayersOmapIds()
        {
            IMap map = MapUtil.GetIMap();

            // All known OID mappings are dropped first, so every feature layer and group layer at
            // the top level of the map is scanned again.
            idsGis.Clear();
            for (int i = 0; i < map.LayerCount; ++i)
            {
                if (map.get_Layer(i) is IFeatureLayer)
                {
                    InitLayerOmapFields(map.get_Layer(i) as IFeatureLayer);
                }
                else if (map.get_Layer(i) is IGroupLayer)
                {
                    InitGroupLayerOmapFields(map.get_Layer(i) as IGroupLayer);
                }
            }
        }

        public int GetGisId(int idLayer, UInt32 idOmap)
        {
            // An unknown layer is loaded from its features first. -1 means the layer is gone or
            // the external id is not mapped.
            if (!idsGis.ContainsKey(idLayer))
            {
                //更新地图中idLayer图层的数据，得到最新对应关系
                ILayer pLayer = LayerUtil.GetLayerById(idLayer);
                if (pLayer == null)
                {
                    return -1;
                }

                UpdateByLayer(pLayer);
            }

            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {
                    return (int)idsGis[idLayer][idOmap].Id;
                }
            }
            return -1;
        }

        public UInt32 GetOmapId(int idLayer, UInt32 idGis)
        {
            // 0 is returned when no mapping exists, the same value UpdateId ignores.
            if (idsOmap.ContainsKey(idLayer))
            {
                Dictionary<UInt32, tagIdFeature> idToIdOmap = idsOmap[idLayer];
                if (idToIdOmap.ContainsKey(idGis))
                {
                    return idToIdOmap[idGis].Id;
                }
            }

            return 0;
        }

        public int GetGisId(UInt32 idOmap)
        {
            // Searches every layer and returns the first match in dictionary order. Unlike the
            // layer overload, a miss returns 0 rather than -1.
            foreach (Dictionary<UInt32, tagIdFeature> idsGisToOmap in idsGis.Values)
            {
                if (idsGisToOmap.ContainsKey(idOmap))
                {
                    return (int)idsGisToOmap[idOmap].Id;
                }
            }
            return 0;
        }

        public bool DealByOmapId(UInt32 idOmap, ref ILayer layer)
        {
            int idGis = -1;
            int iLayerId = 0;

            // The given layer is searched first.
            if (layer != null)
            {
                iLayerId = LayerUtil.GetLayerId(layer);
                if (idsGis.ContainsKey(iLayerId))
                {
                    if (idsGis[iLayerId].ContainsKey(idOmap))
                    {
                        idGis = (int)idsGis[iLayerId][idOmap].Id;
                    }
                }
            }

            // If that fails, every layer is searched, and the ref argument is replaced with the
            // layer that held the id.
            if (idGis == -1)
            {
                foreach (int id in idsGis.Keys)
                {
                    Dictionary<UInt32, tagIdFeature> id_gis = idsGis[id];
                    if (id_gis.ContainsKey(idOmap))
                    {
                        iLayerId = id;
                        layer = LayerUtil.GetLayerById(id);
                        idGis = (int)id_gis[idOmap].Id;
                        break;
                    }
                }
            }

            // No match, or a layer id that no longer resolves, returns false with nothing deleted.
            if (idGis == -1 || layer == null)
            {
                return false;
            }

            // The mapping is removed before the feature is fetched from its feature class and
            // deleted.
            DeleteId(iLayerId, idOmap, (UInt32)idGis);

            IFeature pFepw = (layer as IFeatureLayer).FeatureClass.GetFeature(idGis);
            if (pFepw != null)
            {
                pFepw.Delete();
            }

            return true;
        }
    }
}
