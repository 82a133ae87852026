/*
 * Declares a managed wrapper for a native COM area-series object. The ComImport and Guid
 * attributes make the runtime create that COM object and route every extern member below to it, so
 * no logic runs in managed code. Strings cross the boundary as BSTRs, SourceData as a VARIANT, and
 * colors as OLE_COLOR integers. Because the class also implements selection and
 * definition-expression event interfaces, the same object can be handed to those event sources as
 * a listener.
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
	/// AreaSeriesProperties Class
	/// </summary>
	[ComImport]
	[Guid("12A28A19-8D8B-4EDF-9010-CF9D77B94E5D")]
	[ClassInterface(ClassInterfaceType.None)]
	public class AreaSeriesPropertiesClass : AreaSeriesProperties, ESRI.ArcGIS.Carto.ISeriesProperties, ESRI.ArcGIS.Carto.IAreaSeriesProperties, ESRI.ArcGIS.Carto.IDataSortSeriesProperties, ESRI.ArcGIS.Carto.IFeatureLayerSelectionEvents, ESRI.ArcGIS.Carto.ISelectionEvents, ESRI.ArcGIS.Carto.IDefinitionExpressionEvents
	{
		#region ISeriesProperties Members
		public extern virtual bool IsChanged { get; }

		public extern virtual bool IsReady { get; }
		
		public extern virtual string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		
		public extern virtual string UniqueName { [return: MarshalAs(UnmanagedType.BStr)] get; }

		public extern virtual string Type { [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// UnmanagedType.Struct marshals the object as a VARIANT, so the value passed in must be
		/// convertible to one.
		/// </summary>
		public extern virtual object SourceData { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }

		public extern virtual string WhereClause { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		public extern virtual string LabelField { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		public extern virtual int MaxField { get; }
		
		public extern virtual void SetField([In] int idx, [In, MarshalAs(UnmanagedType.BStr)] string FieldName);
		
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string GetField([In] int idx);
		
		/// <summary>
		/// This is a method rather than a property because the value takes an index argument, and
		/// C# can express parameterized properties only as indexers.
		/// </summary>
		public extern virtual bool get_FieldOptional([In] int idx);

		public extern virtual esriGraphColorType ColorType { get; [param: In] set; }

		/// <summary>
		/// ComAliasName only labels the int as an OLE_COLOR for type-library purposes; it does not
		/// change how the value is marshaled.
		/// </summary>
		public extern virtual int CustomColor { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] get; [param: In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] set; }

		/// <summary>
		/// Together with set_Color, this forms an indexed property keyed by the OID argument,
		/// exposed as an explicit accessor pair.
		/// </summary>
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
		public extern virtual int get_Color([In] int OID);

		public extern virtual void set_Color([In] int OID, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
		
		public extern virtual string ColorPalette { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		
		public extern virtual bool InLegend { get; [param: In] set; }
		
		public extern virtual bool Marks { get; [param: In] set; }

		public extern virtual IDataGraphTPenProperties PenProperties { [return: MarshalAs(UnmanagedType.Interface)] get; }

		public extern virtual string ValueFormat { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		public extern virtual int HorizontalAxis { get; [param: In] set; }

		public extern virtual int VerticalAxis { get; [param: In] set; }
		#endregion

		#region IAreaSeriesProperties Members
		public extern virtual esriMultiAreaType MultipleAreaType { get; [param: In] set; }

		public extern virtual bool Stairs { get; [param: In] set; }

		public extern virtual int Transparency { get; [param: In] set; }

		public extern virtual bool StairsInvert { get; [param: In] set; }
		#endregion

		#region IDataSortSeriesProperties Members
		/// <summary>
		/// idx is passed by reference with In and Out, so the caller's value goes in and whatever
		/// the COM method writes back replaces it on return.
		/// </summary>
		public extern virtual void AddSortingField([In, MarshalAs(UnmanagedType.BStr)] string strField, [In] bool bAscending, [In, Out] ref int idx);
		
		/// <summary>
		/// strField is out only, while bAscending is in and out, so the caller must initialize
		/// bAscending before the call.
		/// </summary>
		public extern virtual void GetSortingField([In] int idx, [MarshalAs(UnmanagedType.BStr)] out string strField, [In, Out] ref bool bAscending);
		
		public extern virtual void RemoveSortingField([In] int idx);

		public extern virtual int SortingFieldsCount { get; }
		#endregion

		#region IFeatureLayerSelectionEvents Members
		/// <summary>
		/// This is an event-sink entry point, invoked by a feature layer's selection-event source
		/// once this object is connected as a listener.
		/// </summary>
		public extern virtual void FeatureLayerSelectionChanged();
		#endregion

		#region ISelectionEvents Members
		public extern virtual void SelectionChanged();
		#endregion

		#region IDefinitionExpressionEvents Members
		/// <summary>
		/// pSource is marshaled as a raw IUnknown pointer, so any COM object can arrive here as the
		/// source of the change.
		/// </summary>
		public extern virtual void DefinitionExpressionChanged([In, MarshalAs(UnmanagedType.IUnknown)] object pSource);
		#endregion
	}
}
