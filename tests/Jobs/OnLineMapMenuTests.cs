using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geometry;
using Host;
using OmapCLI;
using VelveNix;
using VelveNix.Map;
using VelveNix.Toolbar;
using VelveNix.Utils;
using Xunit;
using Button = System.Windows.Forms.Button;

namespace JobTests
{
    /// <summary>The base-map menu: Omap's maps as a base-map layer whose tiles Omap writes into the cache.</summary>
    public class OnLineMapMenuTests
    {
        static readonly string Cache = Path.Combine(Path.GetTempPath(), "VelveNix", "OmapMapDate");

        /// <summary>
        /// Runs the test on the host on the sample map with no base map chosen yet, Omap in the map's coordinate system (as the settings
        /// dialog sets it) and an empty tile cache. The view shows 1600 m on 800 pixels: level 16 at the sample's latitude.
        /// </summary>
        static void Run(System.Action<HostSession> test)
        {
            Job.Run(session =>
            {
                OmapOperation.SetSysCoordProj(MapUtil.GetPrj());
                OnLineMapMenu.enumOmapMapType = 999;
                OnLineMapMenu.pOmapLayer = null;
                OmapMapLayer._omapHelper = null;
                MaplayerDef.googlePixleY = null;
                MaplayerDef.dOffsetX = MaplayerDef.dOffsetY = 0;
                foreach (string name in new[] { "_activeView", "_layerSpatialReference" })
                    typeof(OmapTileHelper).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                if (Directory.Exists(Cache))
                    Directory.Delete(Cache, true);
                test(session);
            });
        }

        static AddInMultiItem Menu(HostSession session)
        {
            return (AddInMultiItem)session.AddIns.Items["Welbebex_OnlineMap_MultiItem"];
        }

        /// <summary>Opens the menu and chooses "Street map", Omap's first default map (id 1, in the cache as 10001).</summary>
        static void ChooseStreetMap(HostSession session)
        {
            Menu(session).Popup();
            Menu(session).Click(1);
        }

        static string[] Tiles(HostSession session, int level)
        {
            string folder = Path.Combine(Cache, "10001", session.Map.SpatialReference.Name, level.ToString());
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png", SearchOption.AllDirectories) : new string[0];
        }

