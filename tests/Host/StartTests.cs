using System;
using System.IO;
using System.Xml;
using ESRI.ArcGIS.Desktop.AddIns;
using Host;
using Xunit;

namespace HostTests
{
    public class StartTests
    {
        [Fact]
        public void The_host_creates_every_item_of_the_manifest_and_each_is_enabled()
        {
            HostSession session = HostSession.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample"));
            try
            {
                Assert.Equal(3, session.Map.LayerCount);
                XmlDocument manifest = new XmlDocument();
                manifest.Load(HostSession.ManifestPath);
                XmlNodeList items = manifest.SelectNodes("//Button|//Tool|//MultiItem|//Extension");
                Assert.Equal(items.Count, session.AddIns.Items.Count);
                foreach (XmlElement node in items)
                {
                    AddInItem item = session.AddIns.Items[node.GetAttribute("id")];
                    if (item is AddInButton)
                        Assert.True(((AddInButton)item).Enabled, item.Id);
                    if (item is AddInTool)
                        Assert.True(((AddInTool)item).Enabled, item.Id);
                }
            }
            finally
            {
                session.AddIns.Dispose();
            }
        }
    }
}
