/*
 * Static ArcObjects helpers for creating or opening feature classes in a geodatabase or shapefile
 * folder, loading feature layers from a file geodatabase, copying every feature of a layer into a
 * file geodatabase as polylines, and reading the layer selected in ArcMap's table of contents
 * along with its selected object IDs. Two pieces of static state are shared across calls.
 * m_bFolderNameValid holds the outcome of the most recent CreateFeatureClass call. A dictionary of
 * folder names is rebuilt by InitMapInvalidFolderName, filled by UpdateMapInvalidFolderName,
 * queried by FindInvalidFolderName, and reported and emptied by ShowMapInvalidFolderName.
 * InitMapInvalidFolderName must run before the first UpdateMapInvalidFolderName, because Update
 * uses the dictionary without a null check.
 */
using ESRI.ArcGIS;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Catalog;

namespace VelveNix
{
    class FeatureUtil
    {
        /// <summary>
        /// Used as a set of names: the value is always 1 and only key membership is ever read. It
        /// stays null until InitMapInvalidFolderName runs.
        /// </summary>
        static Dictionary<string, Int32> mapInvalidFolderName = null;
        /// <summary>
        /// Reflects only the most recent CreateFeatureClass call. It is reset to true just before
        /// the create attempt and set to false if that attempt throws.
        /// </summary>
        public static bool m_bFolderNameValid = true;
        /// <summary>
        /// Opens the class if the name already exists and sets bExistLayer to true. Otherwise it
        /// creates the class and returns a freshly reopened instance, or null if creation throws.
        /// An empty name returns null and leaves bExistLayer unchanged.
        /// </summary>
        public static IFeatureClass CreateFeatureClass(IWorkspace2 workspace, IFeatureDataset featureDataset, string featureClassName, IFields fields, UID CLSID, UID CLSEXT, string strConfigKeyword, ref bool bExistLayer)
        {
            if (featureClassName == "")
            {
                return null;
            }
            IFeatureClass featureClass = null;
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;

            // The existing class is returned as is, so the given fields, CLSID and keyword are
            // ignored for a name that is already taken.
            if (workspace.get_NameExists(esriDatasetType.esriDTFeatureClass, featureClassName))
            {
                featureClass = featureWorkspace.OpenFeatureClass(featureClassName);
                bExistLayer = true;
                return featureClass;
            }
            bExistLayer = false;

            // A null CLSID falls back to the plain feature class behaviour.
            if (CLSID == null)
            {
                CLSID = new UIDClass();
                CLSID.Value = "esriGeoDatabase.Feature";
            }

            IObjectClassDescription ocDescription = new FeatureClassDescriptionClass();
            // With no fields supplied, the schema is the description's required fields plus one
            // nullable, 100-character string column with a default value.
            if (fields == null)
            {
                fields = ocDescription.RequiredFields;
                IFieldsEdit fieldsEdit = (IFieldsEdit)fields;
                IField filed = new FieldClass();
                IFieldEdit fieldEdit = (IFieldEdit)filed;
                fieldEdit.Name_2 = "SampleField";
                fieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
                fieldEdit.IsNullable_2 = true;
                fieldEdit.AliasName_2 = "Sample Field Column";
                fieldEdit.DefaultValue_2 = "test";
                fieldEdit.Editable_2 = true;
                fieldEdit.Length_2 = 100;
                fieldsEdit.AddField(filed);
                fields = fieldsEdit;
            }
            string strShapeFiele = "";
            // If several geometry fields exist, the last one found wins, because each match
            // overwrites strShapeFiele. If none exist, the empty string is passed as the shape
            // field name.
            for (int i = 0; i < fields.FieldCount; i++)
            {
                if (fields.get_Field(i).Type == esriFieldType.esriFieldTypeGeometry)
                {
                    strShapeFiele = fields.get_Field(i).Name;
                }
            }

            FieldCheckerClass fieldChecker = new FieldCheckerClass();
            IEnumFieldError enumFieldError = null;
            IFields validatedFields = null;
            fieldChecker.ValidateWorkspace = (IWorkspace)workspace;
            // Validation renames fields that are illegal in the target workspace. Only the
            // validated set is used for creation, and the reported errors are not inspected.
            fieldChecker.Validate(fields,out enumFieldError,out validatedFields);
            m_bFolderNameValid = true;
            try
            {
                IFeatureClass fClass = null;
                // A null dataset creates the class directly in the workspace; otherwise it is
                // created inside the given feature dataset.
                if (featureDataset == null)
                {
                    fClass = featureWorkspace.CreateFeatureClass(featureClassName, validatedFields, CLSID, CLSEXT, esriFeatureType.esriFTSimple, strShapeFiele, strConfigKeyword);
                }
                else
                {
                    fClass = featureDataset.CreateFeatureClass(featureClassName, validatedFields, CLSID, CLSEXT, esriFeatureType.esriFTSimple, strShapeFiele, strConfigKeyword);
                }
                
                if (fClass != null)
                {
                    // The name is read before the handle is released, so the class can then be
                    // reopened through the workspace. Forcing collection and finalizers releases
                    // any other runtime wrappers first, and the caller receives a newly opened
                    // object.
                    string temp = ((IDataset)fClass).Name;
                    Marshal.ReleaseComObject(fClass);
                    fClass = null;
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    featureClass = featureWorkspace.OpenFeatureClass(temp);
                }
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("CreateFeatureClass Err:" + ex.ToString(), 2);
                // The failure is logged and flagged, not rethrown. featureClass is still null at
                // this point, so the caller gets null back.
                m_bFolderNameValid = false;
            }
            return featureClass;
        }

