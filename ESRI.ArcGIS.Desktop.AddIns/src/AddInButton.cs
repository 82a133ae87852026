namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of a Button item
    /// </summary>
    [Ccw("Button")]
    public sealed class AddInButton : AddInItem
    {
        private Button Button { get { return (Button)Rcw; } }

        internal override void Create(IAddInSupport a)
        {
            a.LoadRCW<Button>(a.FactoryHook);
        }

        public void Click() { Button.OnClick(); }

        public bool Enabled { get { return Button.InternalGetEnabled(); } }

        public bool Checked { get { return Button.InternalGetChecked(); } }

        public override string Caption { get { return Or(Button.InternalGetCaption(), base.Caption); } }

        public override string Message { get { return Or(Button.InternalGetMessage(), base.Message); } }

        public override string Tooltip { get { return Or(Button.InternalGetTooltip(), base.Tooltip); } }

        private static string Or(string value, string manifestValue)
        {
            return string.IsNullOrEmpty(value) ? manifestValue : value;
        }
    }
}
