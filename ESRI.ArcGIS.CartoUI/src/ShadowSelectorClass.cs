/*
 * Wraps a creatable native COM style selector, and all of its behavior lives in native code.
 * Styles are added with AddStyle, the dialog is shown with DoModal, and results are read back by
 * index with GetStyle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.CartoUI
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("00205997-7b00-4d5c-9330-b795cd5bd8bd")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ShadowSelectorClass : ShadowSelector, IStyleSelector, IComPropertySheetEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AddStyle([In][MarshalAs(UnmanagedType.IUnknown)] object Style);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetStyle([In] int Index);
		/// <summary>
		/// The parent window handle is passed as an int, and the call returns a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool DoModal([In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
		/// <summary>
		/// This is the property sheet event callback.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnApply();
	}
}
