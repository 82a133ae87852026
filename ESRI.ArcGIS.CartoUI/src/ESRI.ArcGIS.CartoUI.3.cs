/*
 * Declares two COM-imported coclasses from the CartoUI library so that managed code can create the
 * unmanaged objects and call them. Each class carries its CLSID in a Guid attribute, so `new` on
 * the class makes the runtime create the COM object by that CLSID. Every extern member has no
 * managed body: calls are forwarded through the matching COM interface to the unmanaged
 * implementation. GxBrowserFactoryClass exposes layer-factory calls, and
 * HistogramSeriesPropertiesClass exposes get/set pairs for a histogram series plus three
 * notification methods. No managed state is kept; every value lives in the COM object.
 */
namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// FCanCreate marks the coclass as creatable by clients. ClassInterfaceType.None means no class
	/// interface is generated, so callers reach members through the implemented interfaces such as
	/// ILayerFactory.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("808D7BD5-EAA2-11D1-ADE5-080009EC732A")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImport()]
	public class GxBrowserFactoryClass : ESRI.ArcGIS.CartoUI.GxBrowserFactory, ESRI.ArcGIS.Carto.ILayerFactory
	{
		/// <summary>
		/// InternalCall on a ComImport class leaves the body to the runtime, which dispatches the
		/// call to the COM object's vtable slot. The get_ prefix is the accessor form of a COM
		/// property, here PublicName, exposed as a plain method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_PublicName();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_LayerCategory();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ESRI.ArcGIS.Carto.IEnumLayer LoadLayers();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_CanCreate([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object inputObject);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ESRI.ArcGIS.Carto.IEnumLayer Create([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object inputObject);
	}
}
namespace ESRI.ArcGIS.CartoUI
{
	/// <summary>
	/// Unlike the factory class, this class carries no TypeLibType attribute. It still implements
	/// several Carto interfaces, including three event interfaces, so one COM object serves both as
	/// series settings and as an event receiver.
	/// </summary>
	[System.Runtime.InteropServices.Guid("C5177DF4-6816-4A3E-8BBA-F355D4EF0F8B")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImport()]
	public class HistogramSeriesPropertiesClass : ESRI.ArcGIS.CartoUI.HistogramSeriesProperties, ESRI.ArcGIS.Carto.ISeriesProperties, ESRI.ArcGIS.Carto.IHistogramSeriesProperties, ESRI.ArcGIS.Carto.IFeatureLayerSelectionEvents, ESRI.ArcGIS.Carto.ISelectionEvents, ESRI.ArcGIS.Carto.IDefinitionExpressionEvents
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsChanged();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsReady();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_Name();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Name([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_UniqueName();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_Type();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_SourceData([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVar);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object get_SourceData();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_WhereClause();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_WhereClause([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string definition);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_LabelField();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_LabelField([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFieldName);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_MaxField();
		/// <summary>
		/// Fields are addressed by an integer index. No range check happens in managed code, so an
		/// out-of-range idx is rejected, if at all, by the COM object as a failed HRESULT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetField([System.Runtime.InteropServices.In()] int idx, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string GetField([System.Runtime.InteropServices.In()] int idx);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_FieldOptional([System.Runtime.InteropServices.In()] int idx);
		/// <summary>
		/// esriGraphColorType is an enum from the Carto library, marshaled as its integer value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ESRI.ArcGIS.Carto.esriGraphColorType get_ColorType();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_ColorType([System.Runtime.InteropServices.In()] ESRI.ArcGIS.Carto.esriGraphColorType eColorType);
		/// <summary>
		/// ComAliasName records that the int carries an OLE_COLOR. For plain RGB values the layout
		/// is 0x00BBGGRR. For example, pure red is 0x000000FF, which is 255, and pure blue is
		/// 0x00FF0000, which is 16711680.
		/// </summary>
		[return: System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_CustomColor();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_CustomColor([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
		[return: System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_Color([System.Runtime.InteropServices.In()] int OID);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Color([System.Runtime.InteropServices.In()] int OID, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_ColorPalette();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_ColorPalette([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PaletteName);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_InLegend();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_InLegend([System.Runtime.InteropServices.In()] bool b);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_Marks();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Marks([System.Runtime.InteropServices.In()] bool b);
		/// <summary>
		/// Only a getter is declared for PenProperties, so the returned IDataGraphTPenProperties
		/// object is the only handle callers get to it here. The same holds for
		/// get_LinesPenProperties.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ESRI.ArcGIS.Carto.IDataGraphTPenProperties get_PenProperties();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern string get_ValueFormat();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_ValueFormat([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Format);
		/// <summary>
		/// The horizontal and vertical axes are plain int indices. Nothing in managed code limits
		/// their range.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_HorizontalAxis();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_HorizontalAxis([System.Runtime.InteropServices.In()] int pIdx);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_VerticalAxis();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_VerticalAxis([System.Runtime.InteropServices.In()] int pIdx);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ESRI.ArcGIS.Carto.IDataGraphTPenProperties get_LinesPenProperties();
		/// <summary>
		/// BinCount is passed through unchecked. Zero or negative counts reach the COM object as
		/// they are.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_BinCount();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_BinCount([System.Runtime.InteropServices.In()] int Count);
		/// <summary>
		/// Transparency is an int level with no managed-side bounds. Any clamping or rejection
		/// happens in the unmanaged implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_Transparency();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Transparency([System.Runtime.InteropServices.In()] int Level);
		/// <summary>
		/// The last three methods come from the event interfaces the class implements. They carry
		/// no managed logic: whoever holds the object through those interfaces calls them, and the
		/// COM object reacts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void FeatureLayerSelectionChanged();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();
		/// <summary>
		/// pSource is marshaled as an IUnknown pointer, so the source arrives as an untyped COM
		/// object. Callers cast it to a specific interface if they need one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void DefinitionExpressionChanged([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSource);
	}
}
