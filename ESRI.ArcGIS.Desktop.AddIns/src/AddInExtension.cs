using System.IO;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of an Extension item
    /// </summary>
    [Ccw("Extension")]
    public sealed class AddInExtension : AddInItem
    {
        private Extension Extension { get { return (Extension)Rcw; } }

        internal override void Create(IAddInSupport a)
        {
            a.LoadRCW<Extension>(a.FactoryHook);
            Extension.SetHook(a.FactoryHook);
        }

        public void Startup() { Extension.OnStartup(); }

        public void Shutdown() { Extension.OnShutdown(); }

        /// <summary>
        /// The document was opened: the extension reads its part
        /// </summary>
        public void Load(Stream stream) { Extension.OnLoad(stream); }

        /// <summary>
        /// The document is being saved: the extension writes its part
        /// </summary>
        public void Save(Stream stream) { Extension.OnSave(stream); }

        public ExtensionState GetState() { return Extension.OnGetState(); }

        public bool SetState(ExtensionState state) { return Extension.OnSetState(state); }
    }
}
