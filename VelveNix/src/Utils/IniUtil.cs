/*
 * The add-in's settings: whether Omap's ids are written back into the features (this session only), and, kept in
 * VelveNix.ini in the temp folder (one "key=value" line each), whether unticking that write-back still warns
 * (HintWriteOmapId=0 once the user said no) and the custom map list (one "CusMap=id,coordinate type,name" line per
 * map).
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VelveNix.Utils
{
    class IniUtil
    {
        public static bool bWriteOmapId = true;
        public static int iHintWriteOmapId = ReadValues("HintWriteOmapId").Contains("0") ? 0 : 1;

        private static string IniPath
        {
            get { return Path.Combine(GlobalValue.GetTempDir(), "VelveNix.ini"); }
        }

        public static bool IfHintWriteOmapId()
        {
            return iHintWriteOmapId != 0;
        }

        public static void SetNoHintWriteOmapId()
        {
            iHintWriteOmapId = 0;
            WriteValues("HintWriteOmapId", new[] { "0" });
        }

        public static List<CusMapCfg> GetCusMapLayer()
        {
            return ReadValues("CusMap").Select(v => v.Split(new[] { ',' }, 3))
                .Select(p => new CusMapCfg(int.Parse(p[0]), p[2], int.Parse(p[1]))).ToList();
        }

        public static void SetCusMapLayer(CusMapCfg[] pCusMaps)
        {
            WriteValues("CusMap", pCusMaps.Select(m => m.id + "," + m.iCoordType + "," + m.strName));
        }

        private static List<string[]> ReadLines()
        {
            if (!File.Exists(IniPath))
            {
                return new List<string[]>();
            }
            return File.ReadAllLines(IniPath).Where(l => l.Contains("=")).Select(l => l.Split(new[] { '=' }, 2)).ToList();
        }

        private static IEnumerable<string> ReadValues(string strKey)
        {
            return ReadLines().Where(kv => kv[0] == strKey).Select(kv => kv[1]);
        }

        /// <summary>
        /// Replaces every line of the key with one line per value and keeps the other keys' lines.
        /// </summary>
        private static void WriteValues(string strKey, IEnumerable<string> values)
        {
            IEnumerable<string> lines = ReadLines().Where(kv => kv[0] != strKey).Select(kv => kv[0] + "=" + kv[1]);
            File.WriteAllLines(IniPath, lines.Concat(values.Select(v => strKey + "=" + v)));
        }
    }
}
