/*
 * COM interface with one void method that takes a feature layer and a parent window handle as a
 * 32-bit int; unlike the DoModal calls here, it returns no result.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2AAD86BE-5EEB-4284-9A29-8F8EF40E040B")]
    public interface IFeatureLayerSourcePageExtension
    {
        void ShowDialog([In, MarshalAs(UnmanagedType.Interface)] IFeatureLayer pLayer, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
