/*
 * Converts annotation feature rows into text settings for map signs. UpdateCorvert fetches the
 * record's row and, on its first call, caches field positions in static fields. It then reads
 * text, color index, angle and height. The color index goes through the dwClrIdxs table, and the
 * height goes to CaculateTextSize, which returns a font size and a bind level. The cached
 * positions and the first-call flags are shared by every call until ClearData resets the flags. So
 * ClearData must run before rows from a table with a different field layout are handled.
 */
using System;
using OmapCLI;
using ESRI.ArcGIS.Geodatabase;
using VelveNix.Map;

namespace VelveNix.Utils
{
    class AnnotationUtil
    {
        /// <summary>
        /// Color lookup table indexed by the annotation's Color value, with 255 entries, so valid
        /// indexes run from 0 to 254; the chosen entry is assigned directly to the sign's font
        /// color.
        /// </summary>
        static public uint[] dwClrIdxs = {
                                             255,	        65535,	        65280,	        16776960,	    16711680,	    16711935,	    0,	            0,	            0,	            255,
                                             8421631,	    166,	        5460902,	    128,	        4210816,	    76,	            2500172,	    38,	            1250086,	    16639,
                                             8429567,	    10662,	        5466278,	    8320,	        4214912,	    4940,	        2502732,	    2598,	        1251366,	    33023,
                                             8437759,	    21414,	        5471398,	    16512,	        4219008,	    9804,	        2505036,	    4902,	        1252646,	    49151,
                                             8445951,	    31910,	        5476774,	    24704,	        4223104,	    14668,	    2507596,	    7462,	        1253670,	    65535,
                                             8454143,	    42662,	        5482150,	    32896,	        4227200,	    19532,	    2509900,	    9766,	        1254950,	    65471,
                                             8454111,	    42620,	        5482129,	    32864,	        4227184,	    19513,	    2509891,	    9757,	        1254945,	    65408,
                                             8454079,	    42579,	        5482108,	    32832,	        4227168,	    19494,	    2509881,	    9747,	        1254941,	    65344,
                                             8454047,	    42537,	        5482088,	    32800,	        4227152,	    19475,	    2509872,	    9738,	        1254936,	    65280,
                                             8454016,	    42496,	        5482067,	    32768,	        4227136,	    19456,	    2509862,	    9728,	        1254931,	    4259584,
                                             10485632,	2729472,	    6858323,	2129920,	    5275712,	1264640,    	3165222,	665088,	        1582611,	    8453888,
                                             12582784,	5481984,	    8169043,	4227072,	    6324288,	2509824,	    3755046,	1254912,	    1910291,	    12582656,
                                             14679936,	8168960,	    9545299,	6324224,	    7372864,	3755008,    	4410406,	1910272,	    2172435,	    16776960,
                                             16777088,	10921472,	    10921555,	8421376,	    8421440,	5000192,	    5000230,	2500096,	    2500115,	    16760576,
                                             16768896,	10910720,	    10916179,	8413184,	    8417344,	4995328,	    4997926,	2497792,	    2498835,	    16744448,
                                             16760704,	10900224,	    10910803,	8404992,	    8413248,	4990464,	    4995366,	2495232,	    2497811,	    16728064,
                                             16752512,	10889472,	    10905683,	8396800,	    8409152,	4985600,	    4993062,	2492928,	    2496531,	    16711680,
                                             16744576,	10878976,	    10900307,	8388608,	    8405056,	4980736,	    4990502,	2490368,	    2495251,	    16711744,
                                             16744607,	10879017,	    10900328,	8388640,	    8405072,	4980755,	    4990512,	2490378,	    2495256,	    16711808,
                                             16744639,	10879059,	    10900348,	8388672,	    8405088,	4980774,	    4990521,	2490387,	    2495261,	    16711871,
                                             16744671,	10879100,	    10900369,	8388704,	    8405104,	4980793,	    4990531,	2490397,	    2495265,	    16711935,
                                             16744703,	10879142,	    10900390,	8388736,	    8405120,	4980812,	    4990540,	2490406,	    2495270,	    12517631,
                                             14647551,	8126630,	    9524134,	6291584,	    7356544,	3735628,    	4400716,	1900582,	    2167590,	    8388863,
                                             12550399,	5439654,	    8147878,	4194432,	    6307968,	2490444,    	3745356,	1245222,	    1905446,	    4194559,
                                             10453247,	2687142,	    6837158,	2097280,	    5259392,	1245260,	    3155532,	655398,	        1577766,	    5526612,
                                             7763574,	10000536,	    12303291,	14540253,	    16777215
                                         };

        /// <summary>
        /// Field positions in the annotation table, filled by the first UpdateCorvert call and
        /// reused for every later row; they stay -1 until then.
        /// </summary>
        public static int idxColor = -1;
        public static int idxHeight = -1;
        public static int idxAngle = -1;
        public static int idxWidth = -1;
        public static int idxJust = -1;
        public static int idxVertAlign = -1;
        public static int idxName = -1;

