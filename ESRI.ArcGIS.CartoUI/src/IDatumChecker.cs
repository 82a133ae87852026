/*
 * Vtable-bound COM interface whose two checks take a map, then a layer or a spatial reference,
 * plus a parent window handle as a 32-bit int, and return a bool; AddLayerReset takes and returns
 * nothing.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C3F131C5-2596-11D3-9F9D-00C04F6BC78E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IDatumChecker
    {
        /// <summary>
        /// Declaration order fixes the vtable layout, and IDatumChecker2 redeclares these three in
        /// the same order, so reordering them here breaks calls through both interfaces.
        /// </summary>
        bool AddLayerCheck([In, MarshalAs(UnmanagedType.Interface)] IMap Map, [In, MarshalAs(UnmanagedType.Interface)] ILayer Layer, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        void AddLayerReset();
        bool SetSpatialReferenceCheck([In, MarshalAs(UnmanagedType.Interface)] IMap Map, [In, MarshalAs(UnmanagedType.Interface)] ISpatialReference spatialReference, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
