using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;


namespace ESRI.ArcGIS.CartoUI
{
	// This wrapper class is used inside the Arc Objects Library and will provide implementations
	// for the interfaces supported by ESRI.ArcGIS.CartoUI.BarSizeDialog
	[ComImport, TypeLibType(((short) (TypeLibTypeFlags.FCanCreate))), ClassInterface(ClassInterfaceType.None), Guid("98DD7044-FEB4-11D3-9F7C-00C04F6BC709")]
	public class BarSizeDialogClass : BarSizeDialog, 
                                      IRendererUIDialog2 
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
	}
}
