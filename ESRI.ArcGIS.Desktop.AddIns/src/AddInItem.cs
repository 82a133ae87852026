using System;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Host side of one item of an add-in manifest; wraps the add-in object the item creates
    /// </summary>
    public abstract class AddInItem : ICCWSupport
    {
        internal object Rcw { get; private set; }

        /// <summary>
        /// Manifest node name: Button, Tool, MultiItem, ComboBox, Extension or DockableWindow
        /// </summary>
        public string Kind { get; internal set; }

        public string Id { get; private set; }

        public virtual string Caption { get; private set; }

        public virtual string Message { get; private set; }

        public virtual string Tooltip { get; private set; }

        public string Category { get; private set; }

        void ICCWSupport.ExtractProperties(IAddInSupport a)
        {
            IAddInRecordHelper record = a.XmlRecord;
            Id = record.ReadString("id", null);
            Caption = record.ReadString("caption", string.Empty);
            Message = record.ReadString("message", string.Empty);
            Tooltip = record.ReadString("tooltip", string.Empty);
            Category = record.ReadString("category", string.Empty);
            Create(a);
        }

        /// <summary>
        /// Creates the add-in object through a.LoadRCW
        /// </summary>
        internal abstract void Create(IAddInSupport a);

        void ICCWSupport.OnRCWCreated(object rcw)
        {
            Rcw = rcw;
        }

        public void Dispose()
        {
            ((IDisposable)Rcw).Dispose();
        }
    }
}
