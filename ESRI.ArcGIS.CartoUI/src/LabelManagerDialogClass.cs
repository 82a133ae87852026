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

    [ComImport, TypeLibType((short) 2), Guid("F2C2000F-930C-44C3-92F1-339996823014"), ClassInterface((short) 0)]
    public class LabelManagerDialogClass : LabelManagerDialog, ILabelManagerDialog
    {
        /// <summary>
        /// The handle is an OLE_HANDLE carried as a plain int, so a window handle must fit in 32
        /// bits to be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DoModal([In, MarshalAs(UnmanagedType.Interface)] IMap pMap, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hwnd);
    }
}
