using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Host;
using JobTests;
using OmapStandIn;
using Xunit;

namespace HostTests
{
    public class StartTests
    {
        [Fact]
        public void The_host_shows_the_manifests_toolbar_and_the_addin_puts_its_button_into_Omap()
        {
            OmapProgram.ButtonTip = null;
            using (HostForm form = new HostForm(Job.Sample()))
            {
                try
                {
                    XmlDocument manifest = new XmlDocument();
                    manifest.Load(HostSession.ManifestPath);
                    string[] captions = manifest.SelectNodes("//Toolbar/Item").Cast<XmlElement>()
                        .Select(i => ((XmlElement)manifest.SelectSingleNode("//Commands/*[@id='" + i.GetAttribute("refID") + "']")).GetAttribute("caption")).ToArray();
                    ToolStrip toolbar = form.Controls.OfType<ToolStrip>().Single(t => !(t is StatusStrip));
                    Assert.Equal(6, captions.Length);
                    Assert.Equal(captions, toolbar.Items.Cast<ToolStripItem>().Select(i => i.Text));

                    Job.WaitForOmapButton();
                    Assert.Equal("发送所选对象到ArcMap", OmapProgram.ButtonTip);
                }
                finally
                {
                    ((HostSession)typeof(HostForm).GetField("_session", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).AddIns.Dispose();
                }
            }
        }
    }
}
