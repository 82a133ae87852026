using System;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Base class for Add-In implementation
    /// </summary>
    public abstract class DockableWindow : IDisposable
    {
        #region Private members:
        private object _hook;
        #endregion

        /// <summary>
        /// Default constructor; This class can only be initialized by derived classes
        /// </summary>
        protected DockableWindow()
        {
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
        internal int InternalGetChildWnd()
        {
            return OnCreateChild().ToInt32();
        }
        #endregion

        #region Protected:
        /// <summary>
        /// Called by host to create a child window.
        /// </summary>
        /// <returns>Windows handle for the child window</returns>
        protected virtual IntPtr OnCreateChild()
        {
            return IntPtr.Zero;
        }
        /// <summary>
        /// The add-in's Hook object (esriSystem.Hook)
        /// </summary>
        protected object Hook
        {
            get { return _hook; }
        }
        #endregion
    }
}
