/*
 * Base class for an interactive tool that the host drives through its internal methods, passing
 * native integer codes. Mouse and key events are turned into the nested event-argument types,
 * using WinFormUtil to map button and shift codes to Windows Forms values, and then sent to the
 * virtual handlers. The enabled state is refreshed by OnUpdate each time the host reads it. A
 * custom cursor set through Cursor or CursorHandle is reported back through
 * InternalGetCustomCursor. The hook is taken from the top of the shared hook stack when the tool
 * is constructed.
 */
using System;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Base class implementation for Add-In tool
    /// </summary>
    public abstract class Tool : IDisposable
    {
        #region Private members:
        /// <summary>
        /// The top of AddInEntryPointManager.AddInHookStack at construction, or null when the stack
        /// was empty.
        /// </summary>
        private object _hook;
        /// <summary>
        /// Set true by the CursorHandle setter and never reset.
        /// </summary>
        private bool _bCustomCursor;
        private IntPtr _cursorHandle = IntPtr.Zero;
        #endregion

        /// <summary>
        /// Default constructor; This class can only be initialized by derived classes
        /// </summary>
        protected Tool()
        {
            Enabled = true;
            if (AddInEntryPointManager.AddInHookStack.Count > 0)
                _hook = AddInEntryPointManager.AddInHookStack.Peek();
        }
        /// <summary>
        /// Disposes this tool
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

        #region Internal
        /// <summary>
        /// OnUpdate runs first so a derived class can recompute Enabled each time the host asks.
        /// </summary>
        internal bool InternalGetEnabled()
        {
            OnUpdate();
            return Enabled;
        }

        internal bool InternalGetChecked()
        {
            //tools don't support Checked: the base class should really be wrapping a command.
            return false;
        }

        /// <summary>
        /// Press state 0 means down, 1 up and 2 move; any other value builds the args and then does
        /// nothing. Example: pressState 1, button 2, shift 3 calls OnMouseUp with Button Right and
        /// ModifierKeys Shift|Control.
        /// </summary>
        internal void InternalMouseEvent(int pressState, int button, int shift, int x, int y)
        {
            MouseEventArgs arg = new MouseEventArgs(button, shift, x, y);

            switch (pressState)
            {
                case 0:
                    OnMouseDown(arg);
                    break;
                case 1:
                    OnMouseUp(arg);
                    break;
                case 2:
                    OnMouseMove(arg);
                    break;
                default:
                    break;
            }
        }

        internal void InternalKeyEvent(bool down, int key, int shift)
        {
            // The KeyEventArgs constructor takes shift before key.
            Tool.KeyEventArgs arg = new Tool.KeyEventArgs( shift, key);
            if (down)
                OnKeyDown(arg);
            else
                OnKeyUp(arg);
        }

        /// <summary>
        /// Returns true only after a cursor setter ran with a non-zero handle. Setting Cursor to
        /// null marks the cursor as custom but leaves the handle zero, so false is still returned
        /// and cursor is left unchanged.
        /// </summary>
        internal bool InternalGetCustomCursor(ref Int32 cursor)
        {
            if (_bCustomCursor)
            {
                if (_cursorHandle != IntPtr.Zero)
                {
                    // The handle goes back to the host as a 32-bit int through ToInt32.
                    cursor = _cursorHandle.ToInt32();
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Protected:
        /// <summary>
        /// Called by host to update the enabled and/or checked state of this tool
        /// </summary>
        protected virtual void OnUpdate()
        {
        }

        /// <summary>
        /// Occurs when this tool is activated
        /// </summary>
        protected internal virtual void OnActivate()
        {
        }

        /// <summary>
        /// Occurs when this tool is deactivated
        /// </summary>
        protected internal virtual bool OnDeactivate()
        {
            // Returns true unless a derived class overrides it.
            return true;
        }

        /// <summary>
        /// Implement this to use ArcMap as an OpenGL client. Called to render
        /// </summary>
        protected internal virtual void OnRefresh(int hDC)
        {
        }

        protected internal virtual void OnDoubleClick()
        {
        }

        protected internal virtual bool OnContextMenu(int x, int y)
        {
            // Returns false unless a derived class overrides it.
            return false;
        }

        /// <summary>
        /// Occurs when this Tool is clicked
        /// </summary>
        protected virtual void OnMouseDown(MouseEventArgs arg)
        {
        }

        protected virtual void OnMouseUp(MouseEventArgs arg)
        {
        }

        protected virtual void OnMouseMove(MouseEventArgs arg)
        {
        }

        protected virtual void OnKeyDown(KeyEventArgs arg)
        {
        }

        protected virtual void OnKeyUp(KeyEventArgs arg)
        {
        }

        /// <summary>
        /// Read by InternalGetEnabled after OnUpdate; the constructor sets it to true.
        /// </summary>
        protected bool Enabled { get; set; }

        protected object Hook
        {
            get { return _hook; }
        }

        /// <summary>
        /// Write-only; a null cursor is stored as IntPtr.Zero.
        /// </summary>
        protected System.Windows.Forms.Cursor Cursor
        {
            set { CursorHandle = (value != null) ? value.Handle : IntPtr.Zero; }
        }

        /// <summary>
        /// Write-only; every assignment, even IntPtr.Zero, sets the custom-cursor flag.
        /// </summary>
        protected IntPtr CursorHandle
        {
            set
            {
                _bCustomCursor = true;
                _cursorHandle = value;
            }
        }

        /// <summary>
        /// True when every bit of testKey is set in keyModifier. Example: (Shift|Control) &amp;
        /// Control == Control, so the test for Control is true; the test for Alt is false.
        /// </summary>
        private static bool CompareKeyModifier(Keys keyModifier, Keys testKey)
        {
            return (keyModifier & testKey) == testKey;
        }
        #endregion

        /// <summary>
        /// The base receives the translated button, a click count of 1, x, y and a wheel delta of
        /// 0; the native codes are kept as well.
        /// </summary>
        protected class MouseEventArgs : System.Windows.Forms.MouseEventArgs
        {
            #region Private members:
            private Keys _KeyModifier;
            #endregion

            #region Internal members:
            internal int NativeButton { get; private set; }
            internal int NativeShift { get; private set; }
            #endregion
            internal MouseEventArgs(int button, int shift, int x, int y)
                : base(WinFormUtil.TranslateMouseEvent(button), 1, x, y, 0)
            {
                NativeButton = button;
                NativeShift = shift;
                // Modifier keys come only from the native shift code passed in.
                _KeyModifier = WinFormUtil.TranslateShiftKey(shift);
            }

            public bool Alt { get { return CompareKeyModifier(ModifierKeys, Keys.Alt); } }

            public bool Control { get { return CompareKeyModifier(ModifierKeys, Keys.Control); } }

            public bool Shift { get { return CompareKeyModifier(ModifierKeys, Keys.Shift); } }

            public Keys ModifierKeys { get { return _KeyModifier; } }
        }

        /// <summary>
        /// Provides data for the OnKeyDown and OnKeyUp events.
        /// </summary>
        protected class KeyEventArgs
        {
            #region Private members:
            private Keys _keyCode;
            private Keys _KeyModifier;
            #endregion

            #region Internal members:
            internal int NativeShift { get; private set; }
            internal int NativeKey { get; private set; }
            #endregion
            internal KeyEventArgs(int shift, int key)
            {
                NativeShift = shift;
                NativeKey = key;
                // The native key code is cast straight to Keys with no translation.
                _keyCode = (Keys)key;
                // Uses the same shift mapping as the mouse events, so Alt, Control and Shift
                // behave alike for both.
                _KeyModifier = WinFormUtil.TranslateShiftKey(shift);
            }

            public bool Alt { get { return CompareKeyModifier(ModifierKeys, Keys.Alt); } }

            public bool Control { get { return CompareKeyModifier(ModifierKeys, Keys.Control); } }

            public bool Shift { get { return CompareKeyModifier(ModifierKeys, Keys.Shift); } }

            public Keys ModifierKeys { get { return _KeyModifier; } }

            public Keys KeyCode { get { return _keyCode; } }
        }
    }
}
