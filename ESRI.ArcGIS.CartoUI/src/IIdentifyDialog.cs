/*
 * Vtable-bound COM interface that adds layers either by integer x and y or by an integer object
 * ID; ClearLayers and Show take no arguments and return nothing.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("F8AAB777-8B1E-11D3-9F7A-00C04F6BC886"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIdentifyDialog
    {
        void ClearLayers();
        void AddLayerIdentifyPoint([In, MarshalAs(UnmanagedType.Interface)] ILayer pLayer, [In] int x, [In] int y);
        void AddLayerIdentifyOID([In, MarshalAs(UnmanagedType.Interface)] ILayer pLayer, [In] int oid);
        void Show();
    }
}
