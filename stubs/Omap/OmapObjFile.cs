// Stand-in for Omap's import of an object file: reads the plain text format below into folders, signs, tracks and
// shapes held by the Omap program (OmapProgram), and builds their native records.
//
//   # comment; blank lines are skipped. Coordinates: WGS84 decimal degrees, '.' as decimal point.
//   folder <name>                                  the lines up to the matching "end" go into this folder
//   end
//   sign <name>: <lng>,<lat>[,<alt>] [#RRGGBB]
//   track <name>: <lng>,<lat>[,<alt>] <lng>,<lat>[,<alt>] ... [#RRGGBB]    (2 points or more)
//   shape <name>: <lng>,<lat> <lng>,<lat> <lng>,<lat> ... [#RRGGBB]        (3 points or more, one ring)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace OmapStandIn
{
    public static unsafe partial class OmapProgram
    {
        /// <summary>
        /// Loads the objects of a file at the top level; returns their number. A bad line throws FormatException
        /// naming it, and nothing of the file is kept.
        /// </summary>
        public static int LoadFile(string path)
        {
            List<Tuple<int, byte[], int>> items = new List<Tuple<int, byte[], int>>();
            Stack<int> open = new Stack<int>();
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] kw = line.Split(new[] { ' ' }, 2);
                int parent = open.Count > 0 ? open.Peek() : -1;
                try
                {
                    if (kw[0] == "end")
                    {
                        open.Pop();
                        continue;
                    }
                    if (kw[0] == "folder")
                    {
                        items.Add(Tuple.Create(OmapObj.GROUP, GroupRecord(kw[1].Trim()), parent));
                        open.Push(items.Count - 1);
                        continue;
                    }
                    int colon = kw[1].LastIndexOf(':');
                    string name = kw[1].Substring(0, colon).Trim();
                    List<string> tokens = kw[1].Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    uint? clr = null;
                    if (tokens.Count > 0 && tokens[tokens.Count - 1].StartsWith("#"))
                    {
                        int rgb = int.Parse(tokens[tokens.Count - 1].Substring(1), NumberStyles.HexNumber);
                        clr = (uint)(((rgb >> 16) & 0xFF) | (rgb & 0xFF00) | ((rgb & 0xFF) << 16));
                        tokens.RemoveAt(tokens.Count - 1);
                    }
                    double[][] pts = tokens.Select(t => t.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
                    if (pts.Any(p => p.Length < 2 || p.Length > 3))
                    {
                        throw new FormatException("a point is lng,lat[,alt]");
                    }
                    if (kw[0] == "sign" && pts.Length == 1)
                    {
                        items.Add(Tuple.Create(OmapObj.SIGN, SignRecord(name, pts[0], clr ?? 0x0000FFu), parent));
                    }
                    else if (kw[0] == "track" && pts.Length >= 2)
                    {
                        items.Add(Tuple.Create(OmapObj.TRACK, TrackRecord(name, pts, clr ?? 0xFF0000u, false, 0), parent));
                    }
                    else if (kw[0] == "shape" && pts.Length >= 3)
                    {
                        items.Add(Tuple.Create(OmapObj.SHAPE, ShapeRecord(name, pts, clr ?? 0x00C000u), parent));
                    }
                    else
                    {
                        throw new FormatException("unknown item or wrong number of points");
                    }
                }
                catch (Exception e)
                {
                    throw new FormatException("line " + (i + 1) + ": " + e.Message, e);
                }
            }
            List<OmapObj> added = new List<OmapObj>();
            foreach (Tuple<int, byte[], int> it in items)
            {
                added.Add(Put(0, it.Item1, it.Item2, it.Item3 < 0 ? 0 : added[it.Item3].id, 0));
            }
            ObjectsChanged(0, added.Select(o => o.id).ToList());
            return added.Count;
        }

        internal static byte[] GroupRecord(string name)
        {
            GroupRec g = new GroupRec { bGroup = 1 };
            Utf8(g.strName, 100, name);
            return Bytes(g);
        }

        internal static byte[] SignRecord(string name, double[] p, uint clr)
        {
            SignRec s = new SignRec { lng = p[0], lat = p[1], iAltitude = p.Length > 2 ? (int)p[2] : 0, bRealLl = 1, iSignPic = 1, dwSignClr = clr };
            Utf8(s.strName, 100, name);
            return Bytes(s);
        }

        private static byte[] Points(double[][] pts, int iAltitude)
        {
            return pts.SelectMany(p => Bytes(new PointRec { lng = p[0], lat = p[1], iAltitude = p.Length > 2 ? (int)p[2] : iAltitude })).ToArray();
        }

        internal static byte[] TrackRecord(string name, double[][] pts, uint clr, bool bClose, int iAltitude)
        {
            TrackRec t = new TrackRec { bRealLl = 1, bClose = (byte)(bClose ? 1 : 0), nMtp = pts.Length, iShowType = 5, iLineWidth = 2, dwLineClr = clr };
            Utf8(t.strName, 100, name);
            return Bytes(t).Concat(Points(pts, iAltitude)).ToArray();
        }

        internal static byte[] ShapeRecord(string name, double[][] pts, uint clr)
        {
            ShapeRec s = new ShapeRec { bRealLl = 1, nMtp = pts.Length, iLineWidth = 1, iAreaAlpha = 50, dwLineClr = clr, dwAreaClr = clr };
            Utf8(s.strName, 100, name);
            return Bytes(s).Concat(Points(pts, 0)).ToArray();
        }
    }
}
