/*
 * Collects independent ArcObjects helpers. They copy a blob field value to a file and a file into
 * a new row, read the projection of the first map layer, reproject a sample point with a
 * seven-parameter coordinate frame transformation, and open the style references and style manager
 * dialogs. The methods share no state, so they can be called in any order. The blob helpers log
 * failures through MapUtil.LogMessage and return false rather than throwing.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DisplayUI;

namespace VelveNix.Utils
{
    class SnippetCollect
    {
        IDocumentEvents_Event m_docEvents;
        private void OnNewDocument()
        {
        }
        private void OnOpenDocument()
        {
        }
        /// <summary>
        /// Returns true only when the field at the index is a blob; any other field type returns
        /// false without writing a file. A missing row, bad index or failed save lands in the
        /// catch, is logged, and also returns false.
        /// </summary>
        public bool WriteBlobFieldContentsToFile(
         string string_Filename, ITable table,
         int int32_BlobFieldIndex, int int32_ObjectID)
        {
            try
            {
                IRow pRow = table.GetRow(int32_ObjectID);
                IFields pFields = pRow.Fields;
                IField pField = pFields.get_Field(int32_BlobFieldIndex);
                if (pField.Type == esriFieldType.esriFieldTypeBlob)
                {
                    // The stored blob value is cast to IMemoryBlobStream, whose SaveToFile writes
                    // its bytes to the given path.
                    IMemoryBlobStream memoryBlobStream = (IMemoryBlobStream
                            )pRow.get_Value(int32_BlobFieldIndex);
                    memoryBlobStream.SaveToFile(string_Filename);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                string msg = "WriteBlobFieldContentsToFile" + ex.ToString();
                MapUtil.LogMessage(msg, MsgLevel.Error);
                return false;
            }
        }
        /// <summary>
        /// Expects layer 0 to be a feature layer; otherwise the as cast yields null and reading
        /// FeatureClass throws. The projection and geographic coordinate system are read into
        /// locals only, and nothing is returned.
        /// </summary>
        public void testProj()
        {
            IMap map = MapUtil.GetIMap();
            ILayer layer = map.get_Layer(0);
            IFeatureClass pFeatureClass = (layer as IFeatureLayer).FeatureClass;
            ISpatialReference pSpatialReference = (pFeatureClass as IGeoDataset).SpatialReference;
            IProjectedCoordinateSystem pPCSrc = pSpatialReference as IProjectedCoordinateSystem;
            if (pPCSrc != null)
            {
                IProjection srcPro = pPCSrc.Projection;
                IGeographicCoordinateSystem geoCS = pPCSrc.GeographicCoordinateSystem;                
            }
        }
        /// <summary>
        /// Builds a Z-aware point in the custom Transverse Mercator system, then projects it in
        /// place into the factory-created target system. The result stays on the local point.
        /// </summary>
        public void ProjectExExample()
        {
            ISpatialReferenceFactory factory = new SpatialReferenceEnvironmentClass();
            
            IPoint point = new PointClass();
            point.X = 518950.788;
            point.Y = 4335923.97;
            IZAware zAware = point as IZAware;
            zAware.ZAware = true;
            point.Z = 958.4791;
            point.SpatialReference = CreateCustomProjectedCoordinateSystem();

            // Xian 1980 / Gauss-Kruger zone 19
            IProjectedCoordinateSystem projCoordSys = factory.CreateProjectedCoordinateSystem(2333);

            ICoordinateFrameTransformation coordFrameTransform =
                new CoordinateFrameTransformationClass();

            // Supplies the seven parameters of the coordinate frame method: three translations,
            // three rotations and a scale term.
            coordFrameTransform.PutParameters(-112.117, 4.53, 21.89, -0.00058702, -0.00476421,
                9.358e-05, 0.99998006411);

            // A second, separately built copy of the custom system is the source of the
            // transformation, matching the definition assigned to the point.
            coordFrameTransform.PutSpatialReferences(CreateCustomProjectedCoordinateSystem(), 
                projCoordSys);

            IGeometry2 geometry2 = point as IGeometry2;
            // The forward direction applies the transformation from the source to the target given
            // in PutSpatialReferences, and ProjectEx changes the point itself.
            geometry2.ProjectEx(projCoordSys, esriTransformDirection.esriTransformForward,
                coordFrameTransform, false, 0, 0);
        }
        /// <summary>
        /// Defines a Transverse Mercator system in meters on the WGS 1984 geographic system. It
        /// starts from the projection's default parameters and then overrides them through
        /// IProjectedCoordinateSystem5. With central meridian 111, false easting 500000 and scale
        /// factor 1, a point on longitude 111 gets easting 500000, and a point on the equator gets
        /// northing 0.
        /// </summary>
        private IProjectedCoordinateSystem CreateCustomProjectedCoordinateSystem()
        {
            ISpatialReferenceFactory2 factory = new SpatialReferenceEnvironmentClass();
            IProjectionGEN projection = factory.CreateProjection(
                (int)esriSRProjectionType.esriSRProjection_TransverseMercator) as IProjectionGEN;
            IGeographicCoordinateSystem geoCoordSys = factory.CreateGeographicCoordinateSystem((int)
                esriSRGeoCSType.esriSRGeoCS_WGS1984);
            ILinearUnit linearUnit = factory.CreateUnit(
                (int)esriSRUnitType.esriSRUnit_Meter) as ILinearUnit;

            IParameter[] parameters = projection.GetDefaultParameters();
            IProjectedCoordinateSystemEdit pCoordinateSystem = new ProjectedCoordinateSystemClass();

            pCoordinateSystem.Define("WGS-BeiJing1954", "WGS-BeiJing1954", "WGS-BeiJing1954",
            "WGS-BeiJing1954", "Calculate Meter From lat and lon", geoCoordSys, linearUnit,
            projection, parameters);

            IProjectedCoordinateSystem5 pcoordSys = pCoordinateSystem as IProjectedCoordinateSystem5;
            pcoordSys.FalseEasting = 500000;
            pcoordSys.LatitudeOfOrigin = 0;
            pcoordSys.set_CentralMeridian(true, 111);
            pcoordSys.ScaleFactor = 1;
            pcoordSys.FalseNorthing = 0;
            return pcoordSys;
        }
        /// <summary>
        /// Always creates a new row rather than updating an existing one. The blob is set and
        /// stored only when the target field is a blob. A load, create or store failure is logged
        /// and returns false.
        /// </summary>
        public bool WriteBlobFileContentsToTableRowField(string string_Filename,
         ITable table, int int32_BlobFieldIndex)
        {

            try
            {
                IMemoryBlobStream memoryBlobStream = new MemoryBlobStreamClass();
                memoryBlobStream.LoadFromFile(string_Filename);
                IRow pRow = table.CreateRow();
                IFields pFields = pRow.Fields;
                IField pField = pFields.get_Field(int32_BlobFieldIndex);
                if (pField.Type == esriFieldType.esriFieldTypeBlob)
                {
                    pRow.set_Value(int32_BlobFieldIndex, memoryBlobStream);
                    pRow.Store();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                string msg = "WriteBlobFileContentsToTableRowField Err:" + ex.ToString();
                MapUtil.LogMessage(msg, MsgLevel.Error);
                return false;
            }
        }
        /// <summary>
        /// Shows the style references dialog for the current document's style gallery, modal to the
        /// ArcMap main window; a null application does nothing.
        /// </summary>
        public void OpenStyleReferencesDialog(IApplication application)
        {
            // Check if the supplied application is null.
            if (application == null)
                return;

            // The Document Style Gallery contains the styles for the currently 
            // opened map.
            IMxDocument pMxDoc = (application.Document as IMxDocument);
            IStyleGallery pStyleGallery = pMxDoc.StyleGallery;

            IStyleDialog pDialog = new StyleReferencesDialogClass() as IStyleDialog;
                        
            // Show the dialog modally
            pDialog.DoModal(pStyleGallery, application.hWnd);         
        }

        /// <summary>
        /// Same flow as OpenStyleReferencesDialog, but it opens the style manager dialog.
        /// </summary>
        public void OpenStyleManagerDialog(IApplication application)
        {
            // Check if the supplied application is null.
            if (application == null)
                return;

            IMxDocument pMxDoc = (application.Document as IMxDocument);
            IStyleGallery pStyleGallery = pMxDoc.StyleGallery;

            IStyleDialog pDialog = new StyleManagerDialogClass() as IStyleDialog;

            // Show the dialog modally
            pDialog.DoModal(pStyleGallery, application.hWnd);
        }
    }//end SnippetCollect
}
