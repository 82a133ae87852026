/*
 * Lets managed code create the COM class registered under this GUID with new and call DoModal,
 * which passes a map and a window handle to the native object and returns its bool result.
 */
namespace ESRI.ArcGIS.CartoUI
{
    using ESRI.ArcGIS.Carto;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 2), ClassInterface((short) 0), Guid("9936A70D-5A1F-42CE-81D7-B1C120415C7D"), ComImport]
    public class LabelWeightRankingDialogClass : LabelWeightRankingDialog, ILabelWeightRankingDialog
    {
        /// <summary>
        /// The handle is an OLE_HANDLE carried as a plain int, and a failing HRESULT from the
        /// native side becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMap pMap, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
