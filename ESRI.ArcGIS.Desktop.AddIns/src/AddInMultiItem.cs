namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of a MultiItem item: Popup fills the items, the getters and Click take an item index
    /// </summary>
    [Ccw("MultiItem")]
    public sealed class AddInMultiItem : AddInItem
    {
        private MultiItem MultiItem { get { return (MultiItem)Rcw; } }

        internal override void Create(IAddInSupport a)
        {
            a.LoadRCW<MultiItem>(a.FactoryHook);
        }

        /// <summary>
        /// Returns the number of items
        /// </summary>
        public int Popup() { return MultiItem.InternalOnPopup(); }

        public string ItemCaption(int index) { return MultiItem.InternalGetItemCaption(index); }

        public string ItemMessage(int index) { return MultiItem.InternalGetItemMessage(index); }

        public bool ItemChecked(int index) { return MultiItem.InternalGetItemChecked(index); }

        public bool ItemEnabled(int index) { return MultiItem.InternalGetItemEnabled(index); }

        public bool ItemBeginGroup(int index) { return MultiItem.InternalGetItemSeparator(index); }

        public void Click(int index) { MultiItem.InternalOnItemClick(index); }
    }
}
