using System;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Base class implementation for Add-In button
    /// </summary>
    [Rcw("Button")]
    public abstract class Button : IDisposable
    {
        #region Private members:
        private object _hook;
        private string _caption;
        private string _message;
        private string _tooltip;
        #endregion

        /// <summary>
        /// Default constructor; This class can only be initialized by derived classes
        /// </summary>
        protected Button()
        {
            Enabled = true;
            Checked = false;
            _caption = string.Empty;
            _message = string.Empty;
            _tooltip = string.Empty;
            if (AddInEntryPointManager.AddInHookStack.Count > 0)
                _hook = AddInEntryPointManager.AddInHookStack.Peek();
        }
        /// <summary>
        /// Disposes this button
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
        internal string InternalGetCaption() { return _caption; }

        internal string InternalGetMessage() { return _message; }

        internal string InternalGetTooltip() { return _tooltip; }

        internal bool InternalGetEnabled()
        {
            OnUpdate();
            return Enabled;
        }
        internal bool InternalGetChecked()
        {
            OnUpdate();
            return Checked;
        }
        #endregion

        #region Protected:
        /// <summary>
        /// Occurs when this button is clicked
        /// </summary>
        protected internal virtual void OnClick() { }

        /// <summary>
        /// Called by Host to update the enabled and/or checked state of this button
        /// </summary>
        protected virtual void OnUpdate() { }

        /// <summary>
        /// Gets or sets a value indicating wether or not this button is enabled 
        /// </summary>
        protected bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating wether or not this button is checked 
        /// </summary>
        protected bool Checked { get; set; }

        /// <summary>
        /// The add-in's Hook object (esriSystem.Hook)
        /// </summary>
        protected object Hook
        {
            get { return _hook; }
        }

        /// <summary>
        /// Gets or sets the caption (text) of this button
        /// </summary>
        protected string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        /// <summary>
        /// Gets or sets the message to display in the application's status bar
        /// </summary>
        protected string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Gets or sets the text to display in a tool tip for this button 
        /// </summary>
        protected string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }
        #endregion
    }
}
