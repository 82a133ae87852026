/*
 * Wraps a creatable COM class whose methods take a map or basic map, a layer or spatial reference,
 * and a parent window handle, and return a bool. Every member is an InternalCall forwarded to the
 * COM object, and a failing HRESULT surfaces as an exception. The IDatumChecker2 members are
 * explicit, so the same call made on the class type and on an IDatumChecker2 reference reaches
 * different members.
 */
namespace ESRI.ArcGIS.CartoUI
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[
		ComImport,
		Guid("C3F131C6-2596-11D3-9F9D-00C04F6BC78E"),
		ClassInterface(ClassInterfaceType.None), 
		TypeLibType(TypeLibTypeFlags.FCanCreate)
	]
	public class DatumCheckerClass : 
		ESRI.ArcGIS.CartoUI.DatumChecker, 
		IDatumChecker, 
		IDatumChecker2
	{
		/// <summary>
		/// parentHWnd carries the window handle as an OLE_HANDLE-aliased int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AddLayerCheck(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IMap Map, 
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.ILayer Layer, 
			[In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] 
			int parentHWnd);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddLayerReset();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool SetSpatialReferenceCheck(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IMap Map, 
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Geometry.ISpatialReference spatialReference, 
			[In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] 
			int parentHWnd);
		
		/// <summary>
		/// Only an IDatumChecker2 reference reaches this member, unlike the public AddLayerCheck
		/// above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool IDatumChecker2.AddLayerCheck(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IMap Map, 
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.ILayer Layer, 
			[In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] 
			int parentHWnd);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IDatumChecker2.AddLayerReset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool IDatumChecker2.SetSpatialReferenceCheck(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IMap Map, 
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Geometry.ISpatialReference spatialReference, 
			[In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] 
			int parentHWnd);

		/// <summary>
		/// Same shape as AddLayerCheck, but it takes an IBasicMap, so any object exposing only that
		/// interface can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AddLayerCheckBasic(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IBasicMap BasicMap, 
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.ILayer Layer, 
			[In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] 
			int parentHWnd);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool SetSpatialReferenceCheckBasic(
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Carto.IBasicMap BasicMap, 
			[In, MarshalAs(UnmanagedType.Interface)] 
			ESRI.ArcGIS.Geometry.ISpatialReference spatialReference, 
			[In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] 
			int parentHWnd);
		
		/// <summary>
		/// appName crosses to the COM object as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetAppRegKey(
			[In, MarshalAs(UnmanagedType.BStr)] 
			string appName);
	}
}
