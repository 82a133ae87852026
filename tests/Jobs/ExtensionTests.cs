using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using VelveNix;
using VelveNix.Utils;
using Xunit;

namespace JobTests
{
    public class ExtensionTests
    {
        [Fact]
        public void A_layer_deleted_from_the_map_drops_its_ids()
        {
            Job.Run(session =>
            {
                ILayer roads = Enumerable.Range(0, session.Map.LayerCount).Select(session.Map.get_Layer).First(l => l.Name == "Roads");
                int idLayer = LayerUtil.GetLayerId(roads);
                IdManager ids = IdManager.GetIdManagerInstance(true);
                ids.UpdateId(idLayer, 1, 5001);

                session.Map.DeleteLayer(roads);

                Assert.Equal(-1, ids.GetGisId(idLayer, 5001));
            });
        }

        [Fact]
        public void The_edit_extension_shows_the_new_current_task()
        {
            Job.Run(session =>
            {
                string shown = null;
                Job.AnswerMessage(DialogResult.OK, t => shown = t);

                ((IEditor)session.Application.FindExtensionByName("ESRI Object Editor")).CurrentTask = new EditTaskClass("Create Features");

                Assert.Equal("Create Features", shown);
            });
        }
    }
}
