/*
 * Finds which 256-pixel tiles cover the current map view, requests the missing ones from the map
 * service and draws the cached ones as raster layers. Draw calls GetTiles, which picks a zoom
 * level, anchors a tile grid on the view centre and sorts each grid offset into a loaded or an
 * unloaded list through AddMapOffSet. Unloaded tiles go to the service in one batch, and loaded
 * ones go through DrawRaster. Results come back through GetOmapMapFile, which registers the file
 * and refreshes the view. UpdateViewOnTimer resends retries and logs messages. Caches keyed by the
 * Md5Func hash of a path link these steps, and the folder set, view, spatial reference and file
 * cache are static, so all instances share them.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Threading;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;

using System.Drawing;

using OmapCLI;
using VelveNix.Utils;

namespace VelveNix.Map
{
    class OmapTileHelper
    {
        /// <summary>
        /// Static fields are filled only while still null, so later instances keep the first
        /// instance's view and spatial reference. The per-instance caches are always created fresh.
        /// </summary>
        public OmapTileHelper()
        {
            if (_activeView == null)
            {
                _activeView = MapUtil.GetActiveView();
            }
            if (_layerSpatialReference == null)
            {
                _layerSpatialReference = MapUtil.GetIMap().SpatialReference;
            }
            if (_schema == null)
            {
                _schema = new GlobalSphericalMercator();
            }
            if (mapFolderId == null)
            {
                mapFolderId = new Dictionary<int, int>();
            }
            _sbPath = new StringBuilder(256);
            mapLocalRasterId = new Dictionary<int, string>();
            listMapLoaded = new List<CMapOffSet>();
            listMapUnLoad = new List<CMapOffSet>();
            mapDrawedRasterId = new Dictionary<int, IRasterLayer>();
            mapLocalEnvelopeId = new Dictionary<int, IEnvelope>();
            mapGetOmapTile = new Dictionary<int, CMapOffSet>();
        }
        public static bool bNeedUpdateOmap = false;
        /// <summary>
        /// Selects the disk cache for this map type and the layer's spatial reference name
        /// ("Default" when there is none), then refreshes the online-map layer. It sets
        /// bMapTypeChanged so that the next Draw drops paths and layers cached for the old type.
        /// </summary>
        public void UpdateByOmapWinInfo(EOmapMapType iOmapType)
        {
            bNeedUpdateOmap = false;
            _iOmapType = iOmapType;
            string strSpatialRefName = "Default";
            if (_layerSpatialReference != null)
            {
                strSpatialRefName = _layerSpatialReference.Name;
            }
            _fileCache = OmapUtil.GetFileCache(iOmapType, strSpatialRefName);
            MapUtil.RefreshViewByLayer(Toolbar.OnLineMapMenu.pOmapLayer, null);
            bMapTypeChanged = true;
        }
        /// <summary>
        /// Registers a cached PNG only when its sibling world file exists and parses into an
        /// envelope. For example, ...\12\3\5.png needs ...\12\3\5.pgw. A PNG without a usable world
        /// file is deleted, along with an unreadable .pgw, so that a later Draw requests it again.
        /// Non-PNG files are ignored, and the method returns false for them.
        /// </summary>
        bool InsertRasterFileToDic(string fileName)
        {
            if (fileName.EndsWith(".png"))
            {
                // Swaps the four-character ".png" suffix for ".pgw".
                string fileName0 = fileName.Substring(0, fileName.Length - 4) + ".pgw";
                if (File.Exists(fileName0))
                {
                    int id = MathUtil.Md5Func(fileName);
                    IEnvelope envelope0 = OmapUtil.ReadPgw(fileName0);
                    if (envelope0 != null)
                    {
                        mapLocalRasterId[id] = fileName;
                        mapLocalEnvelopeId[id] = envelope0;
                        return true;
                    }
                    File.Delete(fileName0);
                    File.Delete(fileName);
                    return false;
                }
                File.Delete(fileName);
                return false;
            }
            return false;
        }
        /// <summary>
        /// Walks the cache tree recursively, starting from the current file cache directory by
        /// default. It registers every tile file and puts each subfolder's hash into mapFolderId,
        /// so AddMapOffSet and GetTiles skip the existence check for that folder. Invalid PNGs are
        /// deleted during the walk.
        /// </summary>
        void initmapRasterId(string strFolder = null)
        {
            if (strFolder == null)
            {
                strFolder = _fileCache.directory;
            }
            DirectoryInfo DirInfo = new DirectoryInfo(strFolder);
            FileInfo[] files = DirInfo.GetFiles();
            string strFile;
            foreach (FileInfo file in files)
            {
                strFile = file.FullName;
                InsertRasterFileToDic(strFile);
            }
            string strFolder0;
            int id;
            DirectoryInfo[] Dirs = DirInfo.GetDirectories();
            foreach (DirectoryInfo Dir in Dirs)
            {
                strFolder0 = Dir.FullName;
                id = MathUtil.Md5Func(strFolder0);
                mapFolderId[id] = id;
                initmapRasterId(strFolder0);
            }
        }
        /// <summary>
        /// Ids of tiles that arrived inside the view and have not been drawn yet. UpdateViewOnTimer
        /// keeps refreshing while this is non-empty, and DrawRaster removes each id it draws.
        /// </summary>
        Dictionary<int, int> mapGetMapFile = new Dictionary<int, int>();
        /// <summary>
        /// Requests the service answered with -102. GetOmapMapFile queues them here, and the next
        /// timer tick resends them.
        /// </summary>
        List<tagOmapGetMapFileCli> pMapFilesReget = new List<tagOmapGetMapFileCli>();
        /// <summary>
        /// One drawing pass for the current view. currentLevel receives the level as text only when
        /// it lies between 5 and 20. Outside that range, or when no level matches, nothing is
        /// requested or drawn.
        /// </summary>
        public void Draw(ITrackCancel trackCancel, ref string currentLevel, IDisplay display)
        {
            // After a map-type change, the path and layer caches belong to the old type, so they
            // are emptied before any lookup.
            if (bMapTypeChanged)
            {
                mapLocalRasterId.Clear();
                mapDrawedRasterId.Clear();
                bMapTypeChanged = false;
            }
            if (_fileCache == null)
            {
                return;
            }
            // This pass came from the timer's refresh. Clearing the pending ids stops the timer
            // from refreshing again unless new tiles arrive.
            if (iUpdateViewOnTimer == 1)
            {
                iUpdateViewOnTimer = 0;
                mapGetMapFile.Clear();
            }
            lDrawTime = DateTime.Now.Ticks;
            _trackCancel = trackCancel;
            // The extent snapshot that GetTiles and DrawRaster work from for this pass.
            _envActive = _activeView.Extent;
            _display = display;
            if (!_activeView.Extent.IsEmpty)
            {
                if (!GetTiles())
                {
                    return;
                }
                // The message is only stored here. The next UpdateViewOnTimer call logs it.
                if (_currentLevel < 5)
                {
                    strMsg = "级别太低(" + _currentLevel + "级)，不加载底图！";
                    return;
                }
                if (_currentLevel > 20)
                {
                    strMsg = "级别太高(" + _currentLevel + "级)，不加载底图！";
                    return;
                }
                currentLevel = ("" + _currentLevel);
                if (listMapUnLoad.Count > 0)
                {
                    List<tagOmapGetMapFileCli> pMapFiles = new List<tagOmapGetMapFileCli>();
                    for (int i = 0; i < listMapUnLoad.Count; i++)
                    {
                        int x = listMapUnLoad[i].x;
                        int y = listMapUnLoad[i].y;
                        _sbPath.Clear();
                        // strPath already ends in the level folder, so the path is
                        // cache\level\column\row.png, with column = iXOff + x and row = iYOff + y.
                        _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, m_mapSet.iXOff + x, m_mapSet.iYOff + y);
                        string fileName = _sbPath.ToString();
                        int id = MathUtil.Md5Func(fileName);
                        // A tile already requested stays in mapGetOmapTile until a result other
                        // than -102 removes it, so repeated redraws do not request it twice.
                        if (!mapGetOmapTile.ContainsKey(id))
                        {
                            mapGetOmapTile[id] = new CMapOffSet(listMapUnLoad[i].x, listMapUnLoad[i].y);
                            tagOmapGetMapFileCli file0 = new tagOmapGetMapFileCli();
                            file0.iMapType = (int)_iOmapType;
                            file0.bRealLl = 2;
                            file0.height = 256;
                            file0.width = 256;
                            file0.iFlag = 1;
                            file0.bSendReq = 1;
                            file0.iMapLevel = m_mapSet.iLevel;
                            // The cell at offset x is centred at view centre + x*dWid + dXOffset.
                            // With centre X 1000, dWid 200, x 1 and dXOffset -30, the bounds are
                            // 1070 to 1270.
                            file0.x_lng1 = m_mapSet.pViewCenter.X - m_mapSet.dWid / 2 + x * m_mapSet.dWid + m_mapSet.dXOffset;
                            file0.x_lng2 = m_mapSet.pViewCenter.X + m_mapSet.dWid / 2 + x * m_mapSet.dWid + m_mapSet.dXOffset;
                            file0.y_lat1 = m_mapSet.pViewCenter.Y - m_mapSet.dHei / 2 + y * m_mapSet.dHei + m_mapSet.dYOffset;
                            file0.y_lat2 = m_mapSet.pViewCenter.Y + m_mapSet.dHei / 2 + y * m_mapSet.dHei + m_mapSet.dYOffset;
                            // Takes a rising shared counter, so each request gets a distinct value
                            // in issue order.
                            file0.iValue = MaplayerDef.iPriority++;
                            _sbPath.Clear();
                            _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, m_mapSet.iXOff + x, m_mapSet.iYOff + y);
                            file0.strFile = (fileName);
                            file0.idMap = id;
                            pMapFiles.Add(file0);
                        }
                    }
                    if (pMapFiles.Count > 0)
                    {
                        // One batched call for every new request. Each result arrives later
                        // through GetOmapMapFile.
                        OmapOperation.GetOmapMapFile(pMapFiles.ToArray());
                    }
                }
                if (listMapLoaded.Count > 0)
                {
                    testInsertTile();
                }
            }
        }
        /// <summary>
        /// Scans levels 1 to 28 and keeps the first one where the view's pixel size divided by
        /// googlePixleX[level] lies strictly between 0.74 and 1.55. For example, a ratio of 1.2 is
        /// accepted. The result is 0 when no level fits. It writes into m_mapSet, so GetTiles must
        /// assign m_mapSet before calling it.
        /// </summary>
        private int GetCurrentMapLevel()
        {
            m_mapSet.iLevel = 0;
            // Only the frame width feeds the resolution.
            int displayWidth = _activeView.ExportFrame.right;
            int displayHeight = _activeView.ExportFrame.bottom;
            float dPixelSize = OmapUtil.GetMapResolution(_envActive, displayWidth);
            for (int i = 1; i < 29; i++)
            {
                double x = dPixelSize / MaplayerDef.googlePixleX[i];
                if (x > 0.74 && x < 1.55)
                {
                    m_mapSet.iLevel = i;
                    break;
                }
            }
            return m_mapSet.iLevel;
        }
        /// <summary>
        /// Grid parameters from the latest GetTiles call. Draw, AddMapOffSet, DownloadTile and
        /// testInsertTile read them, so they rely on GetTiles having succeeded first.
        /// </summary>
        CMapParameter m_mapSet = null;
        /// <summary>
        /// Grid offsets, relative to the centre tile, whose file is cached and registered.
        /// </summary>
        List<CMapOffSet> listMapLoaded = new List<CMapOffSet>();
        /// <summary>
        /// Grid offsets that must be requested from the service.
        /// </summary>
        List<CMapOffSet> listMapUnLoad = new List<CMapOffSet>();
        /// <summary>
        /// Tiles requested and not yet delivered, keyed by path hash.
        /// </summary>
        Dictionary<int, CMapOffSet> mapGetOmapTile;
        /// <summary>
        /// Path hash mapped to the registered PNG path.
        /// </summary>
        Dictionary<int, string> mapLocalRasterId = null;
        /// <summary>
        /// Raster layers already built, reused by DrawRaster and capped there.
        /// </summary>
        Dictionary<int, IRasterLayer> mapDrawedRasterId;
        /// <summary>
        /// Envelope read from each tile's world file, used to skip tiles outside the view.
        /// </summary>
        Dictionary<int, IEnvelope> mapLocalEnvelopeId;
        /// <summary>
        /// Hashes of every folder known to exist; each value equals its key. Being static, all
        /// instances share it.
        /// </summary>
        static Dictionary<int, int> mapFolderId = null;

        StringBuilder _sbPath;
        static ISpatialReference _layerSpatialReference = null;
        static FileCache _fileCache = null;
        static IActiveView _activeView = null;

        static ITrackCancel _trackCancel;
        int _currentLevel = 0;
        static bool _needReproject = false;

        List<TileInfo> _tiles;

        static List<TileInfo> _showTiles = new List<TileInfo>();

        private static TileSchema _schema = null;
        static IDisplay _display;
        IEnvelope _envActive;
        int idUpdateOmapTileByOmap = 0;
        bool bMapTypeChanged = false;
        EOmapMapType _iOmapType;

        /// <summary>
        /// A pending message that the next timer tick logs and clears.
        /// </summary>
        string strMsg = null;
        long lDrawTime = 0;
        /// <summary>
        /// Set to 1 when the timer requested the last refresh. The next Draw then clears
        /// mapGetMapFile.
        /// </summary>
        int iUpdateViewOnTimer = 0;
        /// <summary>
        /// Called periodically. It flushes the stored message, refreshes the layer while delivered
        /// tiles remain undrawn, and resends all -102 requests in one batch.
        /// </summary>
        public void UpdateViewOnTimer()
        {
            if (strMsg != null)
            {
                MapUtil.LogMessage(strMsg, 0);
                strMsg = null;
            }
            if (mapGetMapFile.Count > 0)
            {
                MapUtil.RefreshViewByLayer(Toolbar.OnLineMapMenu.pOmapLayer, null);
                iUpdateViewOnTimer = 1;
            }
            if (pMapFilesReget.Count > 0)
            {
                OmapOperation.GetOmapMapFile(pMapFilesReget.ToArray());
                pMapFilesReget.Clear();
            }
        }
        /// <summary>
        /// Handles one service result. With iRet 1 and bFile set, the world file is written, the
        /// path is registered and the pending request is dropped. If the tile's bounds intersect
        /// the view (factor 1.1), the id is marked and only that area is refreshed. With iRet -102,
        /// a copy is queued for resending. Any other result drops the pending request.
        /// </summary>
        public void GetOmapMapFile(tagOmapGetMapFileCli pMapFile)
        {
            if (pMapFile == null)
            {
                return;
            }
            int id = MathUtil.Md5Func(pMapFile.strFile);
            if (pMapFile.iRet == 1 && pMapFile.bFile)
            {
                // A missing file is only logged; registration still goes ahead.
                if (!File.Exists(pMapFile.strFile))
                {
                    string strMessage = "GetOmapMapFile(ErrCode:1):" + pMapFile.strFile;
                    MapUtil.LogMessage(strMessage, 2);
                }
                OmapUtil.WritePgw(pMapFile);
                mapLocalRasterId[id] = pMapFile.strFile;
                idUpdateOmapTileByOmap = id;
                if (mapGetOmapTile.ContainsKey(id))
                {
                    mapGetOmapTile.Remove(id);
                }
                // Built from the request's own bounds to test visibility.
                IEnvelope envelope0 = new EnvelopeClass();
                envelope0.XMax = pMapFile.x_lng2;
                envelope0.XMin = pMapFile.x_lng1;
                envelope0.YMax = pMapFile.y_lat2;
                envelope0.YMin = pMapFile.y_lat1;
                if (OmapUtil.bIntersectWith(envelope0, _activeView.Extent, 1.1))
                {
                    mapGetMapFile[id] = id;
                    MapUtil.RefreshViewByLayer(Toolbar.OnLineMapMenu.pOmapLayer, envelope0);
                    // Keeps the id pending, so the next Draw does not clear it before DrawRaster
                    // runs.
                    iUpdateViewOnTimer = 0;
                }
                return;
            }
            else if (pMapFile.iRet == -102)
            //重新获取大图数据
            {
                // Copies the request fields one by one into a new object. iRet and bSendReq are
                // not copied.
                tagOmapGetMapFileCli pNewMapFile = new tagOmapGetMapFileCli();

                pNewMapFile.x_lng1 = pMapFile.x_lng1;
                pNewMapFile.x_lng2 = pMapFile.x_lng2;
                pNewMapFile.y_lat1 = pMapFile.y_lat1;
                pNewMapFile.y_lat2 = pMapFile.y_lat2;
                pNewMapFile.width = pMapFile.width;
                pNewMapFile.strFile = pMapFile.strFile;
                pNewMapFile.iValue = pMapFile.iValue;
                pNewMapFile.iMapType = pMapFile.iMapType;
                pNewMapFile.iMapLevel = pMapFile.iMapLevel;
                pNewMapFile.iFlag = pMapFile.iFlag;
                pNewMapFile.idMap = pMapFile.idMap;
                pNewMapFile.height = pMapFile.height;
                pNewMapFile.bRealLl = pMapFile.bRealLl;
                pNewMapFile.bFile = pMapFile.bFile;
                pNewMapFile.bImageType = pMapFile.bImageType;
                pMapFilesReget.Add(pNewMapFile);
            }
            else
            {
                mapGetOmapTile.Remove(id);
            }
        }
        /// <summary>
        /// Draws one cached tile by id into the current display. It skips a tile whose stored
        /// envelope misses the view (factor 2); a tile without a stored envelope is always drawn. A
        /// layer is built once per id, projected and given an unstretched RGB renderer, then
        /// reused. Any exception, such as an id with no registered path, is logged and swallowed.
        /// </summary>
        void DrawRaster(int idRaster)
        {
            try
            {
                if (mapLocalEnvelopeId.ContainsKey(idRaster))
                {
                    IEnvelope pEnvelope = mapLocalEnvelopeId[idRaster];
                    if (!OmapUtil.bIntersectWith(pEnvelope, _envActive, 2))
                    {
                        return;
                    }
                }
                IRasterLayer pRasterLayerDraw = null;
                if (!mapDrawedRasterId.ContainsKey(idRaster))
                {
                    IRasterLayer pInputLayer = new RasterLayerClass();
                    string strFile0 = mapLocalRasterId[idRaster];
                    // 创建RasterLayerClass对象传入文件路径
                    pInputLayer.CreateFromFilePath(strFile0);
                    IRasterProps pProps = (IRasterProps)pInputLayer.Raster;
                    // The raster takes the map's spatial reference before ProjectFast runs.
                    pProps.SpatialReference = _layerSpatialReference;

                    //不转为渲染模式，贴图不正确发生倾斜
                    {
                        IRasterGeometryProc gp = new RasterGeometryProcClass();
                        object missingType = Type.Missing;
                        // Nearest-neighbour projection into the map's spatial reference.
                        // Type.Missing leaves the cell size to the library.
                        gp.ProjectFast(_layerSpatialReference, rstResamplingTypes.RSP_NearestNeighbor, ref missingType, pInputLayer.Raster);
                    }

                    RasterRGBRendererClass rasterRgbRendererClass = new RasterRGBRendererClass();
                    // No stretch keeps the tile's stored colours. Bilinear resampling applies only
                    // when the tile is displayed.
                    rasterRgbRendererClass.StretchType = esriRasterStretchTypesEnum.esriRasterStretch_NONE;
                    pInputLayer.Renderer = rasterRgbRendererClass;
                    pInputLayer.Renderer.ResamplingType = rstResamplingTypes.RSP_BilinearInterpolation;
                    pInputLayer.SpatialReference = _layerSpatialReference;
                    pRasterLayerDraw = (IRasterLayer)pInputLayer;
                    try
                    {
                        // Add throws on a duplicate id. The catch keeps the stored layer, while
                        // this pass still draws the new one.
                        mapDrawedRasterId.Add(idRaster, pRasterLayerDraw);
                    }
                    catch (Exception)
                    {
                    }

                    // Once more than 100 layers are cached, layers whose envelope misses the view
                    // (factor 2) are evicted together with their envelopes. Layers without an
                    // envelope stay. The keys are copied first so that removal during the loop is
                    // allowed.
                    if (mapDrawedRasterId.Count > 100)
                    {
                        List<int> idsDraw = mapDrawedRasterId.Keys.ToList();
                        foreach (int idKey in idsDraw)
                        {
                            if (mapLocalEnvelopeId.ContainsKey(idKey))
                            {
                                IEnvelope pEnvelope = mapLocalEnvelopeId[idKey];
                                if (!OmapUtil.bIntersectWith(pEnvelope, _envActive, 2))
                                {
                                    mapDrawedRasterId.Remove(idKey);
                                    mapLocalEnvelopeId.Remove(idKey);
                                }
                            }
                        }
                    }
                }
                else
                {
                    mapDrawedRasterId.TryGetValue(idRaster, out pRasterLayerDraw);
                }
                // Drawing clears the id from the set that keeps the timer refreshing.
                if (mapGetMapFile.ContainsKey(idRaster))
                {
                    mapGetMapFile.Remove(idRaster);
                }
                string strFile = mapLocalRasterId[idRaster];
                pRasterLayerDraw.Draw(esriDrawPhase.esriDPGeography, _display, null);
            }
            catch (Exception err)
            {
                string strMessage;

                strMessage = "DrawRaster Err:" + err.ToString();

                MapUtil.LogMessage(strMessage, 2);
            }
        }
        /// <summary>
        /// Draws every loaded tile on thread-pool workers, blocks until each worker has signalled
        /// the shared counter event, then sets the optional stop event.
        /// </summary>
        void DownloadTiles(object args)
        {
            ManualResetEvent stopEvent = args as ManualResetEvent;

            if (listMapLoaded.Count > 0)
            {
                MultipleThreadResetEvent mainEvent = new MultipleThreadResetEvent(listMapLoaded.Count);
                foreach (CMapOffSet tile in listMapLoaded)
                {
                    object param = new object[] { tile, mainEvent };
                    // Caps the pool at 100 worker and 100 I/O threads. The same values are applied
                    // for every tile.
                    ThreadPool.SetMaxThreads(100, 100);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadTile), param);
                }
                mainEvent.WaitAll();
            }
            if (stopEvent != null)
                stopEvent.Set();
        }
        /// <summary>
        /// Worker entry. It unpacks the [tile, event] pair, skips drawing if the pass was
        /// cancelled, and otherwise draws the tile at its path under m_mapSet. It signals the event
        /// exactly once on either path.
        /// </summary>
        void DownloadTile(object tile)
        {
            object[] parms = (object[])tile;
            if (parms.Length != 2)
                throw new ArgumentException("Two parameters expected");
            CMapOffSet _tile = (CMapOffSet)parms[0];
            MultipleThreadResetEvent _mainEvent = (MultipleThreadResetEvent)parms[1];

            if (!_trackCancel.Continue())
            {
                _mainEvent.SetOne();
                return;
            }
            _sbPath.Clear();
            _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, m_mapSet.iXOff + _tile.x, m_mapSet.iYOff + _tile.y);
            string fileName = _sbPath.ToString();
            int id = MathUtil.Md5Func(fileName);

            DrawRaster(id);

            _mainEvent.SetOne();
        }
        /// <summary>
        /// Rebuilds the tile grid for _envActive and returns false when no level fits. It then
        /// fills listMapLoaded and listMapUnLoad with offsets around the centre tile.
        /// </summary>
        private bool GetTiles()
        {
            listMapLoaded.Clear();
            listMapUnLoad.Clear();
            CMapParameter mapSet = new CMapParameter();
            m_mapSet = mapSet;
            PointF pCenter = OmapUtil.GetCenterPoint(_envActive);
            mapSet.pViewCenter.X = pCenter.X;
            mapSet.pViewCenter.Y = pCenter.Y;
            mapSet.pMapCenter.X = MaplayerDef.pMapCenter.X;
            mapSet.pMapCenter.Y = MaplayerDef.pMapCenter.Y;

            GetCurrentMapLevel();
            if (mapSet.iLevel == 0)
            {
                return false;
            }
            _currentLevel = mapSet.iLevel;
            // Ground size of one square 256-pixel tile at this level.
            mapSet.dWid = 256d * MaplayerDef.googlePixleX[mapSet.iLevel];
            mapSet.dHei = 256d * MaplayerDef.googlePixleX[mapSet.iLevel];
            // The centre column comes from r = (view X - map centre X) / dWid. If the fraction is
            // below 0.5, the column is trunc(r); otherwise it is trunc(r)+1. dXOffset is the shift
            // from the view centre to that column's centre. With map X 0, view X 660 and dWid 200,
            // r is 3.3, giving column 3 and offset -60 (centre 600). A negative r always keeps the
            // truncated column: -3.7 gives column -3 and offset +140.
            mapSet.iXOff = (int)((mapSet.pViewCenter.X - mapSet.pMapCenter.X) / mapSet.dWid);
            mapSet.dXOffset = (mapSet.pViewCenter.X - mapSet.pMapCenter.X) / mapSet.dWid;

            if (mapSet.dXOffset - (int)mapSet.dXOffset < 0.5)
            {
                mapSet.dXOffset = -(mapSet.dXOffset - (int)mapSet.dXOffset) * mapSet.dWid;
            }
            else
            {
                mapSet.iXOff += 1;
                mapSet.dXOffset = ((int)mapSet.dXOffset - mapSet.dXOffset + 1) * mapSet.dWid;
            }
            mapSet.iYOff = (int)((mapSet.pViewCenter.Y - mapSet.pMapCenter.Y) / mapSet.dHei);
            mapSet.dYOffset = (mapSet.pViewCenter.Y - mapSet.pMapCenter.Y) / mapSet.dHei;
            if (mapSet.dYOffset - (int)mapSet.dYOffset < 0.5)
            {
                mapSet.dYOffset = -(mapSet.dYOffset - (int)mapSet.dYOffset) * mapSet.dHei;
            }
            else
            {
                mapSet.iYOff += 1;
                mapSet.dYOffset = ((int)mapSet.dYOffset - mapSet.dYOffset + 1) * mapSet.dHei;
            }
            // Half the extent in tiles, plus a margin of 2. An extent 1000 wide with dWid 200
            // gives 2.5, so xBox is 4 and columns run from -4 to 4.
            mapSet.xBox = (int)((_envActive.XMax - _envActive.XMin) / 2 / mapSet.dWid) + 2;
            mapSet.yBox = (int)((_envActive.YMax - _envActive.YMin) / 2 / mapSet.dHei) + 2;

            // Ensures cache\level exists. Each folder confirmed once is remembered by hash in
            // mapFolderId.
            mapSet.strPath = _fileCache.directory;
            int id = MathUtil.Md5Func(mapSet.strPath);
            if (!mapFolderId.ContainsKey(id))
            {
                if (!Directory.Exists(mapSet.strPath))
                {
                    Directory.CreateDirectory(mapSet.strPath);
                }
                mapFolderId[id] = id;
            }

            mapSet.strPath = mapSet.strPath + "\\" + mapSet.iLevel;
            id = MathUtil.Md5Func(mapSet.strPath);
            if (!mapFolderId.ContainsKey(id))
            {
                if (!Directory.Exists(mapSet.strPath))
                {
                    Directory.CreateDirectory(mapSet.strPath);
                }
                mapFolderId[id] = id;
            }
            // The strips beyond the shorter half-size go in first, covering every row on both
            // sides. That leaves a square of radius min(xBox, yBox).
            if (mapSet.xBox > mapSet.yBox)
            {
                for (int x = mapSet.xBox; x > mapSet.yBox; x--)
                {
                    for (int y = -mapSet.yBox; y <= mapSet.yBox; y++)
                    {
                        AddMapOffSet(x, y);
                        AddMapOffSet(-x, y);
                    }
                }
            }
            else if (mapSet.xBox < mapSet.yBox)
            {
                for (int y = mapSet.yBox; y > mapSet.xBox; y--)
                {
                    for (int x = -mapSet.xBox; x <= mapSet.xBox; x++)
                    {
                        AddMapOffSet(x, y);
                        AddMapOffSet(x, -y);
                    }
                }
            }

            // Walks square rings from the outermost inward. Corners (±i, ±i), edge cells (±i, ±j)
            // and (±j, ±i) for j < i, then axis cells, so every cell of the square is added
            // exactly once. The centre comes last.
            int xbox = mapSet.xBox > mapSet.yBox ? mapSet.yBox : mapSet.xBox;
            for (int i = xbox; i > 0; i--)
            {
                for (int j = i; j > 0; j--)
                {
                    AddMapOffSet(i, j);
                    AddMapOffSet(i, -j);
                    AddMapOffSet(-i, j);
                    AddMapOffSet(-i, -j);
                    if (j < i)
                    {
                        AddMapOffSet(j, i);
                        AddMapOffSet(j, -i);
                        AddMapOffSet(-j, i);
                        AddMapOffSet(-j, -i);
                    }
                }
                AddMapOffSet(i, 0);
                AddMapOffSet(-i, 0);
                AddMapOffSet(0, i);
                AddMapOffSet(0, -i);
            }
            AddMapOffSet(0, 0);
            // Only the loaded list is reversed, so cached tiles are drawn centre first.
            listMapLoaded.Reverse();
            return true;
        }
        /// <summary>
        /// Creates the column folder if needed, then classifies offset (x, y). It counts as loaded
        /// only when its path hash is already registered, the file still exists and re-registration
        /// succeeds. Any other case, including a file on disk that was never registered, goes to
        /// the unloaded list and is requested. It always returns true.
        /// </summary>
        bool AddMapOffSet(int x, int y)
        {
            string strFolder = m_mapSet.strPath + "\\" + (m_mapSet.iXOff + x);
            int id = MathUtil.Md5Func(strFolder);
            if (!mapFolderId.ContainsKey(id))
            {
                if (!Directory.Exists(strFolder))
                {
                    Directory.CreateDirectory(strFolder);
                }
                mapFolderId[id] = id;
            }
            _sbPath.Clear();
            _sbPath.AppendFormat("{0}\\{1}.png", strFolder, m_mapSet.iYOff + y);
            string fileName = _sbPath.ToString();
            id = MathUtil.Md5Func(fileName);
            bool bInserted = false;
            if (mapLocalRasterId.ContainsKey(id))
            {
                //检查资源是否存在
                if (File.Exists(fileName))
                {
                    bInserted = InsertRasterFileToDic(fileName);
                }
            }
            if (bInserted)
            {
                listMapLoaded.Add(new CMapOffSet(x, y));
            }
            else
            {
                listMapUnLoad.Add(new CMapOffSet(x, y));
            }
            return true;
        }

        /// <summary>
        /// Worker variant that takes the tile id directly. It sets its ManualResetEvent once,
        /// whether it draws or is cancelled.
        /// </summary>
        private void InsertTile(object objs)
        {
            object[] parms = (object[])objs;
            if (parms.Length != 2)
                throw new ArgumentException("Two parameters expected");

            int id = ((int)parms[0]);
            ManualResetEvent _sig = (ManualResetEvent)parms[1];

            if (!_trackCancel.Continue())
            {
                _sig.Set();
                return;
            }
            DrawRaster(id);
            _sig.Set();
        }

        /// <summary>
        /// Draws the loaded tiles one after another on the calling thread, in list order, so the
        /// centre tile comes first.
        /// </summary>
        private void testInsertTile()
        {
            foreach(CMapOffSet mTile in listMapLoaded)
            {
                _sbPath.Clear();
                _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, m_mapSet.iXOff + mTile.x, m_mapSet.iYOff + mTile.y);
                string fileName = _sbPath.ToString();
                int id = MathUtil.Md5Func(fileName);
                DrawRaster(id);
            }
        }

    }
}
