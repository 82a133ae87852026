/*
 * Vtable-bound COM interface that hands back value and frequency arrays through out VARIANT
 * parameters and offers exclusion and sampling calls whose outcomes come back through ref bool
 * flags rather than return values.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("962BD9AB-1EC8-11D3-9F4D-00C04F6BC709"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IHistogram
    {
        void GetHistogram([MarshalAs(UnmanagedType.Struct)] out object doubleArrayValues, [MarshalAs(UnmanagedType.Struct)] out object longArrayFrequencies);
        void ResetCustomMinMax();
        /// <summary>
        /// ok is passed in and out by reference, so the caller supplies a variable and reads the
        /// outcome from it after the call.
        /// </summary>
        void ExclusionDoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd, [In, Out] ref bool ok);
        void HasExclusion([In, Out] ref bool flag);
        void SamplingDoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd, [In, Out] ref bool ok);
        void HasSampling([In, Out] ref bool flag);
    }
}
