/*
 * Wraps a COM class whose DoModal takes an initial minimum scale, an initial maximum scale and a
 * window handle and returns a bool, and whose MinimumScale and MaximumScale can be read. Every
 * member is extern and forwards to the native object.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F7488013-F1BA-4C6B-9EED-DC21C7D3E994"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class LabelScaleRangeDialogClass : LabelScaleRangeDialog, ILabelScaleRangeDialog, ILabelScaleRangeDialog2
    {
        /// <summary>
        /// This public DoModal answers calls made on the class type or through
        /// ILabelScaleRangeDialog; a caller holding an ILabelScaleRangeDialog2 reference reaches
        /// the explicit DoModal below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In] double initialMinimumScale, [In] double initialMaximumScale, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
        /// <summary>
        /// Explicit and get-only, so it is read only through a cast, as in
        /// ((ILabelScaleRangeDialog2)dialog).MinimumScale; the same holds for MaximumScale.
        /// </summary>
        extern double ILabelScaleRangeDialog2.MinimumScale
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        extern double ILabelScaleRangeDialog2.MaximumScale
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool ILabelScaleRangeDialog2.DoModal([In] double initialMinimumScale, [In] double initialMaximumScale, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