        /// <summary>The raster layers the base map's tile helper keeps for the tiles it has drawn.</summary>
        static ICollection<IRasterLayer> Drawn()
        {
            FieldInfo field = typeof(OmapTileHelper).GetField("mapDrawedRasterId", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((Dictionary<int, IRasterLayer>)field.GetValue(OmapMapLayer._omapHelper)).Values;
        }

        /// <summary>Shows the view's extent moved or scaled, as panning or zooming does.</summary>
        static void Show(HostSession session, double dx, double scale)
        {
            IEnvelope e = session.ActiveView.Extent;
            double cx = (e.XMin + e.XMax) / 2 + dx, cy = (e.YMin + e.YMax) / 2;
            session.ActiveView.Extent = new EnvelopeClass { XMin = cx - e.Width * scale / 2, XMax = cx + e.Width * scale / 2, YMin = cy - e.Height * scale / 2, YMax = cy + e.Height * scale / 2 };
            session.ActiveView.Refresh();
        }

        [Fact]
        public void Choosing_a_default_map_puts_its_tiles_from_Omap_under_the_layers()
        {
            Run(session =>
            {
                AddInMultiItem menu = Menu(session);
                int count = menu.Popup();
                Assert.Equal(new[] { "不加载地图", "Street map", "Satellite map", "Terrain map", "Local tiles" }, Enumerable.Range(0, count).Select(menu.ItemCaption));
                Assert.True(menu.ItemChecked(0));
                Assert.True(menu.ItemBeginGroup(4));

                menu.Click(1);

                Assert.Equal(4, session.Map.LayerCount);
                Assert.Same(OnLineMapMenu.pOmapLayer, session.Map.get_Layer(3));
                string[] tiles = Tiles(session, 16);
                Assert.Equal(49, tiles.Length);
                using (Image image = Image.FromFile(tiles[0]))
                    Assert.Equal(new Size(256, 256), image.Size);
                foreach (string tile in tiles)
                    Assert.Equal(MaplayerDef.googlePixleX[16], double.Parse(File.ReadLines(Path.ChangeExtension(tile, ".pgw")).First()), 6);
                Assert.Equal(49, Drawn().Count(r => r.Valid));
                menu.Popup();
                Assert.True(menu.ItemChecked(1));
            });
        }

        [Fact]
        public void No_map_removes_the_base_map_layer()
        {
            Run(session =>
            {
                ChooseStreetMap(session);
                Menu(session).Click(0);
                Assert.Equal(3, session.Map.LayerCount);
                Assert.Null(OnLineMapMenu.pOmapLayer);
            });
        }

        /// <summary>The upper-left corner each tile's world file gives (its lines 5 and 6), by tile</summary>
        static Dictionary<string, double[]> Corners(HostSession session)
        {
            return Tiles(session, 16).ToDictionary(t => t, t => File.ReadLines(Path.ChangeExtension(t, ".pgw")).Skip(4).Select(double.Parse).ToArray());
        }

        [Fact]
        public void An_offset_set_in_the_settings_moves_the_shown_tiles_by_it()
        {
            Run(session =>
            {
                ChooseStreetMap(session);
                Dictionary<string, double[]> before = Corners(session);
                Job.Answer<DlgSetMapOffset>(o =>
                {
                    ((NumericUpDown)o.Controls["numOffsetX"]).Value = 12.5m;
                    ((NumericUpDown)o.Controls["numOffsetY"]).Value = -30m;
                    ((Button)o.Controls["btnOK"]).PerformClick();
                });
                SettingTests.Press(session, "btn_SetMapOffset");
                // The host draws the view again once the dialogs are closed.
                session.ActiveView.Refresh();

                Dictionary<string, double[]> after = Corners(session);
                Assert.Equal(49, after.Count);
                foreach (KeyValuePair<string, double[]> tile in before)
                {
                    Assert.Equal(tile.Value[0] + 12.5, after[tile.Key][0], 6);
                    Assert.Equal(tile.Value[1] - 30, after[tile.Key][1], 6);
                }
            });
        }

        [Fact]
        public void Levels_outside_5_to_20_are_not_loaded_and_the_next_tick_says_so()
        {
            Run(session =>
            {
                ChooseStreetMap(session);
                Show(session, 0, 4096);
                Assert.Empty(Tiles(session, 4));
                OmapMapLayer._omapHelper.UpdateViewOnTimer();
                Assert.Equal("级别太低(4级)，不加载底图！", session.Application.StatusBar.get_Message(0));
                Show(session, 0, 1.0 / 4096 / 32);
                Assert.Empty(Tiles(session, 21));
                OmapMapLayer._omapHelper.UpdateViewOnTimer();
                Assert.Equal("级别太高(21级)，不加载底图！", session.Application.StatusBar.get_Message(0));
            });
        }

        [Fact]
        public void Past_100_tile_rasters_those_far_off_the_view_are_dropped()
        {
            Run(session =>
            {
                ChooseStreetMap(session);
                Show(session, 20000, 1);
                Assert.Equal(98, Drawn().Count);
                Show(session, 20000, 1);
                Assert.Equal(49, Drawn().Count);
            });
        }

        [Fact]
        public void A_tile_Omap_ignored_is_asked_again_on_the_next_tick()
        {
            Run(session =>
            {
                ChooseStreetMap(session);
                string tile = Tiles(session, 16)[0];
                string[] pgw = File.ReadAllLines(Path.ChangeExtension(tile, ".pgw"));
                File.Delete(tile);
                double x1 = double.Parse(pgw[4]), y2 = double.Parse(pgw[5]), size = 256 * double.Parse(pgw[0]);
                OmapEventHander.GetOmapMapFile(new tagOmapGetMapFileCli
                {
                    iRet = OmapDef.GET_MAP_FILE_RET_ERR_IGNORE, strFile = tile, x_lng1 = x1, x_lng2 = x1 + size, y_lat1 = y2 - size, y_lat2 = y2,
                    width = 256, height = 256, iMapLevel = 16, iMapType = 10001, bRealLl = 2, iFlag = 1,
                });
                Assert.False(File.Exists(tile));
                OmapMapLayer._omapHelper.UpdateViewOnTimer();
                Assert.True(File.Exists(tile));
            });
        }
    }
}
