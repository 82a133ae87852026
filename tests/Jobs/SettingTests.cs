using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using Host;
using OmapStandIn;
using VelveNix.Utils;
using Xunit;
using AddInButton = ESRI.ArcGIS.Desktop.AddIns.AddInButton;

namespace JobTests
{
    /// <summary>The settings dialog (Setting button): its coordinate-system and move-Omap buttons against the Omap stand-in.</summary>
    public class SettingTests
    {
        /// <summary>Opens the settings dialog and presses one of its buttons; the dialog is closed if it stays open.</summary>
        internal static void Press(HostSession session, string button)
        {
            Job.Answer<DlgSetting>(d =>
            {
                ((Button)d.Controls[button]).PerformClick();
                d.Close();
            });
            ((AddInButton)session.AddIns.Items["Welbebex_VelveNix_Setting"]).Click();
        }

        [Fact]
        public void SetCoordinateSystem_sends_the_maps_projection_to_Omap()
        {
            Job.Run(session =>
            {
                Job.OmapProjection(false);
                string tip = null;
                Job.Answer<DlgCoordTips>(t => { tip = t.Controls.Find("label_OmapCoord", true)[0].Text; ((Button)t.Controls.Find("btnOK", true)[0]).PerformClick(); });
                Press(session, "btnSetCoord");
                Assert.Equal("奥维坐标系类型为：经纬度坐标", tip);
                Assert.Equal("type 4, CM 117, FE 500000, FN 0, k 1, a 6378137, 1/f 298.257222101", OmapProgram.Projection);
            });
        }

        [Fact]
        public void SetCoordinateSystem_when_both_match_only_says_so()
        {
            Job.Run(session =>
            {
                Job.OmapProjection(true);
                string text = null;
                Job.AnswerMessage(DialogResult.OK, t => text = t);
                Press(session, "btnSetCoord");
                Assert.Equal("当前[ArcMap]和[Omap]的坐标系一致，无需再设置。", text);
            });
        }

        [Fact]
        public void MoveOmap_centres_Omap_on_the_view_at_the_level_of_the_scale()
        {
            Job.Run(session =>
            {
                Job.OmapProjection(true);
                session.Map.MapScale = 5000;
                IEnvelope view = session.ActiveView.Extent;
                Press(session, "btnSetOmapPosition");
                double[] centre = OmapProgram.FromLl(2, OmapProgram.ViewLng, OmapProgram.ViewLat);
                Assert.Equal(16, OmapProgram.ViewLevel);
                Assert.Equal((view.XMin + view.XMax) / 2, centre[0], 3);
                Assert.Equal((view.YMin + view.YMax) / 2, centre[1], 3);
            });
        }

        [Fact]
        public void MoveOmap_at_a_scale_under_600_takes_level_20()
        {
            Job.Run(session =>
            {
                Job.OmapProjection(true);
                session.Map.MapScale = 590;
                Press(session, "btnSetOmapPosition");
                Assert.Equal(20, OmapProgram.ViewLevel);
            });
        }

        [Fact]
        public void MoveOmap_refuses_a_Web_Mercator_map()
        {
            Job.Run(session =>
            {
                Job.OmapProjection(true);
                OmapProgram.ViewLevel = 3;
                session.Map.SpatialReference = SpatialReferences.FromPrj("PROJCS[\"WGS_1984_Web_Mercator_Auxiliary_Sphere\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Mercator_Auxiliary_Sphere\"],PARAMETER[\"False_Easting\",0],UNIT[\"Meter\",1]]");
                string text = null;
                Job.AnswerMessage(DialogResult.OK, t => text = t);
                Press(session, "btnSetOmapPosition");
                Assert.Equal("当前坐标为Web墨卡托，不支持该操作", text);
                Assert.Equal(3, OmapProgram.ViewLevel);
            });
        }
    }
}
