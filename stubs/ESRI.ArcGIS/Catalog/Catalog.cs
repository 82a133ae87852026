// Stand-in for the host's object library: ESRI.ArcGIS.Catalog layer factory helper (a feature layer per feature class name).
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Catalog
{
    public partial interface ILayerFactoryHelper
    {
        IEnumLayer CreateLayersFromName(IName Name);
    }

    public partial class LayerFactoryHelperClass : ILayerFactoryHelper
    {
        public IEnumLayer CreateLayersFromName(IName Name)
        {
            IFeatureLayer layer = new FeatureLayerClass { FeatureClass = ((FeatureClassNameClass)Name).Open() };
            layer.Name = layer.FeatureClass.AliasName;
            return new EnumLayerClass(new List<ILayer> { layer });
        }
    }

    internal partial class EnumLayerClass : IEnumLayer
    {
        private readonly List<ILayer> _layers;
        private int _next;

        internal EnumLayerClass(List<ILayer> layers) { _layers = layers; }

        public ILayer Next() { return _next < _layers.Count ? _layers[_next++] : null; }
        public void Reset() { _next = 0; }
    }
}
