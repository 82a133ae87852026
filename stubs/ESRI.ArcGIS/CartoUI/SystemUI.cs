// Stand-in for the host's object library: ESRI.ArcGIS.SystemUI, the type ESRI.ArcGIS.CartoUI names.
namespace ESRI.ArcGIS.SystemUI
{
    public partial interface IComPropertySheetEvents { }
}
