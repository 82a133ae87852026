/*
 * Draws cached map tiles into an ArcGIS display and asks the OmapCLI service for any tiles that
 * are missing. Draw calls GetTiles. GetTiles picks a zoom level from the view's resolution, lays a
 * grid of tile offsets around the view centre and, through AddMapOffSet, sorts each offset into a
 * loaded list or an unloaded list. Unloaded tiles go to OmapOperation.GetOmapMapFile in one batch,
 * and loaded ones are passed to DrawRaster. Finished downloads come back through GetOmapMapFile,
 * which records the file and refreshes the view. UpdateViewOnTimer then logs messages, refreshes
 * the view and resends requests that failed with -102. Every tile and folder is keyed by
 * MathUtil.Md5Func of its path string, so every method must build paths in exactly the same
 * format.
 */
namespace VelveNix.Map
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.IO;
  using System.Threading;

  using ESRI.ArcGIS.Geometry;
  using ESRI.ArcGIS.esriSystem;
  using ESRI.ArcGIS.Carto;
  using ESRI.ArcGIS.SystemUI;
  using ESRI.ArcGIS.Display;
  using ESRI.ArcGIS.Geodatabase;
  using System.Drawing;
  using VelveNix.Utils;
  using OmapCLI; 

  /// <summary>
  /// Value type holding the geometry of one tile-matrix level: the origin (Left, Top), map units
  /// per pixel, the scale denominator, the tile size in pixels and the matrix size in tiles.
  /// </summary>
  public struct Resolution {
    /// <summary>
    /// Resolution Id
    /// </summary>
    public string Id {
      get; set;
    }

    /// <summary>
    /// Units per display pixel
    /// </summary>
    public double UnitsPerPixel {
      get; set;
    }

    /// <summary>
    /// Denominator of the scale ratio
    /// </summary>
    public double ScaleDenominator {
      get; set;
    }

    /// <summary>
    /// Y coordinate value of the upperleft corner of the tile matrix
    /// </summary>
    public double Top {
      get; set;
    }

    /// <summary>
    /// X coordinate value of the upperleft corner of the tile matrix
    /// </summary>
    public double Left {
      get; set;
    }

    /// <summary>
    /// Width of a tile in pixels
    /// </summary>
    public int TileWidth {
      get; set;
    }

    /// <summary>
    /// Height of a tile in pixels
    /// </summary>
    public int TileHeight {
      get; set;
    }

    /// <summary>
    /// Number of tiles in a tile matrix row
    /// </summary>
    public int MatrixWidth {
      get; set;
    }

    /// <summary>
    /// Number of tiles in a tile matrix column
    /// </summary>
    public int MatrixHeight {
      get; set;
    }
  }

  /// <summary>
  /// Pairs a tile's index with the map extent it covers.
  /// </summary>
  public class TileInfo {

    /// <summary>
    /// Index of tile
    /// </summary>
    public TileIndex Index {
      get; set;
    }

    /// <summary>
    /// Extent of tile
    /// </summary>
    public Extent Extent {
      get; set;
    }
    public TileInfo() { }
  }


  internal partial class OmapTileHelper
  {

    /// <summary>
    /// Static, so all instances share it; it is used as a set of folder-path hashes (key equals
    /// value), so each folder gets the Directory.Exists/CreateDirectory check only once.
    /// </summary>
    static Dictionary<int, int> mapFolderId = null;
    /// <summary>
    /// Hashes of tiles that arrived and intersect the view; while any are present,
    /// UpdateViewOnTimer refreshes the layer, and the next Draw after that refresh clears the set.
    /// </summary>
    private Dictionary<int, int> mapGetMapFile = new Dictionary<int, int>();
    /// <summary>
    /// Copies of requests that came back with iRet -102, resent as one batch and then cleared by
    /// UpdateViewOnTimer.
    /// </summary>
    private List<OmapCLI.tagOmapGetMapFileCli> pMapFilesReget = new List<OmapCLI.tagOmapGetMapFileCli>();

    /// <summary>
    /// The static members are set only by the first instance, while each instance gets fresh
    /// collections and its own path buffer.
    /// </summary>
    public OmapTileHelper()
    {
      if (OmapTileHelper._activeView == null) {
        OmapTileHelper._activeView = MapUtil.GetActiveView();
      }
      if (_layerSpatialReference == null) {
        _layerSpatialReference = MapUtil.GetIMap().SpatialReference;
      }
      if (_schema == null) {
        _schema = new GlobalSphericalMercator();
      }
      if (mapFolderId == null) {
        mapFolderId = new Dictionary<int, int>();
      }
      _sbPath = new StringBuilder(256);
      mapLocalRasterId = new Dictionary<int, string>();
      listMapLoaded = new List<CMapOffSet>();
      listMapUnLoad = new List<CMapOffSet>();
      mapDrawedRasterId = new Dictionary<int, IRasterLayer>();
      mapLocalEnvelopeId = new Dictionary<int, IEnvelope>();
      mapGetOmapTile = new System.Collections.Generic.Dictionary<int, CMapOffSet>();
    }

    /// <summary>
    /// Switches the basemap type. The cache is chosen from the type plus the layer's
    /// spatial-reference name, or "Default" when there is none. bMapTypeChanged makes the next Draw
    /// clear the raster dictionaries so tiles of the old type are not reused.
    /// </summary>
    public void UpdateByOmapWinInfo(VelveNix.Utils.EOmapMapType iOmapType)
    {
      OmapTileHelper.bNeedUpdateOmap = false;
      _iOmapType = iOmapType;
      string sn = "Default";
      if (null != _layerSpatialReference) {
        sn = _layerSpatialReference.Name;
      }
      OmapTileHelper._fileCache = OmapUtil.GetFileCache(iOmapType, sn);
      MapUtil.RefreshViewByLayer(VelveNix.Utils.LyrUtil.pOmapLayer, null);
      bMapTypeChanged = true;
    }

    /// <summary>
    /// Indexes a .png only when its sibling world file exists, e.g. "...\\3\\5.png" needs
    /// "...\\3\\5.pgw". The .png is deleted when that world file is missing, and both files are
    /// deleted when ReadPgw returns null. Non-.png files are left untouched and return false.
    /// </summary>
    private bool InsertRasterFileToDic(string fileName)
    {
      if (fileName.EndsWith(".png")) {
        string strPWFile = fileName.Substring(0, fileName.Length - 4) + ".pgw";
        if (File.Exists(strPWFile)) {
          int id = MathUtil.Md5Func(fileName);
          IEnvelope pEnv = OmapUtil.ReadPgw(strPWFile);
          if (pEnv != null) {
            mapLocalRasterId[id] = fileName;
            mapLocalEnvelopeId[id] = pEnv;
            return true;
          } else {
            File.Delete(strPWFile);
            File.Delete(fileName);
            return false;
          }
        } else {
          File.Delete(fileName);
          return false;
        }
      } else {
        return false;
      }
    }

    /// <summary>
    /// Recursively walks the cache directory by default, indexing tiles and registering each
    /// subfolder hash in mapFolderId so later creation checks skip it.
    /// </summary>
    private void initmapRasterId(string strFolder = null)
    {
      if (strFolder == null) {
        strFolder = _fileCache.directory;
      }
      DirectoryInfo pDir = new DirectoryInfo(strFolder);

      foreach (FileInfo pFile in pDir.GetFiles()) {
        string fileName = pFile.FullName;
        InsertRasterFileToDic(fileName);
      }
      foreach (DirectoryInfo pDirChildInfo in pDir.GetDirectories()) {
        string folder = pDirChildInfo.FullName;
        int id = MathUtil.Md5Func(folder);
        mapFolderId[id] = id;
        initmapRasterId(folder);
      }
    }

    public void Draw(ITrackCancel trackCancel, ref string currentLevel, IDisplay display)
    {
      // Runs before the level checks so a type switch always drops the old type's rasters, even on
      // a draw that loads nothing.
      if (bMapTypeChanged) {
        mapLocalRasterId.Clear();
        mapDrawedRasterId.Clear();
        bMapTypeChanged = false;
      }

      if (OmapTileHelper._fileCache == null) {
        return;
      }

      // A value of 1 means this draw comes from the timer-driven refresh, so the pending-arrival
      // set has been consumed.
      if (iUpdateViewOnTimer == 1) {
        iUpdateViewOnTimer = 0;
        mapGetMapFile.Clear();
      }

      lDrawTime = DateTime.Now.Ticks;
      _trackCancel = trackCancel;
      _envActive = _activeView.Extent;
      _display = display;

      // Levels outside 5..20 draw nothing; the message is stored and logged later by
      // UpdateViewOnTimer.
      if (!_activeView.Extent.IsEmpty) {
        if (!GetTiles()) {
          return;
        }
        if (_currentLevel < 5) {
          strMsg = "级别太低(" + _currentLevel + "级)，不加载底图！";
          return;
        }
        if (_currentLevel > 20) {
          strMsg = "级别太高(" + _currentLevel + "级)，不加载底图！";
          return;
        }
        currentLevel = "" + _currentLevel;
        // 没有找到的瓦片文件，后台下载。
        if (listMapUnLoad.Count > 0) {
          // mapGetOmapTile holds tiles already requested, so a tile still outstanding is not
          // requested again on later draws until GetOmapMapFile removes it.
          List<OmapCLI.tagOmapGetMapFileCli> pMapFiles = new List<OmapCLI.tagOmapGetMapFileCli>();
          for (int i = 0; i < listMapUnLoad.Count; i++) {
            int x = listMapUnLoad[i].x;
            int y = listMapUnLoad[i].y;

            _sbPath.Clear();
            _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, m_mapSet.iXOff + x, m_mapSet.iYOff + y);
            string strFile = _sbPath.ToString();
            int idMap = MathUtil.Md5Func(strFile);
            if (!mapGetOmapTile.ContainsKey(idMap)) {
              mapGetOmapTile[idMap] = new CMapOffSet(listMapUnLoad[i].x, listMapUnLoad[i].y);
              OmapCLI.tagOmapGetMapFileCli pMapFile = new OmapCLI.tagOmapGetMapFileCli();
              pMapFile.iMapType = (int)this._iOmapType;
              pMapFile.bRealLl = 2; // gcj02
              pMapFile.height = 256;
              pMapFile.width = 256;
              pMapFile.iFlag = 1;
              pMapFile.bSendReq = 1;
              pMapFile.iMapLevel = m_mapSet.iLevel;
              // Tile x spans viewCentre + x*dWid + dXOffset ± dWid/2; e.g. centre 1000, dWid 200,
              // dXOffset -20, x 2 gives 1280..1480. Y follows the same pattern.
              pMapFile.x_lng1 = m_mapSet.pViewCenter.X - m_mapSet.dWid / 2 + (x) * m_mapSet.dWid + m_mapSet.dXOffset;
              pMapFile.x_lng2 = m_mapSet.pViewCenter.X + m_mapSet.dWid / 2 + (x) * m_mapSet.dWid + m_mapSet.dXOffset;
              pMapFile.y_lat1 = m_mapSet.pViewCenter.Y - m_mapSet.dHei / 2 + (y) * m_mapSet.dHei + m_mapSet.dYOffset;
              pMapFile.y_lat2 = m_mapSet.pViewCenter.Y + m_mapSet.dHei / 2 + (y) * m_mapSet.dHei + m_mapSet.dYOffset;
              // Each request takes the next value of the shared counter, and listMapUnLoad runs
              // from the outer tiles inward, so the centre tile gets the largest value.
              pMapFile.iValue = MaplayerDef.iPriority++;
              _sbPath.Clear();
              _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, m_mapSet.iXOff + x, m_mapSet.iYOff + y);
              pMapFile.strFile = strFile;
              pMapFile.idMap = idMap;
              pMapFiles.Add(pMapFile);
            }
          }
          if (pMapFiles.Count > 0) {
            OmapOperation.GetOmapMapFile(pMapFiles.ToArray());
          }
        }
        // 已经找到的瓦片文件，加载到图层中去。
        if (listMapLoaded.Count > 0) {
          testInsertTile();
        }
      }
    }

    /// <summary>
    /// Stores in m_mapSet.iLevel, and returns, the first level from 1 to 28 whose googlePixleX
    /// entry is within a ratio of 0.74..1.55 of the view's resolution (frame width in pixels
    /// against the active extent); e.g. a ratio of 1.2 is accepted. It returns 0 when no level
    /// fits.
    /// </summary>
    private int GetCurrentMapLevel()
    {
      m_mapSet.iLevel = 0;

      int pixelX = _activeView.ExportFrame.right;
      float resolution = OmapUtil.GetMapResolution(_envActive, pixelX);
      for (int i = 1; i < 29; i++) {
        double ratio = resolution / MaplayerDef.googlePixleX[i];
        if (ratio > 0.74 && ratio < (1.55)) {
          m_mapSet.iLevel = i;
          break;
        }
      }
      return m_mapSet.iLevel;
    }

    #region 查询边界瓦片，加入读取列表中

    /// <summary>
    /// Must run before any use of m_mapSet, which it rebuilds; it returns false only when no level
    /// fits the view.
    /// </summary>
    private bool GetTiles()
    {
      listMapLoaded.Clear();
      listMapUnLoad.Clear();

      m_mapSet = new CMapParameter();
      System.Drawing.PointF pViewCenter = OmapUtil.GetCenterPoint(_envActive);
      m_mapSet.pViewCenter.X = pViewCenter.X;
      m_mapSet.pViewCenter.Y = pViewCenter.Y;
      m_mapSet.pMapCenter.X = MaplayerDef.pMapCenter.X;
      m_mapSet.pMapCenter.Y = MaplayerDef.pMapCenter.Y;
      GetCurrentMapLevel();

      if (m_mapSet.iLevel == 0) {
        return false;
      }
      _currentLevel = m_mapSet.iLevel;

      m_mapSet.dWid = 256.0 * MaplayerDef.googlePixleX[m_mapSet.iLevel];
      m_mapSet.dHei = 256.0 *  MaplayerDef.googlePixleX[m_mapSet.iLevel];

      // Snaps the view centre to the tile grid anchored at pMapCenter. Example: offset 530, dWid
      // 200 gives 2.65; the fraction 0.65 is at least 0.5, so iXOff becomes 3 and dXOffset
      // (2-2.65+1)*200 = 70, and tile 0 is then centred at 600 = 3*200. With an offset of 460,
      // iXOff is 2 and dXOffset is -60.
      m_mapSet.iXOff = (int)((m_mapSet.pViewCenter.X - m_mapSet.pMapCenter.X) / m_mapSet.dWid);
      m_mapSet.dXOffset = (m_mapSet.pViewCenter.X - m_mapSet.pMapCenter.X) / m_mapSet.dWid;
      if (m_mapSet.dXOffset - (int)m_mapSet.dXOffset < 0.5) {
        m_mapSet.dXOffset = -((m_mapSet.dXOffset - (int)m_mapSet.dXOffset) * m_mapSet.dWid);
      } else {
        m_mapSet.iXOff++;
        m_mapSet.dXOffset = (((int)(m_mapSet.dXOffset) - m_mapSet.dXOffset) + 1) * m_mapSet.dWid;
      }

      m_mapSet.iYOff = (int)((m_mapSet.pViewCenter.Y - m_mapSet.pMapCenter.Y) / m_mapSet.dHei);
      m_mapSet.dYOffset = (m_mapSet.pViewCenter.Y - m_mapSet.pMapCenter.Y) / m_mapSet.dHei;
      if (m_mapSet.dYOffset - (int)m_mapSet.dYOffset < 0.5) {
        m_mapSet.dYOffset = -((m_mapSet.dYOffset - (int)m_mapSet.dYOffset) * m_mapSet.dHei);
      } else {
        m_mapSet.iYOff++;
        m_mapSet.dYOffset = (((int)(m_mapSet.dYOffset) - m_mapSet.dYOffset) + 1) * m_mapSet.dHei;
      }

      // Half the view size in tiles plus a margin of two; e.g. width 1000, dWid 200 gives 2 + 2 =
      // 4.
      m_mapSet.xBox = (int)(((_envActive.XMax - _envActive.XMin)) / 2.0 / m_mapSet.dWid) + 2;
      m_mapSet.yBox = (int)(((_envActive.YMax - _envActive.YMin)) / 2.0 / m_mapSet.dHei) + 2;

      m_mapSet.strPath = _fileCache.directory;
      int idFolder = MathUtil.Md5Func(m_mapSet.strPath);
      if (!mapFolderId.ContainsKey(idFolder)) {
        if (!Directory.Exists(m_mapSet.strPath)) {
          Directory.CreateDirectory(m_mapSet.strPath);
        }
        mapFolderId[idFolder] = idFolder;
      }
      // Tiles are stored as cache\\level\\column\\row.png.
      m_mapSet.strPath = m_mapSet.strPath + "\\" + m_mapSet.iLevel;
      idFolder = MathUtil.Md5Func(m_mapSet.strPath);
      if (!mapFolderId.ContainsKey(idFolder)) {
        if (!Directory.Exists(m_mapSet.strPath)) {
          Directory.CreateDirectory(m_mapSet.strPath);
        }
        mapFolderId[idFolder] = idFolder;
      }

      // The strips beyond the smaller half-size are added first, then square rings from iMin down
      // to the centre. Each offset in the (2*xBox+1) by (2*yBox+1) rectangle is added exactly
      // once, ordered from the outside in.
      if (m_mapSet.xBox > m_mapSet.yBox) {
        for (int i = m_mapSet.xBox; i > m_mapSet.yBox; i--) {
          for (int j = -m_mapSet.yBox; j <= m_mapSet.yBox; j++) {
            AddMapOffSet(i, j);
            AddMapOffSet(-i, j);
          }
        }
      } else if (m_mapSet.xBox < m_mapSet.yBox) {
        for (int j = m_mapSet.yBox; j > m_mapSet.xBox; j--) {
          for (int i = -m_mapSet.xBox; i <= m_mapSet.xBox; i++) {
            AddMapOffSet(i, j);
            AddMapOffSet(i, -j);
          }
        }
      }
      int iMin = m_mapSet.xBox > m_mapSet.yBox ? m_mapSet.yBox : m_mapSet.xBox;
      for (int i = iMin; i > 0; i--) {
        for (int j = i; j > 0; j--) {
          AddMapOffSet(i, j);
          AddMapOffSet(i, -j);
          AddMapOffSet(-i, j);
          AddMapOffSet(-i, -j);
          if (j < i) {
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

      // Only the loaded list is reversed, so loaded tiles are drawn centre first while requests
      // stay ordered outer first.
      listMapLoaded.Reverse();

      return true;
    }

    /// <summary>
    /// 添加瓦片位置
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private bool AddMapOffSet(int x, int y)
    {
      // Creates the column folder on first sight and records it in mapFolderId.
      string strPath = m_mapSet.strPath + "\\" + (x + m_mapSet.iXOff);
      int idFolder = MathUtil.Md5Func(strPath);
      if (!mapFolderId.ContainsKey(idFolder)) {
        if (!Directory.Exists(strPath)) {
          Directory.CreateDirectory(strPath);
        }
        mapFolderId[idFolder] = idFolder;
      }
      _sbPath.Clear();
      _sbPath.AppendFormat("{0}\\{1}.png", strPath, (m_mapSet.iYOff + y));
      strPath = _sbPath.ToString();
      int idMap = MathUtil.Md5Func(strPath);
      bool bFileExsit = false;
      // A tile counts as loaded only when it was already indexed, is still on disk and has a valid
      // world file. InsertRasterFileToDic may delete a broken tile, which then lands in the
      // unloaded list and is re-requested.
      if (mapLocalRasterId.ContainsKey(idMap) && File.Exists(strPath)) {
        bFileExsit = InsertRasterFileToDic(strPath);
      }



      if (bFileExsit) {
        listMapLoaded.Add(new CMapOffSet(x, y));
      } else {
        listMapUnLoad.Add(new CMapOffSet(x, y));
      }
      // Always returns true.
      return true;
    }

    /// <summary>
    /// 用多线程下载瓦片并且加载
    /// </summary>
    /// <param name="args"></param>
    private void DownloadTiles(object args)
    {
      // Wait to cancel event is signalled or all tiles downloaded.
      // Cancel event can be signalled by application during whole period
      // of downloading.
      ManualResetEvent resetEvent = args as ManualResetEvent;
      // Queues one DownloadTile per loaded tile, then blocks until each one has called SetOne.
      if (listMapLoaded.Count > 0) {
        MultipleThreadResetEvent pResetMultipleEvent = new MultipleThreadResetEvent(
            listMapLoaded.Count);

        foreach (CMapOffSet tile in listMapLoaded) {         
          object tileArg = new object[] { tile, pResetMultipleEvent };
          ThreadPool.SetMaxThreads(100,100);
          ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadTile), tileArg);
        }

        // Wait till all tiles downloaded.
        pResetMultipleEvent.WaitAll();
      }

      // All tiles done, signal the main event
      if (resetEvent != null) {
        // Signals the caller's event even when there were no tiles.
        resetEvent.Set();
      }
    }

    /// <summary>
    /// 每个线程都做的东西
    /// </summary>
    /// <param name="tile"></param>
    private void DownloadTile(object tile)
    {
      // Expects object[] { CMapOffSet, MultipleThreadResetEvent }.
      object[] args = tile as object[];
      if (args.Length != 2) {
        throw new ArgumentException("Two parameters expected");
      }
      // Tile to download
      CMapOffSet cmap = (CMapOffSet)args[0];
      MultipleThreadResetEvent resetEvent = args[1] as MultipleThreadResetEvent;

      // SetOne is called on cancellation as well as on completion, so WaitAll counts every queued
      // tile exactly once.
      if (!_trackCancel.Continue()) {
        resetEvent.SetOne();
        return;
      }



      _sbPath.Clear();
      // Builds the same path format as AddMapOffSet, so the hash matches the key stored in
      // mapLocalRasterId.
      _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, (m_mapSet.iXOff + cmap.x), (m_mapSet.iYOff + cmap.y));
      int id = MathUtil.Md5Func(_sbPath.ToString());
      DrawRaster(id);


      // One thread finished, update the multi-thread Reset Event, let Main thread know
      resetEvent.SetOne();
    }

    /// <summary>
    /// Draws the loaded tiles synchronously in list order, centre first after the reversal in
    /// GetTiles, deriving each id from the same path format as AddMapOffSet.
    /// </summary>
    private void testInsertTile()
    {
      foreach (CMapOffSet cmap in listMapLoaded) {
        _sbPath.Clear();
        _sbPath.AppendFormat("{0}\\{1}\\{2}.png", m_mapSet.strPath, (m_mapSet.iXOff + cmap.x), (m_mapSet.iYOff + cmap.y));
        int id = MathUtil.Md5Func(_sbPath.ToString());
        DrawRaster(id);
      }
    }

    #endregion

    /// <summary>
    /// Timer callback: it logs the pending level message once and, when tiles have arrived,
    /// refreshes the layer. It then sets the flag to 1 so the following Draw clears mapGetMapFile,
    /// and finally resends the -102 retries in one batch.
    /// </summary>
    public void UpdateViewOnTimer()
    {
      if (strMsg != null) {
        MapUtil.LogMessage(strMsg, 0);
        strMsg = null;
      }

      if (mapGetMapFile.Count > 0) {
        MapUtil.RefreshViewByLayer(VelveNix.Utils.LyrUtil.pOmapLayer, null);
        iUpdateViewOnTimer = 1;
      }

      if (pMapFilesReget.Count > 0) {
        OmapOperation.GetOmapMapFile(pMapFilesReget.ToArray());
        pMapFilesReget.Clear();
      }
    }

    /// <summary>
    /// Completion callback for a tile request. It succeeds only when iRet is 1 and bFile is true.
    /// On success the file is indexed and its world file written, even when the existence check
    /// logs a missing file. Any other iRet leaves the id in mapGetOmapTile, so Draw does not
    /// request that tile again.
    /// </summary>
    public void GetOmapMapFile(OmapCLI.tagOmapGetMapFileCli pMapFile)
    {
      if (pMapFile == null) {
        return;
      }
      int id = MathUtil.Md5Func(pMapFile.strFile);
      if (pMapFile.iRet == 1 && pMapFile.bFile == true) {
        if (!System.IO.File.Exists(pMapFile.strFile)) {
          MapUtil.LogMessage("GetOmapMapFile(ErrCode:1):" + pMapFile.strFile, 2);
        }
        OmapUtil.WritePgw(pMapFile);
        mapLocalRasterId[id] = pMapFile.strFile;
        idUpdateOmapTileByOmap = id;

        if (mapGetOmapTile.ContainsKey(id)) {
          // Removing the id lets a later Draw request this tile again if needed.
          mapGetOmapTile.Remove(id);
        }
        IEnvelope pEnv = new EnvelopeClass();
        pEnv.XMax = pMapFile.x_lng2;
        pEnv.XMin = pMapFile.x_lng1;
        pEnv.YMax = pMapFile.y_lat2;
        pEnv.YMin = pMapFile.y_lat1;
        // Refreshes only the tile's envelope, and only when it intersects the active extent
        // (tested with a factor of 1.1); the 0 tells the next Draw this refresh came from a server
        // reply.
        if (OmapUtil.bIntersectWith(pEnv, _activeView.Extent, 1.1)) {
          mapGetMapFile[id] = id;
          MapUtil.RefreshViewByLayer(VelveNix.Utils.LyrUtil.pOmapLayer, pEnv);
          iUpdateViewOnTimer = 0;
        }
      } else if (pMapFile.iRet == -102) {
        // A fresh request object is built from the failed one's fields and queued for
        // UpdateViewOnTimer to resend.
        OmapCLI.tagOmapGetMapFileCli pMapFileNew = new OmapCLI.tagOmapGetMapFileCli();
        pMapFileNew.x_lng1 = pMapFile.x_lng1;
        pMapFileNew.x_lng2 = pMapFile.x_lng2;
        pMapFileNew.y_lat1 = pMapFile.y_lat1;
        pMapFileNew.y_lat2 = pMapFile.y_lat2;
        pMapFileNew.width = pMapFile.width;
        pMapFileNew.strFile = pMapFile.strFile;
        pMapFileNew.iValue = pMapFile.iValue;
        pMapFileNew.iMapType = pMapFile.iMapType;
        pMapFileNew.iMapLevel = pMapFile.iMapLevel;
        pMapFileNew.iFlag = pMapFile.iFlag;
        pMapFileNew.idMap = pMapFile.idMap;
        pMapFileNew.height = pMapFile.height;
        pMapFileNew.bRealLl = pMapFile.bRealLl;
        pMapFileNew.bFile = pMapFile.bFile;
        pMapFileNew.bImageType = pMapFile.bImageType;
        pMapFilesReget.Add(pMapFileNew);
      }
    }

    /// <summary>
    /// Expects object[] { int id, ManualResetEvent }, and sets the event on cancellation or after
    /// drawing.
    /// </summary>
    private void InsertTile(object objs)
    {
      object[] args = objs as object[];
      if (args.Length != 2) {
        throw new ArgumentException("Two parameters expected");
      }
      int id = (int)args[0];
      ManualResetEvent resetEvent = args[1] as ManualResetEvent;

      if (!_trackCancel.Continue()) {
        resetEvent.Set();
        return;
      }

      DrawRaster(id);

      resetEvent.Set();
    }

    #region private fields
    private static ISpatialReference _layerSpatialReference = null;
    private static FileCache _fileCache = null;
    /// <summary>
    /// One scratch buffer shared by several methods; each use clears it first and reads ToString
    /// before the next reuse.
    /// </summary>
    private StringBuilder _sbPath;
    /// <summary>
    /// Rebuilt by every GetTiles call.
    /// </summary>
    private CMapParameter m_mapSet;
    private List<CMapOffSet> listMapUnLoad;
    /// <summary>
    /// Outstanding tile requests keyed by path hash, cleared per tile in GetOmapMapFile.
    /// </summary>
    private Dictionary<int, CMapOffSet> mapGetOmapTile;
    private List<CMapOffSet> listMapLoaded;
    /// <summary>
    /// Path hash to tile file; cleared when the map type changes.
    /// </summary>
    private Dictionary<int, string> mapLocalRasterId;
    private Dictionary<int, IRasterLayer> mapDrawedRasterId;
    private Dictionary<int, IEnvelope> mapLocalEnvelopeId;
    private static ITrackCancel _trackCancel;
    private static IActiveView _activeView = null;
    private int _currentLevel;
    private static bool _needReproject;
    
    private List<TileInfo> _tiles;
    private static List<TileInfo> _showTiles = new List<TileInfo>();
    private static IDisplay _display;
    private IEnvelope _envActive;
    private static TileSchema _schema = null;
    /// <summary>
    /// Cleared by UpdateByOmapWinInfo.
    /// </summary>
    public static bool bNeedUpdateOmap = false;
    /// <summary>
    /// Hash of the most recent tile reported by GetOmapMapFile.
    /// </summary>
    private int idUpdateOmapTileByOmap;
    private bool bMapTypeChanged;
    private VelveNix.Utils.EOmapMapType _iOmapType;
    /// <summary>
    /// Tick count taken at the start of each Draw.
    /// </summary>
    private long lDrawTime;
    private int iUpdateViewOnTimer; 
    // 屏幕变化更新瓦片为1，获得服务器返回值事件为0
    private string strMsg;
    #endregion
  }

}
