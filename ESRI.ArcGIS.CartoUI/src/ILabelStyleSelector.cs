/*
 * One-method COM interface: Applies receives a label style and returns a bool computed by the
 * native implementation.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.InteropServices;

    [Guid("DF8C493C-24F3-4EBA-AC21-D07F600569B1"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ILabelStyleSelector
    {
        bool Applies([In, MarshalAs(UnmanagedType.Interface)] ILabelStyle style);
    }
}
