/*
 * Add-in entry object that records the host hooks it is initialised with, so other code can fetch
 * a hook of a given interface through GetHook. The first instance to initialise becomes the shared
 * holder, and later initialisations add their hook to that holder's list.
 */
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;

namespace VelveNix.Internal
{
    [System.Diagnostics.DebuggerNonUserCode()]
    [ESRI.ArcGIS.Desktop.AddIns.StartupObject]
    public sealed class AddInStartupObject : ESRI.ArcGIS.Desktop.AddIns.AddInEntryPoint
    {
        static AddInStartupObject _sAddInHostManager = null;
        private System.Collections.Generic.List<object> m_addinHooks = null;

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override bool Initialize(object hook)
        {
            // Returns true only for the first Initialize after start or after Shutdown. A hook
            // already held is not added again.
            bool firstTime = _sAddInHostManager == null;
            if (firstTime)
            {
                _sAddInHostManager = this;
                m_addinHooks = new System.Collections.Generic.List<object>();
                m_addinHooks.Add(hook);
            }
            else
            {
                if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                    _sAddInHostManager.m_addinHooks.Add(hook);
            }

            return firstTime;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Shutdown()
        {
            // After Shutdown, GetHook returns null and the next Initialize becomes the first one
            // again.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode()]
        internal static T GetHook<T>()
            where T : class
        {
            // Returns the first recorded hook, in insertion order, that is a T. It returns null
            // when none matches or nothing has initialised.
            if (_sAddInHostManager != null)
                foreach (object hook in _sAddInHostManager.m_addinHooks)
                    if (hook is T)
                        return hook as T;

            return null;
        }

        public static AddInStartupObject GetThis()
        {
            return _sAddInHostManager;
        }

    }

}
