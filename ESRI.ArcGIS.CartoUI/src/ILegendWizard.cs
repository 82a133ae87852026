/*
 * Single-method COM interface whose DoModal needs only a parent window handle, passed as a 32-bit
 * OLE_HANDLE int, and returns a bool.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("0F220A17-FABB-11D3-9FE4-00C04F6BC78E"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ILegendWizard
    {
        bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
