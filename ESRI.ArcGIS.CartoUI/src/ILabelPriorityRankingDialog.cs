/*
 * One-method COM interface: DoModal passes a map and a parent window handle as a 32-bit int to the
 * native side and returns its bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D7F13B7D-9E08-4534-ACC1-C3685C5BF004"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ILabelPriorityRankingDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMap pMap, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
