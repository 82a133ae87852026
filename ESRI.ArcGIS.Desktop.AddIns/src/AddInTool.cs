namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of a Tool item; button and shift are the native flags (button 1=left, 2=right, 4=middle;
    /// shift 1=Shift, 2=Ctrl, 4=Alt)
    /// </summary>
    [Ccw("Tool")]
    public sealed class AddInTool : AddInItem
    {
        private Tool Tool { get { return (Tool)Rcw; } }

        internal override void Create(IAddInSupport a)
        {
            a.LoadRCW<Tool>(a.FactoryHook);
        }

        public bool Enabled { get { return Tool.InternalGetEnabled(); } }

        public void Activate() { Tool.OnActivate(); }

        public bool Deactivate() { return Tool.OnDeactivate(); }

        public void MouseDown(int button, int shift, int x, int y) { Tool.InternalMouseEvent(0, button, shift, x, y); }

        public void MouseUp(int button, int shift, int x, int y) { Tool.InternalMouseEvent(1, button, shift, x, y); }

        public void MouseMove(int button, int shift, int x, int y) { Tool.InternalMouseEvent(2, button, shift, x, y); }

        public void KeyDown(int key, int shift) { Tool.InternalKeyEvent(true, key, shift); }

        public void KeyUp(int key, int shift) { Tool.InternalKeyEvent(false, key, shift); }
    }
}
