// Stand-in for the host's object library: ESRI.ArcGIS.Carto map (MapClass), held in memory: layers (top first),
// feature selection, spatial reference, extent and scale through its screen display, graphics, and the active view
// events ItemAdded / ItemDeleted, raised when the map adds or deletes a layer.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public partial class MapClass : IMap, IActiveView, IGraphicsContainer, IActiveViewEvents_Event
    {
        private const double MetersPerPixel = 0.0254 / 96;
        private readonly List<ILayer> _layers = new List<ILayer>();
        private readonly List<IElement> _elements = new List<IElement>();
        private readonly ScreenDisplay _display = new ScreenDisplay();

        public MapClass()
        {
            // The size of the map window until the host program sets it.
            _display.DisplayTransformation.DeviceFrame = new tagRECT { right = 800, bottom = 600 };
        }

        public event IActiveViewEvents_ItemAddedEventHandler ItemAdded;
        public event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;

        public string Name { get; set; } = "Layers";
        public ISpatialReference SpatialReference { get; set; }
        public int LayerCount { get { return _layers.Count; } }
        public ILayer get_Layer(int Index) { return _layers[Index]; }
        public IScreenDisplay ScreenDisplay { get { return _display; } }
        public tagRECT ExportFrame { get { return _display.DisplayTransformation.DeviceFrame; } }

        /// <summary>
        /// Adds the layer at the top. The first layer with a spatial reference gives the map its spatial reference, and
        /// the first layer of a map without an extent gives it its extent.
        /// </summary>
        public void AddLayer(ILayer Layer)
        {
            _layers.Insert(0, Layer);
            IGeoDataset data = Layer as IGeoDataset;
            if (data != null && SpatialReference == null)
                SpatialReference = data.SpatialReference;
            IEnvelope extent = data != null && Extent.IsEmpty ? data.Extent : null;
            if (extent != null && !extent.IsEmpty)
                Extent = extent;
            if (ItemAdded != null)
                ItemAdded(Layer);
        }

        /// <summary>Deletes the layer from the map or from the group layer that holds it.</summary>
        public void DeleteLayer(ILayer Layer)
        {
            if (!_layers.Remove(Layer) && !Groups(_layers).Any(g => g.Layers.Remove(Layer)))
                return;
            if (ItemDeleted != null)
                ItemDeleted(Layer);
        }

        private static IEnumerable<GroupLayer> Groups(IEnumerable<ILayer> layers)
        {
            foreach (GroupLayer group in layers.OfType<GroupLayer>())
            {
                yield return group;
                foreach (GroupLayer inner in Groups(group.Layers))
                    yield return inner;
            }
        }

        /// <summary>Feature layers of the map and of its group layers, in drawing order (top first).</summary>
        internal IEnumerable<FeatureLayerClass> FeatureLayers(IEnumerable<ILayer> layers)
        {
            foreach (ILayer layer in layers)
            {
                if (layer is FeatureLayerClass && ((FeatureLayerClass)layer).Valid)
                    yield return (FeatureLayerClass)layer;
                if (layer is GroupLayer)
                    foreach (FeatureLayerClass inner in FeatureLayers(((GroupLayer)layer).Layers))
                        yield return inner;
            }
        }

        public ISelection FeatureSelection
        {
            get
            {
                return new MapSelection(FeatureLayers(_layers).SelectMany(l => l.Selected.ToList().Select(id => l.FeatureClass.GetFeature(id))).ToList());
            }
        }

        public void ClearSelection()
        {
            foreach (FeatureLayerClass layer in FeatureLayers(_layers))
                layer.Selected.Clear();
        }

        public void SelectFeature(ILayer Layer, IFeature Feature) { ((FeatureLayerClass)Layer).Selected.Add(Feature.OID); }

        /// <summary>A new selection: the features of the feature layers whose shape intersects the given one (the first only with justOne).</summary>
        public void SelectByShape(IGeometry Shape, ISelectionEnvironment env, bool justOne)
        {
            ClearSelection();
            NetTopologySuite.Geometries.Geometry area = NtsGeometry.ToNts(Shape);
            foreach (FeatureLayerClass layer in FeatureLayers(_layers))
            {
                IFeatureCursor cursor = layer.Search(null, false);
                for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                    if (feature.Shape != null && !feature.Shape.IsEmpty && area.Intersects(NtsGeometry.ToNts(feature.Shape)))
                    {
                        layer.Selected.Add(feature.OID);
                        if (justOne)
                            return;
                    }
            }
        }

        /// <summary>The visible bounds of the screen display.</summary>
        public IEnvelope Extent
        {
            get { return _display.DisplayTransformation.VisibleBounds; }
            set
            {
                _display.DisplayTransformation.VisibleBounds = new EnvelopeClass
                {
                    XMin = value.XMin, YMin = value.YMin, XMax = value.XMax, YMax = value.YMax, SpatialReference = SpatialReference
                };
            }
        }

        /// <summary>The box around all layers.</summary>
        public IEnvelope FullExtent { get { return Union(_layers, SpatialReference); } }

        internal static IEnvelope Union(IEnumerable<ILayer> layers, ISpatialReference sr)
        {
            EnvelopeClass box = new EnvelopeClass { SpatialReference = sr };
            foreach (IEnvelope e in layers.OfType<IGeoDataset>().Select(l => l.Extent).Where(e => !e.IsEmpty))
            {
                box.XMin = box.IsEmpty ? e.XMin : Math.Min(box.XMin, e.XMin);
                box.YMin = box.IsEmpty ? e.YMin : Math.Min(box.YMin, e.YMin);
                box.XMax = box.IsEmpty ? e.XMax : Math.Max(box.XMax, e.XMax);
                box.YMax = box.IsEmpty ? e.YMax : Math.Max(box.YMax, e.YMax);
            }
            return box;
        }

        /// <summary>Ground metres per map unit: the projection's unit, about 111 km for a degree, 1 without a spatial reference.</summary>
        private double MetersPerUnit
        {
            get
            {
                if (SpatialReference is IProjectedCoordinateSystem)
                    return ((IProjectedCoordinateSystem)SpatialReference).CoordinateUnit.MetersPerUnit;
                return SpatialReference is IGeographicCoordinateSystem ? Math.PI / 180 * 6378137 : 1;
            }
        }

        /// <summary>Ground distance per distance on the screen (96 pixels an inch) across the width of the display.</summary>
        public double MapScale
        {
            get
            {
                tagRECT frame = ExportFrame;
                return Extent.Width * MetersPerUnit / ((frame.right - frame.left) * MetersPerPixel);
            }
            set
            {
                IEnvelope e = Extent;
                double factor = value / MapScale, cx = (e.XMin + e.XMax) / 2, cy = (e.YMin + e.YMax) / 2;
                Extent = new EnvelopeClass
                {
                    XMin = cx - e.Width * factor / 2, XMax = cx + e.Width * factor / 2, YMin = cy - e.Height * factor / 2, YMax = cy + e.Height * factor / 2
                };
            }
        }

        public void Refresh()
        {
            _display.Invalidate(Extent, true, (short)esriScreenCache.esriNoScreenCache);
            DrawLayers();
        }

        public void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope)
        {
            _display.Invalidate(envelope ?? Extent, true, (short)esriScreenCache.esriNoScreenCache);
            DrawLayers();
        }

        public void AddElement(IElement Element, int zorder) { _elements.Add(Element); }
        public void DeleteAllElements() { _elements.Clear(); }
    }

    internal partial class MapSelection : ISelection, IEnumFeature
    {
        private readonly List<IFeature> _features;
        private int _next;

        internal MapSelection(List<IFeature> features) { _features = features; }

        public IFeature Next() { return _next < _features.Count ? _features[_next++] : null; }
    }
}
