// Stand-in for the host's object library: ESRI.ArcGIS.Display style gallery, held in memory (members the add-in calls).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ESRI.ArcGIS.Display
{
    public partial interface IStyleGallery
    {
        void AddItem(IStyleGalleryItem item);
        void UpdateItem(IStyleGalleryItem item);
        IEnumStyleGalleryItem get_Items(string className, string styleSet, string category);
    }

    public partial interface IStyleGalleryStorage
    {
        string TargetFile { get; set; }
        string DefaultStylePath { get; }
        void AddFile(string path);
    }

    public partial interface IStyleGalleryItem
    {
        string Name { get; set; }
        object Item { get; set; }
    }

    public partial interface IEnumStyleGalleryItem
    {
        IStyleGalleryItem Next();
        void Reset();
    }

    public partial class StyleGalleryItemClass : IStyleGalleryItem
    {
        public string Name { get; set; }
        public object Item { get; set; }
    }

    /// <summary>Style files and their items; an added item goes to the target file under the class of its symbol.</summary>
    public partial class StyleGalleryClass : IStyleGallery, IStyleGalleryStorage
    {
        internal readonly Dictionary<string, List<(string Class, IStyleGalleryItem Item)>> Files =
            new Dictionary<string, List<(string, IStyleGalleryItem)>>(StringComparer.OrdinalIgnoreCase);

        public string TargetFile { get; set; }
        public string DefaultStylePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Styles") + Path.DirectorySeparatorChar;

        public void AddFile(string path)
        {
            if (!Files.ContainsKey(path)) Files[path] = new List<(string, IStyleGalleryItem)>();
        }

        public void AddItem(IStyleGalleryItem item)
        {
            AddFile(TargetFile);
            string cls = item.Item is IMarkerSymbol ? "Marker Symbols" : item.Item is ILineSymbol ? "Line Symbols"
                : item.Item is IFillSymbol ? "Fill Symbols" : item.Item is ITextSymbol ? "Text Symbols" : "Colors";
            Files[TargetFile].Add((cls, item));
        }

        /// <summary>Writes the item's changes to the target file, adding it there if the file lacks it.</summary>
        public void UpdateItem(IStyleGalleryItem item)
        {
            AddFile(TargetFile);
            if (!Files[TargetFile].Any(i => i.Item == item)) AddItem(item);
        }

        public IEnumStyleGalleryItem get_Items(string className, string styleSet, string category) =>
            new EnumStyleGalleryItem(Files.TryGetValue(styleSet, out var items)
                ? items.Where(i => i.Class == className).Select(i => i.Item).ToList() : new List<IStyleGalleryItem>());

        private class EnumStyleGalleryItem : IEnumStyleGalleryItem
        {
            private readonly List<IStyleGalleryItem> m_items;
            private int m_next;
            public EnumStyleGalleryItem(List<IStyleGalleryItem> items) { m_items = items; }
            public IStyleGalleryItem Next() => m_next < m_items.Count ? m_items[m_next++] : null;
            public void Reset() => m_next = 0;
        }
    }
}
