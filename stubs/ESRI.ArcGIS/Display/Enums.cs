// Stand-in for the host's object library: ESRI.ArcGIS.Display enumerations (values the add-in uses).
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleFillStyle { esriSFSSolid = 0, esriSFSHollow = 1, esriSFSHorizontal = 2, esriSFSVertical = 3, esriSFSForwardDiagonal = 4, esriSFSBackwardDiagonal = 5, esriSFSCross = 6, esriSFSDiagonalCross = 7 }
    public enum esriSimpleLineStyle { esriSLSSolid = 0 }
    public enum esriSimpleMarkerStyle { esriSMSCircle = 0 }
    public enum esriScreenCache { esriNoScreenCache = -1 }
    public enum esriDrawPhase { esriDPGeography = 1, esriDPSelection = 4 }
    public enum esriIPictureType { esriIPictureBitmap = 1, esriIPicturePNG = 2 }
    public enum esriArrowMarkerStyle { }
}
