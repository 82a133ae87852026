/*
 * Declares a creatable managed wrapper for a native COM background selector. FCanCreate marks the
 * coclass as creatable, and each extern member forwards to the COM object, pairing a style
 * selector with property-sheet events.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GeoDatabaseExtensions;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// BackgroundSelector Class
	/// </summary>
	[ComImport]
	[Guid("EE23A18A-DE16-11D2-B868-00600802E603")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class BackgroundSelectorClass : BackgroundSelector, ESRI.ArcGIS.Framework.IStyleSelector, ESRI.ArcGIS.SystemUI.IComPropertySheetEvents
	{
		#region IStyleSelector Members
		/// <summary>
		/// Style is marshaled as a raw IUnknown pointer, so any COM object can be passed in.
		/// </summary>
		public extern virtual bool AddStyle([In, MarshalAs(UnmanagedType.IUnknown)] object Style);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public extern virtual object GetStyle([In] int Index);
		#endregion

		#region IComPropertySheetEvents Members
		/// <summary>
		/// parentHWnd carries a window handle as an int through the OLE_HANDLE alias.
		/// </summary>
		public extern virtual bool DoModal([In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
		public extern virtual void OnApply();
		#endregion
	}
}
