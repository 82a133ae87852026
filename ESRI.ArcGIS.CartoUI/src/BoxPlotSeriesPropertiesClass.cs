using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.CartoUI
{
    /// <summary>
    /// The Guid is the CLSID, and ComImport makes `new` create the COM object from it instead of a
    /// managed instance. ClassInterfaceType.None exposes no class interface of its own, so COM
    /// callers reach the members only through the interfaces listed here.
    /// </summary>
    [Guid("04FE20CB-B9AA-4F9D-962B-E3FFC70D1F0D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class BoxPlotSeriesPropertiesClass : BoxPlotSeriesProperties, ESRI.ArcGIS.Carto.ISeriesProperties, ESRI.ArcGIS.Carto.IBoxPlotSeriesProperties, ESRI.ArcGIS.Carto.IFeatureLayerSelectionEvents, ESRI.ArcGIS.Carto.ISelectionEvents, ESRI.ArcGIS.Carto.IDefinitionExpressionEvents
    {
        #region ISeriesProperties Implementation

        /// <summary>
        /// Both flags are read-only and are fetched from the COM object on every read, so two reads
        /// in a row can differ if the object changes in between.
        /// </summary>
        public virtual extern bool IsChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool IsReady { [MethodImpl(MethodImplOptions.InternalCall)] get; }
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
        /// UnmanagedType.Struct marshals the value as a VARIANT, so any COM-compatible value can
        /// pass in either direction, boxed as object on the managed side.
        /// </summary>
        public virtual extern object SourceData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        #endregion

        #region IBoxPlotSeriesProperties Implementation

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
        /// MaxField is read-only and sits beside the index-based field calls below. No range check
        /// on idx is done in managed code, so the COM object alone decides how an out-of-range
        /// index is handled.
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
        /// This is written as a get_ method because C# has no named properties that take
        /// parameters; it reads a per-index bool from the object.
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

        /// <summary>
        /// ComAliasName only labels the int as an OLE_COLOR. The value crosses as a plain 32-bit
        /// int with no conversion.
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
        /// get_Color and set_Color act as the getter and setter of one colour property keyed by
        /// OID, again passing OLE_COLOR as a raw int.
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
        /// There is no setter, so the pen object cannot be swapped through this class. Only the
        /// returned interface can change its settings.
        /// </summary>
        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTPenProperties PenProperties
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
        /// WhiskerLength is a double passed by value. No range is enforced before the COM object
        /// receives it.
        /// </summary>
        public virtual extern double WhiskerLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The box, whisker and outlier getters each return a separate symbol or pen interface, and
        /// none of them has a setter.
        /// </summary>
        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTSymbolProperties BoxProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTPenProperties WhiskerProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTSymbolProperties MildOutlierProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        public virtual extern ESRI.ArcGIS.Carto.IDataGraphTSymbolProperties ExtremeOutlierProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        #endregion

        #region Events

        /// <summary>
        /// These three methods are callbacks that an event source invokes on this object. Only
        /// DefinitionExpressionChanged receives an argument: its source, passed as a raw IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FeatureLayerSelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectionChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefinitionExpressionChanged([In, MarshalAs(UnmanagedType.IUnknown)] object pSource);

        #endregion
    }
}
