/*
 * Collects ArcObjects helper routines: copying a blob field's contents between a table row and a
 * disk file, reading the projection and geographic coordinate system of the map's first layer, and
 * opening modal style dialogs over a document's style gallery. The two blob methods report success
 * as a bool. They log any exception through MapUtil.LogMessage and return false rather than
 * rethrowing. The two document event handlers only read the shared m_docEvents field.
 */
using System;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.DisplayUI;

namespace VelveNix.Utils
{
    class SnippetCollect
    {
        //*******************************************************************************
        // Use IDocumentEvents for catching new and open documents event
        //*******************************************************************************
        IDocumentEvents_Event m_docEvents;
        //[Document] OnNewDocument event detected
        void OnNewDocument()
        {
            IDocumentEvents_Event docEvents = m_docEvents;
        }

        //[Document] OnOpenDocument event detected
        void OnOpenDocument()
        {
            IDocumentEvents_Event docEvents = m_docEvents;
        }

        //*******************************************************************************
        // Write blob samples
        //*******************************************************************************
        public bool WriteBlobFieldContentsToFile(string string_Filename, ITable table, int int32_BlobFieldIndex, int int32_ObjectID)
        {
            try
            {
                // GetRow looks the row up by object ID; a lookup failure lands in the catch below
                // and yields false.
                IRow row = table.GetRow(int32_ObjectID);
                // Only a blob field's value is cast to IMemoryBlobStream and saved; any other
                // field type returns false without writing the file.
                if (row.Fields.get_Field(int32_BlobFieldIndex).Type == esriFieldType.esriFieldTypeBlob)
                {
                    ((IMemoryBlobStream)row.get_Value(int32_BlobFieldIndex)).SaveToFile(string_Filename);
                    return true;
                }
                else
                    return false;

            }
            catch (System.Exception ex)
            {
                MapUtil.LogMessage("WriteBlobFieldContentsToFile" + ex.ToString());
                return false;
            }
        }

        public void testProj()
        {
            //ArcMap's projection
            IGeoDataset pGeoDataset = (IGeoDataset)((IFeatureLayer)MapUtil.GetIMap().get_Layer(0)).FeatureClass;
            // The as-cast yields null for a spatial reference that is not projected, such as a
            // geographic one, and the block below is then skipped.
            IProjectedCoordinateSystem pProjCoordSys = pGeoDataset.SpatialReference as IProjectedCoordinateSystem;
            if (pProjCoordSys != null)
            {
                IProjection pProjection = pProjCoordSys.Projection; //the projection for our ArcMap data
                IGeographicCoordinateSystem pGeoCoordSys = pProjCoordSys.GeographicCoordinateSystem;
            }
        }

        public bool WriteBlobFileContentsToTableRowField(string string_Filename, ITable table, int int32_BlobFieldIndex)
        {
            try
            {
                IMemoryBlobStream blobStream = new MemoryBlobStreamClass();
                // The file is read into memory before any row is created, so a missing or
                // unreadable file throws here and the method returns false without calling
                // CreateRow.
                blobStream.LoadFromFile(string_Filename);
                IRow row = table.CreateRow();
                // The field type is checked only after CreateRow; for a non-blob field, Store is
                // never called and false is returned.
                if (row.Fields.get_Field(int32_BlobFieldIndex).Type == esriFieldType.esriFieldTypeBlob)
                {
                    row.set_Value(int32_BlobFieldIndex, blobStream);
                    // Store persists the new row with the blob value just assigned.
                    row.Store();
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                MapUtil.LogMessage("WriteBlobFileContentsToTableRowField Err:" + ex.ToString());
                return false;
            }
        }

        //*******************************************************************************
        // Show the style references dialog
        //*******************************************************************************
        public void OpenStyleReferencesDialog(IApplication application)
        {
            // A null application returns quietly with no dialog shown.
            if (application == null)
                return;

            IMxDocument mxDoc = (IMxDocument)application.Document;
            IStyleGallery styleGallery = mxDoc.StyleGallery;

            IStyleDialog styleDialog = new StyleReferencesDialogClass();
            // DoModal takes the application's window handle as its parent and blocks until the
            // user closes the dialog.
            styleDialog.DoModal(styleGallery, application.hWnd);
        }

        public void OpenStyleManagerDialog(IApplication application)
        {
            if (application == null)
                return;

            IMxDocument mxDoc = (IMxDocument)application.Document;
            IStyleGallery styleGallery = mxDoc.StyleGallery;

            // Uses the same gallery lookup as OpenStyleReferencesDialog and differs only in the
            // dialog class it creates.
            IStyleDialog styleDialog = new StyleManagerDialogClass();
            styleDialog.DoModal(styleGallery, application.hWnd);
        }
    }
}
