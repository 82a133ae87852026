/*
 * COM factory interface: Create takes a map frame and returns an IMapGrid, marshalled back as a
 * COM interface pointer.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [Guid("D7A07C90-F9A1-11D1-ADEC-080009EC732A"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMapGridFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapGrid Create([In, MarshalAs(UnmanagedType.Interface)] IMapFrame MapFrame);
    }
}
