// Stand-in for the host's object library: ESRI.ArcGIS.Display screen display, display transformation, rubber
// bands and display filters (members the add-in calls; the host program feeds the user's drag into the display).
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public partial interface IDisplay
    {
        int hDC { get; }
        IEnvelope ClipEnvelope { get; }
        IDisplayTransformation DisplayTransformation { get; }
        void StartDrawing(int hDC, short cacheID);
        void SetSymbol(ISymbol sym);
        void DrawRectangle(IEnvelope rectangle);
        void FinishDrawing();
    }

    public partial interface IScreenDisplay : IDisplay
    {
        void Invalidate(IEnvelope rect, bool erase, short cacheIndex);
    }

    public partial interface IDisplayTransformation
    {
        IEnvelope VisibleBounds { get; set; }
        tagRECT DeviceFrame { get; set; }
        IPoint ToMapPoint(int x, int y);
    }

    public partial interface IDisplayFilter { }
    public partial interface ITransparencyDisplayFilter : IDisplayFilter { }
    public partial interface IDisplayAdmin2 { }

    /// <summary>
    /// The map window's display. The host program sets the transformation's device frame and visible bounds,
    /// and LastDrag (the rectangle the user dragged, in map coordinates, or null after a click without a drag).
    /// </summary>
    public partial class ScreenDisplay : IScreenDisplay
    {
        private bool m_drawing;

        public int hDC { get; }
        public IDisplayTransformation DisplayTransformation { get; } = new DisplayTransformationClass();
        public IEnvelope LastDrag { get; set; }

        public IEnvelope ClipEnvelope => DisplayTransformation.VisibleBounds;

        public void StartDrawing(int hDC, short cacheID) => m_drawing = true;
        public void SetSymbol(ISymbol sym) { }

        public void DrawRectangle(IEnvelope rectangle)
        {
            if (!m_drawing) throw new InvalidOperationException("DrawRectangle outside StartDrawing/FinishDrawing.");
        }

        public void FinishDrawing() => m_drawing = false;
        public void Invalidate(IEnvelope rect, bool erase, short cacheIndex) { }
    }

    /// <summary>Screen (device pixels, y down) to map: the visible bounds fit the device frame at one scale, centred.</summary>
    public partial class DisplayTransformationClass : IDisplayTransformation
    {
        public IEnvelope VisibleBounds { get; set; } = new EnvelopeClass();
        public tagRECT DeviceFrame { get; set; }

        private double Resolution =>
            Math.Max(VisibleBounds.Width / (DeviceFrame.right - DeviceFrame.left), VisibleBounds.Height / (DeviceFrame.bottom - DeviceFrame.top));

        public IPoint ToMapPoint(int x, int y)
        {
            var p = new PointClass();
            p.PutCoords((VisibleBounds.XMin + VisibleBounds.XMax) / 2 + (x - (DeviceFrame.left + DeviceFrame.right) / 2.0) * Resolution,
                (VisibleBounds.YMin + VisibleBounds.YMax) / 2 - (y - (DeviceFrame.top + DeviceFrame.bottom) / 2.0) * Resolution);
            return p;
        }
    }

    /// <summary>Rectangle rubber band: the envelope of the display's last drag (empty when there was none).</summary>
    public partial class RubberEnvelopeClass
    {
        public IGeometry TrackNew(IScreenDisplay screenDisplay, ISymbol symbol)
        {
            IEnvelope drag = ((ScreenDisplay)screenDisplay).LastDrag;
            var env = new EnvelopeClass();
            if (drag != null)
            {
                env.XMin = drag.XMin; env.YMin = drag.YMin; env.XMax = drag.XMax; env.YMax = drag.YMax;
                env.SpatialReference = drag.SpatialReference;
            }
            return env;
        }
    }

    /// <summary>Rectangle rubber band giving a polygon: a clockwise ring around the display's last drag.</summary>
    public partial class RubberRectangularPolygon
    {
        public IGeometry TrackNew(IScreenDisplay screenDisplay, ISymbol symbol)
        {
            IEnvelope drag = ((ScreenDisplay)screenDisplay).LastDrag;
            var polygon = new PolygonClass();
            if (drag != null)
            {
                var ring = new RingClass();
                ring.SetPoints(new[]
                {
                    new WKSPoint { X = drag.XMin, Y = drag.YMin }, new WKSPoint { X = drag.XMin, Y = drag.YMax },
                    new WKSPoint { X = drag.XMax, Y = drag.YMax }, new WKSPoint { X = drag.XMax, Y = drag.YMin },
                    new WKSPoint { X = drag.XMin, Y = drag.YMin },
                });
                object missing = Type.Missing;
                polygon.AddGeometry(ring, ref missing, ref missing);
                polygon.SpatialReference = drag.SpatialReference;
            }
            return polygon;
        }
    }

    public partial class RubberRectangularPolygonClass : RubberRectangularPolygon { }

    public partial class TransparencyDisplayFilterClass : ITransparencyDisplayFilter { }
}
