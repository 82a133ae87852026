/*
 * Static helpers for planar geometry, coordinate and colour conversion, time stamps, hashing,
 * serialization and JSON text extraction. GetClockDirection first removes repeated consecutive
 * points with RemoveSamePoints, then sums one angle per vertex, using Get3PClockDirection to
 * choose each angle's side. Rotate builds on GetDistance and GetAngle. GetBulge produces the bulge
 * value that GetArcCenterByBulge turns back into a centre. GetStringJsonstr finds one of two
 * marker strings, using the paired length fields, and cuts the text at the first '}' outside
 * quotes found by strchrskipquote. One CadMath instance is created once and shared by every caller
 * of GetCadInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NurbsCLI;
using OmapCLI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using System.IO;
using System.Security.Cryptography;
using ESRI.ArcGIS.Display;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace VelveNix.Utils{
    class MathUtil{
        /// <summary>
        /// Created once when the class is first used; GetCadInstance hands out this same object
        /// every time.
        /// </summary>
        static NurbsCLI.CadMath cadInstance = new NurbsCLI.CadMath();
        public static string strCtName = "<?welbebex_ct name=\"welbebex_shp\">";
        /// <summary>
        /// Must equal strCtName.Length (34); GetStringJsonstr uses it to step past the marker, so
        /// changing the marker means changing this number.
        /// </summary>
        static int iCtNameLen = 34;
        public static string strAttrName = "<\"gis_Attribute\">";
        /// <summary>
        /// Must equal strAttrName.Length (17), for the same reason as iCtNameLen.
        /// </summary>
        static int iAttrNamelen = 17;
        public static NurbsCLI.CadMath GetCadInstance() {
            return cadInstance;
        }
        static int Get3PClockDirection(WKSPoint[] p, bool isYAxixToUp = true) {//逆时针：　1 ，　顺时针：　-1 ，　共线：　0
            int i, j, k;
            int Clockdir = 0;
            double z;
            int pcount = 3;
            int ydir = isYAxixToUp?1:-1;
            for (i = 0; i < pcount; i++) {
                j = (i + 1) % pcount;
                k = (i + 2) % pcount;
                // z is the cross product of edge i->j and edge j->k, with Y negated when the Y
                // axis points down; for a triangle all three products have the same sign.
                z = (p[j].X - p[i].X) * (p[k].Y * ydir - p[j].Y *ydir);
                z -= (p[j].Y * ydir - p[i].Y * ydir) * (p[k].X - p[j].X);
                if (z < 0)
                    Clockdir--;
                else if (z > 0)
                    Clockdir++;
            }
            // A negative sign count returns 1 and a positive one returns -1, e.g.
            // (0,0),(1,0),(0,1) gives z = 1 three times, so Clockdir = 3 and the result is -1;
            // collinear points give 0.
            if (Clockdir < 0)
                return 1;
            else if (Clockdir > 0)
                return -1;
            else return 0;
        }

        /// <summary>
        /// Needs at least two points, because it reads points[conut-2]; the list passed by ref is
        /// only read, never changed.
        /// </summary>
        static WKSPoint[] RemoveSamePoints(ref List<WKSPoint> points) {
            List<WKSPoint> newp = new List<WKSPoint>();
            //去处重复点
            int conut = points.Count;
            for (int i = 0; i < conut - 1; i++) {
                newp.Add(points[i]);
                // Moves i to the last point of a run of equal points, so the outer i++ lands on
                // the next distinct point, e.g. A,A,B,C,C yields A,B,C.
                for (; i < conut - 1 && (points[i].X == points[i + 1].X && points[i].Y == points[i + 1].Y); i++) ;
            }
            // Adds the last point only when it differs from the one before it, since the loop
            // stops one point short of the end.
            if (points[conut-1].X != points[conut - 2].X || points[conut - 1].Y != points[conut - 2].Y) {
                newp.Add(points[conut - 1]);
            }
            return newp.ToArray();
        }
        public static int GetClockDirection(ref List<WKSPoint> points, bool isYAxixToUp = true) {//逆时针：　1 ，　顺时针：　-1 ，　共线：　0
            WKSPoint[] nePoints = RemoveSamePoints(ref points);
            //计算内角和
            double ToutalAngle = 0;
            // The ring is taken as closed, so its last point repeats the first and is not counted
            // as a vertex.
            int count = nePoints.Length - 1;
            double errValue = 0.001;
            // Rings with more than 2000 vertices must match the expected angle sum more tightly.
            if (count > 2000)
                errValue = 0.0001;
            
            for (int i = 0; i < count; i++) {
                double x1 = 0, y1 = 0,x2,y2,x3,y3;
                double angle = 0;
                WKSPoint p = nePoints[i];
                // Near the end the indices wrap: at count-2 the third point is nePoints[0] (the
                // same as the closing point), and at count-1 the triple is the closing point, then
                // nePoints[0] and nePoints[1].
                if (i == count - 2) {
                    WKSPoint p2 = nePoints[i + 1];
                    WKSPoint p3 = nePoints[0];
                    x2 = p2.X;y2 = p2.Y;x3 = p3.X;y3 = p3.Y;
                }
                else if (i == count - 1) {
                    WKSPoint p2 = nePoints[0];
                    WKSPoint p3 = nePoints[1];
                    x2 = p2.X;y2 = p2.Y;x3 = p3.X;y3 = p3.Y;
                }
                else {
                    WKSPoint p2 = nePoints[i + 1];
                    WKSPoint p3 = nePoints[i + 2];
                    x2 = p2.X;y2 = p2.Y;x3 = p3.X;y3 = p3.Y;
                }
                 x1 = x2 - p.X;
                 y1 = y2 - p.Y;
                double x2s = x3 - x2;
                double y2s = y3 - y2;
               double cosvalue = 0;
               double value =0;
                value = x1 * x2s + y1 * y2s;
                double s1 = Math.Sqrt(x1*x1+y1*y1);
                double s2 = Math.Sqrt(x2s*x2s +y2s*y2s);
                // Cosine of the angle between the incoming and outgoing edge, clamped to [-1,1] so
                // that rounding cannot make Acos return NaN.
                cosvalue = value / (s1 * s2);
                if (cosvalue > 1)
                    cosvalue = 1;
                if (cosvalue < -1)
                    cosvalue = -1;
                angle = Math.Acos(cosvalue) * 180 / Math.PI;
                // Changes the turn between edges into the angle between them, so a straight
                // continuation gives 180 and a right-angle corner gives 90.
                angle = 180-angle;
                // Straight or fully reversed corners have no side, so Get3PClockDirection is only
                // asked about real corners, and a -1 answer replaces the angle by its reflex
                // value.
                if (angle != 0 && angle !=180) {
                    WKSPoint[] tmpArray = new WKSPoint[3] { p,new WKSPoint() { X = x2,Y=y2},new WKSPoint() { X = x3,Y=y3} };
                    int dir = Get3PClockDirection(tmpArray, isYAxixToUp);
                    if (dir == -1)// 如果是顺时针，　则　angle = 360 - angle
                        angle = 360 - angle;
                }
                ToutalAngle += angle;
            }

            // A simple polygon with n vertices has interior angles summing to (n-2)*180, e.g. a
            // square (count 4) expects 360.
            int dirtValue = (count - 2) * 180;
            double value2 = ToutalAngle / dirtValue;
            // For the square, four 90 degree corners give a ratio of 1 and return 1; if every
            // corner were reflexed to 270 the ratio would be 3, and -1 is returned.
            if (Math.Abs(value2 - 1) <= errValue) //顺时针
                return 1;
            else return -1;
        }


        /// <summary>
        /// Ray-crossing test: counts the edges crossed by a ray from PointTrg towards +X and
        /// reports inside when the count is odd, e.g. square (0,0),(2,0),(2,2),(0,2) with target
        /// (1,1) is crossed only by the edge at X = 2, so the result is true.
        /// </summary>
        public static bool IsShapeIn(List<WKSPoint> PointsOrg, WKSPoint PointTrg) {
            int pcount = PointsOrg.Count;
            double dTrgY = PointTrg.Y; 
            double dTrgX = PointTrg.X;
            int count = 0;
            IPoint pSrc = new PointClass();
            IPoint pDst = new PointClass();

            for (int i = 0; i < pcount; i++) {
                pSrc.PutCoords(PointsOrg[i].X, PointsOrg[i].Y);
                // The last edge joins the final point back to the first, so the list need not
                // repeat its first point.
                int next = i + 1 == pcount ? 0 : (i + 1);
                pDst.PutCoords(PointsOrg[next].X, PointsOrg[next].Y);
                if (pSrc == pDst) {
                    if (pSrc.Y == dTrgY && pSrc.X >= dTrgX) {
                        count++;
                        i++;
                    }
                }
                else {
                    if (pSrc.Y == pDst.Y) {
                        // A horizontal edge on the ray's line counts once unless it lies wholly
                        // left of the target, and the following edge is then skipped.
                        if (pSrc.Y == dTrgY && !(pSrc.X < dTrgX && pDst.X < dTrgX)) {
                            count++;
                            i++;
                        }
                    }
                    else {
                        if (pSrc.X == pDst.X) {
                            if (pSrc.X >= dTrgX) {
                                double srh_max = (pSrc.Y > pDst.Y ? pSrc.Y : pDst.Y);
                                double srh_min = (pSrc.Y < pDst.Y ? pSrc.Y : pDst.Y);
                                // Y ranges are half-open [min,max), so a vertex shared by two
                                // edges is counted for only one of them.
                                if (dTrgY < srh_max && dTrgY >= srh_min)
                                    count++;
                            }
                        }
                        else {
                            double srh_max = (pSrc.Y > pDst.Y ? pSrc.Y : pDst.Y);
                            double srh_min = (pSrc.Y < pDst.Y ? pSrc.Y : pDst.Y);

                            if (dTrgY >= srh_min && dTrgY < srh_max) {
                                // X where the edge meets the horizontal line through the target,
                                // by linear interpolation along Y.
                                double dResult = ((dTrgY - pSrc.Y) * (pDst.X - pSrc.X) / (pDst.Y - pSrc.Y) + pSrc.X);
                                double sssr_max = (pSrc.X > pDst.X ? pSrc.X : pDst.X);
                                double sssr_min = (pSrc.X < pDst.X ? pSrc.X : pDst.X);

                                if (dResult >= dTrgX && dResult >= sssr_min && dResult < sssr_max)
                                    count++;
                            }
                        }
                    }
                }
            }
            return !(count % 2 == 0);
        }
        /// <summary>
        /// Writes into the X and Y of the CenterPoint passed in, so it must be an existing point.
        /// Bulge is tan(sweep/4); for (0,0) to (2,0) with bulge 1 (a half circle) the factor
        /// 0.5*(1/b - b) is 0 and the centre is the chord midpoint (1,0).
        /// </summary>
        public static void GetArcCenterByBulge(IPoint BeginPoint, IPoint EndPoint, double bulge, ref IPoint CenterPoint) {
            //圆心
            double beginPointX = BeginPoint.X;
            double endPointX = EndPoint.X;
            double beginPointY = BeginPoint.Y;
            double endPointY = EndPoint.Y;
            // Reuses bulge to hold the offset factor, which the next lines apply to half the
            // chord's perpendicular.
            bulge = 0.5 * (1 / bulge - bulge);
            CenterPoint.X = 0.5 * (beginPointX + endPointX - (endPointY - beginPointY) * bulge);
            CenterPoint.Y = 0.5 * (beginPointY + endPointY + (endPointX - beginPointX) * bulge);
        }
        public static double GetBulge(double dStartAngle,double dEndAngle,bool bCounterClockwise) { //计算Fao glee
            // Angles are in radians; negative ones are first moved into [0, 2*PI).
            if (dStartAngle < 0)
                dStartAngle += 2 * Math.PI;
            if (dEndAngle < 0)
                dEndAngle += 2 * Math.PI;
            double dAngle = 0;
            if(bCounterClockwise)
                dAngle = dEndAngle - dStartAngle;
            else
                dAngle = dStartAngle - dEndAngle;
            // A sweep that comes out negative is wrapped by 2*PI, so the arc always runs in the
            // requested direction.
            if (dAngle < 0)
                dAngle = (2 * Math.PI) + dAngle;
            double dBulage = 0;
            // E.g. start 0 and end PI/2: counter-clockwise sweep PI/2 gives tan(PI/8) ≈ 0.414;
            // clockwise sweep 3*PI/2 gives tan(3*PI/8) ≈ 2.414, negated to -2.414.
            dBulage = Math.Tan(dAngle / 4);
            if(!bCounterClockwise)
                dBulage = -dBulage;
            return dBulage;
        }
        //计算角度,和数学抽象系角度相同   left   0 left smaller
        public static double GetAngle(IPoint pPoint, IPoint pOrg=null) {
            double dX = pPoint.X;
            double dY = pPoint.Y;
            if (pOrg != null) {
                dX -= pOrg.X;
                dY -= pOrg.Y;
            }
            // A zero dX is handled directly: positive dY gives PI/2, any other dY, including zero,
            // gives 3*PI/2.
            if (dX == 0) {
                if (dY > 0)
                    return Math.PI / 2;
                else return Math.PI * 3 /2;
            }
            double dAngle = Math.Atan2(dY, dX);
            // Atan2 returns (-PI, PI]; adding 2*PI for negative dY puts the result in [0, 2*PI),
            // e.g. (-1,-1) gives 5*PI/4.
            if (dY < 0)
                dAngle += Math.PI * 2;
            return dAngle;
        }

        /// <summary>
        /// dAngle is in radians and counter-clockwise; with no origin, rotating (1,0) by PI/2 gives
        /// about (0,1). dScale multiplies the distance from the origin.
        /// </summary>
        public static IPoint Rotate(IPoint pPoint, IPoint pOrg, double dAngle,double dScale=1) {
            if (pOrg == null) {
                pOrg = new PointClass();
                pOrg.PutCoords(0, 0);
            }
            double dLen = GetDistance(pPoint, pOrg) * dScale;
            IPoint pRet = new PointClass();
            IPoint ppoint = new PointClass();
            ppoint.PutCoords(pPoint.X - pOrg.X, pPoint.Y - pOrg.Y);
            // New angle = the point's current polar angle about the origin plus the rotation.
            dAngle += GetAngle(ppoint);
            pRet.X = pOrg.X + Math.Cos(dAngle) * dLen;
            pRet.Y = pOrg.Y + Math.Sin(dAngle) * dLen;
            return pRet;
        }
        public static double GetDistance(IPoint p1, IPoint p2) {
            double dDistance = 0;
            dDistance = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
            return dDistance;
        }

        public static IPoint[] ConvToIPoint(NurbPoint[] pNurbPoint) {
            int count = pNurbPoint.Length;
            IPoint[] pPoints = new IPoint[count];
            for (int i = 0; i < count; i++) {
                pPoints[i] = new PointClass();
                pPoints[i].X = pNurbPoint[i].x;
                pPoints[i].Y = pNurbPoint[i].y;
            }
            return pPoints;
        }
        public static WKSPoint[] ConvToWksPoint(IPoint[] points) {
            int count = points.Length;
            WKSPoint[] pPoints = new WKSPoint[count];
            for (int i = 0; i < count; i++) {
                pPoints[i] =  new WKSPoint();
                pPoints[i].X= points[i].X;
                pPoints[i].Y = points[i].Y;
            }
            return pPoints;
        }

        public static List<WKSPoint> ConvToListWksPoint(IPoint[] points) {
            int count = points.Length;
            List<WKSPoint> pPoints = new List<WKSPoint>(count);
            for (int i = 0; i < count; i++) {
                WKSPoint pt = new WKSPoint();
                pt.X = points[i].X;
                pt.Y = points[i].Y;
                pPoints.Add(pt);
            }
            return pPoints;
        }
        /// <summary>
        /// Longitude becomes x and latitude y.
        /// </summary>
        public static NurbPoint[] ConvToNurbsPoint(tagOApiMapTrackPoint[] pTrakPoint) {
            int count = pTrakPoint.Length;
            NurbPoint[] pPoints = new NurbPoint[count];
            for (int i = 0; i < count; i++) {
                pPoints[i] = new NurbPoint();
                pPoints[i].x = pTrakPoint[i].lng;
                pPoints[i].y = pTrakPoint[i].lat;
            }
            return pPoints;
        }
        public static IPoint[] ConvToIpoint(tagOApiMapTrackPoint[] pTrakPoint, bool bClose = false) {
            if (pTrakPoint == null || pTrakPoint.Length==0)
                return null;
            bool bAddPt = false;
            int count = pTrakPoint.Length;
            if (bClose) {
                // When closing is asked and the first and last points differ by more than 1e-5 in
                // latitude or longitude, one extra slot is made for a copy of the first point.
                if (Math.Abs(pTrakPoint[0].lat - pTrakPoint[count - 1].lat) > 1e-5 || Math.Abs(pTrakPoint[0].lng - pTrakPoint[count-1].lng) > 1e-5) {//为了Polygon的闭合
                    bAddPt = true;
                    count += 1;
                }
            }
            // The array length may be one more than the input; the extra slot is filled below only
            // when bAddPt is set.
            IPoint[] pPoints = new PointClass[count];
            for (int i = 0; i < pTrakPoint.Length; i++) {
                pPoints[i] = new PointClass();
                pPoints[i].X = pTrakPoint[i].lng;
                pPoints[i].Y = pTrakPoint[i].lat;
                // Altitude is carried into Z.
                pPoints[i].Z = pTrakPoint[i].iAltitude;
            }
            if (bAddPt) {//当云端存的为闭合，　点数自动加上首尾相同一个点
                pPoints[pTrakPoint.Length] = new PointClass();
                pPoints[pTrakPoint.Length].X = pTrakPoint[0].lng;
                pPoints[pTrakPoint.Length].Y = pTrakPoint[0].lat;
                pPoints[pTrakPoint.Length].Z = pTrakPoint[0].iAltitude;
            }
            return pPoints;
        }
        public static IPoint ConvToIpoint(tagOApiMapTrackPoint pTrakPoint) {
            if (pTrakPoint == null)
                return null;
            IPoint pPoints = new PointClass();
            pPoints.X = pTrakPoint.lng;
            pPoints.Y = pTrakPoint.lat;
            pPoints.Z = pTrakPoint.iAltitude;
            return pPoints;
        }

        
        /// <summary>
        /// iTime is seconds after 1970-01-01; the result has unspecified DateTimeKind, with no time
        /// zone conversion.
        /// </summary>
        public static DateTime GetDateTime(ulong iTime) {
            DateTime dateTimeStart = new DateTime(1970, 1, 1);
            dateTimeStart = dateTimeStart.AddSeconds(iTime);
            return dateTimeStart;
        }

        public static UInt64 GetUlongTime(DateTime dt) {
            UInt64 iTime = 0;
            try {
                //获取时间戳
                DateTime dateTimeStart = new DateTime(1970, 1, 1);
                TimeSpan span = new TimeSpan(dt.Ticks - dateTimeStart.Ticks);
                 // The cast drops fractional seconds; on any exception the error is logged at
                 // level 2 and 0 is returned.
                 iTime = (UInt64)span.TotalSeconds;
            }
            catch (Exception exc) {
                string strLog = "GetUlongTime Err:" + exc.ToString();
                Utils.MapUtil.LogMessage(strLog, 2);
            }
            return iTime;
        }
        /// <summary>
        /// Builds a number from the MD5 hash of the UTF-8 text: each byte is written as three
        /// decimal digits and the loop stops after three bytes (nine digits), so the largest value
        /// 255255255 fits an int, e.g. bytes 7, 200, 15 give 7200015.
        /// </summary>
        public static int Md5Func(string source) {
            int i;
            string mHashString = string.Empty;
            MD5CryptoServiceProvider mMd5Provider = new MD5CryptoServiceProvider();
            byte[] mSrt = System.Text.Encoding.UTF8.GetBytes(source);
            byte[] mByte = mMd5Provider.ComputeHash(mSrt, 0, mSrt.Length);
            mMd5Provider.Clear();
            for (i = 0; i < mByte.Length; i++) {
                mHashString += Convert.ToString(mByte[i], 10).PadLeft(3,'0');

                if (mHashString.Length >= 9) {
                    break;
                }
            }
            int iValue = Convert.ToInt32(mHashString);
            return iValue;
        }

        public static int IColorTodwClr(IColor c) {
            // Keeps only the low 24 bits of RGB, dropping the high byte.
            int dwClrBGR = c.RGB & 0X00ffffff;
            return dwClrBGR;
        }
        /// <summary>
        /// Packs red into the low byte, green into the middle and blue into the high byte, e.g. red
        /// 0x12, green 0x34, blue 0x56 gives 0x563412.
        /// </summary>
        public static int IColorTodwClr(IRgbColor clr) {
            int dwClrBGR = clr.Red;
            dwClrBGR |= clr.Green << 8;
            dwClrBGR |= clr.Blue << 16;
            return dwClrBGR;
        }
        public static uint RGBTodwClr(byte r,byte g,byte b) {
            // Same byte layout as IColorTodwClr(IRgbColor).
            return (uint)(r | ((uint)g) << 8 | ((uint)b) << 16);
        }

        //Android转换成桌面颜色Code,　发送桌面座标格式　黑色0xff00 0000  ->> -16777216  （int）
        public static IRgbColor GetRgbColor(int iClr) {
            IRgbColor rgbPoint = null;
            rgbPoint = new RgbColorClass();
            // Reverses that layout; the top byte (alpha) is ignored, so 0xff000000 (-16777216)
            // yields red, green and blue 0.
            rgbPoint.Red = (iClr) & 0x000000ff;
            rgbPoint.Green = (iClr & 0x0000ffff) >> 8;
            rgbPoint.Blue = ((iClr) >> 16) & 0x000000ff;
            return rgbPoint;
        }

        //对象序列化后生成的字节数组    
        public static byte[] ObjectToBytes(object obj) {
            using (MemoryStream ms = new MemoryStream()) {
                //创建序列化的具体工作类实例
                System.Runtime.Serialization.IFormatter iFormatter =
                new BinaryFormatter();
                //开始序列化，　第一参数为存储介质流，　第二个参数为序列化对象
                iFormatter.Serialize(ms, obj);
                return ms.ToArray();
            }
        }
        //对象反序列化
        public static object BytesToObject(Byte[] Bytes) {
            using (System.IO.MemoryStream mem = new System.IO.MemoryStream(Bytes)) {
                //创建序列化的具体工作类实例
                System.Runtime.Serialization.IFormatter iFormatter =
                new BinaryFormatter();
                return iFormatter.Deserialize(mem);
            }
        }

        // <summary>将字符串转换为字节数组</summary>
        /// <param name="str">字符串</param>
        /// <returns>字节数组</returns>
        public static byte[] string2bytes(String str) {
            // Encoding.Default depends on the machine, so text should go back through bytes2string
            // on the same setup.
            return System.Text.Encoding.Default.GetBytes(str);
        }

        //跳过双引号字符中的[,]符号
        static int strchrskipquote(string strSource, char c) {
            int ptr = 0;           // 查找每个字节
            for (; ptr < strSource.Length; ptr++) {
                if (strSource[ptr] == c)
                    return ptr;
                if (strSource[ptr] == '"') {     //跳过双引号
                    ptr++;
                    for (; strSource[ptr] != '\0'; ptr++) {
                        if (strSource[ptr] == '\\') {
                            ptr++;
                            if (strSource[ptr] == '\0')
                                break;
                            else continue;
                        }
                        if (strSource[ptr] == '"')
                            break;
                    }
                    if (strSource[ptr] == '\0')
                        break;
                }
            }
            return ptr;
        }
        public static string GetStringJsonstr(string strSource,ref int indexStart,ref int indexEnd, bool bWelbebexCt = true) {
            // Without a marker the scan starts at index 0; otherwise it starts just past the
            // marker, using the matching length field.
            indexStart = strSource.IndexOf(bWelbebexCt?strCtName:strAttrName);
            indexStart = indexStart < 0 ? 0 : indexStart + (bWelbebexCt?iCtNameLen :iAttrNamelen);
            string strTemp = strSource.Substring(indexStart);
            indexEnd = strchrskipquote(strTemp,'}');
            // Keeps text up to and including the closing '}', or the rest of the string when none
            // is found.
            strTemp = strTemp.Substring(0, Math.Min(indexEnd+1, strTemp.Length));
            // indexEnd is changed from an index into strTemp to an index into strSource, e.g.
            // marker at 10 gives start 44, and a '}' at 20 in strTemp gives 64.
            indexEnd = indexEnd + indexStart;
            return strTemp;
        }
        //字符数组转字符串：
        public static string bytes2string(byte[] bytes) {
            return System.Text.Encoding.Default.GetString(bytes);
        }
        public static IMemoryBlobStream2 ObjToMemoryBlob(object obj) {
            System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            formatter.Serialize(stream, obj);

            // The whole serialized stream is copied out so it can be passed to the ArcObjects
            // blob.
            int intLength = (int)stream.Length;
            stream.Position = 0;
            byte[] outData = new byte[intLength];
            stream.Read(outData, 0, intLength);

            IMemoryBlobStream2 outMemCache = new MemoryBlobStreamClass();
            // Passing the first byte by ref hands the blob the start of the array, from which it
            // copies intLength bytes.
            outMemCache.ImportFromMemory(ref outData[0], (uint)intLength);

            return outMemCache;
        }


        // 写入列表中的值
        public static void ConvObjToJToken(object val, string key, ref JObject jo) {
            if (val is string) {
                jo[key] = (string)val;
                return;
            }
            if (val is short) {
                jo[key] = (short)val;
                return;
            }
            if (val is int) {
                jo[key] = (int)val;
                return;
            }

            if (val is double) {
                jo[key] = (double)val;
                return;
            }
            if (val is float) {
                jo[key] = (float)val;
                return;
            }
            if (val is Int64) {
                jo[key] = (Int64)val;
                return;
            }
            if (val is bool) {
                jo[key] = (bool)val;
                return;
            }
            if (val is DateTime) {
                jo[key] = (DateTime)val;
                return;
            }

            if (val is decimal) {
                jo[key] = (decimal)val;
                return;
            }
        }

    }
}
