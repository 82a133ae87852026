/*
 * Wraps a COM point-chart series object for .NET callers, using the same pattern as the pie
 * series. Every member is an extern call forwarded to the COM object created from the class GUID.
 * Callers set the series fields, colours, axes and where clause through its properties and index
 * methods. Selection and definition-expression notifications arrive through the three
 * event-interface methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using stdole;
namespace ESRI.ArcGIS.CartoUI
{
    /// <summary>
    /// ComImport ties this class to the COM coclass whose CLSID is the Guid. With
    /// ClassInterfaceType.None, the members are reachable from COM only through the listed
    /// interfaces.
    /// </summary>
    [Guid("08EBFEB4-0705-4C85-A940-A5EF65E5DCA0"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class PointSeriesPropertiesClass : PointSeriesProperties, ISeriesProperties, IPointSeriesProperties, IFeatureLayerSelectionEvents, ISelectionEvents, IDefinitionExpressionEvents
    {
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FeatureLayerSelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectionChanged();
        /// <summary>
        /// pSource arrives as a raw IUnknown, so the caller may pass any COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefinitionExpressionChanged(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pSource);
        #endregion

        #region Properties
        public virtual extern bool IsChanged{get;}
        public virtual extern bool IsReady{get;}
        public virtual extern string Name{set;[return: MarshalAs(UnmanagedType.BStr)]get;}
        public virtual extern string UniqueName{[return: MarshalAs(UnmanagedType.BStr)]get;}
        public virtual extern string Type{[return: MarshalAs(UnmanagedType.BStr)]get;}
        /// <summary>
        /// The object is marshaled as a VARIANT in both directions.
        /// </summary>
        public virtual extern object SourceData{set;[return: MarshalAs(UnmanagedType.Struct)]get;}
        public virtual extern string WhereClause
        {
            set;
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern string LabelField
        {
            set;
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern int MaxField{get;}
        /// <summary>
        /// FieldName is passed as a BSTR, and idx chooses which field slot receives it. GetField
        /// reads the slot back using the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetField(
            [In] int idx, 
            [In, MarshalAs(UnmanagedType.BStr)] string FieldName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetField([In] int idx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_FieldOptional([In] int idx);
        public virtual extern esriGraphColorType ColorType{set;get;}
        public virtual extern int CustomColor
        {
            set;
            [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")]
            get;
        }
        /// <summary>
        /// This is the getter half of a per-OID colour pair, written as a method because the COM
        /// property takes an OID argument. The int holds an OLE_COLOR value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Color([In] int OID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Color(
            [In] int OID, 
            [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_COLOR")] int pColor);
        public virtual extern string ColorPalette
        {
            set;
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern bool InLegend{set;get;}
        public virtual extern bool Marks{set;get;}
        public virtual extern IDataGraphTPenProperties PenProperties{[return: MarshalAs(UnmanagedType.Interface)]
        get;}
        public virtual extern string ValueFormat
        {
            set;
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern int HorizontalAxis{set;get;}
        public virtual extern int VerticalAxis{set;get;}
        /// <summary>
        /// SymbolProperties is get-only and returns a COM interface pointer. To change the symbol
        /// settings, work through the returned object, since the property has no setter.
        /// </summary>
        public virtual extern IDataGraphTSymbolProperties SymbolProperties{[return: MarshalAs(UnmanagedType.Interface)]
        get;}
        #endregion
    }
}
