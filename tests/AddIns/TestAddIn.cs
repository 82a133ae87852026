// Small add-in classes that the host tests load from a manifest (this assembly is the add-in assembly).
using System;
using System.IO;
using ESRI.ArcGIS.Desktop.AddIns;

namespace AddInsTests
{
    [StartupObject]
    public class TestStartup : AddInEntryPoint
    {
        public static object HookSeen;
        public static bool Down;
        protected override bool Initialize(object hook) { HookSeen = hook; Down = false; return true; }
        protected override void Shutdown() { Down = true; }
    }

    public class TestButton : Button
    {
        public bool On = true;
        public int Clicks;
        public object HookSeen { get { return Hook; } }
        protected override void OnUpdate() { Enabled = On; }
        protected override void OnClick() { Clicks++; }
    }

    public class TestTool : Tool
    {
        public System.Windows.Forms.MouseButtons Down;
        public bool Shift;
        protected override void OnMouseDown(MouseEventArgs arg) { Down = arg.Button; Shift = arg.Shift; }
    }

    public class TestMenu : MultiItem
    {
        public int Clicked = -1;
        protected override void OnPopup(ItemCollection items)
        {
            items.Add(new Item { Caption = "a" });
            items.Add(new Item { Caption = "b", Checked = true });
        }
        protected override void OnClick(Item item) { Clicked = IndexOf(item); }
    }

    public class TestCombo : ComboBox
    {
        public object Tag;
        public string Text;
        public TestCombo() { Add("x", 10); Add("y", 20); }
        protected override void OnSelChange(int cookie) { Tag = GetItem(cookie).Tag; Text = Value; }
    }

    public class TestExtension : Extension
    {
        public bool Started;
        public int Loaded;
        private TestExtension() { }
        protected override void OnStartup() { Started = true; }
        protected override void OnSave(Stream outStrm) { outStrm.WriteByte(42); }
        protected override void OnLoad(Stream inStrm) { Loaded = inStrm.ReadByte(); }
    }

    public class TestDock : DockableWindow
    {
        public System.Windows.Forms.Control Child = new System.Windows.Forms.UserControl();
        protected override IntPtr OnCreateChild() { return Child.Handle; }
    }
}
