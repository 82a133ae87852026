/*
 * One-method COM interface that passes a map frame and a parent window handle, carried as a 32-bit
 * int, to the native modal call and returns the bool it reports.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("58F2AE0F-3D5F-4C62-8765-541604432C05"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataFrameAreaOfInterestDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMapFrame pMapFrame, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentWindow);
    }
}
