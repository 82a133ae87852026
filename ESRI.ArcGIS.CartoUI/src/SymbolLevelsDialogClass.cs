/*
 * Exposes a COM dialog object to .NET: the ComImport attribute and GUID let the runtime create the
 * COM object when the class is constructed, and each extern method here is forwarded to that
 * object, so no managed logic runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.CartoUI
{
	// ComImport Attribute 
	[System.Runtime.InteropServices.ComImportAttribute()]
	// Guid Attribute 
	[System.Runtime.InteropServices.GuidAttribute("C6F0AD3E-FA72-4110-A5AF-1B43857C6550")]
	// ClassInterface Attribute 
	[ClassInterface((short)0)]
	// TypeLibType Attribute 
	[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)2)]
	public class SymbolLevelsDialogClass : SymbolLevelsDialog, ESRI.ArcGIS.CartoUI.ISymbolLevelsDialog
	{
		#region Methods (2) 

		// Public Methods (2) 

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableApplyButton([In] bool bEnable, [In, MarshalAs(UnmanagedType.Interface)] IMap pMap);

		/// <summary>
		/// The parent window crosses as a 32-bit int through the OLE_HANDLE alias, and the bool
		/// result comes from the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);

		#endregion Methods 
	}
}
