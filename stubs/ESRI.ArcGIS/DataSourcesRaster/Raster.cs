// Stand-in for the host's object library: ESRI.ArcGIS.DataSourcesRaster raster properties and geometry processing;
// a raster holds the spatial reference given to it (its image file must exist).
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    public partial interface IRasterProps
    {
        ISpatialReference SpatialReference { get; set; }
    }

    public partial interface IRasterGeometryProc
    {
        void ProjectFast(ISpatialReference newSpatialReference, rstResamplingTypes resamplingType, ref object cellsize, object Raster);
    }

    internal partial class RasterClass : IRaster, IRasterProps
    {
        internal RasterClass(string path)
        {
            if (!File.Exists(path))
                throw new COMException("Raster file not found: " + path);
        }

        public ISpatialReference SpatialReference { get; set; }
    }

    /// <summary>Projecting a raster gives it the new spatial reference (its pixels stay as the file holds them).</summary>
    public partial class RasterGeometryProcClass : IRasterGeometryProc
    {
        public void ProjectFast(ISpatialReference newSpatialReference, rstResamplingTypes resamplingType, ref object cellsize, object Raster)
        {
            ((IRasterProps)Raster).SpatialReference = newSpatialReference;
        }
    }
}