        /// <summary>
        /// Creates a point shapefile in the folder filePath with a Shape field in the map's spatial
        /// reference and a small-integer id field. The .shp extension is appended only when the
        /// name lacks it, for example "wells" becomes "wells.shp" while "wells.shp" is used
        /// unchanged. Nothing is returned.
        /// </summary>
        public static void createPointShapefile(IMap map, string filePath, string fileName)
        {
            IFields m_pFields = new FieldsClass();
            IFieldsEdit fieldsEdit = m_pFields as IFieldsEdit;

            IField shapeField = new FieldClass();
            (shapeField as IFieldEdit).Name_2 = "Shape";
            (shapeField as IFieldEdit).Type_2 = esriFieldType.esriFieldTypeGeometry;
            IFieldEdit fieldEdit = (IFieldEdit)shapeField;

            IGeometryDef geometryDefPoint = new GeometryDefClass();
            (geometryDefPoint as IGeometryDefEdit).GeometryType_2 = esriGeometryType.esriGeometryPoint;
            (geometryDefPoint as IGeometryDefEdit).SpatialReference_2 = map.SpatialReference;

            fieldEdit.GeometryDef_2 = geometryDefPoint;
            fieldsEdit.AddField(shapeField);

            IField field = new FieldClass();
            (field as IFieldEdit).Length_2 = (Int32)10;
            (field as IFieldEdit).Name_2 = "id";
            (field as IFieldEdit).AliasName_2 = "id";
            (field as IFieldEdit).Type_2 = esriFieldType.esriFieldTypeSmallInteger;
            fieldsEdit.AddField(field);

            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            var createFileFeatureWorkspace = workspaceFactory.OpenFromFile(filePath, 0) as IFeatureWorkspace;

            if (fileName.IndexOf(".shp") == -1)
            {
                createFileFeatureWorkspace.CreateFeatureClass(fileName + ".shp", fieldsEdit, null, null,
                    esriFeatureType.esriFTSimple, "Shape", "");
            }
            else
            {
                createFileFeatureWorkspace.CreateFeatureClass(fileName, fieldsEdit, null, null,
                   esriFeatureType.esriFTSimple, "Shape", "");
            }
        }
        /// <summary>
        /// Opens the named feature class from a file geodatabase and wraps it in a new layer named
        /// after the class alias. Any failure, such as a bad path or a missing class, is logged and
        /// yields null.
        /// </summary>
        public static IFeatureLayer GetLayerFromGDBByName(string gdbPath, string layerName)
        {
            try
            {
                IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
                var gdbFeatureWorkspace = workspaceFactory.OpenFromFile(gdbPath, 0) as IFeatureWorkspace;
                IFeatureClass pFeatureClass = gdbFeatureWorkspace.OpenFeatureClass(layerName);

                IFeatureLayer pFeatureLayer = new FeatureLayerClass();

                pFeatureLayer.FeatureClass = pFeatureClass;
                pFeatureLayer.Name = pFeatureLayer.FeatureClass.AliasName;

                return pFeatureLayer;
            }
            catch(Exception exc)
            {
                MapUtil.LogMessage("GetLayerFromGDBByName Err:" + exc.ToString(), 2);
                return null;
            }
        }

