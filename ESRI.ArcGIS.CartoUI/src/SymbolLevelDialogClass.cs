using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ESRI.ArcGIS.CartoUI
{
	// ComImport Attribute
	[System.Runtime.InteropServices.ComImportAttribute()]
	// Guid Attribute 
	[System.Runtime.InteropServices.GuidAttribute("51CF4CF1-C37F-11D2-9F22-00C04F6BC709")]
	// TypeLibType Attribute
	[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)2)]
	// ClassInterface Attribute
	[ClassInterface((short)0)]
	public class SymbolLevelDialogClass : SymbolLevelDialog, ESRI.ArcGIS.CartoUI.ISymbolLevelDialog
	{
		#region Methods (1) 

		// Public Methods (1) 

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);

		#endregion Methods 
	}
}
