/*
 * Keeps two in-memory maps per layer between platform object IDs and GIS feature OIDs, and moves
 * IDs between those maps and the attribute field. The GIS-direction map (idsGis) is filled lazily
 * by reading the field from each layer's features. It answers lookups and deletions that come from
 * the platform. The platform-direction map (idsOmap) and the set of sent layers (mapLayerId) exist
 * only after InitMapLayerId, and UpdateGisIdByRow writes them back into the field. A single shared
 * instance is reached through GetIdManagerInstance, and asking for a new one drops all maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using OmapCLI;
using stdole;

namespace VelveNix.Utils
{
    /// <summary>
    /// Holds one ID. Every map write creates a new instance instead of changing an existing one.
    /// </summary>
    class tagIdFeature
    {
        public uint Id;
        public tagIdFeature(uint id)
        {
            Id = id;
        }
        public tagIdFeature()
        {
            Id = 0;
        }
    }
    class IdManager
    {
        //存储<层对象 id， <Omap对象id, GIS的id>>  表
        //层对象id，通过 LayerUtil::GetLayerId(layer) 获取
        Dictionary<int, Dictionary<uint, tagIdFeature>> idsGis;
        /// <summary>
        /// Inverse of idsGis: layer key to (GIS OID to platform ID). It is null until
        /// InitMapLayerId runs, so UpdateOmapId and GetOmapId need that call first.
        /// </summary>
        Dictionary<int, Dictionary<uint, tagIdFeature>> idsOmap;
        //存储<发送过的图层对象 id >
        private Dictionary<int, int> mapLayerId;
        /// <summary>
        /// Created when the type loads. GetIdManagerInstance(true) swaps it for an empty instance.
        /// </summary>
        private static IdManager idManager = new IdManager();

        private IdManager()
        {
            // Only idsGis is created here; idsOmap and mapLayerId stay null until InitMapLayerId.
            idsGis = new Dictionary<int, Dictionary<uint, tagIdFeature>>();
        }
        public static IdManager GetIdManagerInstance(bool bCreateNew = false)
        {
            if (bCreateNew)
            {
                idManager = new IdManager();
            }
            return idManager;
        }
        #region Update
        /// <summary>
        /// 获取一个图层的所有的对象的Omap和Gis的ID
        /// </summary>
        /// <param name="layer"></param>
        public void UpdateByLayer(ILayer layer)
        {
            int iLayerId = LayerUtil.GetLayerId(layer);
            IFeatureCursor pFeatCursor = LayerUtil.GetFeatureCursor(layer);
            // A null cursor leaves the maps untouched.
            if (pFeatCursor == null)
                return;
            IFeature feature = pFeatCursor.NextFeature();
            while (feature != null)
            {
                int idgis = feature.OID;
                object valomap = FieldUtil.GetFieldValue(feature, "O_Id");
                // A null field value means the feature has no platform ID, so it is skipped.
                if (valomap != DBNull.Value)
                {
                    try
                    {
                        // Convert.ToUInt32 throws for negative values, values above uint.MaxValue
                        // (for example -1 or 5000000000) or non-numeric text. That one feature is
                        // logged at level 2 and skipped, and the rest of the layer still loads.
                        uint idomap = Convert.ToUInt32(valomap);
                        // The mapping is keyed by platform ID, so if two features carry the same
                        // platform ID, the later one read replaces the earlier.
                        UpdateId(iLayerId, (uint)idgis, idomap);
                    }
                    catch (Exception ex)
                    {
                        MapUtil.LogMessage("Bigger than Int32:" + valomap.ToString() + "\n" + ex.ToString(), 2);
                    }
                }
                feature = pFeatCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFeatCursor);
        }
        public void UpdateId(int idLayer, uint idGis, uint idOmap)
        {
            // Platform ID 0 is never stored; GetOmapId also uses 0 to mean no entry.
            if (idOmap != 0)
            {
                UpdateGisId(idLayer, idOmap, idGis);
            }
        }
        /// <summary>
        /// 某个图层移除后删除对应的对象ID表
        /// </summary>
        /// <param name="idLayer"></param>
        public void DeleteLayer(int idLayer)
        {
            // The next GetGisId on this layer reloads the layer from its attribute table.
            if (idsGis.ContainsKey(idLayer))
                idsGis.Remove(idLayer);
        }
        /// <summary>
        /// Upserts GIS OID to platform ID for one layer. An existing equal value is left in place,
        /// and a different value is replaced.
        /// </summary>
        public void UpdateOmapId(int idLayer, uint idGis, uint idOmap)
        {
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
                Dictionary<uint, tagIdFeature> ids = new Dictionary<uint, tagIdFeature>();
                ids.Add(idGis, new tagIdFeature(idOmap));
                idsOmap.Add(idLayer, ids);
              
            }
        }
        /// <summary>
        /// Updates idsGis the same way UpdateGisId does, but does not record the layer in
        /// mapLayerId. It then writes the platform ID into that single feature's field and stores
        /// the feature.
        /// </summary>
        public void UpdateGisIdByFeature(int idLayer, uint idOmap, int idGis)
        {
            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {
                    idsGis[idLayer][idOmap] = new tagIdFeature((uint)idGis);
                }
                else
                {
                    idsGis[idLayer].Add(idOmap, new tagIdFeature((uint)idGis));

                }
            }
            else
            {
                Dictionary<uint, tagIdFeature> ids = new Dictionary<uint, tagIdFeature>();
                ids.Add(idOmap, new tagIdFeature((uint)idGis));
                idsGis.Add(idLayer, ids);
            }



            // The in-memory update above stays even when the layer is gone or the write below
            // fails.
            ILayer layer = LayerUtil.GetLayerById(idLayer);
            if (layer == null)
            {
                return;
            }
            FieldEditControl control = null;
            try
            {
                IFeatureLayer featureLayer = layer as IFeatureLayer;

                FieldUtil.CheckOmapIdField(featureLayer);
                control = new FieldEditControl(featureLayer);
                // Any failure here, such as fetching or storing the feature, is caught and logged
                // at level 2.
                IFeature feature = featureLayer.FeatureClass.GetFeature(idGis);
                FieldUtil.SetFieldValue(feature, FieldUtil.OCommonField[0].strName, idOmap);

                // Store runs inside the edit session that control opened; Dispose then stops the
                // session and saves it.
                feature.Store();
            }
            catch (Exception e)
            {
                string errMsg = e.ToString();

                MapUtil.LogMessage(errMsg, 2);
            }
            finally
            {
                if (control != null)
                {
                    control.Dispose();
                }
            }




        }
#endregion Update




        /// <summary>
        /// Resets the per-send state: the sent-layer set and idsOmap become empty dictionaries
        /// while idsGis is kept. Run it before a send so UpdateGisId can record the layers.
        /// </summary>
        public void InitMapLayerId()
        {
            //清空之前发送过的图层对象信息<对象Layer ID， Layer ID>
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
        /// <summary>
        /// Opens an edit session and an update cursor on the layer's table, reads the first row,
        /// then releases the cursor and ends the session without writing anything.
        /// </summary>
        public static void testTable(ILayer layer)
        {
            try
            {
                IFeatureLayer featureLayer = layer as IFeatureLayer;
                if (featureLayer == null)
                {
                    return;
                }
                FieldEditControl control = new FieldEditControl(layer as IFeatureLayer);
                ITable table = layer as ITable;
                if (table == null)
                {
                    return;
                }
                ICursor cursor = table.Update(null, false);
                IRow row = cursor.NextRow();
                ComReleaser.ReleaseCOMObject(cursor);

                if (control != null)
                {
                    control.Dispose();
                    control = null;
                }

            }
            catch (Exception ex)
            {
                string errMsg = "TestTable Err" + ex.ToString();
                MapUtil.LogMessage(errMsg, 2);

            }
        }
        /// <summary>
        /// 获取发送到OMap的图层数
        /// </summary>
        /// <returns></returns>
        public int GetSendLayerCount()
        {
            if (mapLayerId != null)
            {
                // Counts the layers that UpdateGisId recorded since the last InitMapLayerId.
                return mapLayerId.Keys.Count;
            }
            return 0;
        }

        /// <summary>
        /// 更新所有发送过的图层的Omap ID 到属性表的 O_Id
        /// </summary>
        public void UpdateGisIdByRow()
        {
            FieldEditControl control = null;
            ICursor cursor = null;
            try
            {
                // Walks the layers that UpdateGisId registered. Any exception is logged and ends
                // the whole loop, so the remaining layers are not written.
                foreach (int layerid in mapLayerId.Keys)
                {
                    ILayer layer = LayerUtil.GetLayerById(layerid);
                    if (layer == null)
                    {
                        continue;
                    }
                    IFeatureLayer featureLayer = layer as IFeatureLayer;
                    if (featureLayer == null)
                    {
                        continue;
                    }
                    string type = featureLayer.DataSourceType;
                    // CAD data sources are skipped.
                    if (type.Contains("CAD"))
                    {
                        continue;
                    }

                    ITable table = layer as ITable;
                    if (table == null)
                    {
                        continue;
                    }

                    FieldUtil.CheckOmapIdField(featureLayer);

                    control = new FieldEditControl(featureLayer);

                    cursor = table.Update(null, false);
                    IRow row = cursor.NextRow();

                    uint outid = 0;

                    // The column is located by the name held in OCommonField[0].
                    int colIndex = table.Fields.FindField(FieldUtil.OCommonField[0].strName);

                    // RowCount(null) counts all rows, and the loop advances the cursor once per
                    // pass that many times.
                    int iTotal = table.RowCount(null);

                    long tick = 0L, tick1;
                    for (int i = 0; i < iTotal; i++)
                    {
                        // Progress steps at rows 0, 100, 200 and so on, so 250 rows give 3 steps.
                        if (i % 100 == 0)
                        {
                            StatusBarUtil.StepProgressor();
                        }

                        // IDs come from idsOmap. A row with no entry gets 0 back and its field is
                        // left unchanged.
                        outid = GetOmapId(layerid, (uint)(row.OID));
                        if (outid != 0)
                        {
                            tick1 = DateTime.Now.Ticks;
                            row.set_Value(colIndex, outid);
                            // UpdateRow writes through the update cursor inside the edit session
                            // opened for this layer.
                            cursor.UpdateRow(row);
                            tick += DateTime.Now.Ticks - tick1;
                            tick1 = DateTime.Now.Ticks;
                        }

                        row = cursor.NextRow();
                    }

                    // Disposing once per layer stops and saves each layer's edit session before
                    // the next layer starts.
                    control.Dispose();
                    control = null;

                    ComReleaser.ReleaseCOMObject(cursor);
                    cursor = null;
                }
            }
            catch (Exception ex)
            {
                string errMsg = ex.ToString();
                MapUtil.LogMessage(errMsg, 2);
            }
            finally
            {
                if (cursor != null)
                {
                    ComReleaser.ReleaseCOMObject(cursor);
                }
                if (control != null)
                {
                    control.Dispose();
                }
            }
        }

        /// <summary>
        /// Records the layer as sent only when InitMapLayerId has created mapLayerId, so
        /// GetSendLayerCount and UpdateGisIdByRow include it. It then upserts platform ID to OID,
        /// so the last write for a platform ID wins.
        /// </summary>
        public void UpdateGisId(int idLayer, uint idOmap, uint idGis)
        {
            if (mapLayerId != null)
            {
                if (!mapLayerId.ContainsKey(idLayer))
                {
                    mapLayerId[idLayer] = idLayer;
                }
            }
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
                Dictionary<uint, tagIdFeature> ids = new Dictionary<uint, tagIdFeature>();
                ids.Add(idOmap, new tagIdFeature(idGis));
                idsGis.Add(idLayer, ids);
            }
        }
        /// <summary>
        /// 删除一个图层一个对象对应的GIS和Omap对象
        /// </summary>
        /// <param name="idLayer">图层的ID</param>
        /// <param name="idOmap">对象的Omap ID</param>
        public void DeleteId(int idLayer, uint idOmap, uint idGis)
        {

            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {

                    idsGis[idLayer].Remove(idOmap);
                }
            }
        }

        /// <summary>
        /// 初始化图层的Omap字段的值
        /// </summary>
        /// <param name="layer"></param>
        public void InitLayerOmapFields(ILayer layer)
        {
            int iLayerId = LayerUtil.GetLayerId(layer);
            // Layers already loaded are skipped, so repeated calls do not reread the attribute
            // table.
            if (!idsGis.ContainsKey(iLayerId))
                UpdateByLayer(layer);
        }

        /// <summary>
        /// Recurses through a composite layer: feature layers are loaded, nested group layers are
        /// walked, and all other layers are ignored.
        /// </summary>
        void InitGroupLayerOmapFields(ILayer layer)
        {
            ICompositeLayer pGLayer = layer as ICompositeLayer;
            for (int i = 0; i < pGLayer.Count; i++)
            {
                if (pGLayer.get_Layer(i) is IFeatureLayer)
                {
                    InitLayerOmapFields(pGLayer.get_Layer(i) as IFeatureLayer);
                }
                else
                    if (pGLayer.get_Layer(i) is IGroupLayer)
                    {
                        InitGroupLayerOmapFields(pGLayer.get_Layer(i) as IGroupLayer);
                    }
            }
        }
        /// <summary>
        /// 初始化工作区内所有的可编辑的图层的O_ID的值
        /// </summary>
        public void InitAllLayersOmapIds()
        {
            IMap pMap = MapUtil.GetIMap();
            // Clearing first makes every feature layer reload from its attribute field, so the
            // field values replace any earlier in-memory entries.
            idsGis.Clear();
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                // The feature-layer test comes before the group test, so a layer that is both is
                // loaded, not walked.
                if (pMap.get_Layer(i) is IFeatureLayer)
                {
                    InitLayerOmapFields(pMap.get_Layer(i) as IFeatureLayer);
                }
                else
                    if (pMap.get_Layer(i) is IGroupLayer)
                    {
                        InitGroupLayerOmapFields(pMap.get_Layer(i) as IGroupLayer);
                    }
            }
        }

        /// <summary>
        /// Returns -1 when the layer cannot be found or the platform ID is not mapped. A layer that
        /// is not yet loaded is read first, so the first lookup per layer scans its whole table.
        /// </summary>
        public int GetGisId(int idLayer, uint idOmap)
        {


            if (!idsGis.ContainsKey(idLayer))
            {
                ILayer layer = LayerUtil.GetLayerById(idLayer);

                if (layer == null)
                {
                    return -1;
                }
                UpdateByLayer(layer);

            }
            if (idsGis.ContainsKey(idLayer))
            {
                if (idsGis[idLayer].ContainsKey(idOmap))
                {
                    return (int)idsGis[idLayer][idOmap].Id;
                }
                else
                    return -1;

            }
            return -1;
        }


        /// <summary>
        /// Returns 0 when the layer or the OID has no entry.
        /// </summary>
        public UInt32 GetOmapId(int idLayer, uint idGis)
        {


            if (idsOmap.ContainsKey(idLayer))
            {
                Dictionary<uint, tagIdFeature> ids = idsOmap[idLayer];
                if (ids.ContainsKey(idGis))
                {
                    UInt32 outid = ids[idGis].Id;
                    return outid;
                }


            }

            return 0;

        }
        #region Unit
        /// <summary>
        /// Searches every loaded layer in dictionary order and returns the first match. Unlike the
        /// layer overload, it returns 0 rather than -1 when nothing matches.
        /// </summary>
        public int GetGisId(uint idOmap)
        {
            foreach (Dictionary<uint, tagIdFeature> ids in idsGis.Values)
            {
                {
                    if (ids.ContainsKey(idOmap))
                    {
                        return (int)ids[idOmap].Id;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 处理来自Omap平台的删除对象
        /// </summary>
        /// <param name="idOmap"></param>
        /// <returns></returns>
        public bool DealByOmapId(UInt32 idOmap, ref ILayer layer)
        {
            int iGisId = -1;
            int iLayerId = 0;
            if (layer != null)
            {
                iLayerId = LayerUtil.GetLayerId(layer);
                if (idsGis.ContainsKey(iLayerId))
                {
                    if (idsGis[iLayerId].ContainsKey(idOmap))
                    {
                        iGisId = (int)idsGis[iLayerId][idOmap].Id;
                    }
                }
            }
            if(iGisId==-1)
           {
              
            foreach (int idLayer in idsGis.Keys)
            {
                Dictionary<uint, tagIdFeature> ids = idsGis[idLayer];
                if (ids.ContainsKey(idOmap))
                {
                    iLayerId = idLayer;
                    layer = LayerUtil.GetLayerById(idLayer);
                    iGisId = (int)ids[idOmap].Id;
                    
                    break;
                }
            }
            }
            if (iGisId == -1 || layer == null)
            {
                return false;
            }
            // The mapping is dropped before the feature is deleted, so later lookups for this
            // platform ID miss even if the delete throws.
            this.DeleteId(iLayerId, idOmap, (uint)(iGisId));
            IFeatureLayer pFeatLayer = layer as IFeatureLayer;
            IFeature feature = pFeatLayer.FeatureClass.GetFeature(iGisId);
            if (feature != null)
            {
                feature.Delete();
            }
            return true;
        }

        
        #endregion
    }
}
