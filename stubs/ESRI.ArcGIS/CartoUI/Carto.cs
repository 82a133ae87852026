// Stand-in for the host's object library: ESRI.ArcGIS.Carto, the types ESRI.ArcGIS.CartoUI names
// (members only where 003 implements them explicitly).
namespace ESRI.ArcGIS.Carto
{
    public partial interface IAreaSeriesProperties { }
    public partial interface IBarSeriesProperties { }
    public partial interface IBasicHistogram { }
    public partial interface IBasicMap { }
    public partial interface IBoxPlotSeriesProperties { }
    public partial interface ICoverageAnnotationLayerFactory { }
    public partial interface IDataExclusion { }
    public partial interface IDataGraphBase { }
    public partial interface IDataGraphT
    {
        string Name { get; set; }
        bool UseSelectedSet { get; set; }
        void Reload();
        void DrawToDC(int hDC, ref ESRI.ArcGIS.esriSystem.tagRECT pOutputRect, ref ESRI.ArcGIS.esriSystem.tagRECT pGraphRect);
        void LoadFromFile(string Filename);
        void SaveToFile(string Filename);
        void ExportToFile(string Filename);
        void CopyToClipboard();
    }
    public partial interface IDataGraphTAxisProperties { }
    public partial interface IDataGraphTEvents { }
    public partial interface IDataGraphTGeneralProperties { }
    public partial interface IDataGraphTLegendProperties { }
    public partial interface IDataGraphTPenProperties { }
    public partial interface IDataGraphTSymbolProperties { }
    public partial interface IDataGroupSeriesProperties { }
    public partial interface IDataNormalization { }
    public partial interface IDataSampling { }
    public partial interface IDataSortSeriesProperties { }
    public partial interface IDefinitionExpressionEvents { }
    public partial interface IElement { }
    public partial interface IEnumLayer { }
    public partial interface IFeatureLayer { }
    public partial interface IFeatureLayerSelectionEvents { }
    public partial interface IFeatureLayerSymbology { }
    public partial interface IFeatureRenderer { }
    public partial interface IFunctionSeriesProperties { }
    public partial interface IGraphicsContainer { }
    public partial interface IHistogram
    {
        void GetHistogram(out object doubleArrayValues, out object longArrayFrequencies);
        void ResetCustomMinMax();
    }
    public partial interface IHistogram2
    {
        void Invalidate();
    }
    public partial interface IHistogramSeriesProperties { }
    public partial interface ILabelStyle { }
    public partial interface ILayer { }
    public partial interface ILayerFactory { }
    public partial interface ILineSeriesProperties { }
    public partial interface IMap { }
    public partial interface IMapFrame { }
    public partial interface IMapGrid { }
    public partial interface IMaplexDictionaries { }
    public partial interface IMaplexKeyNumberGroups { }
    public partial interface INetworkRenderer { }
    public partial interface IPageLayout { }
    public partial interface IPieSeriesProperties { }
    public partial interface IPointSeriesProperties { }
    public partial interface IProperty { }
    public partial interface IScatterPlotMatrixSeriesProperties { }
    public partial interface ISelectionEvents { }
    public partial interface ISeriesProperties { }
    public partial interface ITableHistogram { }

    public enum esriBarStyle { }
    public enum esriDataGraphTSymbolType { }
    public enum esriDataNormalization { }
    public enum esriGraphColorType { }
    public enum esriMultiAreaType { }
    public enum esriMultiBarType { }
    public enum esriNetworkRendererType { }
}
