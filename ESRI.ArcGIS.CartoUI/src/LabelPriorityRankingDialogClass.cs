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

    [ClassInterface((short) 0), TypeLibType((short) 2), Guid("A18E67C5-9DB9-4950-975F-ABB976445F51"), ComImport]
    public class LabelPriorityRankingDialogClass : LabelPriorityRankingDialog, ILabelPriorityRankingDialog
    {
        /// <summary>
        /// The map crosses as a COM interface pointer, and a failing HRESULT from the native side
        /// becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMap pMap, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
