/*
 * Holds a polygon as one outer ring of WKSPoint vertices plus a list of inner rings, which starts
 * empty; the constructor keeps the caller's outer list.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace VelveNix.Utils
{
      //定义一个记录所有存在嵌套和没有嵌套的多连边多边形衔接处处理方式
    class MultiPolygon
    {
        /// <summary>
        /// 外面的坐标
        /// </summary>
        public List<WKSPoint> vOutShape;
        /// <summary>
        /// 内圈的坐标
        /// </summary>
        public List<List<WKSPoint>> vInnorShape;

        public MultiPolygon(  List<WKSPoint> outer  )
        {
            vOutShape = outer;
            vInnorShape= new List<List<WKSPoint>>();
        }
    }
}
