// Stand-in for the host's object library: ESRI.ArcGIS.Carto interfaces, delegates and enums (only the members the
// add-in code and the host program call).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase { esriViewGeography = 2, esriViewGeoSelection = 4, esriViewGraphics = 8 }
    public enum esriSelectionResultEnum { esriSelectionResultNew = 0 }
    public enum esriRasterStretchTypesEnum { esriRasterStretch_NONE = 0 }

    public partial interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        bool Valid { get; }
    }
    public partial interface ILayer2 : ILayer { }
    public partial interface ILayerPosition { }
    public partial interface ILayerDrawingProperties { }
    public partial interface ILayerEffects { }
    public partial interface IMapLevel { }
    public partial interface ISymbolLevels { }
    public partial interface ILasDatasetLayer { }
    public partial interface CadAnnotationLayer { }

    public partial interface ICompositeLayer
    {
        int Count { get; }
        ILayer get_Layer(int Index);
    }
    public partial interface IGroupLayer : ILayer
    {
        void Add(ILayer Layer);
    }
    public partial interface IEnumLayer
    {
        ILayer Next();
        void Reset();
    }

    public partial interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        string DataSourceType { get; }
        bool Selectable { get; }
        IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling);
    }
    public partial interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
    }
    public partial interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; }
        void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne);
    }

    public partial interface IRasterRenderer
    {
        rstResamplingTypes ResamplingType { get; set; }
    }
    public partial interface IRasterLayer : ILayer
    {
        void CreateFromFilePath(string path);
        IRaster Raster { get; }
        IRasterRenderer Renderer { get; set; }
        ISpatialReference SpatialReference { set; }
        void Draw(esriDrawPhase drawPhase, IDisplay Display, ITrackCancel trackCancel);
    }

    public partial interface IFeatureRenderer
    {
        ISymbol get_SymbolByFeature(IFeature Feature);
    }
    public partial interface BiUniqueValueRenderer { }
    public partial interface ChartRenderer { }
    public partial interface ClassBreaksRenderer { }
    public partial interface DotDensityRenderer { }
    public partial interface ProportionalSymbolRenderer { }
    public partial interface RepresentationRenderer { }
    public partial interface ScaleDependentRenderer { }
    public partial interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
        string Description { get; }
    }
    public partial interface IUniqueValueRenderer
    {
        int FieldCount { get; set; }
        string get_Field(int Index);
        void set_Field(int Index, string Field);
        void AddValue(string Value, string Heading, ISymbol Symbol);
        int ValueCount { get; }
        string get_Value(int Index);
        ISymbol get_Symbol(string Value);
        string FieldDelimiter { get; set; }
    }
    public partial interface UniqueValueInfo
    {
        string Value { get; set; }
    }

    public partial interface IElement
    {
        IGeometry Geometry { get; set; }
    }
    public partial interface IMarkerElement { IMarkerSymbol Symbol { get; set; } }
    public partial interface ILineElement { ILineSymbol Symbol { get; set; } }
    public partial interface IFillShapeElement { IFillSymbol Symbol { get; set; } }
    public partial interface ITextElement
    {
        string Text { get; set; }
        ITextSymbol Symbol { get; set; }
    }
    public partial interface IGraphicsContainer
    {
        void AddElement(IElement Element, int zorder);
        void DeleteAllElements();
    }

    /// <summary>The map's feature selection; it is also an IEnumFeature over the selected features.</summary>
    public partial interface ISelection { }
    public partial interface ISelectionEnvironment { }

    public partial interface IMap
    {
        string Name { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        void AddLayer(ILayer Layer);
        void DeleteLayer(ILayer Layer);
        ISpatialReference SpatialReference { get; set; }
        double MapScale { get; set; }
        ISelection FeatureSelection { get; }
        void ClearSelection();
        void SelectFeature(ILayer Layer, IFeature Feature);
        void SelectByShape(IGeometry Shape, ISelectionEnvironment env, bool justOne);
    }

    public partial interface IActiveView
    {
        IEnvelope Extent { get; set; }
        IEnvelope FullExtent { get; }
        IScreenDisplay ScreenDisplay { get; }
        tagRECT ExportFrame { get; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope);
    }

    public delegate void IActiveViewEvents_ItemAddedEventHandler(object Item);
    public delegate void IActiveViewEvents_ItemDeletedEventHandler(object Item);
    public partial interface IActiveViewEvents_Event
    {
        event IActiveViewEvents_ItemAddedEventHandler ItemAdded;
        event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;
    }
}
