/*
 * Vtable-bound COM interface with one modal entry point that takes the application reference and a
 * parent window handle, passed as a 32-bit OLE_HANDLE integer, and returns a bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Framework;
    using System;
    using System.Runtime.InteropServices;

    [Guid("C356B499-7819-41A9-BF14-EEF6D3DAE4BB"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICreateHyperlinkMacroDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] AppRef pApp, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
