using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// Loads an add-in from its manifest for a host: creates every item the manifest declares, in document order,
    /// with the host's hook. Create it on the UI thread; one at a time (AddIn.FromID answers for the last one).
    /// </summary>
    public sealed class AddInHost : IAddInMarshaller, IDisposable
    {
        /// <summary>
        /// The items by manifest id
        /// </summary>
        public Dictionary<string, AddInItem> Items { get; } = new Dictionary<string, AddInItem>();

        public List<AddInToolbar> Toolbars { get; } = new List<AddInToolbar>();

        /// <param name="manifestPath">The add-in's manifest; its root names the assembly file, relative to the manifest</param>
        /// <param name="hook">The application hook handed to the startup object and to every item</param>
        public AddInHost(string manifestPath, object hook)
        {
            XmlDocument manifest = new XmlDocument();
            manifest.Load(Path.GetFullPath(manifestPath));
            XmlElement root = manifest.DocumentElement;
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifestPath)), root.GetAttribute("assembly")));
            AddIn._sNativeAddinMarshaller = this;
            foreach (XmlElement node in root.SelectNodes("//*"))
            {
                Type ccw = AddInMetadata.GetCcw(node.Name);
                if (ccw == null)
                    continue;
                AddInItem item = (AddInItem)Activator.CreateInstance(ccw);
                item.Kind = node.Name;
                ((ICCWSupport)item).ExtractProperties(new AddInItemSupport(assembly, new AddInRecord(node), hook, item));
                Items.Add(item.Id, item);
            }
            foreach (XmlElement node in root.SelectNodes("Toolbars/Toolbar"))
            {
                AddInToolbar toolbar = new AddInToolbar(node.GetAttribute("id"), node.GetAttribute("caption"));
                foreach (XmlElement itemRef in node.SelectNodes("Item"))
                    toolbar.Items.Add(Items[itemRef.GetAttribute("refID")]);
                Toolbars.Add(toolbar);
            }
        }

        object IAddInMarshaller.FromID(string id, Type t)
        {
            AddInItem item;
            return Items.TryGetValue(id, out item) ? ManagedOf(item, t) : null;
        }

        object IAddInMarshaller.FromNative(object comObject, Type t)
        {
            return ManagedOf(comObject as AddInItem, t);
        }

        private static object ManagedOf(AddInItem item, Type t)
        {
            return item != null && t.IsInstanceOfType(item.Rcw) ? item.Rcw : null;
        }

        /// <summary>
        /// Shuts the startup object down and disposes the items
        /// </summary>
        public void Dispose()
        {
            AddInEntryPointManager.Cleanup();
            AddInMetadata.Cleanup();
            foreach (AddInItem item in Items.Values)
                item.Dispose();
            if (AddIn._sNativeAddinMarshaller == this)
                AddIn._sNativeAddinMarshaller = null;
        }
    }

    /// <summary>
    /// A toolbar of the manifest: its items in order
    /// </summary>
    public sealed class AddInToolbar
    {
        internal AddInToolbar(string id, string caption)
        {
            Id = id;
            Caption = caption;
        }

        public string Id { get; private set; }

        public string Caption { get; private set; }

        public List<AddInItem> Items { get; } = new List<AddInItem>();
    }
}
