// Stand-in for the Omap program: the elevation (DEM) files it has downloaded, which its contour requests read.
using System;

namespace OmapStandIn
{
    public static partial class OmapProgram
    {
        /// <summary>WGS84 box (lng1, lat1, lng2, lat2) the downloaded elevation files cover; null: the whole world.</summary>
        public static double[] DemFiles;
        /// <summary>Whether the files are loaded; files downloaded but not loaded are loaded by the first request they cover.</summary>
        public static bool DemLoaded = true;

        /// <summary>Data check of a box in coordinate type bRealLl: 1 the files cover it, 2 only part of it, 3 none of it.</summary>
        internal static int DemCheck(int bRealLl, double x1, double y1, double x2, double y2)
        {
            double[] a = ToLl(bRealLl, x1, y1), b = ToLl(bRealLl, x2, y2), f = DemFiles;
            if (f == null || Math.Min(a[0], b[0]) >= f[0] && Math.Max(a[0], b[0]) <= f[2] && Math.Min(a[1], b[1]) >= f[1] && Math.Max(a[1], b[1]) <= f[3])
            {
                return 1;
            }
            return Math.Max(a[0], b[0]) > f[0] && Math.Min(a[0], b[0]) < f[2] && Math.Max(a[1], b[1]) > f[1] && Math.Min(a[1], b[1]) < f[3] ? 2 : 3;
        }
    }
}
