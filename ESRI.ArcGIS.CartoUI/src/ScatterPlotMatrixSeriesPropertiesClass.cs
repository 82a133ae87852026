/*
 * Wraps a native COM class for a scatter plot matrix graph series. The class has no fields and
 * every member is an extern InternalCall, so each call goes straight to the native object and no
 * state is kept on the managed side. Settings are exposed as get_/set_ pairs: field slots and
 * labels addressed by integer index, colors as OLE_COLOR integers, histogram, axis and bin
 * settings, and pen and symbol property objects. The class also implements selection and
 * definition-expression event interfaces, so the native object can be called back through those
 * methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// Instances are backed by the COM class with this Guid, and ClassInterfaceType.None means no
	/// class interface is generated, so callers reach members through the listed interfaces.
	/// </summary>
	[ComImport]
	[Guid("ed97cd19-8f2b-419f-ba80-87866f59c29d")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ScatterPlotMatrixSeriesPropertiesClass : ScatterPlotMatrixSeriesProperties, IScatterPlotMatrixSeriesProperties, ISeriesProperties, IHistogramSeriesProperties, IPointSeriesProperties, IFeatureLayerSelectionEvents, ISelectionEvents, IDefinitionExpressionEvents
	{
		/// <summary>
		/// Labels cross the boundary as BSTRs, and idx is passed through unchecked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetFieldLabel(int idx, [MarshalAs(UnmanagedType.BStr)] string Label);
		/// <summary>
		/// The label comes back through the ref parameter rather than a return value, so the caller
		/// must pass a variable to receive it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFieldLabel(int idx, [MarshalAs(UnmanagedType.BStr)] ref string Label);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_ShowHistogram();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ShowHistogram([In] bool bHist);
		/// <summary>
		/// ComAliasName only records the COM type name, so the color is a plain 32-bit int on the
		/// managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		public virtual extern int get_HistogramColor();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_HistogramColor([In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
		/// <summary>
		/// IsChanged and IsReady have getters only, so these flags can be read but not set through
		/// this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsReady();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Name();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Name([In][MarshalAs(UnmanagedType.BStr)] string Name);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_UniqueName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Type();
		/// <summary>
		/// UnmanagedType.Struct marshals the value as a VARIANT, so the object passed must be one
		/// the marshaller can convert to a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_SourceData([In][MarshalAs(UnmanagedType.Struct)] object pVar);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_SourceData();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_WhereClause();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_WhereClause([In][MarshalAs(UnmanagedType.BStr)] string definition);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_LabelField();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_LabelField([In][MarshalAs(UnmanagedType.BStr)] string pFieldName);
		/// <summary>
		/// MaxField goes with SetField, GetField and get_FieldOptional, which all take a slot
		/// index. No bounds check happens on the managed side, so any check on idx is left to the
		/// native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_MaxField();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetField([In] int idx, [In][MarshalAs(UnmanagedType.BStr)] string FieldName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetField([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_FieldOptional([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern esriGraphColorType get_ColorType();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ColorType([In] esriGraphColorType eColorType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		public virtual extern int get_CustomColor();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_CustomColor([In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
		/// <summary>
		/// These colors are keyed by an int OID, apart from the single CustomColor value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		public virtual extern int get_Color([In] int OID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Color([In] int OID, [In][ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ColorPalette();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ColorPalette([In][MarshalAs(UnmanagedType.BStr)] string PaletteName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_InLegend();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_InLegend([In] bool b);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_Marks();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Marks([In] bool b);
		/// <summary>
		/// The result is marshalled as an interface pointer, so callers get a reference to a native
		/// object rather than a managed copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDataGraphTPenProperties get_PenProperties();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ValueFormat();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ValueFormat([In][MarshalAs(UnmanagedType.BStr)] string Format);
		/// <summary>
		/// Axes are chosen by integer index, and the managed side places no limit on the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_HorizontalAxis();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_HorizontalAxis([In] int pIdx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_VerticalAxis();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_VerticalAxis([In] int pIdx);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDataGraphTPenProperties get_LinesPenProperties();
		/// <summary>
		/// BinCount and Transparency pass ints through unchanged, and any valid range is left to
		/// native code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_BinCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_BinCount([In] int Count);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Transparency();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Transparency([In] int Level);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDataGraphTSymbolProperties get_SymbolProperties();
		/// <summary>
		/// This method and the two after it are the event interface callbacks, and each one
		/// forwards the notification to the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FeatureLayerSelectionChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();
		/// <summary>
		/// The event source arrives as a raw IUnknown object, so its type is not checked on the
		/// managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DefinitionExpressionChanged([In][MarshalAs(UnmanagedType.IUnknown)] object pSource);
	}
}
