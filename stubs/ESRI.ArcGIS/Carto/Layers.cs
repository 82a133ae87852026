// Stand-in for the host's object library: ESRI.ArcGIS.Carto layers (feature layer with its selection, group layer,
// raster layer), renderers and graphic elements, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A layer over a feature class. Setting the class gives the layer a simple renderer for its geometry type and an
    /// empty selection; as ITable and IDataset the layer answers for its class.
    /// </summary>
    public partial class FeatureLayerClass : IGeoFeatureLayer, IFeatureSelection, ITable, IDataset, IGeoDataset
    {
        private MemoryFeatureClass _class;
        private SelectionSet _selection;

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Valid { get { return _class != null; } }
        public bool Selectable { get { return true; } }
        public ISpatialReference SpatialReference { get { return _class.SpatialReference; } }
        public IEnvelope Extent { get { return _class.Extent; } }
        public IFeatureRenderer Renderer { get; set; }
        public string DataSourceType { get { return _class.Owner.DataSourceType; } }

        public IFeatureClass FeatureClass
        {
            get { return _class; }
            set
            {
                _class = (MemoryFeatureClass)value;
                _selection = new SelectionSet(_class);
                if (Renderer == null)
                {
                    esriGeometryType type = _class.ShapeType;
                    ISymbol symbol = type == esriGeometryType.esriGeometryPolygon ? new SimpleFillSymbolClass()
                        : type == esriGeometryType.esriGeometryPolyline ? (ISymbol)new SimpleLineSymbolClass() : new SimpleMarkerSymbolClass();
                    Renderer = new SimpleRendererClass { Symbol = symbol };
                }
            }
        }

        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling) { return _class.Search(QueryFilter, Recycling); }

        public ISelectionSet SelectionSet { get { return _selection; } }
        internal SortedSet<int> Selected { get { return _selection.Ids; } }

        /// <summary>A new selection: every feature, or the first with justOne.</summary>
        public void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne)
        {
            ICursor cursor = _class.Update(Filter, false);
            _selection.Ids.Clear();
            for (IRow row = cursor.NextRow(); row != null && !(justOne && _selection.Count > 0); row = cursor.NextRow())
                _selection.Ids.Add(row.OID);
        }

        public IFields Fields { get { return _class.Fields; } }
        public string OIDFieldName { get { return _class.OIDFieldName; } }
        public int FindField(string Name) { return _class.FindField(Name); }
        public void AddField(IField Field) { _class.AddField(Field); }
        public IRow CreateRow() { return _class.CreateRow(); }
        public IRow GetRow(int OID) { return _class.GetRow(OID); }
        public int RowCount(IQueryFilter QueryFilter) { return _class.RowCount(QueryFilter); }
        public ICursor Update(IQueryFilter QueryFilter, bool Recycling) { return _class.Update(QueryFilter, Recycling); }
        public IWorkspace Workspace { get { return _class.Workspace; } }
        public IName FullName { get { return _class.FullName; } }
        string IDataset.Name { get { return _class.Name; } }
    }

    public partial class GroupLayer : IGroupLayer, ICompositeLayer, IGeoDataset
    {
        internal readonly List<ILayer> Layers = new List<ILayer>();

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Valid { get { return true; } }
        public ISpatialReference SpatialReference { get { return Layers.OfType<IGeoDataset>().Select(l => l.SpatialReference).FirstOrDefault(s => s != null); } }
        public int Count { get { return Layers.Count; } }
        public ILayer get_Layer(int Index) { return Layers[Index]; }

        /// <summary>Adds the layer at the end (bottom) of the group.</summary>
        public void Add(ILayer Layer) { Layers.Add(Layer); }

        public IEnvelope Extent { get { return MapClass.Union(Layers, SpatialReference); } }
    }

    public partial class GroupLayerClass : GroupLayer { }

    /// <summary>A layer over an image file. The host program paints no map content, so drawing paints nothing.</summary>
    public partial class RasterLayerClass : IRasterLayer
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Valid { get { return Raster != null; } }
        public ISpatialReference SpatialReference { get; set; }
        public IRaster Raster { get; private set; }
        public IRasterRenderer Renderer { get; set; }

        public void CreateFromFilePath(string path)
        {
            Raster = new RasterClass(path);
            Name = System.IO.Path.GetFileName(path);
        }

        public void Draw(esriDrawPhase drawPhase, IDisplay Display, ITrackCancel trackCancel) { }
    }

    public partial class RasterRGBRendererClass : IRasterRenderer
    {
        public rstResamplingTypes ResamplingType { get; set; }
        public esriRasterStretchTypesEnum StretchType { get; set; }
    }

    public partial class SimpleRendererClass : ISimpleRenderer, IFeatureRenderer
    {
        public ISymbol Symbol { get; set; }
        public string Description { get; }
        public ISymbol get_SymbolByFeature(IFeature Feature) { return Symbol; }
    }

    /// <summary>Symbols by the value of the renderer's field(s), in the order added; a value added twice keeps its first symbol, a value never added has none.</summary>
    public partial class UniqueValueRendererClass : IUniqueValueRenderer, IFeatureRenderer
    {
        private string[] _fields = new string[0];
        private readonly List<KeyValuePair<string, ISymbol>> _values = new List<KeyValuePair<string, ISymbol>>();

        public int FieldCount
        {
            get { return _fields.Length; }
            set { Array.Resize(ref _fields, value); }
        }

        public string get_Field(int Index) { return _fields[Index]; }
        public void set_Field(int Index, string Field) { _fields[Index] = Field; }
        public int ValueCount { get { return _values.Count; } }
        public string get_Value(int Index) { return _values[Index].Key; }
        public ISymbol get_Symbol(string Value) { return _values.FirstOrDefault(v => v.Key == Value).Value; }
        public string FieldDelimiter { get; set; } = ", ";

        /// <summary>The symbol of the feature's field values, joined by the field delimiter when there are several fields.</summary>
        public ISymbol get_SymbolByFeature(IFeature Feature)
        {
            return get_Symbol(string.Join(FieldDelimiter, _fields.Select(f => Convert.ToString(Feature.get_Value(Feature.Fields.FindField(f)), System.Globalization.CultureInfo.InvariantCulture))));
        }

        public void AddValue(string Value, string Heading, ISymbol Symbol)
        {
            if (!_values.Any(v => v.Key == Value))
                _values.Add(new KeyValuePair<string, ISymbol>(Value, Symbol));
        }
    }

    public partial class UniqueValueInfoClass : UniqueValueInfo
    {
        public string Value { get; set; }
    }

    public partial class MarkerElementClass : IMarkerElement, IElement
    {
        public IGeometry Geometry { get; set; }
        public IMarkerSymbol Symbol { get; set; }
    }

    public partial class LineElement : ILineElement, IElement
    {
        public IGeometry Geometry { get; set; }
        public ILineSymbol Symbol { get; set; }
    }

    public partial class LineElementClass : LineElement { }

    public partial class PolygonElement : IFillShapeElement, IElement
    {
        public IGeometry Geometry { get; set; }
        public IFillSymbol Symbol { get; set; }
    }

    public partial class PolygonElementClass : PolygonElement { }
    public partial class RectangleElement : PolygonElement { }
    public partial class CircleElement : PolygonElement { }

    public partial class TextElementClass : ITextElement, IElement
    {
        public IGeometry Geometry { get; set; }
        public string Text { get; set; }
        public ITextSymbol Symbol { get; set; }
    }
}
