// Stand-in for the host's object library: ESRI.ArcGIS.SystemUI, the type 003_ESRIArcGISCartoUI names.
namespace ESRI.ArcGIS.SystemUI
{
    public partial interface IComPropertySheetEvents { }
}
