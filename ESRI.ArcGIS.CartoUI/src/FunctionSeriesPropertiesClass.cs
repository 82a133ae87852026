/*
 * Declares a managed wrapper for a COM object that holds the settings of one data graph series.
 * The settings cover its name and source data, a where clause, field bindings, colors, legend and
 * marks, pen, value format, axes, and extra named properties. Every member is an extern marked
 * InternalCall, so the runtime forwards each call to the COM object created from the class GUID
 * and no logic runs in managed code. Strings cross as BSTRs, object values as VARIANTs and
 * interfaces as COM pointers. Failing calls come back as exceptions from their HRESULTs. The class
 * also implements selection and definition-expression event interfaces, so the same object can
 * take those notifications.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.GeoDatabaseExtensions;

namespace ESRI.ArcGIS.CartoUI
{
	//////////////////////////////////////////////
	/// IFunctionSeriesProperties
	
/// <summary>
/// A coClass representing the properties of a function series in a data graph.
/// </summary>
	[
	Guid("98C74457-BA05-4284-A0F8-D5B45711176A"),
	ClassInterface(ClassInterfaceType.None)
	]
	[ComImport()]
	public class FunctionSeriesPropertiesClass : FunctionSeriesProperties, ISeriesProperties, IFunctionSeriesProperties, IFeatureLayerSelectionEvents, ISelectionEvents, IDefinitionExpressionEvents
	{
		/// <summary>
		/// IsChanged and IsReady are read-only flags. The wrapper keeps no state of its own, so
		/// each read is a fresh call to the COM object.
		/// </summary>
		public virtual extern bool IsChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool IsReady
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Name can be read and written, while UniqueName only has a getter, so callers can rename
		/// the series but cannot assign its unique name here.
		/// </summary>
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		public virtual extern string UniqueName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// SourceData is marshalled as a VARIANT both ways. Any value travels as a plain object,
		/// and the wrapper does no type check on it.
		/// </summary>
		public virtual extern object SourceData
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		public virtual extern string WhereClause
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		public virtual extern string LabelField
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// MaxField, SetField, GetField and get_FieldOptional form an index-addressed set of field
		/// bindings where idx picks the slot. The valid range of idx is decided by the COM object,
		/// not checked here.
		/// </summary>
		public virtual extern int MaxField
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetField([In] int idx, [In, MarshalAs(UnmanagedType.BStr)] string FieldName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetField([In] int idx);

		/// <summary>
		/// get_FieldOptional is the accessor of an indexed COM property. It appears as a method
		/// because a C# property cannot take the idx argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_FieldOptional([In] int idx);

		public virtual extern esriGraphColorType ColorType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// CustomColor carries an OLE_COLOR in a plain int. ComAliasName only records that alias
		/// and does not convert the value.
		/// </summary>
		public virtual extern int CustomColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
			set;
		}

		/// <summary>
		/// get_Color and set_Color are the two halves of a Color property indexed by OID, so a
		/// color is read or set per object ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		public virtual extern int get_Color([In] int OID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Color([In] int OID, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);

		public virtual extern string ColorPalette
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		public virtual extern bool InLegend
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern bool Marks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// PenProperties has no setter, so pen settings are reached through the returned
		/// IDataGraphTPenProperties interface rather than replaced.
		/// </summary>
		public virtual extern IDataGraphTPenProperties PenProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern string ValueFormat
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		public virtual extern int HorizontalAxis
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern int VerticalAxis
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Type has no setter, so this method is the only member here that takes a new function
		/// type name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ChangeFunctionType([MarshalAs(UnmanagedType.BStr)] string newType);

		/// <summary>
		/// set_Property and get_Property form a VARIANT-valued property bag keyed by name. Settings
		/// without a member of their own can be stored and read this way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Property([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Property([In, MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// These three methods are the handlers of IFeatureLayerSelectionEvents, ISelectionEvents
		/// and IDefinitionExpressionEvents, the event interfaces the class implements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FeatureLayerSelectionChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();

		/// <summary>
		/// pSource arrives as a raw IUnknown, so managed code sees an untyped object and casts it
		/// to whatever interface it needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DefinitionExpressionChanged([In, MarshalAs(UnmanagedType.IUnknown)] object pSource);
	}
}
