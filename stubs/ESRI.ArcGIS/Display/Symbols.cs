// Stand-in for the host's object library: ESRI.ArcGIS.Display colours and symbols, held in memory
// (members the add-in calls).
namespace ESRI.ArcGIS.Display
{
    public partial interface IColor
    {
        /// <summary>Red + Green * 256 + Blue * 65536.</summary>
        int RGB { get; }
        bool NullColor { get; set; }
        byte Transparency { get; set; }
    }

    public partial interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public partial interface ISymbol { }

    public partial interface ILineSymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public partial interface IFillSymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public partial interface IMarkerSymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
        double XOffset { get; set; }
        double YOffset { get; set; }
    }

    public partial interface ISimpleLineSymbol : ILineSymbol { esriSimpleLineStyle Style { get; set; } }
    public partial interface ISimpleFillSymbol : IFillSymbol { esriSimpleFillStyle Style { get; set; } }

    public partial interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
        bool Outline { get; set; }
        IColor OutlineColor { get; set; }
    }

    public partial interface IArrowMarkerSymbol : IMarkerSymbol { esriArrowMarkerStyle Style { get; set; } }
    public partial interface ICharacterMarkerSymbol : IMarkerSymbol { }

    public partial interface IMultiLayerMarkerSymbol : IMarkerSymbol
    {
        int LayerCount { get; }
        IMarkerSymbol get_Layer(int index);
    }

    public partial interface IMultiLayerFillSymbol : IFillSymbol
    {
        int LayerCount { get; }
        IFillSymbol get_Layer(int index);
    }

    public partial interface IPictureMarkerSymbol : IMarkerSymbol
    {
        IColor BitmapTransparencyColor { get; set; }
        void CreateMarkerSymbolFromFile(esriIPictureType type, string filename);
    }

    public partial interface ITextSymbol
    {
        IColor Color { get; set; }
        stdole.IFontDisp Font { get; set; }
    }

    public partial class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public bool NullColor { get; set; }
        public byte Transparency { get; set; } = 255;

        public int RGB => Red + Green * 256 + Blue * 65536;
    }

    public partial class SimpleLineSymbolClass : ISimpleLineSymbol, ISymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Width { get; set; } = 1;
        public esriSimpleLineStyle Style { get; set; }
    }

    public partial class SimpleFillSymbol : ISimpleFillSymbol, ISymbol
    {
        public IColor Color { get; set; } = new RgbColorClass { Red = 128, Green = 128, Blue = 128 };
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
        public esriSimpleFillStyle Style { get; set; }
    }

    public partial class SimpleFillSymbolClass : SimpleFillSymbol { }

    public partial class SimpleMarkerSymbolClass : ISimpleMarkerSymbol, ISymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public esriSimpleMarkerStyle Style { get; set; }
        public bool Outline { get; set; }
        public IColor OutlineColor { get; set; } = new RgbColorClass();
    }

    /// <summary>Marker drawn from a picture file; the stand-in does not load the picture.</summary>
    public partial class PictureMarkerSymbolClass : IPictureMarkerSymbol, ISymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public IColor BitmapTransparencyColor { get; set; }

        public void CreateMarkerSymbolFromFile(esriIPictureType type, string filename) { }
    }

    public partial class TextSymbolClass : ITextSymbol, ISymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public stdole.IFontDisp Font { get; set; } = new stdole.StdFontClass();
    }
}
