/*
 * One-method COM interface whose DoModal hands the native side a map frame, a graphics container
 * and a parent window handle, which crosses as a 32-bit OLE_HANDLE int, and returns a bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5BE42E7D-B0D8-49FC-B812-BA7D81B43319"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IDataFrameClippingDialog
    {
        bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMapFrame pMapFrame, [In, MarshalAs(UnmanagedType.Interface)] IGraphicsContainer pContainer, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentWindow);
    }
}