        /// <summary>
        /// -1 means the field positions above have not been read yet; UpdateCorvert sets it to 1
        /// after reading them and ClearData sets it back to -1.
        /// </summary>
        public static int iStaticCovertAnno = -1;

        /// <summary>
        /// First-call flag for Update, set to 1 on its first run and reset by ClearData.
        /// </summary>
        public static int iStaticAnno = -1;
        /// <summary>
        /// Resets only the two flags; the cached field positions keep their old values, but they
        /// are read again on the next UpdateCorvert call because its flag is -1 again.
        /// </summary>
        public static void ClearData()
        {
            iStaticCovertAnno = -1;
            iStaticAnno = -1;
        }
        //根据内容高度计算出字体大小及对应的级数
        private static void CaculateTextSize(ref int iTextLevel,ref int iTextSize, double dText)
        {
            // These defaults, size 16 at level 19, are returned unchanged when no pixel table is
            // loaded or the height is zero.
            iTextSize=16;
            iTextLevel=19;            

            if ( MaplayerDef.googlePixleY == null || dText == 0 )
                return;

            // Measures the height in pixels at level 19, then moves one level at a time until, for
            // a positive height, the pixel size is no more than 40 and no less than 10.
            double pixSize = MaplayerDef.googlePixleY[ iTextLevel ];
            double size = dText / pixSize;

            if(size > 40)
            {
                // Each lower level halves the pixel size; for example, 100 pixels becomes 50 at
                // level 18, then 25 at level 17, where the loop stops.
                while(size / 20 > 2)
                {
                    iTextLevel--;
                    size /= 2;
                }
            }
            else
                while(size / 20 < 0.5)
                {
                    // Each higher level doubles it; for example, 3 pixels becomes 6 at level 20
                    // and then 12 at level 21.
                    iTextLevel++;
                    size *= 2;      
                }
            // Scales by 1.414 and rounds to the nearest whole number; the 25-pixel example gives
            // (int)(35.35 + 0.5) = 35, and the 12-pixel one gives 17.
            iTextSize = (int)(size * 1.414 + 0.5);
        }
        /// <summary>
        /// Sets iStaticAnno to 1 the first time it runs after start-up or after ClearData.
        /// </summary>
        public static void Update(IFeature pFeature, tagOApiMapSign pPoint)
        {
            if (iStaticAnno == -1)
            {
                iStaticAnno = 1;
            }

        }


        public static void UpdateCorvert(IFeature pFeature, tagOApiMapSign pPoint)
        {
            // The values below come from the row fetched by the feature's object ID, not from the
            // feature object itself.
            ITable pTable = pFeature.Table;
            IRow pRow = pTable.GetRow(pFeature.OID);
            // Field positions are looked up by name only on the first call, so every later feature
            // must come from a table with the same field layout unless ClearData runs in between.
            if (iStaticCovertAnno == -1)
            {
                IFields pFields = pTable.Fields;
                idxName = pFields.FindField("Text");
                idxJust = pFields.FindField("TxtJust");
                idxAngle = pFields.FindField("TxtAngle");
                idxColor = pFields.FindField("Color");
                idxHeight = pFields.FindField("Height");
                idxWidth = pFields.FindField("TxtWidth");
                idxVertAlign = pFields.FindField("VertAlign");
                iStaticCovertAnno = 1;                
            }
            
            // When no row is found, the sign is left unchanged.
            if(pRow != null)
            {
                pPoint.iTxtType = 3;
                pPoint.pic.iSignPic = 0;
                pPoint.strName = pRow.get_Value(idxName) as string;
                pPoint.ei.bFontZoomWithMap = 1;
                int iTextLevel = 0;
                int iTextSize = 0;
                double dHeight = Convert.ToDouble(pRow.get_Value(idxHeight));
                int iColorIdx = Convert.ToInt32(pRow.get_Value(idxColor));
                // An index outside the table falls back to the first entry of
                // MapSignDefineUtil.TXTCOLOR, which is then used as an index into dwClrIdxs.
                if(iColorIdx < 0 || iColorIdx >= dwClrIdxs.Length)
                {
                    iColorIdx = (int)MapSignDefineUtil.TXTCOLOR[0];
                }
                pPoint.ei.dwFontClr = dwClrIdxs[iColorIdx];
                pPoint.ei.fFontRotateAngle = (float)Convert.ToDouble(pRow.get_Value(idxAngle));

                CaculateTextSize(ref iTextLevel, ref iTextSize, dHeight);

                short just = Convert.ToInt16(pRow.get_Value(idxJust));
                short vertAlign = Convert.ToInt16(pRow.get_Value(idxVertAlign));
                    
                // Size and level come from CaculateTextSize; for example, a height of 100 pixels
                // at level 19 gives size 35 at level 17, and the level is stored as a byte.
                pPoint.ei.iFontSize = iTextSize;
                pPoint.ei.nFontBindLevel = (byte)iTextLevel;
                
            }
        }
    }
}
