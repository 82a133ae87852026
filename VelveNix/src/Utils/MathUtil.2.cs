/*
 * Static helpers for 2D map geometry and data conversion, with no instances and no shared state
 * beyond one shared CadMath object and the marker constants. GetClockDirection removes consecutive
 * duplicate vertices, sums interior angles and uses Get3PClockDirection to decide on which side
 * each turn lies. IsShapeIn counts ray crossings to test containment. The arc, angle and rotation
 * methods work in radians on ESRI points. The remaining methods convert between track, NURBS, ESRI
 * and WKS points, Unix seconds, packed colours, MD5-derived integers, serialized bytes, JSON
 * tokens, and JSON text found after a marker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using ESRI.ArcGIS.esriSystem;
using Newtonsoft.Json.Linq;

namespace VelveNix.Utils
{
    class MathUtil
    {
       
        /// <summary>
        /// One CadMath object is created when the type initializes; every caller of GetCadInstance
        /// receives this same instance.
        /// </summary>
        private static NurbsCLI.CadMath cadInstance = new NurbsCLI.CadMath();
        public static NurbsCLI.CadMath GetCadInstance()
        {
            return cadInstance;
        }

     
        /// <summary>
        /// 得到三个点是顺时针还是逆时针,-1逆时针，+1顺时针
        /// </summary>
        /// <param name="p">多点数组</param>
        /// <param name="isYAxixToUp">Y轴是否朝上</param>
        /// <returns></returns>
        static int Get3PClockDirection(WKSPoint[] p, bool isYAxixToUp = true)
        {
            // For three points, every cyclic triple yields a cross product of the same sign, so
            // count ends at +3, -3 or 0 (collinear). With Y up, (0,0),(1,0),(1,1) gives z = 1*1 -
            // 0*0 = 1 each time, count = 3, and the result is -1 (counterclockwise).
            int i, j, k;
            int count = 0;
            double z;
            int cnt = 3;
            // Multiplying Y by -1 when the Y axis points down mirrors the points, so the same sign
            // test reports on-screen orientation.
            int reverse = isYAxixToUp ? 1 : -1;
            for (i = 0; i < cnt; i++)
            {
                j = (i + 1) % cnt;
                k = (i + 2) % cnt;
                z = (p[j].X - p[i].X)*(p[k].Y*reverse - p[j].Y*reverse);
                z -= (p[j].Y*reverse - p[i].Y*reverse)*(p[k].X - p[j].X);
                if (z < 0)
                    count--;
                else if (z > 0)
                    count++;
            }
            if (count < 0)
                return +1;
            else if (count > 0)
                return -1;
            else return 0;
        }

        //2013.11.26 shp文件中出现了点重复很多次的情况。得到的点时多个重复的，得到的角度只有0或360。无法判断Y轴的方向，所以需要预处理
        static WKSPoint[] RemoveSamePoints(ref List<WKSPoint> points)
        {
            // Needs at least two points, because the final check reads the last two entries; the
            // input list is only read, never changed.
            List<WKSPoint> v = new List<WKSPoint>();
            int length = points.Count;

            // Each kept point is followed by skipping its identical successors, so A,A,B,B,C
            // becomes A,B,C; the last point is added only if it differs from the one before it, so
            // A,B,C,C also becomes A,B,C.
            for (int i = 0; i < length - 1; i++)
            {
                v.Add(points[i]);
                for (; i < length - 1; ) //如果此点和后续点重复，跳过后续
                {
                    if (points[i].X == points[i + 1].X && points[i].Y == points[i + 1].Y)
                        i++;
                    else
                        break;
                }
            }
            if(points[length-1].X!=points[length-2].X || points[length-1].Y!=points[length-2].Y)
                v.Add(points[length-1]);//加入最后一个
           
            return v.ToArray();

        }

        /// <summary>
        /// 得到顺时针还是逆时针方式，通过多边形到各个增加的角度求和得到
        /// </summary>
        ///<param name="points">所有的点</param>
        /// <returns></returns>
        public static int GetClockDirection(ref List<WKSPoint> points, bool isYAxixToUp = true)
        {
            // Duplicates are removed first because a zero-length edge would give a 0/0 cosine
            // below.
            WKSPoint[] pts = RemoveSamePoints(ref points);
            double alljiaodu = 0;
            // The last point is treated as the closing repeat of the first, so pointcount is the
            // number of distinct vertices of the ring.
            int pointcount = pts.Length - 1;
            double tb = 0.001;
            // Above 2000 vertices the relative tolerance on the angle sum becomes 0.0001 instead
            // of 0.001.
            if(pointcount>2000)			//点多的时候误差精度范围放大一些，一般线是0.001，点多的时候精度会变差
                tb = 0.0001;				//这里只是经验值
            for (int i = 0; i < pointcount; i++)
            {
                double a = 0;
                double b = 0;
                double c = 0;
                double d = 0;
                var p = pts[i];
                WKSPoint p2,p3;
                // The last two vertices wrap around: the second-to-last uses pts[0] as its third
                // point, and the last uses pts[0] and pts[1].
                if (i == pointcount - 2)
                {
                    p2 = pts[i + 1];
                    p3 = pts[0];
                }
                else if (i == pointcount - 1)
                {
                    p2 = pts[0];
                    p3 = pts[1];
                }
                else
                {
                    p2= pts[i+1];
                    p3 = pts[i+2];
                }

                a = p2.X - p.X;
                b = p2.Y - p.Y;
                c = p3.X - p2.X;
                d = p3.Y - p2.Y;
                double jiaodu = 0;
                double cos_y = 0;
                double multip = 0;
                multip = a*c + b*d;
                var l1 = Math.Sqrt(a*a + b*b);
                var l2 = Math.Sqrt(c*c + d*d);
                // The cosine of the turn between consecutive edges comes from their dot product;
                // clamping to [-1,1] keeps Acos from returning NaN on rounding overshoot.
                cos_y = multip/(l1*l2);
                if (cos_y > 1.0)
                    cos_y = 1.0;
                if (cos_y < -1.0)
                    cos_y = -1;
                jiaodu = Math.Acos(cos_y) * 180d / Math.PI;
                // Subtracting the turn from 180 gives the angle between the two edges; a straight
                // continuation gives 180 and a full reversal gives 0, and both skip the side test.
                jiaodu = 180 - jiaodu;		//内角
                if (jiaodu != 0 && jiaodu != 180d)		//100%一致，没有增加弧度
                {
                    int dir = Get3PClockDirection(new WKSPoint[] { p, p2, p3 }, true);
                    // A counterclockwise turn (dir -1) takes the reflex side, 360 minus the angle,
                    // so all angles are measured on one side of the path.
                    if (dir== -1)		//当三个点正好一条直线时，结果为0
                        jiaodu = 360d - jiaodu;
                }
                alljiaodu += jiaodu;
            }
            // A simple polygon's interior angles sum to (n-2)*180. A clockwise Y-up square
            // (0,0),(0,1),(1,1),(1,0),(0,0) turns right four times, summing 4*90 = 360 = (4-2)*180
            // and returning 1; traversed counterclockwise it sums 4*270 = 1080 and returns -1.
            double tjiao = (pointcount - 2) * 180;			//判断误差值0.001
            if (Math.Abs(alljiaodu / tjiao  - 1) <= tb)
                return 1;	//顺时针
            else
                return -1;
        }
       
        /// <summary>
        /// Casts a ray from the target toward +X and counts edge crossings, with the last vertex
        /// joined back to the first; an odd count means inside. For the square
        /// (0,0),(2,0),(2,2),(0,2) and point (1,1), only the vertical edge at x = 2 counts, giving
        /// 1, so it returns true.
        /// </summary>
        public static bool IsShapeIn(List<WKSPoint> PointsOrg, WKSPoint PointTrg)
        {
            int iPointCnt=PointsOrg.Count;
            double y = PointTrg.Y;
            double x = PointTrg.X;			
            int ncount = 0;
            // Two point objects are reused for every edge by resetting their coordinates with
            // PutCoords.
            ESRI.ArcGIS.Geometry.IPoint p1 = new ESRI.ArcGIS.Geometry.PointClass();
            ESRI.ArcGIS.Geometry.IPoint p2 = new ESRI.ArcGIS.Geometry.PointClass();
            for (int i = 0; i < iPointCnt; i++)
            {
                p1.PutCoords(PointsOrg[i].X, PointsOrg[i].Y);
                int j = (i + 1) == iPointCnt ? 0 : (i + 1);
                p2.PutCoords(PointsOrg[j].X, PointsOrg[j].Y);

                if (p1 == p2)			//2013.07.23 shp文件中可能出现指向自己或下一个点重复的情况
                {
                    if (p1.Y == y && p1.X >= x)
                    {
                        ncount++;
                        i++;
                        continue;
                    }
                }

                if (p1.Y == p2.Y)
                {
                    // A horizontal edge lying on the ray's line is counted when either end is at
                    // or right of x, and the following edge is then skipped by the extra i++.
                    if (p1.Y == y && (!(p1.X < x) || !(p2.X < x)))
                    {
                        ncount++;
                        i++;
                        continue;
                    }
                }
                else if (p1.X == p2.X)
                {
                    if (p1.X >= x)
                    {
                        double dblMax = (p1.Y > p2.Y) ? p1.Y : p2.Y;
                        double dblMin = (p1.Y < p2.Y) ? p1.Y : p2.Y;
                        // Half-open ranges such as [min, max) keep a vertex shared by two edges
                        // from being counted twice.
                        if (y < dblMax && y >= dblMin)
                            ncount++;
                    }
                    continue;
                }
                else
                {
                    double dblMax = (p1.Y > p2.Y) ? p1.Y : p2.Y;
                    double dblMin = (p1.Y < p2.Y) ? p1.Y : p2.Y;
                    if (y >= dblMin && y < dblMax)
                    {
                        // Linear interpolation gives the X at which the edge crosses the
                        // horizontal line through the target.
                        double dblX = (y - p1.Y) * (p2.X - p1.X)/ (p2.Y - p1.Y)+ p1.X;
                        double dblXMax = (p1.X > p2.X) ? p1.X : p2.X;
                        double dblXMin = (p1.X < p2.X) ? p1.X : p2.X;
                        if (dblX >= x && dblX >= dblXMin && dblX < dblXMax)
                            ncount++;
                    }
                    continue;
                }
            }
            if (ncount % 2 == 0)
                return false;
            return true;
        }



        /// <summary>
        /// 通过弧度得到弧线的中心点
        /// </summary>
        /// <param name="BeginPoint">起点</param>
        /// <param name="EndPoint">终点</param>
        /// <param name="bulge">弧度值</param>
        /// <param name="CenterPoint">中心点</param>
        public static void GetArcCenterByBulge(ESRI.ArcGIS.Geometry.IPoint BeginPoint, ESRI.ArcGIS.Geometry.IPoint EndPoint, double bulge, ref ESRI.ArcGIS.Geometry.IPoint CenterPoint)
        {
            double x1 = BeginPoint.X;
            double x2 = EndPoint.X;
            double y1 = BeginPoint.Y;
            double y2 = EndPoint.Y;
            // The bulge b becomes the factor (1/b - b)/2, the offset from the chord midpoint along
            // the chord's left normal, scaled by half the chord vector. With b = 1 (half circle)
            // the factor is 0 and the center is the midpoint. A zero bulge, a straight segment,
            // has no finite center.
            bulge = 0.5 * (1.0 / (bulge) - (bulge));
            // Example: begin (0,0), end (2,0), b = tan(pi/8) = 0.4142 gives factor (2.4142 -
            // 0.4142)/2 = 1, so the center is (1, 1), at distance sqrt(2) from both ends.
            CenterPoint.X = 0.5 * ((x1 + x2) - (y2 - y1) * bulge);			//圆心是两个端点的连线中心点平移而来的
            CenterPoint.Y = 0.5 * ((y1 + y2) + (x2 - x1) * bulge);
        }

        /// <summary>
        /// 通过弧度
        /// </summary>
        /// <param name="dStartAngle">起始角度</param>
        /// <param name="dEndAngle">终止角度</param>
        /// <param name="bCounterClockwise">是否逆时针</param>
        /// <returns></returns>
        public static double GetBulge(
            double dStartAngle, 
            double dEndAngle,
            bool bCounterClockwise)
        {
            // 弧度值大于0，则圆弧方向为逆时针;小于0，方向为顺时针

            if (dStartAngle < 0)
                dStartAngle += Math.PI * 2.0;
            // Negative angles are shifted into [0, 2pi) before subtracting, so the sweep is
            // measured in the requested direction.
            if (dEndAngle < 0)
                dEndAngle += Math.PI * 2.0;
            double dAngle = 0;
            if(bCounterClockwise)
                dAngle = dEndAngle - dStartAngle;
            else
                dAngle = dStartAngle - dEndAngle;
            // A negative sweep wraps by adding 2pi, so a sweep that crosses zero keeps its true
            // size.
            if (dAngle < 0)
                dAngle = Math.PI * 2.0 + dAngle;
            double tmp = 0;

            // The bulge is the tangent of a quarter of the sweep. Counterclockwise from 0 to pi/2
            // gives tan(pi/8) = 0.4142; clockwise over the same arc gives -0.4142, so the sign
            // carries the direction.
            tmp = Math.Tan(dAngle / 4.0);
            if(!bCounterClockwise)
                tmp = -tmp;
            return tmp;
        }

        /// <summary>
        /// 得到相对原点的角度（弧度，0到2π）
        /// </summary>
        /// <param name="pPoint">点</param>
        /// <param name="pOrg">原点</param>
        /// <returns></returns>
        public static double GetAngle(ESRI.ArcGIS.Geometry.IPoint pPoint, ESRI.ArcGIS.Geometry.IPoint pOrg = null)
        {
            double dX = pPoint.X;
            double dY = pPoint.Y;
            if (pOrg != null)
            {
                dX -= pOrg.X;
                dY -= pOrg.Y;
            }
            // Vertical offsets are handled before Atan2: up gives pi/2, and anything else,
            // including a point on the origin, gives 1.5pi.
            if (dX == 0)
            {
                if (dY > 0)
                    return Math.PI / 2.0;
                else
                    return Math.PI * 1.5;
            }
            double dResult = (Math.Atan2(dY, dX));
            // Atan2 returns (-pi, pi]; adding 2pi below the X axis maps to [0, 2pi), e.g. (-1,-1)
            // gives -3pi/4 + 2pi = 5pi/4.
            if (dY < 0)
                dResult += Math.PI * 2;
            return dResult;
        }

        /// <summary>
        /// 旋转一个角度的点
        /// </summary>
        /// <param name="pPoint">点</param>
        /// <param name="pOrg">原点</param>
        /// <param name="dAngle">弧度</param>
        /// <param name="dScale">放缩</param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IPoint Rotate(ESRI.ArcGIS.Geometry.IPoint pPoint, ESRI.ArcGIS.Geometry.IPoint pOrg, double dAngle, double dScale=1.0)
        {
            // A null origin means rotation about (0,0).
            if (pOrg == null)
            {
                pOrg = new ESRI.ArcGIS.Geometry.PointClass();
                pOrg.PutCoords(0, 0);
            }
            // The point is rebuilt in polar form around the origin: its distance times dScale, and
            // its current angle plus dAngle. Rotating (1,0) by pi/2 around (0,0) gives about
            // (0,1); a point on the origin stays there because its length is 0.
            double dLen = GetDistance(pPoint, pOrg) * dScale;

            ESRI.ArcGIS.Geometry.PointClass pResult = new ESRI.ArcGIS.Geometry.PointClass();
            ESRI.ArcGIS.Geometry.IPoint pTemp = new ESRI.ArcGIS.Geometry.PointClass();
            pTemp.PutCoords(pPoint.X-pOrg.X,pPoint.Y-pOrg.Y);
            dAngle += GetAngle(pTemp);

            pResult.X = pOrg.X + Math.Cos(dAngle) * dLen;
            pResult.Y = pOrg.Y + Math.Sin(dAngle) * dLen;

            return pResult;
        }



        public static double GetDistance(ESRI.ArcGIS.Geometry.IPoint p1, ESRI.ArcGIS.Geometry.IPoint p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        /// <summary>
        /// Nurbspoint 转 ipoint
        /// </summary>
        /// <param name="pNurbPoint"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IPoint[] ConvToIPoint(NurbsCLI.NurbPoint[] pNurbPoint)
        {
            int iCnt=pNurbPoint.Length;
            ESRI.ArcGIS.Geometry.IPoint[] iPoint = new ESRI.ArcGIS.Geometry.IPoint[iCnt];
            for(int i=0;i<iCnt;i++)
            {
                iPoint[i] = new ESRI.ArcGIS.Geometry.PointClass();
                // Only x and y are copied; the ESRI point's Z is left at its default.
                iPoint[i].X = pNurbPoint[i].x;
                iPoint[i].Y = pNurbPoint[i].y;
            }
            return iPoint;
        }

        public static ESRI.ArcGIS.esriSystem.WKSPoint[] ConvToWksPoint(ESRI.ArcGIS.Geometry.IPoint[] points)
        {
            int ilen = points.Length;
            ESRI.ArcGIS.esriSystem.WKSPoint[] apoints = new WKSPoint[ilen];
            for (int i = 0; i < ilen; i++)
            {
                apoints[i] = new WKSPoint();
                apoints[i].X = points[i].X;
                apoints[i].Y = points[i].Y;
            }
            return apoints;
        }

        public static List<ESRI.ArcGIS.esriSystem.WKSPoint> ConvToListWksPoint(ESRI.ArcGIS.Geometry.IPoint[] points)
        {
            int iLen = points.Length;
            List<WKSPoint> vpts = new List<WKSPoint>(iLen);
            for (int i = 0; i < iLen; i++)
            {
                WKSPoint apt = new WKSPoint();
                apt.X = points[i].X;
                apt.Y = points[i].Y;
                vpts.Add(apt);
            }
            return vpts;
        }
      

        /// <summary>
        /// omap Points 转 NurbPoint
        /// </summary>
        /// <param name="pTrakPoint"></param>
        /// <returns></returns>
        public static NurbsCLI.NurbPoint[] ConvToNurbsPoint(OmapCLI.tagOApiMapTrackPoint[] pTrakPoint)
        {
            int iCnt = pTrakPoint.Length;
            NurbsCLI.NurbPoint[] nurbPoint = new NurbsCLI.NurbPoint[iCnt];
            for (int i = 0; i < iCnt; i++)
            {
                nurbPoint[i] = new NurbsCLI.NurbPoint();
                // Longitude maps to x and latitude to y.
                nurbPoint[i].x = pTrakPoint[i].lng;
                nurbPoint[i].y = pTrakPoint[i].lat;
            }
            return nurbPoint;
        }
        public static ESRI.ArcGIS.Geometry.IPoint[] ConvToIpoint(OmapCLI.tagOApiMapTrackPoint[] pTrakPoint, bool bClose= false)
        {
            // Returns null for a null or empty array.
            if (pTrakPoint == null || pTrakPoint.Length==0)
                return null;
            bool bNeedClose = false;
            int iPointCnt = pTrakPoint.Length;
            // With bClose, a copy of the first point is appended only when the first and last
            // differ by more than 0.00001 in latitude or longitude, so an already closed track is
            // not closed twice.
            if (bClose)   //起点和终点是否完全一致
            {
                if (Math.Abs(pTrakPoint[0].lat - pTrakPoint[iPointCnt-1].lat) > 0.00001
                    || Math.Abs(pTrakPoint[0].lng - pTrakPoint[iPointCnt - 1].lng) > 0.00001)
                {
                    bNeedClose = true;
                    iPointCnt++;
                }
            }
            ESRI.ArcGIS.Geometry.IPoint[] iPoint = new ESRI.ArcGIS.Geometry.IPoint[iPointCnt];
            for (int i = 0; i < pTrakPoint.Length; i++)
            {
                iPoint[i] = new ESRI.ArcGIS.Geometry.PointClass();
                iPoint[i].X = pTrakPoint[i].lng;
                iPoint[i].Y = pTrakPoint[i].lat;
                // Altitude is carried into Z, unlike the NURBS conversions.
                iPoint[i].Z = pTrakPoint[i].iAltitude;
            }
            if (bNeedClose)
            {
                iPoint[pTrakPoint.Length] = new ESRI.ArcGIS.Geometry.PointClass();
                iPoint[pTrakPoint.Length].X = pTrakPoint[0].lng;
                iPoint[pTrakPoint.Length].Y = pTrakPoint[0].lat;
                iPoint[pTrakPoint.Length].Z = pTrakPoint[0].iAltitude;

            }
            return iPoint;
        }

        public static ESRI.ArcGIS.Geometry.IPoint ConvToIpoint(OmapCLI.tagOApiMapTrackPoint pTrakPoint)
        {
            if (pTrakPoint == null)
                return null;
            ESRI.ArcGIS.Geometry.IPoint iPoint = new ESRI.ArcGIS.Geometry.PointClass();
            iPoint.X = pTrakPoint.lng;
            iPoint.Y = pTrakPoint.lat;
            iPoint.Z = pTrakPoint.iAltitude;
            return iPoint;
        }

        public static DateTime GetDateTime(ulong iTime)
        {
            // Treats the value as whole seconds since 1970-01-01; the result has an unspecified
            // DateTimeKind, and no time-zone conversion is made.
            System.DateTime start = new System.DateTime(1970, 1, 1);
            start = start.AddSeconds(iTime);
            return start;
        }

        public static ulong GetUlongTime(DateTime dt)
        {
            ulong ul=0;
            try{
            DateTime dt2 = new DateTime(1970, 1, 1);
            TimeSpan ts = new TimeSpan(dt.Ticks - dt2.Ticks);
            // The inverse of GetDateTime: fractional seconds are truncated by the cast, and any
            // exception is logged and leaves the result 0.
            ul = (ulong)ts.TotalSeconds; 
            }catch(Exception ex)
            {
                Utils.MapUtil.LogMessage("GetUlongTime Err:" + ex.ToString(), CodeUtil.En_LogLevel.enLogNormalErr);
            }
            return ul;
        }
        /// <summary>
        /// 计算字符串的MD5值，并不安全
        /// </summary>
        /// <param name="source">原始字符串</param>
        /// <returns>MD5结果</returns>
       

        public static int Md5Func(string source)
        {
            MD5 md5Hasher = new MD5CryptoServiceProvider();          
            
            // The string is hashed as UTF-8 bytes.
            byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(source));
            
            md5Hasher.Clear();            
            
            string vl = string.Empty;
            for (var i = 0; i < data.Length; i++)
            {
               // Each hash byte becomes three decimal digits, and the loop stops once nine digits
               // exist, after the first three bytes. Bytes 7, 200, 45 give "007200045", parsed as
               // 7200045; the largest value, 255255255, fits in an int.
               vl +=Convert.ToString(data[i], 10).PadLeft(3,'0');
               if (vl.Length >= 9)  //暂时转为9位数
                   break;
            }

            

            return Convert.ToInt32(vl);
        }


        public static int IColorTodwClr(ESRI.ArcGIS.Display.IColor c)
        {
            // Keeps only the low 24 bits of the colour's RGB value.
            return c.RGB & (255 << 16 | 255 << 8 | 255);
        }

        public static int IColorTodwClr(ESRI.ArcGIS.Display.IRgbColor clr)
        {
            // Packs red into the low byte, green into the middle and blue into the high byte, the
            // same layout as RGBTodwClr: r 0x12, g 0x34, b 0x56 give 0x563412.
            return clr.Red | (clr.Green << 8) | (clr.Blue << 16);
        }

        public static uint RGBTodwClr(byte r, byte g, byte b)
        {
            return r | ((uint)g << 8) | ((uint)b << 16);
        }

        public static ESRI.ArcGIS.Display.IRgbColor GetRgbColor(int iClr)
        {
            ESRI.ArcGIS.Display.IRgbColor pRet = new ESRI.ArcGIS.Display.RgbColorClass();
            // Unpacks the layout above, so 0x563412 gives red 0x12, green 0x34 and blue 0x56.
            pRet.Red = iClr & ((1 << 8)-1);
            pRet.Green = (iClr & ((1 << 16)-1)) >> 8;
            pRet.Blue = (iClr) >> 16;
            return pRet;
        }



        /// <summary>
        /// 将一个object对象序列化，返回一个byte[]         
        /// </summary>
        /// <param name="obj">能序列化的对象</param>
        /// <returns></returns>
        public static byte[] ObjectToBytes(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The object graph must be serializable by BinaryFormatter, and BytesToObject
                // reverses this.
                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 将一个序列化后的byte[]数组还原         
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        public static object BytesToObject(byte[] Bytes)
        {
            using (MemoryStream ms = new MemoryStream(Bytes))
            {
                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                return formatter.Deserialize(ms);
            }
        }
        /// <summary>
        /// string转byte[]
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] string2bytes(string str)
        {
            // Encoding.Default is the system code page, so this and bytes2string round-trip only
            // for characters that code page can represent.
            return System.Text.Encoding.Default.GetBytes(str);
        }

        /// <summary>
        /// Returns the index of the first c outside double-quoted spans, where a backslash inside
        /// quotes skips the next character; if no c is found, it returns the string length.
        /// </summary>
        private static int strchrskipquote(string strSource, char c)
        {
            int i = 0;
            for (; i < strSource.Length; ++i)
            {
                if (strSource[i] == c)
                    return i;
                if (strSource[i] == '\"')
                {
                    ++i;
                    for (; strSource[i] != 0; ++i)
                    {
                        if (strSource[i] == '\\')
                        {
                            ++i;
                            if (strSource[i] == 0)
                                break;
                        }
                        else if (strSource[i] == '\"')
                            break;
                    }
                    if (strSource[i] == 0)
                        break;
                }
            }
            return i;
        }

        /// <summary>
        /// Marker for the first JSON block; iCtNameLen is the fixed number of characters skipped
        /// after the match.
        /// </summary>
        public static string strCtName ="<?welbebex_ct name=\"welbebex_shp\">";    //入库时有，出库时没有。
        static int iCtNameLen = 30;       //db.C里公式：sizeof("<?welbebex_ct name=\"")+strlen("welbebex_shp")+sizeof("\">")-1;
        /// <summary>
        /// Marker for the attribute JSON block; iAttrNamelen is its skip length.
        /// </summary>
        public static string strAttrName = "<\"gis_Attribute\">";           //入库时有，出库时没有。  
        static int iAttrNamelen = 17;       //db.C里公式： sizeof("<\"")+strlen("gis_Attribute")+sizeof("\">")-1;
        
        /// <summary>
        /// 从Description或Attribute中得到Json字符串
        /// </summary>
        /// <param name="strSource">原始字符串</param>
        /// <param name="indexStart">截取起点</param>
        /// <param name="indexEnd">截取终点</param>
        /// <param name="bWelbebexCt">获取Ovital_ct的值，还是gis_Attr的值</param>
        /// <returns></returns>
        public static string GetStringJsonstr(string strSource ,ref int indexStart,ref int indexEnd,bool bWelbebexCt=true)
        {
            indexStart = strSource.IndexOf(bWelbebexCt?strCtName:strAttrName);
            // If the marker is missing, the search starts at the beginning of the string.
            indexStart = indexStart < 0 ? 0 : indexStart + (bWelbebexCt?iCtNameLen:iAttrNamelen);
            string strJsonStr = strSource.Substring(indexStart);
            // Quoted text is skipped so that a '}' inside a string value does not end the block.
            indexEnd = strchrskipquote(strJsonStr, '}');	//跳过引号中的内容，防止字符串中包含}         
            // Keeps text up to and including the first unquoted '}'; Math.Min covers the case with
            // no '}', where indexEnd equals the length.
            strJsonStr= strJsonStr.Substring(0, Math.Min(indexEnd + 1, strJsonStr.Length));
            // indexEnd is converted back to an index in strSource, so callers can cut the whole
            // block from the original string.
            indexEnd = indexEnd + indexStart;
            return strJsonStr;
        }

        /// <summary>
        /// byte[]转string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string bytes2string(byte[] bytes)
        {
            return System.Text.Encoding.Default.GetString(bytes);
        } 

        /// <summary>
        /// 转为MemoryBlob内存流
        /// </summary>
        public static IMemoryBlobStream2 ObjToMemoryBlob(object obj)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            Stream pMemoryStream = new MemoryStream();
            bf.Serialize(pMemoryStream, obj);//将对象序列号到内存中  
        
             // The stream is rewound and copied into an array, because ImportFromMemory takes a
             // reference to the first byte and a length.
             int length = (int)pMemoryStream.Length;
             pMemoryStream.Position = 0;

             byte[] theByte = new byte[length];
             pMemoryStream.Read(theByte, 0, length); //读入内存字节流  
             IMemoryBlobStream2 pBlob = new ESRI.ArcGIS.esriSystem.MemoryBlobStreamClass();
             pBlob.ImportFromMemory(ref theByte[0], (uint)length);


           

             return pBlob;
        }

        /// <summary>
        /// 转为Json字符串
        /// </summary>
        public static void ConvObjToJToken(object val, string key, ref JObject jo)
        {

            // Only these primitive types, plus DateTime and decimal, are written under key; any
            // other value, including null, leaves jo unchanged.
            if (val is string)
            {
                jo[key] = (string)val;
            }
            else if (val is int)
            {
                jo[key] = (int)val;
            }
            else if (val is short)
            {
                jo[key] = (short)val;
            }
            else if (val is double)
            {
                jo[key] = (double)val;
            }
            else if (val is float)
            {
                jo[key] = (float)val;
            }
            else if (val is long)
            {
                jo[key] = (long)val;
            }
            else if (val is bool)
            {
                jo[key] = (bool)val;
            }else if(val is DateTime)
            {
                jo[key] = (DateTime)val;
            }else if(val is decimal)
            {
                 jo[key] = (decimal)val;
            }
        }       
    }
}
