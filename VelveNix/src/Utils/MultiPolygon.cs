/*
 * Holds one polygon as an outer ring of WKSPoint vertices plus its inner rings, which start as an
 * empty list.
 */
using System.Collections.Generic;
  
  
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace VelveNix.Utils
{
    //polygon对应的结构类
    class MultiPolygon
    {
        public List<WKSPoint> vOutShape;
        public List<List<WKSPoint>> vInnorShape;

        public MultiPolygon(List<WKSPoint> outer)
        {
            vOutShape = outer;
            vInnorShape = new List<List<WKSPoint>>();
        }
    }
}
