/*
 * Extends IDatumChecker with IBasicMap versions of both checks plus an application-name setter. A
 * COM-imported interface in the CLR does not inherit its base's vtable slots, so the three base
 * methods are redeclared with new, first and in base order, so that the added methods land in the
 * slots after them.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("016FB9F5-81FF-4467-8AE5-35CCF3315A93"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDatumChecker2 : IDatumChecker
    {
        /// <summary>
        /// Redeclared so calls through IDatumChecker2 reach the base slots; removing these three
        /// would shift every later method back by three slots.
        /// </summary>
        new bool AddLayerCheck([In, MarshalAs(UnmanagedType.Interface)] IMap Map, [In, MarshalAs(UnmanagedType.Interface)] ILayer Layer, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        new void AddLayerReset();
        new bool SetSpatialReferenceCheck([In, MarshalAs(UnmanagedType.Interface)] IMap Map, [In, MarshalAs(UnmanagedType.Interface)] ISpatialReference spatialReference, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        bool AddLayerCheckBasic([In, MarshalAs(UnmanagedType.Interface)] IBasicMap BasicMap, [In, MarshalAs(UnmanagedType.Interface)] ILayer Layer, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        bool SetSpatialReferenceCheckBasic([In, MarshalAs(UnmanagedType.Interface)] IBasicMap BasicMap, [In, MarshalAs(UnmanagedType.Interface)] ISpatialReference spatialReference, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        /// <summary>
        /// The application name crosses as a BSTR.
        /// </summary>
        void SetAppRegKey([In, MarshalAs(UnmanagedType.BStr)] string appName);
    }
}
