// Stand-in for the host's object library: ESRI.ArcGIS.ArcMapUI application and document. MxApplicationClass is the
// running desktop application (document, status bar, current tool, the editor extension); MxDocumentClass holds the map
// that is its focus map, active view and activated view, the contents view and the style gallery, and raises
// OnContextMenu when the host program reports a right click on the map.
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.ArcMapUI
{
    public partial interface IMxApplication { }

    public partial interface IContentsView
    {
        object SelectedItem { get; set; }
    }

    public partial interface IMxDocument
    {
        IMap FocusMap { get; }
        IActiveView ActiveView { get; }
        IActiveView ActivatedView { get; }
        IContentsView CurrentContentsView { get; }
        IStyleGallery StyleGallery { get; }
    }

    public partial interface MxDocument : IMxDocument { }

    public delegate bool IDocumentEvents_OnContextMenuEventHandler(int X, int Y);

    public partial interface IDocumentEvents_Event
    {
        event IDocumentEvents_OnContextMenuEventHandler OnContextMenu;
    }

    public partial class MxDocumentClass : MxDocument, IDocument, IDocumentEvents_Event
    {
        private IStyleGallery _styleGallery;

        public MxDocumentClass() { FocusMap = new MapClass(); }

        public event IDocumentEvents_OnContextMenuEventHandler OnContextMenu;

        public IMap FocusMap { get; private set; }
        public IActiveView ActiveView { get { return (IActiveView)FocusMap; } }
        public IActiveView ActivatedView { get { return (IActiveView)FocusMap; } }
        public IContentsView CurrentContentsView { get; } = new ContentsViewClass();
        public IStyleGallery StyleGallery { get { return _styleGallery ?? (_styleGallery = new StyleGalleryClass()); } }

        /// <summary>A right click at (x, y) on the map; true when a handler took it (and the host shows no menu).</summary>
        public bool ContextMenu(int x, int y)
        {
            return OnContextMenu != null && OnContextMenu.GetInvocationList().Cast<IDocumentEvents_OnContextMenuEventHandler>()
                .Select(handler => handler(x, y)).ToList().Contains(true);
        }
    }

    /// <summary>The table of contents; the host program sets the item the user chose in its layer list.</summary>
    public partial class ContentsViewClass : IContentsView
    {
        public object SelectedItem { get; set; }
    }

    public partial class MxApplicationClass : IApplication, IMxApplication
    {
        private readonly List<IExtension> _extensions = new List<IExtension> { new Editor.EditorClass() };

        public MxApplicationClass() { Document = new MxDocumentClass(); }

        public IDocument Document { get; private set; }
        public IStatusBar StatusBar { get; } = new StatusBarClass();
        public ICommandItem CurrentTool { get; set; }
        public int hWnd { get; }

        /// <summary>The extension of that name ("ESRI Object Editor" is the editor), or null.</summary>
        public IExtension FindExtensionByName(string extensionName) { return _extensions.FirstOrDefault(e => e.Name == extensionName); }
    }
}
