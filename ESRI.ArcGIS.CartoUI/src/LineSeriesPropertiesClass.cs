/*
 * Bridges managed code to a COM series-properties object. Every member is extern with
 * InternalCall, so none has a managed body, and each call is routed by the runtime to the COM
 * class identified by the GUID. Under ComImport, `new` activates that COM class, and callers then
 * work through the Carto interfaces it implements: naming and source data, indexed field slots,
 * colors, pen and symbol settings, axes, sorting and grouping lists, and three event callbacks.
 * All state lives in the COM object, and strings, variants and interface pointers are converted at
 * each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// Summary description for Coclass LineSeriesPropertiesClass.
	/// </summary>
	[ComImport, Guid("A281C113-88CA-47E9-8986-4BB645983090"), ClassInterface(ClassInterfaceType.None)]
	public class LineSeriesPropertiesClass : LineSeriesProperties, ESRI.ArcGIS.Carto.ILineSeriesProperties, ESRI.ArcGIS.Carto.IDataGroupSeriesProperties, ESRI.ArcGIS.Carto.IDataSortSeriesProperties, ESRI.ArcGIS.Carto.ISeriesProperties, ESRI.ArcGIS.Carto.IFeatureLayerSelectionEvents, ESRI.ArcGIS.Carto.ISelectionEvents, ESRI.ArcGIS.Carto.IDefinitionExpressionEvents
	{
		/// <summary>
		/// Only a getter is declared, so this value can be changed only from inside the COM object.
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

		public virtual extern string Name
		{
			// BStr marshaling converts between a COM BSTR and a managed string in both directions,
			// so the getter returns a new managed string on each call.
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

		public virtual extern object SourceData
		{
			// UnmanagedType.Struct on an object parameter maps to a COM VARIANT, so any value the
			// interop marshaler can wrap in a VARIANT may be passed; the COM side decides which
			// kinds it accepts.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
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
		/// The idx taken by SetField, GetField and get_FieldOptional is passed straight through,
		/// and no managed code here checks it against this value.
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
		/// This is an accessor that takes an argument, and C# cannot declare a named indexed
		/// property, so it surfaces as a plain method named get_FieldOptional.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_FieldOptional([In] int idx);

		public virtual extern ESRI.ArcGIS.Carto.esriGraphColorType ColorType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern int CustomColor
		{
			// ComAliasName only records that this int is an OLE_COLOR; the marshaler passes a
			// plain 32-bit int, so callers pack and unpack the color value themselves.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
			set;
		}

		/// <summary>
		/// get_Color and set_Color together form one COM indexed property keyed by OID, exposed as
		/// two methods for the same reason as get_FieldOptional.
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

		public virtual extern ESRI.ArcGIS.Carto.IDataGraphTPenProperties PenProperties
		{
			// There is no setter, so callers change pen settings through the returned interface
			// pointer rather than by assigning a new object.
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

		public virtual extern bool Stairs
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern bool StairsInvert
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern ESRI.ArcGIS.Carto.IDataGraphTSymbolProperties SymbolProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Because idx is ref, C# requires callers to initialize it before the call, and the COM
		/// call can write a value back into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddSortingField([In, MarshalAs(UnmanagedType.BStr)] string strField, [In] bool bAscending, [In, Out] ref int idx);

		/// <summary>
		/// strField is out and needs no initial value, while bAscending is ref and must be assigned
		/// before the call even though the call reads it back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSortingField([In] int idx, [MarshalAs(UnmanagedType.BStr)] out string strField, [In, Out] ref bool bAscending);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveSortingField([In] int idx);

		public virtual extern int SortingFieldsCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// idx follows the same ref pattern as in AddSortingField: initialize it before the call
		/// and read it afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddGroupField([In, MarshalAs(UnmanagedType.BStr)] string strField, [In, Out] ref int idx);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetGroupField([In] int idx, [MarshalAs(UnmanagedType.BStr)] out string strField);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveGroupField([In] int idx);

		public virtual extern int GroupFieldsCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This method and the two after it implement IFeatureLayerSelectionEvents,
		/// ISelectionEvents and IDefinitionExpressionEvents, so the object can be attached as a
		/// sink for those events; calling them directly reaches the same COM handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FeatureLayerSelectionChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();

		/// <summary>
		/// pSource is marshaled as a raw IUnknown pointer, so any COM-visible object can be passed
		/// here as the source.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DefinitionExpressionChanged([In, MarshalAs(UnmanagedType.IUnknown)] object pSource);
	} //end of LineSeriesPropertiesClass
} //end of namespace ESRI.ArcGIS.CartoUI
