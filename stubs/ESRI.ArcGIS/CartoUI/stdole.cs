// Stand-in for the OLE Automation type library (stdole), the type 003_ESRIArcGISCartoUI names.
namespace stdole
{
    public partial interface IFontDisp { }
}
