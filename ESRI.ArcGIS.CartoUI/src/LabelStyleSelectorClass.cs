/*
 * Wraps a COM class that takes style objects through AddStyle, returns them by index through
 * GetStyle, runs DoModal against a parent window handle and tests an ILabelStyle with Applies,
 * while OnApply implements the IComPropertySheetEvents member. Every member forwards to the native
 * object.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.SystemUI;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface((short) 0), Guid("12CA6D17-CC09-11D2-9F34-00C04F6BC6A5"), TypeLibType((short) 2)]
    public class LabelStyleSelectorClass : LabelStyleSelector, IStyleSelector, ILabelStyleSelector, IComPropertySheetEvents
    {
        /// <summary>
        /// Style crosses as a bare IUnknown, so any COM object can be passed; the bool result comes
        /// from the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddStyle([In, MarshalAs(UnmanagedType.IUnknown)] object Style);
        /// <summary>
        /// The result is a bare IUnknown wrapper, so the caller must cast it to the interface it
        /// expects, and a wrong cast throws InvalidCastException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetStyle([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ILabelStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnApply();
    }
}
