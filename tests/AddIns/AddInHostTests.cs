using System.IO;
using ESRI.ArcGIS.Desktop.AddIns;
using Xunit;

namespace AddInsTests
{
    public class AddInHostTests
    {
        private static readonly object AppHook = new object();

        private static AddInHost Load()
        {
            string manifest = Path.GetTempFileName();
            File.WriteAllText(manifest,
                "<AddIn name='Test' assembly='" + typeof(TestButton).Assembly.Location + "' startup='AddInsTests.TestStartup'>" +
                "<Commands>" +
                "<Button id='b' class='AddInsTests.TestButton' caption='Cap' tooltip='Tip' category='Test'/>" +
                "<Tool id='t' class='AddInsTests.TestTool' caption='Tool'/>" +
                "<MultiItem id='m' class='AddInsTests.TestMenu' caption='Menu'/>" +
                "<ComboBox id='c' class='AddInsTests.TestCombo' caption='Combo'/>" +
                "</Commands>" +
                "<Extensions><Extension id='e' class='AddInsTests.TestExtension'/></Extensions>" +
                "<DockableWindows><DockableWindow id='d' class='AddInsTests.TestDock' caption='Dock'/></DockableWindows>" +
                "<Toolbars><Toolbar id='tb' caption='Bar'><Item refID='t'/><Item refID='b'/></Toolbar></Toolbars>" +
                "</AddIn>");
            try
            {
                return new AddInHost(manifest, AppHook);
            }
            finally
            {
                File.Delete(manifest);
            }
        }

        [Fact]
        public void Commands_are_created_with_the_hook_and_driven()
        {
            using (AddInHost host = Load())
            {
                Assert.Same(AppHook, TestStartup.HookSeen);
                Assert.Equal(new[] { "t", "b" }, host.Toolbars[0].Items.ConvertAll(i => i.Id));

                AddInButton button = (AddInButton)host.Items["b"];
                TestButton b = AddIn.FromID<TestButton>("b");
                Assert.Same(AppHook, b.HookSeen);
                Assert.Equal("Cap", button.Caption);
                Assert.True(button.Enabled);
                b.On = false;
                Assert.False(button.Enabled);
                button.Click();
                Assert.Equal(1, b.Clicks);

                ((AddInTool)host.Items["t"]).MouseDown(1, 1, 5, 6);
                TestTool t = AddIn.FromNative<TestTool>(host.Items["t"]);
                Assert.Equal(System.Windows.Forms.MouseButtons.Left, t.Down);
                Assert.True(t.Shift);

                AddInMultiItem menu = (AddInMultiItem)host.Items["m"];
                Assert.Equal(2, menu.Popup());
                Assert.True(menu.ItemChecked(1));
                menu.Click(1);
                Assert.Equal(1, AddIn.FromID<TestMenu>("m").Clicked);

                AddInComboBox combo = (AddInComboBox)host.Items["c"];
                Assert.Equal(new[] { "x", "y" }, combo.Items.Values);
                combo.Select(2);
                TestCombo c = AddIn.FromID<TestCombo>("c");
                Assert.Equal(20, c.Tag);
                Assert.Equal("y", c.Text);
            }
            Assert.True(TestStartup.Down);
            Assert.Null(AddIn.FromID<TestButton>("b"));
        }

        [Fact]
        public void Extension_and_dockable_window_are_driven()
        {
            using (AddInHost host = Load())
            {
                AddInExtension extension = (AddInExtension)host.Items["e"];
                TestExtension e = AddIn.FromID<TestExtension>("e");
                extension.Startup();
                Assert.True(e.Started);
                MemoryStream stream = new MemoryStream();
                extension.Save(stream);
                stream.Position = 0;
                extension.Load(stream);
                Assert.Equal(42, e.Loaded);

                Assert.Equal(AddIn.FromID<TestDock>("d").Child.Handle, ((AddInDockableWindow)host.Items["d"]).CreateChild());
            }
        }
    }
}
