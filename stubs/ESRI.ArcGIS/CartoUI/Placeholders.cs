// Stand-in for the host's object library: ESRI.ArcGIS.CatalogUI and ESRI.ArcGIS.GeoDatabaseExtensions.
// ESRI.ArcGIS.CartoUI imports both namespaces but names no type from them; one type each makes the namespace exist.
namespace ESRI.ArcGIS.CatalogUI
{
    internal static class NamespacePlaceholder { }
}
namespace ESRI.ArcGIS.GeoDatabaseExtensions
{
    internal static class NamespacePlaceholder { }
}
