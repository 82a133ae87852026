// Stand-in for the host's object library: ESRI.ArcGIS.Carto drawing of the map's layers when its view refreshes
// (bottom layer first, geography phase, on the view's screen display) and moving a layer in the map's order.
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public partial interface ILayer
    {
        void Draw(esriDrawPhase drawPhase, IDisplay Display, ITrackCancel trackCancel);
    }

    public partial interface IMap
    {
        void MoveLayer(ILayer Layer, int toIndex);
    }

    public partial class MapClass
    {
        private bool _drawing, _redraw;

        /// <summary>Moves the layer to the position toIndex (0 is the top).</summary>
        public void MoveLayer(ILayer Layer, int toIndex)
        {
            if (_layers.Remove(Layer))
                _layers.Insert(toIndex, Layer);
        }

        /// <summary>
        /// Draws the layers, bottom first. A refresh asked for while they draw is done once they are drawn, as a
        /// window repaints what was invalidated during its paint.
        /// </summary>
        private void DrawLayers()
        {
            _redraw = true;
            if (_drawing)
                return;
            _drawing = true;
            try
            {
                while (_redraw)
                {
                    _redraw = false;
                    foreach (ILayer layer in _layers.AsEnumerable().Reverse().ToList())
                        layer.Draw(esriDrawPhase.esriDPGeography, _display, null);
                }
            }
            finally
            {
                _drawing = false;
            }
        }
    }

    /// <summary>The host program paints no features.</summary>
    public partial class FeatureLayerClass
    {
        public void Draw(esriDrawPhase drawPhase, IDisplay Display, ITrackCancel trackCancel) { }
    }

    public partial class GroupLayer
    {
        public void Draw(esriDrawPhase drawPhase, IDisplay Display, ITrackCancel trackCancel)
        {
            foreach (ILayer layer in Layers.AsEnumerable().Reverse().ToList())
                layer.Draw(drawPhase, Display, trackCancel);
        }
    }
}
