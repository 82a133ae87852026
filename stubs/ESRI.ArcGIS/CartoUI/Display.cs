// Stand-in for the host's object library: ESRI.ArcGIS.Display, the types ESRI.ArcGIS.CartoUI names
// (members only where 003 implements them explicitly).
namespace ESRI.ArcGIS.Display
{
    public partial interface IColor { }
    public partial interface IConnectionPoint { }
    public partial interface IConnectionPointContainer { }
    public partial interface IEnumConnectionPoints { }
    public partial interface IScaleTracker { }
    public partial interface IScreenDisplay { }
    public partial interface IStyleGalleryClass { }
    public partial interface IStyleGalleryClass2
    {
        string Name { get; }
        System.Guid ItemClass { get; }
        string Description { get; }
        ESRI.ArcGIS.esriSystem.IEnumBSTR NewObjectTypes { get; }
        object get_NewObject(string newType);
        void EditProperties(ref object galleryItem, ESRI.ArcGIS.SystemUI.IComPropertySheetEvents listener, int hWnd, out bool ok);
        void Preview(object galleryItem, int hDC, ref ESRI.ArcGIS.esriSystem.tagRECT rectangle);
        double PreviewRatio { get; }
    }
    public partial interface ISymbol { }
}
