/*
 * Lets managed code create the COM class registered under this GUID with new, then call
 * CheckForLabelEngine, which hands a map, a layer array and a parent window handle to the native
 * implementation.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.esriSystem;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 2), Guid("45CEC780-554A-12D4-76DE-18EE4F66DC59"), ClassInterface((short) 0)]
    public class LabelEngineCheckerClass : LabelEngineChecker, ILabelEngineChecker
    {
        /// <summary>
        /// There is no managed body: the runtime forwards the call to the native object, and a
        /// failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CheckForLabelEngine([In, MarshalAs(UnmanagedType.Interface)] IMap Map, [In, MarshalAs(UnmanagedType.Interface)] IArray Layers, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }
}
