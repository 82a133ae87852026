/*
 * Map tool that asks for a contour-polygon request from a rectangle dragged on the map. A mouse
 * press starts a rubber-band drag, and the resulting envelope is kept in m_pEnv. The press then
 * checks the projection and the platform connection and shows the contour dialog. With OK, it
 * sends one tagOmapReqContourCli built from the rectangle corners and the dialog values. Every
 * exit path except the projection check puts back extension.currentTool, so the tool acts once per
 * selection.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using VelveNix.Utils;
using OmapCLI;

namespace VelveNix.Toolbar
{
    /// <summary>
    /// 生产DEM（地势）多边形工具
    /// </summary>
    public class Dem : Tool
    {
        public Dem()
        {
        }
        /// <summary>
        /// Static, so it is shared by every Dem instance; it numbers the requests 1, 2, 3 and so on
        /// for the life of the process.
        /// </summary>
        private static int m_iContour = 1;
        private IEnvelope m_pEnv = null;  // 鼠标拉出的矩形，返回其经纬度范围
        /// <summary>
        /// 画矩形
        /// </summary>
        public void DrawRectangle(IActiveView activeView)
        {  //定义一个矩形
            // Cleared first so a failed or skipped drag never leaves the previous rectangle behind
            // for OnMouseDown to use.
            m_pEnv = null;

            if (activeView == null)
                return;

            IScreenDisplay pDisply;
            pDisply = activeView.ScreenDisplay;
            // Draws straight to the window with no screen cache, so the rectangle is temporary and
            // goes away on the next repaint.
            pDisply.StartDrawing(pDisply.hDC, (short)esriScreenCache.esriNoScreenCache);

            IRgbColor pColor;
            pColor = new RgbColorClass();
            // Only red (128) is set, with transparency 50, so the fill is a half-transparent dark
            // red.
            pColor.Red = 128;
            pColor.Transparency = 50;

            SimpleFillSymbol pLineSym;
            pLineSym = new SimpleFillSymbolClass();
            pLineSym.Color = pColor;
            ISymbol obj = pLineSym as ISymbol;
            //跟踪鼠标  
            RubberEnvelopeClass pRENClass = new RubberEnvelopeClass();
            // TrackNew follows the mouse until the button is released and returns the dragged
            // envelope, which is then drawn once more with the same symbol.
            object Env = pRENClass.TrackNew(pDisply, obj);
            pDisply.SetSymbol(obj);

            IEnvelope env = Env as IEnvelope;
            pDisply.DrawRectangle(env);
            pDisply.FinishDrawing();
            m_pEnv = env;
        }

        protected override void OnUpdate()
        {
            Enabled = ArcMap.Application != null;
        }

        // The tool in use before this one, which every exit of OnMouseDown puts back.
        protected override void OnActivate()
        {
            extension.currentTool = ArcMap.Application.CurrentTool;
        }

        protected override void OnMouseUp(MouseEventArgs arg)
        {
        }

        protected override void OnMouseDown(MouseEventArgs arg)
        {
            IActiveView activeView = MapUtil.GetActiveView();
            DrawRectangle(activeView);  // 拉出矩形
            // A click without dragging gives an empty envelope; the previous tool is restored and
            // the view is repainted to remove the drawn outline.
            if (m_pEnv.IsEmpty)   // 如果范围为空，退出
            {
                ArcMap.Application.CurrentTool = extension.currentTool;
                activeView.ScreenDisplay.Invalidate(activeView.Extent, true, (short)esriScreenCache.esriNoScreenCache);
                MapUtil.RefreshView();
                return;
            }
            if (!GlobalValue.CheckCoordProjAvailable()) { return; }//先设置坐标投影的一切判断牵涉到OMAP平台的投影设置
            // Read after the projection check passes, so the request carries the coordinate mode
            // that the check has just confirmed.
            byte ucRealLl = GlobalValue.bRealLl;//其实这一步就是确定投影类型
            if (!GlobalValue.CheckOmapVer()) //检查是否已经链接OMAP平台
            {
                ArcMap.Application.CurrentTool = extension.currentTool;
                activeView.ScreenDisplay.Invalidate(activeView.Extent, true, (short)esriScreenCache.esriNoScreenCache);
                MapUtil.RefreshView();
                return;
            }
            // 弹出等高线参数设置对话框
            DlgContour dlg = new DlgContour();
            dlg.ShowDialog();
            // Repainting after the dialog closes removes the rubber-band rectangle whether or not
            // OK was pressed.
            activeView.ScreenDisplay.Invalidate(activeView.Extent, true, (short)esriScreenCache.esriNoScreenCache);
            MapUtil.RefreshView();

            if (!dlg.m_bClickedOK)  // 如非确定按键，退出工具
            {
                ArcMap.Application.CurrentTool = extension.currentTool;
                return;
            }
            tagOmapReqContourCli  stReqContour = new tagOmapReqContourCli();
            stReqContour.bRealLl = ucRealLl;    // OMAP坐标(WGS84)
            // XMin/YMin and XMax/YMax give opposite corners of the dragged box, in the map's
            // current coordinates.
            stReqContour.x_lng1  = m_pEnv.XMin;    // 框选范围的一点
            stReqContour.y_lat1  = m_pEnv.YMin;
            stReqContour.x_lng2 = m_pEnv.XMax;    // 框选范围的另一点
            stReqContour.y_lat2 = m_pEnv.YMax;
            stReqContour.iValue = 1;  // 文字编码格式: 1 utf-8  2 gb2312
            stReqContour.iCheckFlag = 1;   //合并DEM多边形 1：合并；  0：不合并
            // Post-increment: the first request sends idMap 1 and leaves the counter at 2 for the
            // next one.
            stReqContour.idMap = m_iContour++;  //文件夹地图id
            stReqContour.iPostCnt = 1;    // 连续URL数量
            stReqContour.iElevValue = dlg.m_iElevValue;    // 海拔%1000米
            stReqContour.iMapLevel = dlg.m_iLevel;     // 地形类别
            OmapOperation.GetOmapContour(stReqContour);
            // Switches back to the previous tool after one request, so each new contour area needs
            // the tool to be chosen again.
            ArcMap.Application.CurrentTool = extension.currentTool;

        }
    }
}
