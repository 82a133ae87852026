using System;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of a DockableWindow item
    /// </summary>
    [Ccw("DockableWindow")]
    public sealed class AddInDockableWindow : AddInItem
    {
        internal override void Create(IAddInSupport a)
        {
            a.LoadRCW<DockableWindow>(a.FactoryHook);
        }

        /// <summary>
        /// Has the dockable window create its child window; returns the child's handle
        /// </summary>
        public IntPtr CreateChild() { return new IntPtr(((DockableWindow)Rcw).InternalGetChildWnd()); }
    }
}
