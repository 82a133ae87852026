// Stand-in for the OLE Automation type library (stdole), the type ESRI.ArcGIS.CartoUI names.
namespace stdole
{
    public partial interface IFontDisp { }
}
