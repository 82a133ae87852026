using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using Host;
using Xunit;

namespace JobTests
{
    public class DetailsColorTests
    {
        /// <summary>A file geodatabase layer "Lots" (OBJECTID, SHAPE, NAME aliased Label, FLAG and, when asked, O_Blob) holding one parcel, that feature selected.</summary>
        static IFeatureLayer AddGdbLayer(HostSession session, bool withBlob)
        {
            string folder = ((IDataset)session.Map.get_Layer(0)).Workspace.PathName;
            new FileGDBWorkspaceFactoryClass().Create(folder, "Test.gdb", null, 0);
            IFeatureWorkspace gdb = (IFeatureWorkspace)new FileGDBWorkspaceFactoryClass().OpenFromFile(Path.Combine(folder, "Test.gdb"), 0);
            IFeatureClass parcels = ((IFeatureLayer)session.Map.get_Layer(2)).FeatureClass;
            IFieldsEdit fields = (IFieldsEdit)new FeatureClassDescriptionClass().RequiredFields;
            IFieldEdit name = (IFieldEdit)Field("NAME", esriFieldType.esriFieldTypeString);
            name.AliasName_2 = "Label";
            fields.AddField((IField)name);
            fields.AddField(Field("FLAG", esriFieldType.esriFieldTypeSmallInteger));
            if (withBlob)
                fields.AddField(Field("O_Blob", esriFieldType.esriFieldTypeBlob));
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = gdb.CreateFeatureClass("Lots", fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            layer.Name = "Lots";
            IFeature feature = layer.FeatureClass.CreateFeature();
            feature.Shape = parcels.GetFeature(0).ShapeCopy;
            feature.Store();
            session.Map.AddLayer(layer);
            session.Map.SelectFeature(layer, feature);
            return layer;
        }

        static IField Field(string name, esriFieldType type)
        {
            IFieldEdit field = (IFieldEdit)new FieldClass();
            field.Name_2 = name;
            field.Type_2 = type;
            return (IField)field;
        }

        static void Click(HostSession session, string id)
        {
            ((AddInButton)session.AddIns.Items["Welbebex_VelveNix_" + id]).Click();
        }

        static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks Details and answers its dialog with the text; gives the text the dialog showed first.</summary>
        static string EditBlob(HostSession session, string text)
        {
            string shown = null;
            Job.Answer<Form>(f =>
            {
                shown = Control<TextBox>(f, "textBlob").Text;
                if (text == null)
                    f.DialogResult = DialogResult.Cancel;
                else
                {
                    Control<TextBox>(f, "textBlob").Text = text;
                    Control<System.Windows.Forms.Button>(f, "m_btnOk").PerformClick();
                }
            });
            Click(session, "Details");
            return shown;
        }

        static string Blob(IFeatureLayer layer)
        {
            object bytes;
            ((IMemoryBlobStreamVariant)layer.FeatureClass.GetFeature(1).get_Value(layer.FeatureClass.FindField("O_Blob"))).ExportToVariant(out bytes);
            return Encoding.Default.GetString((byte[])bytes);
        }

        [Fact]
        public void Details_adds_the_fields_then_stores_the_edited_text_and_shows_it_again()
        {
            Job.Run(session =>
            {
                IFeatureLayer layer = AddGdbLayer(session, false);
                Job.AnswerMessage(DialogResult.Yes);
                Click(session, "Details");
                Assert.NotEqual(-1, layer.FeatureClass.FindField("O_Blob"));

                session.Map.SelectFeature(layer, layer.FeatureClass.GetFeature(1));
                EditBlob(session, "地块说明 note");
                Assert.Equal("地块说明 note", Blob(layer));
                Assert.Equal("地块说明 note", EditBlob(session, null));
            });
        }

        [Fact]
        public void Details_copies_json_keys_that_match_columns_into_them()
        {
            Job.Run(session =>
            {
                IFeatureLayer layer = AddGdbLayer(session, true);
                EditBlob(session, "<\"gis_Attribute\">{\"NAME\":\"Lot 7\",\"FLAG\":true,\"OBJECTID\":\"9\",\"Owner\":\"Li\"}");
                Assert.Equal("Lot 7", layer.FeatureClass.GetFeature(1).get_Value(layer.FeatureClass.FindField("NAME")));
                Assert.Equal((short)1, layer.FeatureClass.GetFeature(1).get_Value(layer.FeatureClass.FindField("FLAG")));
                Assert.Equal("<\"gis_Attribute\">{\"NAME\":\"_ExistInTable\",\"FLAG\":\"_bool_ExistInTable\",\"OBJECTID\":\"9\",\"Owner\":\"Li\"}", Blob(layer));
                EditBlob(session, "<?welbebex_ct name=\"welbebex_shp\">{\"Label\":\"Lot 8\"}");
                Assert.Equal("Lot 8", layer.FeatureClass.GetFeature(1).get_Value(layer.FeatureClass.FindField("NAME")));
            });
        }

        [Fact]
        public void Details_cuts_text_longer_than_65535_characters()
        {
            Job.Run(session =>
            {
                IFeatureLayer layer = AddGdbLayer(session, true);
                EditBlob(session, new string('a', 70000));
                Assert.Equal(65535, Blob(layer).Length);
            });
        }

        [Fact]
        public void Details_refuses_a_shapefile_feature()
        {
            Job.Run(session =>
            {
                IFeatureLayer parcels = (IFeatureLayer)session.Map.get_Layer(2);
                session.Map.SelectFeature(parcels, parcels.FeatureClass.GetFeature(0));
                string message = null;
                Job.AnswerMessage(DialogResult.OK, text => message = text);
                Click(session, "Details");
                Assert.Equal("SHP文件不支持创建Blob数据。", message);
                Assert.Equal(-1, parcels.FeatureClass.FindField("O_Blob"));
            });
        }

        /// <summary>Clicks Color, ticks the named layer and presses OK.</summary>
        static void AddColor(HostSession session, string layer)
        {
            Job.Answer<Form>(f =>
            {
                Control<TreeView>(f, "m_tvLayers").Nodes.Cast<TreeNode>().First(n => n.Text == layer).Checked = true;
                Control<System.Windows.Forms.Button>(f, "m_btnOK").PerformClick();
            });
            Click(session, "Color");
        }

        static object Value(IFeatureLayer layer, int oid, string field)
        {
            return layer.FeatureClass.GetFeature(oid).get_Value(layer.FeatureClass.FindField(field));
        }

        [Fact]
        public void Color_writes_the_renderer_colours_into_the_polygon_layer()
        {
            Job.Run(session =>
            {
                IGeoFeatureLayer parcels = (IGeoFeatureLayer)session.Map.get_Layer(2);
                ISimpleFillSymbol fill = new SimpleFillSymbolClass { Color = new RgbColorClass { Red = 255, Green = 128 } };
                fill.Outline = new SimpleLineSymbolClass { Color = new RgbColorClass { Blue = 255 } };
                ((ISimpleRenderer)parcels.Renderer).Symbol = (ISymbol)fill;
                AddColor(session, "Parcels");
                Assert.Equal(0xFF0000, Value(parcels, 0, "O_LClr"));
                Assert.Equal(0x0080FF, Value(parcels, 0, "O_AClr"));
                Assert.NotEqual(-1, ((IFeatureLayer)session.Map.get_Layer(0)).FeatureClass.FindField("O_Id"));
            });
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void Color_takes_a_unique_value_renderer_colour_per_value(int fieldCount)
        {
            Job.Run(session =>
            {
                IGeoFeatureLayer parcels = (IGeoFeatureLayer)session.Map.get_Layer(2);
                UniqueValueRendererClass renderer = new UniqueValueRendererClass { FieldCount = fieldCount };
                for (int f = 0; f < fieldCount; f++)
                    renderer.set_Field(f, "NAME");
                // With several fields a renderer value joins the field values by its delimiter.
                string[] names = Enumerable.Range(0, 2).Select(i => string.Join(renderer.FieldDelimiter, Enumerable.Repeat((string)Value(parcels, i, "NAME"), fieldCount))).ToArray();
                renderer.AddValue(names[0], "", (ISymbol)new SimpleFillSymbolClass { Color = new RgbColorClass { Red = 10 } });
                renderer.AddValue(names[1], "", (ISymbol)new SimpleFillSymbolClass { Color = new RgbColorClass { Green = 20 } });
                parcels.Renderer = renderer;
                AddColor(session, "Parcels");
                Assert.Equal(10, Value(parcels, 0, "O_AClr"));
                Assert.Equal(20 << 8, Value(parcels, 1, "O_AClr"));
            });
        }
    }
}
