/*
 * Vtable-bound COM interface whose single DoModal receives a map and a parent window handle,
 * carried as a 32-bit OLE_HANDLE int, and returns a bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [Guid("6688A44B-36D8-469F-852F-403A4C6E967E"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ILabelManagerDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMap pMap, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
