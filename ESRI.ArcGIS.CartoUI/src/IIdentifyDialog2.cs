/*
 * Separate COM interface, not derived from IIdentifyDialog, with calls to add a table row by
 * object ID, a layer by point with a tolerance, a layer by object, and to select a layer.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8329391F-1606-11D4-A69B-0008C7D3AE8D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IIdentifyDialog2
    {
        void AddTableIdentifyOID([In, MarshalAs(UnmanagedType.Interface)] ITable pSTable, [In, MarshalAs(UnmanagedType.Interface)] ITable pNewOIDCopyTable, [In] int oid);
        /// <summary>
        /// Besides the integer x and y, this takes a tolerance and an ITrackCancel, unlike the
        /// three-argument AddLayerIdentifyPoint on IIdentifyDialog.
        /// </summary>
        void AddLayerIdentifyPoint([In, MarshalAs(UnmanagedType.Interface)] ILayer pLayer, [In] int x, [In] int y, [In] int tolerance, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel trackCancel);
        void AddLayerIdentifyObject([In, MarshalAs(UnmanagedType.Interface)] ILayer pLayer, [In, MarshalAs(UnmanagedType.IUnknown)] object @object, [In, MarshalAs(UnmanagedType.Interface)] IPoint location);
        void SelectLayer([In, MarshalAs(UnmanagedType.Interface)] ILayer pLayer);
    }
}
