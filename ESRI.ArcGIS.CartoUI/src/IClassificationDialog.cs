/*
 * COM interface bound through IUnknown, so the method order below fixes the vtable slots and must
 * match the native type library; it takes a histogram object or a VARIANT array, class-count
 * limits, and a modal call with a parent window.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("3E055F75-2288-11D3-9F4F-00C04F6BC709")]
    public interface IClassificationDialog
    {
        void SetHistogramData([In, MarshalAs(UnmanagedType.Interface)] IHistogram histo);
        /// <summary>
        /// The object crosses as a VARIANT, so a managed double[] arrives on the native side as a
        /// SAFEARRAY of doubles.
        /// </summary>
        void SetData([In, MarshalAs(UnmanagedType.Struct)] object doubleArrayValues);
        void SetClassLimits([In] int minClasses, [In] int maxClasses);
        bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
