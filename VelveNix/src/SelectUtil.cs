/*
 * Lets the user drag a rectangle on the active map view and selects features with that shape, or
 * clears the map's selection. Both fetch the map through MapUtil.GetIMap and cast it to
 * IActiveView, then redraw only the selection phase.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop;
using OmapCLI;
using VelveNix.Utils;
using VelveNix.Map;

namespace VelveNix
{
    class SelectUtil
    {
        public static void SelectByShape()   //该方法通过用户绘制矩形框选中地图上的要素
        {
            IMap pMap = MapUtil.GetIMap();
            IActiveView pActiveView = (IActiveView)pMap;
            RubberRectangularPolygon pPolygon = new RubberRectangularPolygonClass();
            // TrackNew blocks until the user finishes dragging, then returns the rectangle as a
            // polygon.
            IGeometry pGeo = pPolygon.TrackNew(pActiveView.ScreenDisplay, null);        

            // Passing false selects every matching feature, not just one; the null environment
            // falls back to the application's selection settings.
            pMap.SelectByShape(pGeo, null, false);   //按框选中要素
            // Redraws only the selection highlight so the layers are not repainted.
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
        }
        public static void ClearSelection()
        {
            IMap pMap = MapUtil.GetIMap();
            pMap.ClearSelection();
            ((IActiveView)pMap).PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            return;
        }
    }
}
