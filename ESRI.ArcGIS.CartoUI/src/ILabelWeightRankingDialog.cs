/*
 * Vtable-bound COM interface with a single DoModal that takes a map and a parent window handle as
 * a 32-bit OLE_HANDLE int and returns a bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("18A61CB3-26C4-430F-8092-364C860ECFF1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILabelWeightRankingDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMap pMap, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
