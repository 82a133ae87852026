/*
 * Defines a custom ArcMap layer that hands tile drawing to an OmapTileHelper and otherwise
 * answers the layer, display and persistence interfaces that ArcMap queries. During the geography
 * draw phase it records the display's clip envelope as its area of interest and lets the helper
 * update the current level by reference. Its extent is a copy of the envelope given at
 * construction. Only the name and visibility survive save and load, and hiding the layer deletes
 * every graphic element in the map. Most other members are plain stored values or fixed answers.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using VelveNix.Utils;

namespace VelveNix.Map
{
    /// <summary>
    /// Custom map layer that draws Omap tiles.
    /// </summary>
    class OmapMapLayer : ILayer, ILayerPosition, IGeoDataset, IPersistVariant, ILayer2, IMapLevel, ILayerDrawingProperties, IDisplayAdmin2, ISymbolLevels, ILayerEffects
    {
        #region Class Constant Member Variables
        /// <summary>
        /// Same value as the UID returned by ID, so the two must be changed together.
        /// </summary>
        public const string Guid = "8c22471d-9bf8-4477-bb0e-6f1eaf9a2f20";
        #endregion

        #region Private Class Member Variables

        private readonly IApplication _application;

        // 地图服务器绘制范围
        private IEnvelope _envelope;
        // 默认范围
        private IEnvelope _defaultenvelope;

        private ISpatialReference _dataSpatialReference;

        private bool _visible;

        // 制图参数
        private IMap _map;

        // 缓存目录
        private string _cacheDir;
        private string _currentLevel;
        private short _transparency;
        /// <summary>
        /// Static, so every instance shares one helper, and constructing any new layer replaces the
        /// helper used by all existing ones.
        /// </summary>
        public static OmapTileHelper _omapHelper;
        private double _layerWeight = 101; // Draw Order.   
        /// <summary>
        /// The DisplayFilter setter casts to ITransparencyDisplayFilter, so assigning any other
        /// filter type throws InvalidCastException.
        /// </summary>
        private ITransparencyDisplayFilter _displayFilter;
        private bool _supportsInteractive = true;
        #endregion

        #region Constructor
        /// <summary>
        /// The map is captured once here from MapUtil.GetIMap. env becomes the layer's fixed extent
        /// and must not be null, because Extent reads its coordinates.
        /// </summary>
        public OmapMapLayer(OmapTileHelper mapHelper, IEnvelope env)
        {
            _application = ArcMap.Application;
            _omapHelper = mapHelper;
            _map = MapUtil.GetIMap();
            _defaultenvelope = env;
            _displayFilter = new TransparencyDisplayFilterClass();
        }
        #endregion

        #region ILayer Members

        public void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel)
        {
            switch (drawPhase)
            {
                case esriDrawPhase.esriDPGeography:
                    // Valid always returns true, so visibility alone gates drawing. _visible
                    // starts false, so nothing is drawn until Visible is set or Load reads true.
                    if (!Valid || !Visible)
                        return;
                    // Errors from the helper are swallowed, so a failed tile draw does not abort
                    // the rest of the map refresh.
                    try
                    {
                        IEnvelope clipbound = display.ClipEnvelope;
                        IActiveView av = _map as IActiveView;
                        if (av != null)
                        {
                            // Storing the clip envelope means AreaOfInterest reports the last area
                            // drawn, overwriting any value set through the property.
                            _envelope = clipbound;
                            // The helper receives the level by reference and may change it;
                            // CurrentLevel then reports that value.
                            _omapHelper.Draw(trackCancel, ref _currentLevel, display);
                        }

                    }
                    catch (Exception)
                    {
                    }
                    break;
                case esriDrawPhase.esriDPSelection:
                    //Not support Selection layer
                    //Not anything to do
                    break;
                default:
                    break;
            }
        }

        public IEnvelope AreaOfInterest
        {
            get { return _envelope; }
            set { _envelope = value; }
        }
        public bool Cached
        {
            get;
            set;
        }

        public string get_TipText(double x, double y, double tolerance)
        {
            return "Omap";
        }

        public double MaximumScale
        {
            get;
            set;
        }

        public double MinimumScale
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public bool ScaleRangeReadOnly
        {
            get { return true; }
        }

        public bool ShowTips
        {
            get;
            set;
        }

        public string CurrentLevel
        {
            get { return _currentLevel; }
            set { _currentLevel = value; }
        }
        public ISpatialReference SpatialReference
        {
            get; set;
        }

        public int SupportedDrawPhases
        {
            // Only the geography phase is reported, matching the one phase Draw handles.
            get { return (int)esriDrawPhase.esriDPGeography; }
        }

        public bool Valid
        {
            get { return true; }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                // Hiding calls DeleteAllElements on the map's graphics container, which removes
                // all graphics in the map, not only those tied to this layer.
                if (!_visible)
                {
                    IGraphicsContainer gc = _map as IGraphicsContainer;
                    gc.DeleteAllElements();
                }
            }
        }

        private IEnvelope GetDefaultEnvelope()
        {
            // A new envelope is built from the stored coordinates on every call, so a caller that
            // modifies the returned Extent does not change _defaultenvelope. Its spatial reference
            // comes from _dataSpatialReference, not from the SpatialReference property.
            IEnvelope env = _defaultenvelope;           
            EnvelopeClass evn = new EnvelopeClass()
            {
                XMin = env.XMin,
                XMax = env.XMax,
                YMin = env.YMin,
                YMax = env.YMax,
                SpatialReference = _dataSpatialReference
            };
            return evn;
        }

        public IEnvelope Extent
        {
            get
            {
                return GetDefaultEnvelope();
            }
        }

        public double LayerWeight
        {
            get
            {
                return this._layerWeight;
            }
            set
            {
                this._layerWeight = value;
            }
        }

        public UID ID
        {
            get
            {
                UID uid = new UIDClass();
                uid.Value = "{8c22471d-9bf8-4477-bb0e-6f1eaf9a2f20}";
                return uid;
            }
        }

        /// <summary>
        /// Reads in the same order that Save writes, name then visibility. A read failure is
        /// swallowed and keeps whatever was read before it.
        /// </summary>
        public void Load(IVariantStream stream)
        {
            try
            {
                Name = (string)stream.Read();
                _visible = (bool)stream.Read();
                _map = MapUtil.GetIMap();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the name and visibility are written; the helper, envelopes, level and transparency
        /// are not persisted.
        /// </summary>
        public void Save(IVariantStream stream)
        {
            stream.Write(Name);
            stream.Write(_visible);
        }

        public int MapLevel { get; set; }

        public bool DrawingPropsDirty { get; set; }

        public bool DoesBlending
        {
            get { return true; }
        }

        public bool RequiresBanding
        {
            get { return true; }
        }

        public bool UsesFilter
        {
            get { return true; }
        }

        public bool UseSymbolLevels { get; set; }

        public short Brightness {  get;  set; }

        public short Contrast { get;  set; }

        public bool SupportsBrightnessChange
        {
            get { return true; }
        }

        public bool SupportsContrastChange
        {
            get { return true; }
        }

        public bool SupportsInteractive
        {
            get
            {
                return _supportsInteractive;
            }
            set
            {
                _supportsInteractive = value;
            }
        }

        public bool SupportsTransparency
        {
            get { return true; }
        }

        public short Transparency
        {
            get
            {
                return _transparency;
            }
            // The value is only stored; _displayFilter is not updated here.
            set
            {
                _transparency = value;
            }
        }

        public IDisplayFilter DisplayFilter
        {
            get
            {
                return _displayFilter;
            }
            set
            {
                _displayFilter = (ITransparencyDisplayFilter)value;
            }
        }

        #endregion

    }
}
