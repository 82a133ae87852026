/*
 * Puts the chosen Omap base map under the map's layers. One OmapMapLayer (OnLineMapMenu.pOmapLayer) holds the
 * base map; choosing another map points its tile helper at that map's tiles, and choosing "no map" (999) takes
 * the layer out of the map.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using VelveNix.Map;
using VelveNix.Toolbar;

namespace VelveNix.Utils
{
    class LyrUtil
    {
        /// <summary>
        /// Shows map mapId (a menu id of OnLineMapMenu, which is also its EOmapMapType) and returns the id now
        /// shown: 999 when the map was "no map" or the tile sizes could not be had from Omap.
        /// </summary>
        public static int UpdateOmapmap(int mapId)
        {
            IMap pMap = MapUtil.GetIMap();
            if (mapId != (int)EOmapMapType.NULL_MAP && MaplayerDef.googlePixleY == null)
            {
                // Same request as Send: the tile grid is anchored on the centre of the full extent, and Omap
                // answers with the size of a pixel at each level.
                IEnvelope cenv = MapUtil.GetActiveView().FullExtent;
                MaplayerDef.pMapCenter = new PointClass();
                MaplayerDef.pMapCenter.X = ((cenv.XMax + cenv.XMin) / 2.0);
                MaplayerDef.pMapCenter.Y = ((cenv.YMax + cenv.YMin) / 2.0);
                OmapOperation.GetCoorPixelInfo(MaplayerDef.pMapCenter.X, MaplayerDef.pMapCenter.Y);
                if (MaplayerDef.googlePixleY == null)
                {
                    MapUtil.LogMessage("获取谷歌地图28级像素失败", 2);
                    mapId = (int)EOmapMapType.NULL_MAP;
                }
            }
            if (mapId == (int)EOmapMapType.NULL_MAP)
            {
                if (OnLineMapMenu.pOmapLayer != null)
                {
                    pMap.DeleteLayer(OnLineMapMenu.pOmapLayer);
                    OnLineMapMenu.pOmapLayer = null;
                    MapUtil.RefreshView();
                }
                return mapId;
            }
            if (OmapMapLayer._omapHelper == null)
            {
                OmapMapLayer._omapHelper = new OmapTileHelper();
            }
            OmapMapLayer._omapHelper.UpdateByOmapWinInfo((EOmapMapType)mapId);
            if (OnLineMapMenu.pOmapLayer == null)
            {
                OmapMapLayer pLayer = new OmapMapLayer(OmapMapLayer._omapHelper, MapUtil.GetActiveView().FullExtent);
                pLayer.Name = "Omap地图";
                pLayer.SpatialReference = pMap.SpatialReference;
                pLayer.Visible = true;
                OnLineMapMenu.pOmapLayer = pLayer;
                pMap.AddLayer(pLayer);
                pMap.MoveLayer(pLayer, pMap.LayerCount - 1);
            }
            return mapId;
        }
    }
}
