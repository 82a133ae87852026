/*
 * Managed-only delegate for loading progress per series index; bKeepGoing is passed by reference,
 * so a handler's assignment is read back by the raiser.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IDataGraphTEvents_DataGraphTLoadingStatusEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDataGraphT pGraphT, [In] int iSeries, [In, MarshalAs(UnmanagedType.BStr)] string info, [In, Out] ref bool bKeepGoing);
}
