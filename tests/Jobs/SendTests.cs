using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Host;
using OmapCLI;
using OmapStandIn;
using VelveNix.Utils;
using Xunit;
using AddInButton = ESRI.ArcGIS.Desktop.AddIns.AddInButton;
using Button = System.Windows.Forms.Button;

namespace JobTests
{
    /// <summary>Send: the layers ticked in the layer dialog go to Omap as one tree, and Omap's ids come back into O_Id.</summary>
    public class SendTests
    {
        /// <summary>Omap with no objects and a system projection of latitude/longitude or the sample's GK CM 117E.</summary>
        static void EmptyOmap(bool gk117)
        {
            uint[] ids = OmapProgram.Roots.Select(o => o.id).ToArray();
            OmapWndCLI.g_omapCli.DelOmapObject(ids, ids.Length, false, true);
            Job.OmapProjection(gk117);
        }

        /// <summary>Clicks Send; the layer dialog gets the named layers ticked and OK or Cancel.</summary>
        static void Send(HostSession session, bool ok, params string[] layers)
        {
            Job.Answer<DlgLayerSetting>(d =>
            {
                foreach (TreeNode node in d.m_tvLayersBak.Nodes)
                    node.Checked = layers.Contains(node.Name);
                ((Button)d.Controls.Find(ok ? "m_btnOK" : "m_btnCancel", true)[0]).PerformClick();
            });
            ((AddInButton)session.AddIns.Items["Welbebex_VelveNix_Send"]).Click();
        }

        static IFeatureLayer Layer(HostSession session, string name)
        {
            return (IFeatureLayer)Enumerable.Range(0, session.Map.LayerCount).Select(i => session.Map.get_Layer(i)).Single(l => l.Name == name);
        }

        /// <summary>Each feature went to the group as one object of the type, named after NAME, at the feature's
        /// vertices (map coordinates, which Omap keeps as lat/lng), with NAME as comment, and holds that object's id in O_Id.</summary>
        static void AssertSent(IFeatureLayer layer, OmapObj group, int iType)
        {
            System.Collections.Generic.List<IFeature> features = Job.Features(layer);
            Assert.Equal(layer.Name, group.Name);
            Assert.Equal(features.Count, group.children.Count);
            for (int i = 0; i < features.Count; i++)
            {
                OmapObj o = group.children[i];
                IPointCollection points = features[i].Shape as IPointCollection;
                IPoint[] vertices = points == null ? new[] { (IPoint)features[i].Shape } : Enumerable.Range(0, points.PointCount).Select(points.get_Point).ToArray();
                Assert.Equal(iType, o.iType);
                Assert.Equal(features[i].get_Value(features[i].Fields.FindField("NAME")) + " ", o.Name);
                Assert.Equal(features[i].get_Value(features[i].Fields.FindField("NAME")) + ";\n", o.Comment);
                Assert.Equal(Rounded(vertices.Select(v => OmapProgram.ToLl(2, v.X, v.Y))), Rounded(o.Points));
                Assert.Equal(o.id, Convert.ToUInt32(features[i].get_Value(features[i].Fields.FindField("O_Id"))));
            }
        }

        /// <summary>The distinct points, rounded and sorted: a ring may start at another of its vertices.</summary>
        static string[] Rounded(System.Collections.Generic.IEnumerable<double[]> points)
        {
            return points.Select(p => p[0].ToString("F9") + "," + p[1].ToString("F9")).Distinct().OrderBy(p => p).ToArray();
        }

