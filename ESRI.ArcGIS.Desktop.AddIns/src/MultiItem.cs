/*
 * Base class for a menu-like control whose list of items is rebuilt each time the host asks for a
 * popup. InternalOnPopup frees the bitmaps of the previous list, lets the derived OnPopup fill a
 * fresh collection, then keeps it as a read-only list. The host then reads the item properties and
 * reports clicks by index into that list. Bitmap handles the host stores through
 * InternalSetItemBitmap belong to the items and are freed with GDI DeleteObject on the next popup
 * or on Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Base class implementation for Add-In multi-item
    /// </summary>
    [Rcw("MultiItem")]
    public abstract class MultiItem : IDisposable
    {
        #region Public members:
        /// <summary>
        /// Represents an item in the multiitem
        /// </summary>
        public class Item : IDisposable
        {
            /// <summary>
            /// New items start enabled, unchecked, with no separator flag and no image.
            /// </summary>
            public Item()
            {
                Enabled = true;
                Checked = false;
                BeginGroup = false;
                Image = null;
            }

            #region Public:
            public bool Enabled { get; set; }

            public bool Checked { get; set; }

            /// <summary>
            /// Reported to the host through InternalGetItemSeparator.
            /// </summary>
            public bool BeginGroup { get; set; }

            public string Caption { get; set; }

            public string Message { get; set; }

            public Image Image { get; set; }

            public object Tag { get; set; }

            public string HelpContextID { get; set; }

            /// <summary>
            /// A handler can set Handled to true to stop MultiItem.OnClick from being called for
            /// this click.
            /// </summary>
            public event EventHandler<HandledEventArgs> OnClick;
            #endregion

            #region Internal:
            /// <summary>
            /// With no subscribers, args stay unhandled and MultiItem.OnClick runs.
            /// </summary>
            internal void FireClick(HandledEventArgs args)
            {
                if (OnClick != null)
                    OnClick(this, args);
            }

            /// <summary>
            /// GDI bitmap handle stored by the host; 0 means none is held.
            /// </summary>
            internal int BitmapHandle { get; set; }
            #endregion

            /// <summary>
            /// Resetting the handle to 0 lets a popup and a later Dispose both call this without
            /// deleting the same handle twice.
            /// </summary>
            internal void ReleaseBitmap()
            {
                if (BitmapHandle != 0)
                {
                    Win32.DeleteObject(new IntPtr(BitmapHandle));
                    BitmapHandle = 0;
                }
            }

            #region IDisposable Members
            /// <summary>
            /// Disposes this item
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases all resources used by this instance
            /// </summary>
            /// <param name="disposing">true if Dispose(); false if from the finalizer.</param>
            protected virtual void Dispose(bool disposing)
            {
                // Only the disposing path releases the bitmap.
                if (!disposing) return;
                ReleaseBitmap();
            }

            #endregion
        }
        /// <summary>
        /// Strongly typed collection for MultiItem.Item
        /// </summary>
        public class ItemCollection : List<Item>
        {
            /// <summary>
            /// Internal constructor; An item collection cannot be initialized directly but only by the base class
            /// </summary>
            internal ItemCollection() { }
        }
        #endregion

        #region Private members:
        private object _hook;
        /// <summary>
        /// The list the host indexes into; null until a popup has produced one, and again after
        /// Dispose.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<Item> _items;
        /// <summary>
        /// Non-null only while OnPopup is filling it, so IndexOf can work during OnPopup.
        /// </summary>
        private ItemCollection _itemsOnPopup;
        #endregion

        /// <summary>
        /// Default constructor; This class can only be initialized by derived classes
        /// </summary>
        protected MultiItem()
        {
            if (AddInEntryPointManager.AddInHookStack.Count > 0)
                _hook = AddInEntryPointManager.AddInHookStack.Peek();
        }
        /// <summary>
        /// Disposes this multi-item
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
            // Frees the bitmap handles of the current list before dropping it.
            if (disposing)
            {
                if (_items != null)
                    foreach (Item item in _items)
                        item.ReleaseBitmap();
                _items = null;
            }
        }

        #region Internal:
        /// <summary>
        /// Returns the item count the host will query. Example: an OnPopup that adds three items
        /// yields 3, and the host then uses indexes 0 to 2.
        /// </summary>
        internal int InternalOnPopup()
        {
            if(_items != null)
                foreach(Item item in _items)
                    item.ReleaseBitmap();
            _itemsOnPopup = new ItemCollection();
            // Cleared before OnPopup runs, so IndexOf looks at the new collection during the
            // callback.
            _items = null;
            OnPopup(_itemsOnPopup);
            // If no collection remains, the host is told there are zero items and _items stays
            // null.
            if (_itemsOnPopup == null)
                return 0;

            // AsReadOnly wraps the filled list; the working reference is dropped after this.
            _items = _itemsOnPopup.AsReadOnly();
            _itemsOnPopup = null;
            return _items.Count;
        }

        /// <summary>
        /// These accessors index _items directly. The index must lie in 0 to Count-1 of the last
        /// popup, and _items must not be null.
        /// </summary>
        internal string InternalGetItemCaption(int index) { return _items[index].Caption; }

        internal string InternalGetItemMessage(int index) { return _items[index].Message; }

        internal bool InternalGetItemChecked(int index) { return _items[index].Checked; }

        internal bool InternalGetItemEnabled(int index) { return _items[index].Enabled; }

        internal bool InternalGetItemSeparator(int index) { return _items[index].BeginGroup; }

        internal string InternalGetItemHelpContextID(int index) { return _items[index].HelpContextID; }

        internal Image InternalGetItemBitmap(int index) { return _items[index].Image; }

        /// <summary>
        /// The handle stored here is freed later by Item.ReleaseBitmap.
        /// </summary>
        internal void InternalSetItemBitmap(int index, int handle) { _items[index].BitmapHandle = handle; }

        /// <summary>
        /// The item's own OnClick event runs first; the virtual OnClick runs only if no handler set
        /// Handled.
        /// </summary>
        internal void InternalOnItemClick(int index)
        {
            HandledEventArgs args = new HandledEventArgs();
            args.Handled = false;
            _items[index].FireClick(args);
            if (!args.Handled)
                OnClick(_items[index]);
        }
        #endregion

        #region Protected:
        /// <summary>
        /// Called on each popup; derived classes add the items to show to the given collection.
        /// </summary>
        protected virtual void OnPopup(ItemCollection items) { }

        protected virtual void OnClick(Item item) { }

        protected object Hook
        {
            get { return _hook; }
        }

        /// <summary>
        /// Searches the current list, or else the list being filled during OnPopup; returns -1 for
        /// null, for an item that is not found, or when neither list exists.
        /// </summary>
        protected int IndexOf(Item item)
        {
            if (item == null)
                return -1;
            if (_items != null)
                return _items.IndexOf(item);
            if (_itemsOnPopup != null)
                return _itemsOnPopup.IndexOf(item);
            return -1;
        }
        #endregion
    }
}