        /// <summary>
        /// Builds the same two-field point schema and applies the same extension rule as
        /// createPointShapefile.
        /// </summary>
        public static void createPointShapefile2(IMap map, string filePath, string fileName)
        {
            IFields m_pFields = new FieldsClass();
            IFieldsEdit fieldsEdit = m_pFields as IFieldsEdit;

            IField shapeField = new FieldClass();
            (shapeField as IFieldEdit).Name_2 = "Shape";
            (shapeField as IFieldEdit).Type_2 = esriFieldType.esriFieldTypeGeometry;
            IFieldEdit fieldEdit = (IFieldEdit)shapeField;

            IGeometryDef geometryDefPoint = new GeometryDefClass();
            (geometryDefPoint as IGeometryDefEdit).GeometryType_2 = esriGeometryType.esriGeometryPoint;
            (geometryDefPoint as IGeometryDefEdit).SpatialReference_2 = map.SpatialReference;

            fieldEdit.GeometryDef_2 = geometryDefPoint;
            fieldsEdit.AddField(shapeField);

            IField field = new FieldClass();
            (field as IFieldEdit).Length_2 = (Int32)10;
            (field as IFieldEdit).Name_2 = "id";
            (field as IFieldEdit).AliasName_2 = "id";
            (field as IFieldEdit).Type_2 = esriFieldType.esriFieldTypeSmallInteger;
            fieldsEdit.AddField(field);

            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            var createFileFeatureWorkspace = workspaceFactory.OpenFromFile(filePath, 0) as IFeatureWorkspace;

            if (fileName.IndexOf(".shp") == -1)
            {
                createFileFeatureWorkspace.CreateFeatureClass(fileName + ".shp", fieldsEdit, null, null,
                    esriFeatureType.esriFTSimple, "Shape", "");
            }
            else
            {
                createFileFeatureWorkspace.CreateFeatureClass(fileName, fieldsEdit, null, null,
                   esriFeatureType.esriFTSimple, "Shape", "");
            }
        }

        /// <summary>
        /// Copies every feature of featureLayer into a new feature class called name in the file
        /// geodatabase at gdbPath. Input fields are validated against the target, and the output
        /// geometry is declared as polyline in the map's spatial reference.
        /// </summary>
        public static void saveSelectLineFeatureToGDB(IMap map, IFeatureLayer featureLayer, string gdbPath, string name)
        {
            // Everything is selected first so that the selection set handed to the converter
            // covers the whole layer. As a side effect, the layer's existing selection is
            // replaced.
            LayerUtil.SelectAllFeature(featureLayer);
            IFeatureClass inFeatureClass = featureLayer.FeatureClass;
            IDataset inDataset = (IDataset)inFeatureClass;
            IDatasetName inFeatureClassName = (IDatasetName)inDataset.FullName;
            ISelectionSet selectionSet = (featureLayer as IFeatureSelection).SelectionSet;
            IPropertySet propertySet = new PropertySet();
            propertySet.SetProperty("DATABASE", gdbPath);
            IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
            IWorkspace outFileWorkspace = null;
            try
            {
                 // A failure to open the geodatabase is logged and then rethrown, so the caller
                 // still sees the exception.
                 outFileWorkspace = workspaceFactory.Open(propertySet, 0);
            }
            catch (Exception exc)
            {
                MapUtil.LogMessage("saveSelectLineFeatureToGDB Err:" + exc.ToString(), 2);
                throw;
            }
            
            IWorkspaceName outwName = ((IDataset)outFileWorkspace).FullName as IWorkspaceName;
            IFeatureClassName outFeatureClassName = new FeatureClassNameClass();
            IDatasetName outDstName = (IDatasetName)outFeatureClassName;
            outDstName.WorkspaceName = outwName;
            outDstName.Name = name;
            //create the fields
            IFields fields = inFeatureClass.Fields;
            FieldCheckerClass fieldChecker = new FieldCheckerClass();
            IFields outFields = null;
            IEnumFieldError enumFieldError = null;
            // Setting both workspaces lets the checker rename fields that are valid in the source
            // but illegal in the file geodatabase.
            fieldChecker.InputWorkspace = inDataset.Workspace;
            fieldChecker.ValidateWorkspace = outFileWorkspace;
            fieldChecker.Validate(fields, out enumFieldError, out outFields);
             
            int shapeFieldIndex = inFeatureClass.FindField((inFeatureClass).ShapeFieldName);
            IField shapeField = inFeatureClass.Fields.get_Field(shapeFieldIndex);
            IGeometryDef inGeometryDef = shapeField.GeometryDef;
            //GeometryDef
            IGeometryDef newGeometryDef = new GeometryDefClass();
            (newGeometryDef as IGeometryDefEdit).GeometryType_2 = esriGeometryType.esriGeometryPolyline;
            (newGeometryDef as IGeometryDefEdit).SpatialReference_2 = map.SpatialReference;
            
            // The converter writes only the features in the selection set. It is given the
            // validated fields and the new polyline geometry definition, with the empty string as
            // configuration keyword, 1000 as the flush interval and 0 as the parent window handle.
            IFeatureDataConverter2 fctrNew = new FeatureDataConverterClass();
            fctrNew.ConvertFeatureClass(inFeatureClassName, null, selectionSet, null,
                 outFeatureClassName, newGeometryDef, outFields, "", 1000, 0);

            inFeatureClass = null;
            outFileWorkspace = null;
            workspaceFactory = null;

        }
        /// <summary>
        /// Unlike GetLayerFromGDBByName, this has no catch, so open failures reach the caller.
        /// </summary>
        public static IFeatureClass GetLayerClassFromGDB(string gdbPath, string layerName)
        {
            IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
            var fileWorkspace = workspaceFactory.OpenFromFile(gdbPath, 0) as IFeatureWorkspace;
            IFeatureClass featureClass = fileWorkspace.OpenFeatureClass(layerName);

            return featureClass;
        }