        [Fact]
        public void Send_puts_the_ticked_layers_under_the_map_title_in_Omap_and_writes_Omaps_ids_back()
        {
            Job.Run(session =>
            {
                EmptyOmap(false);
                Job.Answer<DlgCoordTips>(d => ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick());
                Send(session, true, "Wells", "Parcels");

                Assert.StartsWith("type 4, CM 117, FE 500000", OmapProgram.Projection);
                OmapObj root = Assert.Single(OmapProgram.Roots);
                Assert.Equal(new[] { OmapObj.GROUP, OmapObj.GROUP }, new[] { root.iType, root.children.Single().iType });
                Assert.Equal("GIS工作空间", root.Name);
                OmapObj title = root.children[0];
                Assert.Equal("sample", title.Name);
                Assert.Equal(2, title.children.Count);
                AssertSent(Layer(session, "Wells"), title.children[0], OmapObj.SIGN);
                AssertSent(Layer(session, "Parcels"), title.children[1], OmapObj.SHAPE);
                Assert.Equal(-1, Layer(session, "Roads").FeatureClass.FindField("O_Id"));
                IFillSymbol fill = (IFillSymbol)((ISimpleRenderer)((IGeoFeatureLayer)Layer(session, "Parcels")).Renderer).Symbol;
                Assert.All(title.children[1].children, o => Assert.Equal((uint)fill.Color.RGB, o.Color));
            });
        }

        [Fact]
        public void Cancel_in_the_layer_dialog_sends_nothing()
        {
            Job.Run(session =>
            {
                EmptyOmap(true);
                Send(session, false, "Wells");
                Assert.Empty(OmapProgram.Roots);
                Assert.Equal(-1, Layer(session, "Wells").FeatureClass.FindField("O_Id"));
            });
        }

        [Fact]
        public void OK_with_no_layer_ticked_says_so_and_sends_nothing()
        {
            Job.Run(session =>
            {
                EmptyOmap(true);
                string text = null;
                Job.AnswerMessage(DialogResult.OK, t => text = t);
                Send(session, true);
                Assert.Equal("您没有选择图层！", text);
                Assert.Empty(OmapProgram.Roots);
            });
        }

        [Fact]
        public void Features_of_a_geometry_Omap_has_no_object_for_are_skipped()
        {
            Job.Run(session =>
            {
                EmptyOmap(true);
                FieldsClass fields = new FieldsClass();
                fields.AddField(new FieldClass { Name_2 = "OBJECTID", Type_2 = esriFieldType.esriFieldTypeOID });
                fields.AddField(new FieldClass { Name_2 = "SHAPE", Type_2 = esriFieldType.esriFieldTypeGeometry, GeometryDef_2 = new GeometryDefClass { GeometryType = esriGeometryType.esriGeometryMultiPatch } });
                string gdb = Path.Combine(Path.GetTempPath(), "VelveNixSend" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(gdb);
                IFeatureClass patches = ((IFeatureWorkspace)new FileGDBWorkspaceFactoryClass().OpenFromFile(gdb, 0)).CreateFeatureClass("Buildings", fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
                IFeature building = patches.CreateFeature();
                IPointCollection ring = new RingClass();
                object missing = Type.Missing;
                foreach (double[] xy in new[] { new[] { 448300.0, 4418400 }, new[] { 448300.0, 4418500 }, new[] { 448400.0, 4418500 }, new[] { 448300.0, 4418400 } })
                    ring.AddPoint(new PointClass { X = xy[0], Y = xy[1] }, ref missing, ref missing);
                IGeometryCollection patch = new MultiPatchClass();
                patch.AddGeometry((IGeometry)ring, ref missing, ref missing);
                building.Shape = (IGeometry)patch;
                building.Store();
                session.Map.AddLayer(new FeatureLayerClass { FeatureClass = patches, Name = "Buildings" });

                Send(session, true, "Wells", "Buildings");

                OmapObj title = OmapProgram.Roots.Single().children.Single();
                Assert.Equal(new[] { "Buildings", "Wells" }, title.children.Select(g => g.Name));
                Assert.Empty(title.children[0].children);
                Assert.Equal(4, title.children[1].children.Count);
                Assert.Equal(-1, patches.FindField("O_Id"));
            });
        }

        [Fact]
        public void Cancel_when_Omaps_projection_differs_sends_nothing_and_keeps_Omaps_projection()
        {
            Job.Run(session =>
            {
                EmptyOmap(false);
                Job.Answer<DlgCoordTips>(d => ((Button)d.Controls.Find("btnCancel", true)[0]).PerformClick());
                ((AddInButton)session.AddIns.Items["Welbebex_VelveNix_Send"]).Click();
                Assert.Empty(OmapProgram.Roots);
                Assert.StartsWith("type 2,", OmapProgram.Projection);
            });
        }
    }
}
