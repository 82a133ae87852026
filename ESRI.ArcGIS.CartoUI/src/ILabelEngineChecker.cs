/*
 * COM interface bound through IUnknown with no TypeLibType attribute; its one void call takes a
 * map, an IArray of layers and a parent window handle as a 32-bit int.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.esriSystem;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("73FE63E8-700A-4BB3-04FE-FE9927EAB23A")]
    public interface ILabelEngineChecker
    {
        void CheckForLabelEngine([In, MarshalAs(UnmanagedType.Interface)] IMap Map, [In, MarshalAs(UnmanagedType.Interface)] IArray Layers, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
