// Stand-in for the Omap program: the objects it holds (with the ids it assigns), the selection, the system projection,
// the map view, the toolbar button a plug-in registers, map lists, pictures and subscriptions. It answers a plug-in
// synchronously through the window procedure registered by omapApi_Register, as its WM_COPYDATA messages would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace OmapStandIn
{
    public static unsafe partial class OmapProgram
    {
        public const int OmapVer = 920, CadPluginVer = 100, GisPluginVer = 112, InterfaceVer = 220;

        public static readonly List<OmapObj> Roots = new List<OmapObj>();
        internal static readonly Dictionary<uint, OmapObj> Objs = new Dictionary<uint, OmapObj>();
        /// <summary>Ids of the selected objects (a selected folder stands for its whole subtree).</summary>
        public static readonly HashSet<uint> Selection = new HashSet<uint>();
        private static uint s_idNext = 1001;

        internal static IntPtr s_wndProc;
        internal static int s_iAppId;
        /// <summary>Tip of the button a plug-in registered in the toolbar; null when there is none.</summary>
        public static string ButtonTip;
        internal static bool s_followObj;
        internal static int s_followViewMs;
        public static double ViewLng = 116.4, ViewLat = 39.9;
        public static int ViewLevel = 12, MapType = 1;
        /// <summary>Temporary sign (lat, lng), or null.</summary>
        public static double[] TmpSign;
        internal static byte[] s_prj;
        private static MathTransform s_toPlane, s_toLl;
        internal static int s_sysCoorType;
        /// <summary>Relate points of the plane coordinate system: lng, lat, x, y.</summary>
        internal static readonly List<double[]> s_relatePoints = new List<double[]>();
        /// <summary>Pictures shown as photo signs: idPic, time, lat, lng.</summary>
        internal static readonly List<Tuple<long, uint, double, double>> s_pics = new List<Tuple<long, uint, double, double>>();
        internal static readonly Tuple<int, string, int, int>[] DefMaps =
        {
            Tuple.Create(1, "Street map", 1, 20), Tuple.Create(2, "Satellite map", 1, 20), Tuple.Create(3, "Terrain map", 1, 17),
        };
        internal static readonly Tuple<int, string, string>[] CusMaps = { Tuple.Create(101, "Local tiles", "tiles/{z}/{x}/{y}.png") };

        /// <summary>Raised when the objects, the selection, the view or the button change.</summary>
        public static event Action Changed;
        /// <summary>Raised when a plug-in asks Omap to come to the front.</summary>
        public static event Action ActivateRequested;

        static OmapProgram()
        {
            Prj p = new Prj();
            p.iPrjType = p.iCoordType = 2;
            Utf8(p.strPrjType, 32, "GEOGCS");
            Utf8(p.strGeogcs, 64, "GCS_WGS_1984");
            Utf8(p.strDatum, 32, "D_WGS_1984");
            Utf8(p.strSpheroid, 36, "WGS_1984");
            Utf8(p.strAngularUnit, 32, "Degree");
            p.dSemimajorAxis = 6378137;
            p.dInverseFlattening = 298.257223563;
            p.dSemiminorAxis = 6378137 * (1 - 1 / 298.257223563);
            p.dAngularUnit = Math.PI / 180;
            SetPrj(Bytes(p));
        }

        internal static void Utf8(byte* dst, int cap, string s)
        {
            byte[] b = System.Text.Encoding.UTF8.GetBytes(s ?? "");
            int n = Math.Min(b.Length, cap - 1);
            for (int i = 0; i < n; i++)
            {
                dst[i] = b[i];
            }
            dst[n] = 0;
        }

        internal static byte[] Bytes<T>(T v) where T : unmanaged
        {
            byte[] b = new byte[sizeof(T)];
            fixed (byte* p = b)
            {
                *(T*)p = v;
            }
            return b;
        }

        /// <summary>
        /// Delivers one message to the registered window: 0, or -2 (not registered) when no window is registered.
        /// </summary>
        internal static int Send(int iCmd, byte* p, int n)
        {
            if (s_wndProc == IntPtr.Zero)
            {
                return -2;
            }
            CopyData cd = new CopyData { dwData = (UIntPtr)(uint)iCmd, cbData = n, lpData = p };
            delegate* unmanaged[Stdcall]<IntPtr, uint, UIntPtr, IntPtr, int> proc = (delegate* unmanaged[Stdcall]<IntPtr, uint, UIntPtr, IntPtr, int>)s_wndProc;
            proc(IntPtr.Zero, OmapCmd.WM_COPYDATA, UIntPtr.Zero, (IntPtr)(&cd));
            return 0;
        }

        internal static int Send(int iCmd, byte[] b)
        {
            fixed (byte* p = b)
            {
                return Send(iCmd, p, b.Length);
            }
        }

        internal static int Send<T>(int iCmd, params T[] a) where T : unmanaged
        {
            fixed (T* p = a)
            {
                return Send(iCmd, (byte*)p, a.Length * sizeof(T));
            }
        }

        /// <summary>
        /// Sets the system projection from its native record; transverse Mercator (coordinate types 1, 4) gets a
        /// transform for plane coordinates.
        /// </summary>
        internal static void SetPrj(byte[] prj)
        {
            s_prj = prj;
            s_toPlane = s_toLl = null;
            Prj p;
            fixed (byte* b = prj)
            {
                p = *(Prj*)b;
            }
            if (p.iCoordType == 1 || p.iCoordType == 4)
            {
                string wkt = string.Format(CultureInfo.InvariantCulture,
                    "PROJCS[\"omap\",GEOGCS[\"g\",DATUM[\"d\",SPHEROID[\"s\",{0},{1}]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]," +
                    "PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",{2}],PARAMETER[\"central_meridian\",{3}]," +
                    "PARAMETER[\"scale_factor\",{4}],PARAMETER[\"false_easting\",{5}],PARAMETER[\"false_northing\",{6}],UNIT[\"metre\",1]]",
                    p.dSemimajorAxis > 0 ? p.dSemimajorAxis : 6378137, p.dInverseFlattening, p.dLatitudeOfOrigin, p.dCentralMeridian,
                    p.dScaleFactor > 0 ? p.dScaleFactor : 1, p.dFalseEasting, p.dFalseNorthing);
                ProjectedCoordinateSystem pcs = (ProjectedCoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(wkt);
                s_toPlane = new CoordinateTransformationFactory().CreateFromCoordinateSystems(pcs.GeographicCoordinateSystem, pcs).MathTransform;
                s_toLl = s_toPlane.Inverse();
            }
        }

        /// <summary>
        /// (lng, lat) of a point given in coordinate type bRealLl; types 2 and 3 are plane coordinates of the system
        /// projection, the others lat/lng.
        /// </summary>
        public static double[] ToLl(int bRealLl, double x, double y)
        {
            if ((bRealLl == 2 || bRealLl == 3) && s_toLl != null)
            {
                s_toLl.Transform(ref x, ref y);
            }
            return new[] { x, y };
        }

        /// <summary>A WGS84 point in coordinate type bRealLl (inverse of ToLl).</summary>
        public static double[] FromLl(int bRealLl, double lng, double lat)
        {
            if ((bRealLl == 2 || bRealLl == 3) && s_toPlane != null)
            {
                s_toPlane.Transform(ref lng, ref lat);
            }
            return new[] { lng, lat };
        }

        /// <summary>
        /// Adds an object (idObj 0 or not held) under idParent as its iPosition-th child (appended for 0), or replaces
        /// the record of the held one; points are taken in the record's coordinate type and kept as WGS84.
        /// </summary>
        internal static OmapObj Put(uint idObj, int iType, byte[] rec, uint idParent, int iPosition)
        {
            Objs.TryGetValue(idObj, out OmapObj o);
            if (o == null || o.iType != iType)
            {
                o = new OmapObj { id = s_idNext++, iType = iType };
                Objs[o.id] = o;
                Objs.TryGetValue(idParent, out OmapObj parent);
                parent = parent != null && parent.iType == OmapObj.GROUP ? parent : null;
                o.idParent = parent == null ? 0 : parent.id;
                List<OmapObj> list = parent == null ? Roots : parent.children;
                list.Insert(iPosition > 0 && iPosition <= list.Count ? iPosition - 1 : list.Count, o);
            }
            o.rec = rec;
            int bRealLl = o.RealLl;
            if (bRealLl >= 0)
            {
                o.rec = o.Converted((x, y) => ToLl(bRealLl, x, y), 1);
            }
            return o;
        }

        internal static IEnumerable<OmapObj> Subtree(OmapObj o)
        {
            return new[] { o }.Concat(o.children.SelectMany(Subtree));
        }

        /// <summary>
        /// Deletes an object and its subtree; a folder only when bNoGroup is false and, if it has children, bForceDel.
        /// </summary>
        internal static bool Delete(uint id, bool bNoGroup, bool bForceDel)
        {
            if (!Objs.TryGetValue(id, out OmapObj o) || (o.iType == OmapObj.GROUP && (bNoGroup || (o.children.Count > 0 && !bForceDel))))
            {
                return false;
            }
            (o.idParent == 0 ? Roots : Objs[o.idParent].children).Remove(o);
            foreach (OmapObj d in Subtree(o).ToList())
            {
                Objs.Remove(d.id);
                Selection.Remove(d.id);
            }
            return true;
        }

        /// <summary>
        /// The objects listed and, for folders, their subtrees, each once, parents first.
        /// </summary>
        internal static List<OmapObj> WithSubtrees(IEnumerable<OmapObj> objs)
        {
            return objs.SelectMany(Subtree).Distinct().ToList();
        }

        /// <summary>
        /// An object buffer (header + items, as 002 decodes it) of the objects with their points passed through f and
        /// marked as coordinate type bRealLl; a parent earlier in the list is named by its position.
        /// </summary>
        internal static byte[] ObjBuffer(IList<OmapObj> objs, Func<double, double, double[]> f, int bRealLl, Action<int> progress = null)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(Bytes(new OptHdr { nObj = objs.Count }), 0, sizeof(OptHdr));
            Dictionary<uint, int> index = new Dictionary<uint, int>();
            for (int i = 0; i < objs.Count; i++)
            {
                OmapObj o = objs[i];
                byte[] r = o.Converted(f, bRealLl);
                DataItem it = new DataItem { iDataLen = r.Length, iObjType = o.iType, idObj = o.id, idParent = o.idParent };
                index.TryGetValue(o.idParent, out it.iParentIndex);
                ms.Write(Bytes(it), 0, sizeof(DataItem));
                ms.Write(r, 0, r.Length);
                ms.Write(new byte[7], 0, (8 - r.Length % 8) % 8);
                index[o.id] = i + 1;
                progress?.Invoke(i + 1);
            }
            byte[] b = ms.ToArray();
            fixed (byte* p = b)
            {
                ((OptHdr*)p)->iDataLen = b.Length - sizeof(OptHdr);
            }
            return b;
        }

        /// <summary>Tells the window and, when a plug-in follows them, the plug-in about added/modified (0) or deleted (1) ids.</summary>
        internal static void ObjectsChanged(int iFlag, List<uint> ids)
        {
            Touch();
            if (s_followObj && ids.Count > 0)
            {
                Send(OmapCmd.FOLLOW_OBJ_CHG_LIST, Bytes(new ObjChange { iFlag = iFlag, nList = ids.Count }).Concat(ids.SelectMany(BitConverter.GetBytes)).ToArray());
            }
        }

        internal static void Touch()
        {
            Changed?.Invoke();
        }

        internal static WinMapInfo MapInfo(byte bRealLl)
        {
            double[] p = FromLl(bRealLl, ViewLng, ViewLat);
            return new WinMapInfo { lng = ViewLng, lat = ViewLat, bReal = bRealLl, x_lng = p[0], y_lat = p[1], iMapLevel = ViewLevel, iMapType = MapType };
        }

        internal static void ViewChanged(bool bActivate)
        {
            Touch();
            if (bActivate)
            {
                ActivateRequested?.Invoke();
            }
            if (s_followViewMs > 0)
            {
                Send(OmapCmd.FOLLOW_MAP_INFO, MapInfo(1));
            }
        }

        /// <summary>A click on the plug-in's toolbar button: the button notification to the plug-in.</summary>
        public static void ClickButton()
        {
            if (ButtonTip != null)
            {
                Send(OmapCmd.CLICK_BTN, null, 0);
            }
        }

        /// <summary>Selects exactly the given objects (ids not held are ignored).</summary>
        public static void Select(IEnumerable<uint> ids)
        {
            Selection.Clear();
            Selection.UnionWith(ids.Where(Objs.ContainsKey));
            Touch();
        }
    }
}
