/*
 * Managed-only delegate, hidden from COM, for a change event that carries the graph and a kind
 * string marshalled as a BSTR.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IDataGraphTEvents_DataGraphTChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDataGraphT pGraphT, [In, MarshalAs(UnmanagedType.BStr)] string kind);
}
