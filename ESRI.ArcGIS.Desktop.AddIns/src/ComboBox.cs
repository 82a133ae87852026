using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Base class implementation for Add-In combo box
    /// </summary>
    [Rcw("ComboBox")]
    public abstract class ComboBox : IDisposable
    {
        #region Public members:
        /// <summary>
        /// Represents internal data structure of a ComboBox.Item
        /// </summary>
        protected class Item: IDisposable
        {
            internal Item() { }

            public string Caption { get; internal set; }
            public object Tag { get; internal set; }
            public Int32 Cookie { get; internal set; }

            #region IDisposable Members

            public void Dispose()
            {
            }

            //Dispose(bool disposing) executes in two distinct scenarios.
            //If disposing equals true, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources can be disposed.
            //If disposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. Only unmanaged resources can be disposed.
            protected virtual void Dispose(bool value)
            { }
            #endregion
        }
        protected class ItemCollection : Dictionary<Int32, Item>
        {
            internal ItemCollection() { }
        }
        #endregion

        #region Private members:
        private ItemCollection _items;
        private object _hook;
        private IComboBoxHook _comboBoxHook;
        #endregion

        /// <summary>
        /// Default constructor; This class can only be initialized by derived classes
        /// </summary>
        protected ComboBox()
        {
            Enabled = true;
            if (AddInEntryPointManager.AddInHookStack.Count > 0)
            {
                _hook = AddInEntryPointManager.AddInHookStack.Peek();
                if (_hook != null && _hook is IComboBoxHook)
                {
                    _comboBoxHook = _hook as IComboBoxHook;
                    _hook = _comboBoxHook.Hook ?? _hook;
                }
            }
            _items = new ItemCollection();
        }
        /// <summary>
        /// Disposes this combo box
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Optional dispose method for cleaning up resources.
        /// </summary>
        /// <param name="disposing">true if Dispose(); false if from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
        #region Internal:
        internal bool InternalGetEnabled()
        {
            OnUpdate();
            return Enabled;
        }
        internal bool InternalGetChecked()
        {
            //combobox's don't support checked.
            return false;
        }
        #endregion

        #region Protected:
        /// <summary>
        /// Called by Host when the edit box text is modified. 
        /// </summary>
        /// <param name="editString">The text that has been entered into the combo box</param>
        protected internal virtual void OnEditChange(string editString) { }
        /// <summary>
        /// Called by Host when a new combo box item is selected. 
        /// </summary>
        /// <param name="cookie">The cookie value of the combo box item that has been selected</param>
        protected internal virtual void OnSelChange(int cookie) { }
        /// <summary>
        /// Called by Host to update the enabled state of this combo box. 
        /// </summary>
        protected internal virtual void OnUpdate() { }
        /// <summary>
        /// Called by Host when combo box receives or loses the focus. 
        /// </summary>
        /// <param name="set">True if the combo box receives focus False if it loses focus</param>
        protected internal virtual void OnFocus(bool set) { }
        /// <summary>
        /// Called by Host when the Enter key is pressed in a combo box. Note that users should delegate this function if they care OnEnter event. 
        /// </summary>
        protected internal virtual void OnEnter() { }
        /// <summary>
        /// Add the item of str to the combo box under specified cookie
        /// </summary>
        protected int Add(string str, Object tag)
        {
            if (_comboBoxHook == null)
                return 0;
            int cookie = _comboBoxHook.Add(str);
            Item item = new Item() { Caption = str, Tag = tag, Cookie = cookie };
            if (_items != null)
                _items.Add(cookie, item);
            return cookie;
        }
        protected int Add(string str)
        {
            return Add(str, null);
        }
        /// <summary>
        /// Remove the item with specified cookie from the combo box
        /// </summary>
        protected void Remove(int cookie)
        {
            if (_comboBoxHook == null)
                return;
            _comboBoxHook.Remove(cookie);
            if (_items != null)
                _items.Remove(cookie);
        }
        /// <summary>
        /// Clear all items
        /// </summary>
        protected void Clear()
        {
            if (_comboBoxHook == null)
                return;
            _comboBoxHook.Clear();
            if (_items != null)
                _items.Clear();
        }
        /// <summary>
        /// Sets the selected combo box item to have the specified cookie value
        /// </summary>
        protected void Select(int cookie)
        {
            if (_comboBoxHook == null)
                return;
            _comboBoxHook.Select(cookie);
        }
        /// <summary>
        /// Get an item by specified cookie will return null if not found
        /// </summary>
        protected Item GetItem(int cookie)
        {
            Item item;
            if (_items != null && _items.TryGetValue(cookie, out item))
                return item;
            return null;
        }
        /// <summary>
        /// Text held in the edit box of the combo box
        /// </summary>
        protected string Value
        {
            get
            {
                if (_comboBoxHook == null)
                    return string.Empty;
                return _comboBoxHook.Value;
            }
            set
            {
                if (_comboBoxHook == null)
                    return;
                _comboBoxHook.Value = value;
            }
        }
        /// <summary>
        /// Cookie of the currently selected item in the combo box
        /// </summary>
        protected int Selected
        {
            get
            {
                if (_comboBoxHook == null)
                    return 0;
                return _comboBoxHook.Selected;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating wether or not this combo box is enabled 
        /// </summary>
        protected bool Enabled { get; set; }

        /// <summary>
        /// The add-in's Hook object (esriSystem.Hook)
        /// </summary>
        protected object Hook
        {
            get { return _hook; }
        }
        protected ReadOnlyCollection<Item> items
        {
            get
            {
                List<Item> collItem = new List<Item>();
                foreach (Item itm in _items.Values)
                    collItem.Add(itm);
                return new ReadOnlyCollection<Item>(collItem);
            }
        }
        #endregion
    }
}
