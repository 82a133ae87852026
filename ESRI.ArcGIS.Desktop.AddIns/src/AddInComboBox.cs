using System.Collections.Generic;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of a ComboBox item; it is also the combo box's IComboBoxHook (its list and edit box)
    /// </summary>
    [Ccw("ComboBox")]
    public sealed class AddInComboBox : AddInItem, IComboBoxHook
    {
        private int _lastCookie;

        private ComboBox ComboBox { get { return (ComboBox)Rcw; } }

        internal override void Create(IAddInSupport a)
        {
            Hook = a.FactoryHook;
            a.LoadRCW<ComboBox>(this);
        }

        /// <summary>
        /// The list: caption by cookie, in the order added
        /// </summary>
        public SortedDictionary<int, string> Items { get; } = new SortedDictionary<int, string>();

        public object Hook { get; private set; }

        public string Value { get; set; } = string.Empty;

        public int Selected { get; private set; }

        public bool Enabled { get { return ComboBox.InternalGetEnabled(); } }

        public int Add(string item)
        {
            Items.Add(++_lastCookie, item);
            return _lastCookie;
        }

        public void Remove(int cookie) { Items.Remove(cookie); }

        public void Clear() { Items.Clear(); }

        /// <summary>
        /// Selects the item and tells the combo box
        /// </summary>
        public void Select(int cookie)
        {
            Selected = cookie;
            Value = Items[cookie];
            ComboBox.OnSelChange(cookie);
        }

        /// <summary>
        /// Sets the edit box text and tells the combo box
        /// </summary>
        public void EditChange(string text)
        {
            Value = text;
            ComboBox.OnEditChange(text);
        }

        public void Enter() { ComboBox.OnEnter(); }

        public void Focus(bool set) { ComboBox.OnFocus(set); }
    }
}
