/*
 * Vtable-bound COM interface with a single DoModal that takes a map frame and a parent window
 * handle as a 32-bit int and returns the native bool result.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("58F2AE0E-3D5F-4C62-8765-541604432C05"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IDataFrameFixedExtentDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMapFrame pMapFrame, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentWindow);
    }
}
