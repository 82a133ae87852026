/*
 * Lets managed code create a COM renderer dialog from its GUID and show it modally through
 * DoModal, its only member.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using stdole;
namespace ESRI.ArcGIS.CartoUI
{
    [Guid("98DD703A-FEB4-11D3-9F7C-00C04F6BC709"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class PieSizeDialogClass : PieSizeDialog, IRendererUIDialog2
    {
        #region Methods
        /// <summary>
        /// parentHWnd is a native window handle passed as an int under the OLE_HANDLE alias.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        #endregion
    }
}
