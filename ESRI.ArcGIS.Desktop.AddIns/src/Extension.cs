using System;
using System.IO;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Base class implementation for Add-In extension
    /// </summary>
    public abstract class Extension: IDisposable
    {
        #region Private members:
        private object _hook;
        #endregion

        /// <summary>
        /// Default constructor; This class can only be initialized by derived classes
        /// </summary>
        protected Extension()
        {
            State = ExtensionState.Enabled;
            if (AddInEntryPointManager.AddInHookStack.Count > 0)
                _hook = AddInEntryPointManager.AddInHookStack.Peek();
        }

        #region IDisposable Members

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

        #endregion

        #region Internal:
        /// <summary>
        /// Internal access to base class members 
        /// </summary>
        internal void SetHook(object hook)
        {
            _hook = hook;
        }
        #endregion

        #region Protected:
        /// <summary>
        /// Occurs after the extension is loaded
        /// </summary>
        protected internal virtual void OnStartup()
        { }

        /// <summary>
        /// Occurs when the add-in shuts down
        /// </summary>
        protected internal virtual void OnShutdown()
        {
        }

        /// <summary>
        /// Gives the extension the opportunity to load from the document that was opened, or the last unsaved document
        /// </summary>
        protected internal virtual void OnLoad(Stream inStrm)
        {
        }

        /// <summary>
        /// Gives the extension the opportunity to save into the document being saved
        /// </summary>
        protected internal virtual void OnSave(Stream outStrm)
        {
        }

        /// <summary>
        /// Gets the current state of the extension
        /// </summary>
        /// <returns>The extension's state</returns>
        protected internal virtual ExtensionState OnGetState()
        {
            return State;
        }

        /// <summary>
        /// Sets the state of the extension
        /// </summary>
        /// <param name="state">The extension's state</param>
        /// <returns>if the state was set</returns>
        protected internal virtual bool OnSetState(ExtensionState state)
        {
            State = state;
            return true;
        }

        /// <summary>
        /// The add-in's Hook object (esriSystem.Hook)
        /// </summary>
        protected object Hook
        {
            get { return _hook; }
        }

        /// <summary>
        /// The extension object's state
        /// </summary>
        /// <remarks>The default value is ExtensionState.Enabled</remarks>
        protected ExtensionState State { get; set; }
        #endregion
    }
    /// <summary>
    /// Extension's state enumeration.
    /// </summary>
    public enum ExtensionState
    {
        Enabled = 1 << 0,
        Disabled = 1 << 1,
        Unavailable = 1 << 2,
    };
}
