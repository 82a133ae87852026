using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using OmapCLI;
using OmapStandIn;
using VelveNix.Utils;
using Xunit;

namespace JobTests
{
    /// <summary>Import from Omap: the add-in's button in Omap's toolbar imports the objects selected there.</summary>
    public class ImportTests
    {
        /// <summary>Loads the objects into Omap, selects them and presses the add-in's button there.</summary>
        static List<OmapObj> Import(string objects)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, objects);
            int before = OmapProgram.Roots.Count;
            OmapProgram.LoadFile(file);
            List<OmapObj> loaded = OmapProgram.Roots.Skip(before).ToList();
            OmapProgram.Select(loaded.Select(o => o.id));
            Press();
            return loaded;
        }

        /// <summary>
        /// Presses the button once the add-in's timer has put it into Omap's toolbar. Omap's projection is set to
        /// lat/lng first, so the add-in asks which to use: OK takes the map's.
        /// </summary>
        static void Press()
        {
            Job.WaitForOmapButton();
            OmapWndCLI.g_omapCli.SetSysCoordProj(new tagPrj { iCoordType = 2 });
            Job.Answer<DlgCoordTips>(d => ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick());
            OmapProgram.ClickButton();
        }

        /// <summary>The feature layer of folder_wkid_suffix under the group of its kind, or null.</summary>
        static IFeatureLayer Layer(IMap map, string folder, string suffix)
        {
            ICompositeLayer group = Job.Group(map, suffix);
            string name = folder + "_" + map.SpatialReference.FactoryCode + "_" + suffix;
            return Enumerable.Range(0, group == null ? 0 : group.Count).Select(i => group.get_Layer(i)).OfType<IFeatureLayer>().SingleOrDefault(l => l.Name == name);
        }

        static object Value(IFeature feature, string field)
        {
            return feature.get_Value(feature.Fields.FindField(field));
        }

        [Fact]
        public void Pressing_the_button_imports_the_selected_objects_as_features_of_new_layers()
        {
            Job.Run(session =>
            {
                OmapProgram.ButtonTip = null;
                List<OmapObj> folders = Import("folder Survey\nsign Well A: 116.395,39.905\ntrack Path: 116.390,39.900 116.400,39.905 #00FFFF\nend\n" +
                    "folder Plan\nshape Field: 116.390,39.900 116.395,39.900 116.395,39.905 #FF00FF\nend\n");
                IMap map = session.Map;

                Assert.Equal("导入对象完毕。", session.Application.StatusBar.get_Message(0));
                Assert.Equal(new[] { "Shape", "Track", "Sign" }.Select(s => map.Name + "_Omap_" + s), Enumerable.Range(0, 3).Select(i => map.get_Layer(i).Name));
                IFeature well = Job.Features(Layer(map, "Survey", "Sign")).Single();
                Assert.Equal(folders[0].children[0].id, Convert.ToUInt32(Value(well, "O_Id")));
                Assert.Equal("Well A", Value(well, "O_Name"));
                Assert.Equal(448265.0, ((IPoint)well.Shape).X, 0);
                Assert.Equal(4419156.1, ((IPoint)well.Shape).Y, 0);
                IFeatureLayer paths = Layer(map, "Survey", "Track");
                Assert.Equal(2, ((IPointCollection)Job.Features(paths).Single().Shape).PointCount);
                IUniqueValueRenderer renderer = (IUniqueValueRenderer)((IGeoFeatureLayer)paths).Renderer;
                Assert.Equal("O_LClr", renderer.get_Field(0));
                Assert.Contains("16776960", Enumerable.Range(0, renderer.ValueCount).Select(renderer.get_Value));
                IFeature field = Job.Features(Layer(map, "Plan", "Shape")).Single();
                Assert.Equal(16711935, Convert.ToInt32(Value(field, "O_AClr")));
                Assert.Equal(1, ((IGeometryCollection)field.Shape).GeometryCount);
                Assert.Equal("OmapDatabase.gdb", Path.GetFileName(((IDataset)paths.FeatureClass).Workspace.PathName));
                Assert.True(((IFeatureLayer)map.get_Layer(3)).FeatureClass.FindField("O_Id") >= 0);
            });
        }

        [Fact]
        public void An_object_imported_again_replaces_its_feature()
        {
            Job.Run(session =>
            {
                Import("folder Again\nsign Tower: 116.40,39.91\nend\n");
                int oid = Job.Features(Layer(session.Map, "Again", "Sign")).Single().OID;

                Press();

                Assert.NotEqual(oid, Job.Features(Layer(session.Map, "Again", "Sign")).Single().OID);
            });
        }

        [Fact]
        public void A_folder_whose_name_is_no_valid_class_name_gets_no_layer_and_is_listed()
        {
            Job.Run(session =>
            {
                string message = null;
                Job.AnswerMessage(DialogResult.OK, text => message = text);

                Import("folder 1st-floor\nsign Gate: 116.40,39.91\nend\nfolder Floor\nsign Door: 116.40,39.91\nend\n");

                Assert.Null(Layer(session.Map, "1st-floor", "Sign"));
                Assert.Single(Job.Features(Layer(session.Map, "Floor", "Sign")));
                Assert.EndsWith("1st-floor;\n", message);
            });
        }

        [Fact]
        public void A_shape_point_at_altitude_65536_starts_a_second_ring()
        {
            Job.Run(session =>
            {
                Import("folder Rings\nshape Yard: 116.400,39.900 116.403,39.900 116.403,39.903 116.400,39.903 " +
                    "116.405,39.900,65536 116.408,39.900 116.408,39.903 116.405,39.903\nend\n");

                IGeometryCollection rings = (IGeometryCollection)Job.Features(Layer(session.Map, "Rings", "Shape")).Single().Shape;
                Assert.Equal(2, rings.GeometryCount);
                Assert.Equal(new[] { 5, 5 }, Enumerable.Range(0, 2).Select(i => ((IPointCollection)rings.get_Geometry(i)).PointCount));
            });
        }

        [Fact]
        public void A_curved_track_is_sampled_through_its_control_points()
        {
            Job.Run(session =>
            {
                Import("folder Curves\ncurve Canal: 116.390,39.910 116.393,39.915 116.397,39.908 116.400,39.914 116.404,39.910\nend\n");

                IPointCollection line = (IPointCollection)Job.Features(Layer(session.Map, "Curves", "Track")).Single().Shape;
                Assert.True(line.PointCount > 5, line.PointCount + " points");
            });
        }
    }
}
