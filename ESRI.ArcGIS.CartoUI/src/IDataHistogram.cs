/*
 * Vtable-bound COM interface with two loading calls: values alone, or values together with
 * frequencies; every parameter crosses as a VARIANT.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FD21F231-67A6-11D3-9F66-00C04F6BC709"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataHistogram
    {
        void SetData([In, MarshalAs(UnmanagedType.Struct)] object doubleArrayValues);
        /// <summary>
        /// Both objects are marshalled as VARIANTs, so managed double[] and int[] arrive as
        /// SAFEARRAYs of 8-byte reals and 32-bit integers.
        /// </summary>
        void SetHistogramData([In, MarshalAs(UnmanagedType.Struct)] object doubleArrayValues, [In, MarshalAs(UnmanagedType.Struct)] object longArrayFrequencies);
    }
}
