// Stand-in for Omap's native API DLL (the omapApi_* entry points OmapCLI calls): each entry takes the native
// records 002 builds, acts on the Omap program's state (OmapProgram) and sends its reply to the registered window
// before it returns. Results: >= 0 success, -2 no window registered, -4 bad arguments (OmapDef's codes).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace OmapStandIn
{
    public static unsafe class OmapApi
    {
        private const int ERR_ARGV = -4;

        private static string Str(byte* p)
        {
            return p == null ? null : Encoding.UTF8.GetString(p, Strlen(p));
        }

        private static int Strlen(byte* p)
        {
            int n = 0;
            while (p[n] != 0)
            {
                n++;
            }
            return n;
        }

        private static byte[] Copy(byte* p, int n)
        {
            byte[] b = new byte[n];
            Marshal.Copy((IntPtr)p, b, 0, n);
            return b;
        }

        /// <summary>
        /// Registers the plug-in's window procedure (a native function pointer): the app id, and Omap's version in
        /// *piOmapVer.
        /// </summary>
        public static int omapApi_Register(IntPtr hWnd, IntPtr wndProc, int* piOmapVer)
        {
            if (wndProc == IntPtr.Zero)
            {
                return -2;
            }
            OmapProgram.s_wndProc = wndProc;
            *piOmapVer = OmapProgram.OmapVer;
            return ++OmapProgram.s_iAppId;
        }

        public static int omapApi_GetOmapPluginVer()
        {
            return OmapProgram.Send(OmapCmd.GET_PLUGIN_VER, new PluginVer { iOmapVer = OmapProgram.OmapVer, iCadPluginVer = OmapProgram.CadPluginVer, iGisPluginVer = OmapProgram.GisPluginVer });
        }

        public static int omapApi_GetSysCoordProj()
        {
            return OmapProgram.Send(OmapCmd.GET_COORD_PROJ, OmapProgram.s_prj);
        }

        public static int omapApi_SetSysCoordProj(void* pPrj)
        {
            byte[] prj = Copy((byte*)pPrj, sizeof(Prj));
            int iCoordType = ((Prj*)pPrj)->iCoordType;
            if (iCoordType < 0 || iCoordType > 4)
            {
                return ERR_ARGV;
            }
            OmapProgram.SetPrj(prj);
            OmapProgram.ViewChanged(false);
            return 0;
        }

        /// <summary>
        /// Ground metres per pixel of the 28 web-map levels at a point (plane coordinates when the system projection
        /// is planar, else lng/lat).
        /// </summary>
        public static int omapApi_GetCoorPixelInfo(double x, double y)
        {
            double lat = OmapProgram.ToLl(2, x, y)[1];
            PixelInfo[] a = new PixelInfo[28];
            for (int i = 0; i < 28; i++)
            {
                a[i].iLevel = i + 1;
                a[i].dMeterX = a[i].dMeterY = 2 * Math.PI * 6378137 * Math.Cos(lat * Math.PI / 180) / (256 * Math.Pow(2, i + 1));
            }
            return OmapProgram.Send(OmapCmd.GET_PIXEL_INFO, a);
        }

        /// <summary>
        /// Searches the objects of a type (0: any) under a parent (direct children with bNoChild) by name or comment:
        /// options 0/2 contain, 1/3 start with, 5/6 equal; exact names first. Returns the number found.
        /// </summary>
        public static int omapApi_SrhOmapObject(void* pReq)
        {
            SrhReq r = *(SrhReq*)pReq;
            string txt = Str(((SrhReq*)pReq)->strSrhTxt);
            int opt = r.iSrhOpt, iObjType = r.iObjType;
            if (opt == 4 || opt > 6)
            {
                return ERR_ARGV;
            }
            IEnumerable<OmapObj> under = r.idParent == 0 ? OmapProgram.Roots : OmapProgram.Objs.TryGetValue(r.idParent, out OmapObj p) ? p.children : new List<OmapObj>();
            if (r.bNoChild == 0)
            {
                under = OmapProgram.WithSubtrees(under);
            }
            StringComparison cmp = r.bNoCase != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            Func<OmapObj, string> field = o => (opt == 0 || opt == 1 || opt == 5 ? o.Name : o.Comment) ?? "";
            SrhRes[] res = under.Where(o => iObjType == 0 || o.iType == iObjType)
                .Where(o => opt == 0 || opt == 2 ? field(o).IndexOf(txt, cmp) >= 0 : opt == 1 || opt == 3 ? field(o).StartsWith(txt, cmp) : field(o).Equals(txt, cmp))
                .OrderBy(o => !string.Equals(o.Name, txt, cmp))
                .Take(r.iMaxCnt > 0 ? r.iMaxCnt : int.MaxValue)
                .Select(o => new SrhRes { idObj = o.id, iObjType = o.iType }).ToArray();
            int iRet = OmapProgram.Send(OmapCmd.SRH_OBJ, res);
            return iRet < 0 ? iRet : res.Length;
        }

        /// <summary>
        /// Adds or updates the objects of an object buffer: an item's parent is the buffer item it names, else its
        /// idParent, else idParent. Answers each item with its new id and the rest of its bytes (idLayer/idGis among
        /// them) as given; returns the count.
        /// </summary>
        public static int omapApi_SetOmapSelObjectTree(byte* pBuf, uint idParent)
        {
            OptHdr h = *(OptHdr*)pBuf;
            byte* cur = pBuf + sizeof(OptHdr);
            DataItem[] items = new DataItem[h.nObj];
            for (int i = 0; i < h.nObj; i++)
            {
                DataItem it = *(DataItem*)cur;
                uint parent = it.iParentIndex > 0 && it.iParentIndex <= i ? items[it.iParentIndex - 1].idObj : it.idParent != 0 ? it.idParent : idParent;
                OmapObj o = OmapProgram.Put(it.idObj, it.iObjType, Copy(cur + sizeof(DataItem), it.iDataLen), parent, 0);
                it.idObj = o.id;
                it.idParent = o.idParent;
                items[i] = it;
                cur += sizeof(DataItem) + (it.iDataLen + 7) / 8 * 8;
            }
            OmapProgram.ObjectsChanged(0, items.Select(it => it.idObj).ToList());
            int iRet = OmapProgram.Send(OmapCmd.SET_OBJ_TREE, items);
            return iRet < 0 ? iRet : items.Length;
        }

        /// <summary>
        /// Sends the selected objects with their subtrees as one object buffer in coordinate type bLlType, with
        /// progress per object; returns the count.
        /// </summary>
        public static int omapApi_GetOmapSelObjectTree(byte bLlType)
        {
            List<OmapObj> objs = OmapProgram.WithSubtrees(OmapProgram.Selection.Select(id => OmapProgram.Objs[id]));
            byte[] buf = OmapProgram.ObjBuffer(objs, (lng, lat) => OmapProgram.FromLl(bLlType, lng, lat), bLlType,
                n => OmapProgram.Send(OmapCmd.PROGRESS, new Progress { dRate = (double)n / objs.Count, iCmd = OmapCmd.GET_SEL_OBJ_TREE }));
            int iRet = OmapProgram.Send(OmapCmd.GET_SEL_OBJ_TREE, buf);
            return iRet < 0 ? iRet : objs.Count;
        }

        /// <summary>
        /// The plug-in's toolbar button: iAdd 1 adds it with its tip, 0 removes it, -1 asks. Answers and returns its
        /// status (1 present, 0 absent).
        /// </summary>
        public static int omapApi_SetOmapButton(int iAdd, byte* strTip, int iTimeoutMs)
        {
            if (iAdd == 1)
            {
                OmapProgram.ButtonTip = Str(strTip) ?? "";
            }
            else if (iAdd == 0)
            {
                OmapProgram.ButtonTip = null;
            }
            int iStatus = OmapProgram.ButtonTip != null ? 1 : 0;
            int iRet = OmapProgram.Send(OmapCmd.SET_BTN, iStatus);
            OmapProgram.Touch();
            return iRet < 0 ? iRet : iStatus;
        }

        /// <summary>Adds (idObj 0) or modifies one object; returns its id.</summary>
        public static long omapApi_SetOmapObject(uint idObj, int iObjType, byte* pRec, int nRec, uint idParent, int iPosition)
        {
            if (Array.IndexOf(new[] { OmapObj.GROUP, OmapObj.SIGN, OmapObj.TRACK, OmapObj.SHAPE, OmapObj.DIR }, iObjType) < 0)
            {
                return ERR_ARGV;
            }
            OmapObj o = OmapProgram.Put(idObj, iObjType, Copy(pRec, nRec), idParent, iPosition);
            OmapProgram.ObjectsChanged(0, new List<uint> { o.id });
            return o.id;
        }

        public const int ContourPeak = 1000;

        /// <summary>
        /// Contours of the box: its terrain is one hill filling the box, ContourPeak metres high at the centre and 0 at
        /// the edge, so the contour at iElevValue is an ellipse scaled by sqrt(1 - e/peak). Answers the request header
        /// (iRet = number of polygons) followed by an object buffer of closed tracks, in the box's coordinates. Without
        /// loaded elevation files for the whole box it answers -7 (no elevation) with the data check in iCheckResult,
        /// and loads the files when they cover the box.
        /// </summary>
        public static int omapApi_GetOmapContour(void* pReq)
        {
            ReqContour r = *(ReqContour*)pReq;
            r.iCheckResult = OmapProgram.DemCheck(r.bRealLl, r.x_lng1, r.y_lat1, r.x_lng2, r.y_lat2);
            if (r.iCheckResult != 1 || !OmapProgram.DemLoaded)
            {
                OmapProgram.DemLoaded |= r.iCheckResult == 1;
                r.iRet = -7;
                return OmapProgram.Send(OmapCmd.GET_CONTOUR, r);
            }
            List<OmapObj> polys = new List<OmapObj>();
            if (r.iElevValue > 0 && r.iElevValue < ContourPeak)
            {
                double s = Math.Sqrt(1 - (double)r.iElevValue / ContourPeak);
                double cx = (r.x_lng1 + r.x_lng2) / 2, cy = (r.y_lat1 + r.y_lat2) / 2, ax = Math.Abs(r.x_lng2 - r.x_lng1) / 2 * s, ay = Math.Abs(r.y_lat2 - r.y_lat1) / 2 * s;
                double[][] pts = Enumerable.Range(0, 73).Select(i => new[] { cx + ax * Math.Cos(i * Math.PI / 36), cy + ay * Math.Sin(i * Math.PI / 36) }).ToArray();
                polys.Add(new OmapObj { iType = OmapObj.TRACK, rec = OmapProgram.TrackRecord(r.iElevValue + "m", pts, 0x00FF00u, true, r.iElevValue) });
            }
            byte[] payload = OmapProgram.ObjBuffer(polys, (x, y) => new[] { x, y }, r.bRealLl);
            r.iRet = polys.Count;
            r.nData = payload.Length;
            return OmapProgram.Send(OmapCmd.GET_CONTOUR, OmapProgram.Bytes(r).Concat(payload).ToArray());
        }

        /// <summary>
        /// Renders each asked tile (its box in coordinate type bRealLl) to the asked image file and answers each
        /// (iRet 1 with bFile set, or a GET_MAP_FILE_RET_ERR code); returns the number of requests.
        /// </summary>
        public static int omapApi_GetOmapMapFile(void* pReqs, int n)
        {
            for (int i = 0; i < n; i++)
            {
                GetMapFile f = ((GetMapFile*)pReqs)[i];
                f.bFile = 0;
                f.iRet = f.width <= 0 || f.height <= 0 || f.x_lng1 == f.x_lng2 || f.y_lat1 == f.y_lat2 ? -105 : f.width > 32000 || f.height > 32000 ? -103 : (long)f.width * f.height > 32000000 ? -104 : 1;
                if (f.iRet == 1)
                {
                    string strFile = Str(f.strFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strFile)));
                    // Written through a file stream, which maps the plug-in's Windows path as the other file calls do.
                    using (Bitmap bmp = OmapProgram.Render(f.width, f.height, f.x_lng1, f.y_lat1, f.x_lng2, f.y_lat2, f.bRealLl, f.iMapType))
                    using (FileStream file = File.Create(strFile))
                    {
                        bmp.Save(file, f.bImageType == 1 ? ImageFormat.Jpeg : ImageFormat.Png);
                    }
                    f.bFile = 1;
                }
                int iRet = OmapProgram.Send(OmapCmd.GET_MAP_FILE, f);
                if (iRet < 0)
                {
                    return iRet;
                }
            }
            return n;
        }

        /// <summary>A PNG of a lng/lat box, at most iMaxPixel pixels, with the box's aspect; answers header + image.</summary>
        public static int omapApi_GetOmapMapData(double x_lng1, double y_lat1, double x_lng2, double y_lat2, long iMaxPixel, int iMaxLevel)
        {
            double w = Math.Abs(x_lng2 - x_lng1), h = Math.Abs(y_lat2 - y_lat1);
            if (iMaxPixel <= 0 || w <= 0 || h <= 0)
            {
                return ERR_ARGV;
            }
            double k = Math.Sqrt(Math.Min(iMaxPixel, 32000000) / (w * h));
            GetMap m = new GetMap { x_lng1 = x_lng1, y_lat1 = y_lat1, x_lng2 = x_lng2, y_lat2 = y_lat2, iMaxPixel = iMaxPixel, iMaxLevel = iMaxLevel, width = (uint)Math.Max(1, w * k), height = (uint)Math.Max(1, h * k) };
            MemoryStream png = new MemoryStream();
            using (Bitmap bmp = OmapProgram.Render((int)m.width, (int)m.height, x_lng1, y_lat1, x_lng2, y_lat2, 1, OmapProgram.MapType))
            {
                bmp.Save(png, ImageFormat.Png);
            }
            return OmapProgram.Send(OmapCmd.GET_MAP_DATA, OmapProgram.Bytes(m).Concat(png.ToArray()).ToArray());
        }

        public static int omapApi_GetWinMapInfo(byte bRealLl)
        {
            return OmapProgram.Send(OmapCmd.GET_MAP_INFO, OmapProgram.MapInfo(bRealLl));
        }

        /// <summary>Moves the view (point in coordinate type bReal) and, with bActive, brings Omap to the front.</summary>
        public static int omapApi_SetOmapLevelAndLocationExt(int iMapID, int iMapLevel, double x_lng, double y_lat, byte bActive, byte bReal, int iTimeoutMs)
        {
            if (iMapLevel < 1 || iMapLevel > 28)
            {
                return ERR_ARGV;
            }
            double[] ll = OmapProgram.ToLl(bReal, x_lng, y_lat);
            OmapProgram.ViewLng = ll[0];
            OmapProgram.ViewLat = ll[1];
            OmapProgram.ViewLevel = iMapLevel;
            OmapProgram.MapType = iMapID;
            OmapProgram.ViewChanged(bActive != 0);
            return 0;
        }

        public static int omapApi_GetDefMapCfgList()
        {
            DefMap[] a = OmapProgram.DefMaps.Select(d =>
            {
                DefMap m = new DefMap { idMap = d.Item1, iMinLevel = d.Item3, iMaxLevel = d.Item4, iCoordType = 2, iTileSize = 256 };
                OmapProgram.Utf8(m.strName, 460, d.Item2);
                return m;
            }).ToArray();
            int iRet = OmapProgram.Send(OmapCmd.GET_DEF_MAP_CFG, a);
            return iRet < 0 ? iRet : a.Length;
        }

        public static int omapApi_GetCusMapCfgList()
        {
            CustomMap[] a = OmapProgram.CusMaps.Select(c =>
            {
                CustomMap m = new CustomMap { idMap = c.Item1, iMinLevel = 1, iMaxLevel = 20, iCoordType = 2, iTileSize = 256 };
                OmapProgram.Utf8(m.strName, 64, c.Item2);
                OmapProgram.Utf8(m.strUrl, 910, c.Item3);
                return m;
            }).ToArray();
            int iRet = OmapProgram.Send(OmapCmd.GET_CUS_MAP_CFG, a);
            return iRet < 0 ? iRet : a.Length;
        }

        /// <summary>The stand-in has no internal test functions to switch.</summary>
        public static void omapApi_SetOmapInternalApi(int bEnable)
        {
        }

        /// <summary>The stand-in serves no web socket or tile service: all off.</summary>
        public static int omapApi_GetWebSocketConf()
        {
            return OmapProgram.Send(OmapCmd.GET_WEB_SOCKET_CONF, new WebSocketConf());
        }

        public static void omapApi_SetOmapTmpSign(double lat, double lng, int bGcj02)
        {
            OmapProgram.TmpSign = new[] { lat, lng };
            OmapProgram.ViewChanged(false);
        }

        public static void omapApi_CleanOmapTmpObject()
        {
            OmapProgram.TmpSign = null;
            OmapProgram.ViewChanged(false);
        }

        public static int omapApi_GetLatlng()
        {
            return OmapProgram.Send(OmapCmd.GET_LATLNG, new Latlng { lat = OmapProgram.ViewLat, lng = OmapProgram.ViewLng, bReal = 1 });
        }

        /// <summary>
        /// The area names of a point: the names of the held shapes that contain it (at most 8), or -2 (no data).
        /// </summary>
        public static int omapApi_GeoDecodeLatlng(double lat, double lng, int bGcj02)
        {
            string[] areas = OmapProgram.Objs.Values.Where(o => o.iType == OmapObj.SHAPE && Contains(o.Points, lng, lat)).Select(o => o.Name).Take(8).ToArray();
            GeoDecode g = new GeoDecode { lat = lat, lng = lng, bReal = 1, nLevel = areas.Length > 0 ? areas.Length : -2 };
            for (int i = 0; i < areas.Length; i++)
            {
                OmapProgram.Utf8(g.strArea + 64 * i, 64, areas[i]);
            }
            return OmapProgram.Send(OmapCmd.LATLNG_GEOCODE, g);
        }

        private static bool Contains(double[][] ring, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = ring.Length - 1; i < ring.Length; j = i++)
            {
                if ((ring[i][1] > y) != (ring[j][1] > y) && x < (ring[j][0] - ring[i][0]) * (y - ring[i][1]) / (ring[j][1] - ring[i][1]) + ring[i][0])
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>Shows pictures as photo signs at their positions; returns their number.</summary>
        public static int omapApi_SetPicSignList(void* pPics, int n)
        {
            PhotoPic* p = (PhotoPic*)pPics;
            OmapProgram.s_pics.AddRange(Enumerable.Range(0, n).Select(i => Tuple.Create(p[i].idPic, p[i].tmPhoto, p[i].lat, p[i].lng)));
            OmapProgram.ViewChanged(false);
            return n;
        }

        /// <summary>
        /// Positions pictures by their time: interpolated between the held signs whose times enclose it (0,0 when
        /// none do). Answers the pictures; returns how many were placed.
        /// </summary>
        public static int omapApi_GetLatlngByTime(void* pPics, int n)
        {
            PhotoPic[] a = new PhotoPic[n];
            OmapObj[] timed = OmapProgram.Objs.Values.Where(o => o.iType == OmapObj.SIGN && Time(o) != 0).OrderBy(Time).ToArray();
            int placed = 0;
            for (int i = 0; i < n; i++)
            {
                a[i] = ((PhotoPic*)pPics)[i];
                a[i].lat = a[i].lng = 0;
                for (int k = 0; k + 1 < timed.Length; k++)
                {
                    uint t0 = Time(timed[k]), t1 = Time(timed[k + 1]);
                    if (t0 <= a[i].tmPhoto && a[i].tmPhoto <= t1)
                    {
                        double f = t1 == t0 ? 0 : (double)(a[i].tmPhoto - t0) / (t1 - t0);
                        double[] p0 = timed[k].Points[0], p1 = timed[k + 1].Points[0];
                        a[i].lng = p0[0] + (p1[0] - p0[0]) * f;
                        a[i].lat = p0[1] + (p1[1] - p0[1]) * f;
                        placed++;
                        break;
                    }
                }
            }
            int iRet = OmapProgram.Send(OmapCmd.TIME_TO_LATLNG, a);
            return iRet < 0 ? iRet : placed;
        }

        /// <summary>The time of a sign (its record's iTime).</summary>
        private static uint Time(OmapObj sign)
        {
            fixed (byte* p = sign.rec)
            {
                return ((SignRec*)p)->iTime;
            }
        }

        private static int SendList(int iCmd, IEnumerable<OmapObj> objs)
        {
            ItemList[] a = objs.Select(o =>
            {
                ItemList it = new ItemList { idObj = o.id, iType = o.iType };
                OmapProgram.Utf8(it.strName, 100, o.Name);
                return it;
            }).ToArray();
            int iRet = OmapProgram.Send(iCmd, a);
            return iRet < 0 ? iRet : a.Length;
        }

        /// <summary>The children of a folder (0: the top level).</summary>
        public static int omapApi_GetOmapObjectList(uint idParent)
        {
            if (idParent != 0 && !OmapProgram.Objs.ContainsKey(idParent))
            {
                return ERR_ARGV;
            }
            return SendList(OmapCmd.GET_OBJ_LIST, idParent == 0 ? OmapProgram.Roots : OmapProgram.Objs[idParent].children);
        }

        /// <summary>One object, as a one-item object buffer in coordinate type bLlType.</summary>
        public static int omapApi_GetOmapObject(uint idObj, byte bLlType)
        {
            if (!OmapProgram.Objs.TryGetValue(idObj, out OmapObj o))
            {
                return ERR_ARGV;
            }
            return OmapProgram.Send(OmapCmd.GET_OBJ, OmapProgram.ObjBuffer(new[] { o }, (lng, lat) => OmapProgram.FromLl(bLlType, lng, lat), bLlType));
        }

        /// <summary>Deletes objects (see OmapProgram.Delete); returns the number deleted.</summary>
        public static int omapApi_DelOmapObject(uint* pIds, int n, int bNoGroup, int bForceDel)
        {
            List<uint> done = Enumerable.Range(0, n).Select(i => pIds[i]).Where(id => OmapProgram.Delete(id, bNoGroup != 0, bForceDel != 0)).ToList();
            OmapProgram.ObjectsChanged(1, done);
            return done.Count;
        }

        public static int omapApi_GetOmapSelectList(int iFlag)
        {
            return SendList(OmapCmd.GET_SEL_LIST, OmapProgram.Selection.Select(id => OmapProgram.Objs[id]));
        }

        public static int omapApi_SetOmapSelectIdList(uint* pIds, int n)
        {
            OmapProgram.Select(Enumerable.Range(0, n).Select(i => pIds[i]).ToList());
            return OmapProgram.Selection.Count;
        }

        /// <summary>Object changes are sent to the plug-in while iAppID is not 0 (OAPI_APP_ID_NONE).</summary>
        public static int omapApi_FollowObjChange(int iAppID)
        {
            OmapProgram.s_followObj = iAppID != 0;
            return 0;
        }

        /// <summary>View changes are sent to the plug-in while iFollowMs > 0.</summary>
        public static int omapApi_FollowWinMapInfo(int iFollowMs)
        {
            OmapProgram.s_followViewMs = iFollowMs;
            return 0;
        }

        /// <summary>
        /// The view centre with its plane coordinates: offset from the first relate point in local metres (0,0 with
        /// none).
        /// </summary>
        public static int omapApi_GetSysCoorCenter()
        {
            RelatePoint c = new RelatePoint { lng = OmapProgram.ViewLng, lat = OmapProgram.ViewLat, bReal = 1 };
            if (OmapProgram.s_relatePoints.Count > 0)
            {
                double[] p = OmapProgram.s_relatePoints[0];
                c.x = p[2] + (c.lng - p[0]) * 111320 * Math.Cos(p[1] * Math.PI / 180);
                c.y = p[3] + (c.lat - p[1]) * 110574;
            }
            return OmapProgram.Send(OmapCmd.GET_SYS_COOR_CENTER, c);
        }

        /// <summary>The plane coordinate system: its type, an MD5 of its relate points and their listing.</summary>
        public static int omapApi_GetSysCoorInfo()
        {
            string info = string.Join("\n", OmapProgram.s_relatePoints.Select(p => string.Join(",", p)));
            SysCoorInfo s = new SysCoorInfo { iCoorType = OmapProgram.s_sysCoorType };
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(OmapProgram.s_relatePoints.SelectMany(p => p.SelectMany(BitConverter.GetBytes)).ToArray());
            }
            Marshal.Copy(hash, 0, (IntPtr)s.hash, 16);
            fixed (byte* pInfo = Encoding.UTF8.GetBytes(info + "\0"))
            {
                s.strInfo = pInfo;
                return OmapProgram.Send(OmapCmd.GET_SYS_COOR_INFO, s);
            }
        }

        /// <summary>Sets the plane coordinate system: 0 ok, -1 no points, -2 bad type (OMAP_RET_SYS_COOR_*).</summary>
        public static int omapApi_SetSysCoorPoint(int iCoorType, void* pPoints, int n)
        {
            if (iCoorType < 0 || iCoorType > 4)
            {
                return -2;
            }
            if (n <= 0)
            {
                return -1;
            }
            RelatePoint* p = (RelatePoint*)pPoints;
            OmapProgram.s_sysCoorType = iCoorType;
            OmapProgram.s_relatePoints.Clear();
            OmapProgram.s_relatePoints.AddRange(Enumerable.Range(0, n).Select(i => new[] { p[i].lng, p[i].lat, p[i].x, p[i].y }));
            return 0;
        }

        /// <summary>0 when Omap serves interface version iVer, else -3 (version).</summary>
        public static int omapApi_CheckInterfaceVer(int iType, int iVer, int bSendReq)
        {
            return iVer <= OmapProgram.InterfaceVer ? 0 : -3;
        }

        /// <summary>The stand-in has no user levels; nothing to request.</summary>
        public static int omapApi_ReqVip5Demo(int bSend)
        {
            return 0;
        }

        /// <summary>The number of objects loaded.</summary>
        public static int omapApi_GetOmapStatusInfo()
        {
            return OmapProgram.Objs.Count;
        }

        private static readonly string[] s_patNames = { "SOLID", "LINE", "CROSS", "DOTS", "GRID", "BRICK" };
        private static PatHdr* s_pPats;

        /// <summary>
        /// The fill-pattern table (header + items), owned by the DLL until omapApi_ReleaseRes; an item's id is the
        /// FNV-1a hash of its name.
        /// </summary>
        public static void* omapApi_GetFillCadPatHdr()
        {
            if (s_pPats == null)
            {
                s_pPats = (PatHdr*)Marshal.AllocHGlobal(sizeof(PatHdr) + s_patNames.Length * sizeof(PatItem));
                s_pPats->nItem = s_patNames.Length;
                PatItem* items = (PatItem*)(s_pPats + 1);
                for (int i = 0; i < s_patNames.Length; i++)
                {
                    items[i].id = Encoding.UTF8.GetBytes(s_patNames[i]).Aggregate(2166136261u, (h, b) => (h ^ b) * 16777619u);
                    OmapProgram.Utf8(items[i].strName, 60, s_patNames[i]);
                }
            }
            return s_pPats;
        }

        public static void omapApi_ReleaseRes()
        {
            Marshal.FreeHGlobal((IntPtr)s_pPats);
            s_pPats = null;
        }
    }
}
