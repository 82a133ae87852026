using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Host;
using OmapCLI;
using OmapStandIn;
using VelveNix.Utils;
using Xunit;
using Button = System.Windows.Forms.Button;

namespace JobTests
{
    /// <summary>Dem tool: a rectangle dragged on the map asks Omap for the contour polygons of that box.</summary>
    public class DemTests
    {
        /// <summary>A host tool in use before the Dem tool is chosen.</summary>
        class PanTool : ICommandItem { }

        static readonly ICommandItem Previous = new PanTool();
        static readonly IEnvelope Box = new EnvelopeClass { XMin = 448200, YMin = 4418300, XMax = 449800, YMax = 4419500 };

        /// <summary>
        /// Chooses the Dem tool while another tool is in use and drags the rectangle (null: a click without a drag).
        /// Omap's projection is lat/lng, so after a drag the add-in asks which to use: OK takes the map's.
        /// </summary>
        static void Drag(HostSession session, IEnvelope box)
        {
            AddInTool dem = (AddInTool)session.AddIns.Items["Welbebex_VelveNix_Dem"];
            session.Application.CurrentTool = Previous;
            dem.Activate();
            session.Application.CurrentTool = new ToolCommandItem(dem);
            ((ScreenDisplay)session.ActiveView.ScreenDisplay).LastDrag = box;
            OmapWndCLI.g_omapCli.SetSysCoordProj(new tagPrj { iCoordType = 2 });
            if (box != null)
                Job.Answer<DlgCoordTips>(d => ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick());
            dem.MouseDown(1, 0, 100, 100);
        }

        /// <summary>Answers the contour dialog with the elevation and level, then OK or Cancel.</summary>
        static void Contour(int elevation, int level, bool ok = true)
        {
            Job.Answer<DlgContour>(d =>
            {
                ((NumericUpDown)d.Controls.Find("numElevValue", true)[0]).Value = elevation;
                ((NumericUpDown)d.Controls.Find("numLevel", true)[0]).Value = level;
                ((Button)d.Controls.Find(ok ? "btnOK" : "btnCancel", true)[0]).PerformClick();
            });
        }

        /// <summary>The last contour request that went to Omap (002 keeps it for the re-request).</summary>
        static tagOmapReqContourCli Request()
        {
            object box = typeof(COmapApiCLI).GetField("m_tagConBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(OmapWndCLI.g_omapCli);
            return (tagOmapReqContourCli)box.GetType().GetField("pReq").GetValue(box);
        }

        /// <summary>Envelopes of the features in the _Dem layers of the map's "title_Omap_Dem" group.</summary>
        static List<IEnvelope> DemPolygons(IMap map)
        {
            ICompositeLayer group = Job.Group(map, "Dem");
            List<IEnvelope> polygons = new List<IEnvelope>();
            foreach (IFeatureLayer layer in Enumerable.Range(0, group == null ? 0 : group.Count).Select(i => group.get_Layer(i)).OfType<IFeatureLayer>().Where(l => l.Name.EndsWith("_Dem")))
                foreach (IFeature f in Job.Features(layer))
                {
                    IPointCollection points = (IPointCollection)f.Shape;
                    List<IPoint> p = Enumerable.Range(0, points.PointCount).Select(i => points.get_Point(i)).ToList();
                    polygons.Add(new EnvelopeClass { XMin = p.Min(q => q.X), XMax = p.Max(q => q.X), YMin = p.Min(q => q.Y), YMax = p.Max(q => q.Y) });
                }
            return polygons;
        }

        /// <summary>Omap's terrain is one hill of 1000 m filling the box: the contour at e metres is an ellipse around the
        /// box's centre, sqrt(1 - e/1000) times the box's size. True when the polygons hold that contour of Box.</summary>
        static bool HasContour(List<IEnvelope> polygons, int elevation)
        {
            double s = Math.Sqrt(1 - elevation / 1000.0);
            return polygons.Any(e => Math.Abs(e.XMin - (449000 - 800 * s)) < 0.01 && Math.Abs(e.XMax - (449000 + 800 * s)) < 0.01
                && Math.Abs(e.YMin - (4418900 - 600 * s)) < 0.01 && Math.Abs(e.YMax - (4418900 + 600 * s)) < 0.01);
        }

        [Fact]
        public void A_dragged_rectangle_brings_the_contour_polygons_of_the_box_into_the_Dem_layer()
        {
            Job.Run(session =>
            {
                OmapProgram.DemFiles = null;
                OmapProgram.DemLoaded = true;
                Contour(500, 15);
                Drag(session, Box);
                tagOmapReqContourCli req = Request();
                Assert.Equal(new[] { 448200.0, 4418300, 449800, 4419500 }, new[] { req.x_lng1, req.y_lat1, req.x_lng2, req.y_lat2 });
                Assert.Equal(new[] { 2, 1, 1, 1, 500, 15 }, new[] { req.bRealLl, req.iValue, req.iCheckFlag, req.iPostCnt, req.iElevValue, req.iMapLevel });
                Assert.True(HasContour(DemPolygons(session.Map), 500));
                Assert.StartsWith("获取高程成功", session.Application.StatusBar.get_Message(0));
                Assert.Same(Previous, session.Application.CurrentTool);
            });
        }

        [Fact]
        public void A_click_without_a_drag_asks_nothing_and_puts_back_the_previous_tool()
        {
            Job.Run(session =>
            {
                tagOmapReqContourCli before = Request();
                Drag(session, null);
                Assert.Same(before, Request());
                Assert.Same(Previous, session.Application.CurrentTool);
            });
        }

        [Fact]
        public void Cancel_in_the_contour_dialog_sends_nothing_and_puts_back_the_previous_tool()
        {
            Job.Run(session =>
            {
                tagOmapReqContourCli before = Request();
                Contour(500, 15, false);
                Drag(session, Box);
                Assert.Same(before, Request());
                Assert.Empty(DemPolygons(session.Map));
                Assert.Same(Previous, session.Application.CurrentTool);
            });
        }

        [Fact]
        public void Without_elevation_files_for_the_box_the_user_is_told_to_download_them()
        {
            Job.Run(session =>
            {
                try
                {
                    OmapProgram.DemFiles = new[] { 100.0, 20, 101, 21 };
                    string text = null;
                    Contour(500, 15);
                    Job.AnswerMessage(DialogResult.OK, t => text = t);
                    Drag(session, Box);
                    Assert.Contains("没有高程数据", text);
                    Assert.Empty(DemPolygons(session.Map));
                }
                finally
                {
                    OmapProgram.DemFiles = null;
                }
            });
        }

        [Fact]
        public void Elevation_files_not_yet_loaded_give_minus_7_and_the_add_in_asks_again()
        {
            Job.Run(session =>
            {
                OmapProgram.DemFiles = null;
                OmapProgram.DemLoaded = false;
                Contour(300, 15);
                Drag(session, Box);
                Assert.True(HasContour(DemPolygons(session.Map), 300));
            });
        }
    }
}
