// Stand-in for an object the Omap program holds: a folder, sign, track, shape or directions object, kept as its
// native record (the layout of Records.cs) with coordinates in WGS84 lat/lng.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OmapStandIn
{
    public unsafe class OmapObj
    {
        public const int GROUP = 30, SIGN = 7, TRACK = 8, DIR = 11, SHAPE = 13;

        public uint id, idParent;
        public int iType;
        internal byte[] rec;
        public readonly List<OmapObj> children = new List<OmapObj>();

        public string Name => Text(iType == GROUP ? 12 : iType == SIGN ? 28 : 0);

        public string Comment => rec.Length > FixedLength ? Text(FixedLength) : null;

        private int FixedLength => iType == SIGN ? 456 : iType == GROUP ? 400 : iType == DIR ? 104 : Head + 32 * Count;

        private int Head => iType == TRACK ? 128 : 176;

        private int Count => iType == SIGN ? 1 : iType == TRACK || iType == SHAPE ? BitConverter.ToInt32(rec, iType == TRACK ? 108 : 104) : 0;

        /// <summary>Byte offsets of each point's lng and lat in the record.</summary>
        private IEnumerable<(int lng, int lat)> PointOffsets()
        {
            if (iType == SIGN)
            {
                return new[] { (16, 8) };
            }
            return Enumerable.Range(0, Count).Select(i => (Head + 32 * i, Head + 32 * i + 8));
        }

        /// <summary>The points as (lng, lat) pairs.</summary>
        public double[][] Points => PointOffsets().Select(o => new[] { BitConverter.ToDouble(rec, o.lng), BitConverter.ToDouble(rec, o.lat) }).ToArray();

        public uint Color => iType == TRACK ? BitConverter.ToUInt32(rec, 124) : iType == SHAPE ? BitConverter.ToUInt32(rec, 132) : iType == SIGN ? BitConverter.ToUInt32(rec, 152) : 0;

        /// <summary>
        /// The coordinate type byte of the record (0/1 lat/lng, 2/3 plane), or -1 when the object has no points.
        /// </summary>
        internal int RealLl => iType == SIGN ? rec[138] : iType == TRACK || iType == SHAPE ? rec[100] : -1;

        /// <summary>A copy whose points went through f and whose coordinate type is bRealLl.</summary>
        internal byte[] Converted(Func<double, double, double[]> f, int bRealLl)
        {
            byte[] r = (byte[])rec.Clone();
            foreach ((int lng, int lat) o in PointOffsets())
            {
                double[] p = f(BitConverter.ToDouble(r, o.lng), BitConverter.ToDouble(r, o.lat));
                BitConverter.GetBytes(p[0]).CopyTo(r, o.lng);
                BitConverter.GetBytes(p[1]).CopyTo(r, o.lat);
            }
            if (RealLl >= 0)
            {
                r[iType == SIGN ? 138 : 100] = (byte)bRealLl;
            }
            if (iType == GROUP)
            {
                fixed (byte* p = r)
                {
                    ((GroupRec*)p)->nChild = children.Count;
                }
            }
            return r;
        }

        private string Text(int off)
        {
            int end = Array.IndexOf(rec, (byte)0, off);
            return Encoding.UTF8.GetString(rec, off, (end < 0 ? rec.Length : end) - off);
        }
    }
}
