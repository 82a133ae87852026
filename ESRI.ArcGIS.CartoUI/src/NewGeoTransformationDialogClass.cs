/*
 * Exposes a native dialog through INewGeoTransformationDialog and INewGeoTransformationDialog2.
 * DoModal takes a source and a target geographic coordinate system and returns an
 * IGeoTransformation. SetDefault passes a transformation to the native dialog.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// Both methods are extern calls that the runtime forwards to the native object identified by
	/// this Guid.
	/// </summary>
	[Guid("EE02B625-6A44-11D4-A643-0008C711C8C1")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class NewGeoTransformationDialogClass : NewGeoTransformationDialog, INewGeoTransformationDialog, INewGeoTransformationDialog2
	{
		//
		// NewGeoTransformationDialog Implementation
		//

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IGeoTransformation DoModal(
			[In][MarshalAs(UnmanagedType.Interface)] IGeographicCoordinateSystem pSourceGCS, 
			[In][MarshalAs(UnmanagedType.Interface)] IGeographicCoordinateSystem pTargetGCS);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDefault([In][MarshalAs(UnmanagedType.Interface)] IGeoTransformation pGT);
	}
}
