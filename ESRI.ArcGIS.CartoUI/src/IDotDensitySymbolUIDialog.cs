/*
 * Single-method vtable COM interface: DoModal takes only a parent window handle, passed as a
 * 32-bit OLE_HANDLE int, and returns a bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DB4EC7B0-E41D-11D3-822A-0080C79F0371"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDotDensitySymbolUIDialog
    {
        bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
