/*
 * COM interface whose DoModal takes an initial minimum and maximum scale as doubles and a parent
 * window handle; it has no getters, while ILabelScaleRangeDialog2 adds MinimumScale and
 * MaximumScale.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("8A76F73C-88E2-448C-872D-762C59FF76C5"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILabelScaleRangeDialog
    {
        bool DoModal([In] double initialMinimumScale, [In] double initialMaximumScale, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