        public static IFeatureLayer GetSelectedFeatureLayerInContentsView(IContentsView currentContentsView)
        {
            // Returns null when the contents view is absent or when its selection is not a feature
            // layer, for example a group layer or several selected items.
            if (currentContentsView != null && currentContentsView.SelectedItem is IFeatureLayer)
            {
                return (IFeatureLayer)currentContentsView.SelectedItem;
            }
            return null;
        }

        /// <summary>
        /// Reads the selection from the active ArcMap document's current contents view.
        /// </summary>
        public static IFeatureLayer GetSelectLayers()
        {
            return FeatureUtil.GetSelectedFeatureLayerInContentsView(ArcMap.Document.CurrentContentsView);
        }

        /// <summary>
        /// Returns the IDs in the order the selection set's enumerator yields them. A null layer
        /// returns null, and an empty selection gives an empty array.
        /// </summary>
        public static long[] GetSelectObjectIds(ILayer layer)
        {
            if (layer==null )
            {
                return null;
            }
            var featureSelection = (layer as IFeatureLayer) as IFeatureSelection;
            // The array length comes from Count, so exactly that many Next calls fill it.
            long[] objectIds = new long[featureSelection.SelectionSet.Count];
            IEnumIDs enumIds = featureSelection.SelectionSet.IDs;
            for (int i = 0; i < objectIds.Length; i++)
            {
                objectIds[i] = enumIds.Next();
            }
            return objectIds;
        }

        public static IFeatureClass GetFeatureClass(ILayer layer)
        {
            return (layer as IFeatureLayer).FeatureClass;
        }

        /// <summary>
        /// Always leaves an empty, non-null dictionary, whether or not one existed before.
        /// </summary>
        public static void InitMapInvalidFolderName()
        {
            if(mapInvalidFolderName != null)
            {
                mapInvalidFolderName.Clear();
            }
            mapInvalidFolderName = new Dictionary<string, Int32>();
        }
        /// <summary>
        /// Adding a name already present is a no-op, so each name is stored once.
        /// </summary>
        public static void UpdateMapInvalidFolderName(string strName)
        {
            if(!mapInvalidFolderName.ContainsKey(strName))
            {
                mapInvalidFolderName[strName] = 1;
            }
        }
        public static bool FindInvalidFolderName(string strLayer)
        {
            // A null or empty dictionary is treated as not found, so this can be called before
            // initialisation.
            if(mapInvalidFolderName == null || mapInvalidFolderName.Count == 0)
            {
                return false;
            }
            return mapInvalidFolderName.ContainsKey(strLayer);
        }

        /// <summary>
        /// Does nothing when no names have been collected. Otherwise it logs one message listing
        /// every collected name, one per line, and then empties the dictionary.
        /// </summary>
        public static void ShowMapInvalidFolderName()
        {
            if (mapInvalidFolderName == null || mapInvalidFolderName.Count == 0)
            {
                return;
            }

            // The message states the naming rule: letters, Chinese characters, digits and
            // underscores only, with no leading digit. It asks for the listed folders to be
            // renamed before resending.
            String strMsg = "以下文件夹名称不符合GIS规范\n(规则：以英文或汉字、数字和下划线组成，但不能以数字开头，且不能包含其他特殊字符)，" +
                "\n请在奥维中修改后再发送：\n";
            foreach(String str in mapInvalidFolderName.Keys)
            {
                strMsg += (str + ";" + "\n");
            }
            MapUtil.LogMessage(strMsg, 1);
            // Clearing here means each batch of collected names is reported once.
            mapInvalidFolderName.Clear();
        }
    }
}
