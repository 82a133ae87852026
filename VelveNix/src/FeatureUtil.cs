/*
 * Static helpers that create feature classes and shapefiles, open classes from file geodatabases,
 * copy a layer's selection into a file geodatabase as polylines, and read the user's layer
 * selection. CreateFeatureClass and the two point-shapefile builders put together a field set and
 * write it to a workspace; only CreateFeatureClass and saveSelectLineFeatureToGDB pass their
 * fields through a field checker first. A static dictionary collects flagged folder names so they
 * can be reported in one message. InitMapInvalidFolderName must run before
 * UpdateMapInvalidFolderName, and ShowMapInvalidFolderName logs the names and then empties the
 * set. The public flag m_bFolderNameValid carries the outcome of the last CreateFeatureClass
 * creation attempt.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using VelveNix.Utils;

namespace VelveNix
{
    class FeatureUtil
    {
        /// <summary>
        /// Keys are the folder names to report, and the int value is always 1 because only
        /// membership matters. The dictionary stays null until InitMapInvalidFolderName runs.
        /// </summary>
        private static Dictionary<string,int> mapInvalidFolderName = null;
        /// <summary>
        /// CreateFeatureClass resets this to true when it reaches creation and sets it to false
        /// when the create call throws. A false value therefore means the last creation attempt
        /// failed.
        /// </summary>
        public static bool m_bFolderNameValid = true;
        //'''创建图层文件
       public static IFeatureClass CreateFeatureClass(IWorkspace2 workspace, IFeatureDataset featureDataset,
            string featureClassName, IFields fields, UID CLSID, UID CLSEXT, string strConfigKeyword, ref bool bExistLayer)
        {
            // An empty name returns null before bExistLayer is written, so the caller's flag keeps
            // whatever value it had.
            if (featureClassName == "")
                return null;

            IFeatureClass createFeatureClass = null;
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;
            // An existing class of that name is opened and returned as it is, with bExistLayer set
            // to true. In that case the fields, CLSID and keyword arguments are ignored and
            // m_bFolderNameValid is not touched.
            if (workspace.get_NameExists(esriDatasetType.esriDTFeatureClass, featureClassName))
            {
                createFeatureClass = featureWorkspace.OpenFeatureClass(featureClassName);
                bExistLayer = true;
                return createFeatureClass;
            }
            else
                bExistLayer = false;
            // A null CLSID falls back to the simple feature ProgID.
            if (CLSID == null)
            {
                CLSID = new UIDClass();
                CLSID.Value = "esriGeoDatabase.Feature";
            }

            IObjectClassDescription objectClassDescription = new FeatureClassDescriptionClass();
            // When no fields are supplied, the description's required fields are extended by one
            // nullable 100-character string field with a default value. The class therefore always
            // gets at least one user column.
            if (fields == null)
            {
                fields = objectClassDescription.RequiredFields;
                IFieldsEdit fieldsEdit = (IFieldsEdit)fields;

                // User defined fields 
                IField userField = new FieldClass();
                IFieldEdit userFieldEdit = (IFieldEdit)userField;
                userFieldEdit.Name_2 = "SampleField";
                userFieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
                userFieldEdit.IsNullable_2 = true;
                userFieldEdit.AliasName_2 = "Sample Field Column";
                userFieldEdit.DefaultValue_2 = "test";
                userFieldEdit.Editable_2 = true;
                userFieldEdit.Length_2 = 100;
                fieldsEdit.AddField(userField);

                fields = fieldsEdit;
            }
            string strShapeName = "";
            int iIndex = 0;
            // The loop does not stop at the first match, so if several geometry fields exist the
            // last one becomes the shape field. With none, strShapeName stays empty and is passed
            // on as it is.
            for (iIndex = 0; iIndex < fields.FieldCount; iIndex++)
            {
                if (fields.get_Field(iIndex).Type == esriFieldType.esriFieldTypeGeometry)
                {
                    strShapeName = fields.get_Field(iIndex).Name;
                }
            }
            // Use IFieldChecker to create a validated fields collection.
            IFieldChecker fieldChecker = new FieldCheckerClass();
            IEnumFieldError enumFieldError = null;
            IFields validatedFields = null;
            fieldChecker.ValidateWorkspace = (IWorkspace)workspace;
            // Validation adapts field names and types to the target workspace's rules. The
            // validated copy is what gets created below, so the created names may differ from what
            // the caller passed.
            fieldChecker.Validate(fields, out enumFieldError, out validatedFields);

            m_bFolderNameValid = true;
            // The enumFieldError enumerator can be inspected at this point to determine 
            // which fields were modified during validation.
            try
            {
                // Without a feature dataset the class is created at the workspace root; otherwise
                // it is created inside the given dataset.
                if (featureDataset == null)
                {
                    // Create the feature class.
                    createFeatureClass = featureWorkspace.CreateFeatureClass(featureClassName, validatedFields,
                        CLSID, CLSEXT, esriFeatureType.esriFTSimple, strShapeName, strConfigKeyword);
                }
                else
                {
                    createFeatureClass = featureDataset.CreateFeatureClass(featureClassName, validatedFields,
                        CLSID, CLSEXT, esriFeatureType.esriFTSimple, strShapeName, strConfigKeyword);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged at level 2. The method then returns null, because
                // createFeatureClass was never assigned, and signals the failure through
                // m_bFolderNameValid.
                MapUtil.LogMessage("CreateFeatureClass Err:" + ex.ToString(), 2);
                m_bFolderNameValid = false;
            }
            return createFeatureClass;
        }

        /// <summary>
        /// 创建点图层
        /// </summary>
        /// <param name="map"></param>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        public static void createPointShapefile(IMap map,
                    string filePath, string fileName)
        {

            // The schema is a point Shape field in the map's spatial reference plus a 10-character
            // string field named id. This field set goes to the shapefile workspace without a
            // field checker.
            IFields fields = new FieldsClass();
            IFieldsEdit fieldsEdit = fields as IFieldsEdit;
            IField field = new FieldClass();
            IFieldEdit fieldEdit = field as IFieldEdit;
            fieldEdit.Name_2 = "Shape";
            fieldEdit.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDef geoDef = new GeometryDefClass();
            IGeometryDefEdit geoDefEdit = geoDef as IGeometryDefEdit;
            geoDefEdit.GeometryType_2 = esriGeometryType.esriGeometryPoint;
            geoDefEdit.SpatialReference_2 = map.SpatialReference;
            fieldEdit.GeometryDef_2 = geoDef;
            fieldsEdit.AddField(field);

            field = new FieldClass();
            fieldEdit = field as IFieldEdit;
            fieldEdit.Length_2 = 10;
            fieldEdit.Name_2 = "id";
            fieldEdit.AliasName_2 = "id";
            fieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
            fieldsEdit.AddField(field);

            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            // filePath is the folder that holds the shapefiles, opened as a shapefile workspace;
            // the new class is created inside it.
            IFeatureWorkspace featureWorkspace = workspaceFactory.OpenFromFile(filePath, 0) as IFeatureWorkspace;
            //create the shapefile in specified folder
            int index = fileName.IndexOf(".shp");
            // The .shp extension is added only when it is absent. For example, "roads" becomes
            // "roads.shp", while "roads.shp" is used unchanged.
            if (index == -1)
                featureWorkspace.CreateFeatureClass(
                 fileName + ".shp", fields, null,
                 null, esriFeatureType.esriFTSimple, "Shape", "");
            else
                featureWorkspace.CreateFeatureClass(
                 fileName, fields, null,
                 null, esriFeatureType.esriFTSimple, "Shape", "");
        }
        /// <summary>
        /// 从FileGDB中找到Layer
        /// </summary>
        /// <param name="gdbPath">FileGDB路径</param>
        /// <param name="layerName">Layer名</param>
        /// <returns></returns>
        public static IFeatureLayer GetLayerFromGDBByName(string gdbPath, string layerName)
        {
            // Any failure opening the geodatabase or the class is logged at level 2 and turned
            // into a null return, so callers must check for null.
            try
            {
                FileGDBWorkspaceFactoryClass fileGDBWorkspaceFactoryClass = new FileGDBWorkspaceFactoryClass();
                IFeatureWorkspace fileGDBworkspace =
                (IFeatureWorkspace)fileGDBWorkspaceFactoryClass.OpenFromFile(gdbPath, 0);
                IFeatureClass nFeatureClass = fileGDBworkspace.OpenFeatureClass(layerName);
                IFeatureLayer featurelayer = new FeatureLayerClass();
                featurelayer.FeatureClass = nFeatureClass;
                // The layer's display name comes from the class alias, not from layerName.
                featurelayer.Name = featurelayer.FeatureClass.AliasName;
                return featurelayer;
            }
            catch (Exception ex)
            {
                string strMsg = "GetLayerFromGDBByName Err:" + ex.ToString();
                MapUtil.LogMessage(strMsg, 2);
                return null;
            }
        }
        /// <summary>
        /// Builds the same point-plus-id schema and applies the same extension rule as
        /// createPointShapefile.
        /// </summary>
        public static void createPointShapefile2(IMap map,
                    string filePath, string fileName)
        {

            IFields fields = new FieldsClass();
            IFieldsEdit fieldsEdit = fields as IFieldsEdit;
            IField field = new FieldClass();
            IFieldEdit fieldEdit = field as IFieldEdit;
            fieldEdit.Name_2 = "Shape";
            fieldEdit.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDef geoDef = new GeometryDefClass();
            IGeometryDefEdit geoDefEdit = geoDef as IGeometryDefEdit;
            geoDefEdit.GeometryType_2 = esriGeometryType.esriGeometryPoint;
            geoDefEdit.SpatialReference_2 = map.SpatialReference;
            fieldEdit.GeometryDef_2 = geoDef;
            fieldsEdit.AddField(field);

            field = new FieldClass();
            fieldEdit = field as IFieldEdit;
            fieldEdit.Length_2 = 10;
            fieldEdit.Name_2 = "id";
            fieldEdit.AliasName_2 = "id";
            fieldEdit.Type_2 = esriFieldType.esriFieldTypeString;
            fieldsEdit.AddField(field);

            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            IFeatureWorkspace featureWorkspace = workspaceFactory.OpenFromFile(filePath, 0) as IFeatureWorkspace;
            //create the shapefile in specified folder
            int index = fileName.IndexOf(".shp");
            if (index == -1)
                featureWorkspace.CreateFeatureClass(
                 fileName + ".shp", fields, null,
                 null, esriFeatureType.esriFTSimple, "Shape", "");
            else
                featureWorkspace.CreateFeatureClass(
                 fileName, fields, null,
                 null, esriFeatureType.esriFTSimple, "Shape", "");
        }
        /// <summary>
        /// 保存选中的线到文件，shp
        /// </summary>
        /// <param name="map"></param>
        /// <param name="featureLayer"></param>
        /// <param name="gdbPath"></param>
        /// <param name="name"></param>
        public static void saveSelectLineFeatureToGDB(IMap map, IFeatureLayer featureLayer, string gdbPath, string name)
        {
            // After LayerUtil.SelectAllFeature runs, the layer's selection set is read; it decides
            // which rows the conversion below copies.
            LayerUtil.SelectAllFeature(featureLayer);
            IFeatureClass fs = featureLayer.FeatureClass;
            IDataset ds = fs as IDataset;
            IDatasetName inputFCName = (IDatasetName)ds.FullName;
            IFeatureSelection fsel = featureLayer as IFeatureSelection;
            ISelectionSet selSet = fsel.SelectionSet;
            IPropertySet propertySet = new PropertySetClass();
            // The file geodatabase is opened through its DATABASE path property. A failure to open
            // it is logged and rethrown.
            propertySet.SetProperty("DATABASE", gdbPath);

            IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
            IWorkspace workspace = null;
            try
            {
                workspace = workspaceFactory.Open(propertySet, 0);
            }
            catch(Exception ex)
            {
                string strMsg = "saveSelectLineFeatureToGDB Err:" + ex.ToString();
                MapUtil.LogMessage(strMsg, 2);
                throw;
            }
            IDataset outDs = (IDataset)workspace;
            IWorkspaceName outWorkspaceName = (IWorkspaceName)outDs.FullName;
            // The output name is bound to the target workspace and given the requested name.
            IFeatureClassName outputFCName = new FeatureClassNameClass();

            IDatasetName outputDsName = (IDatasetName)outputFCName;
            outputDsName.WorkspaceName = outWorkspaceName;
            outputDsName.Name = name;
            IFieldChecker fieldChecker = new FieldCheckerClass();
            IFields outFields = null;
            IEnumFieldError enumFieldError = null;
            // Setting both the input and the validate workspace lets the checker translate the
            // source field names and types into forms the file geodatabase accepts. outFields is
            // what the output class receives.
            fieldChecker.InputWorkspace = ds.Workspace;
            fieldChecker.ValidateWorkspace = workspace;
            fieldChecker.Validate(fs.Fields, out enumFieldError, out outFields);

            //获取FeatureClass的Geometry的几何类型
            int shapeFieldIndex = fs.FindField(fs.ShapeFieldName);
            IFields fFields = fs.Fields;
            IField featureField = fFields.get_Field(shapeFieldIndex);
            IGeometryDef featureGeometryDef = featureField.GeometryDef;

            //创建几何定义Geometry
            IGeometryDef geoDef = new GeometryDefClass();
            IGeometryDefEdit geoDefEdit = geoDef as IGeometryDefEdit;
            // The output geometry definition is fixed to polyline with the map's spatial reference
            // instead of being copied from the source shape field.
            geoDefEdit.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
            geoDefEdit.SpatialReference_2 = map.SpatialReference;
            IFeatureDataConverter2 fd2 = new ESRI.ArcGIS.Geodatabase.FeatureDataConverterClass();
            // The conversion gets no query filter, and the selection set limits which rows are
            // copied. With no output feature dataset, the class lands at the geodatabase root. It
            // also gets the validated fields, an empty configuration keyword, a flush interval of
            // 1000 rows and 0 as the parent window handle.
            fd2.ConvertFeatureClass(inputFCName, null, selSet, null, outputFCName, geoDef, outFields, "", 1000, 0);

            fs = null;
            outDs = null;
            workspace = null;
            workspaceFactory = null;
        }

        /// <summary>
        /// Unlike GetLayerFromGDBByName, this method lets a failure to open the geodatabase or the
        /// class reach the caller as an exception instead of returning null.
        /// </summary>
        public static ESRI.ArcGIS.Geodatabase.IFeatureClass GetLayerClassFromGDB(string gdbPath, string layerName)
        {
            ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass fileGDBWorkspaceFactoryClass = new ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass();
            ESRI.ArcGIS.Geodatabase.IFeatureWorkspace fileGDBworkspace =
            (ESRI.ArcGIS.Geodatabase.IFeatureWorkspace)fileGDBWorkspaceFactoryClass.OpenFromFile(gdbPath, 0);
            ESRI.ArcGIS.Geodatabase.IFeatureClass layerFeatureClass = fileGDBworkspace.OpenFeatureClass(layerName);
            return layerFeatureClass;
        }
        public static IFeatureLayer GetSelectedFeatureLayerInContentsView(IContentsView currentContentsView)
        {
            IFeatureLayer selectFeatureLayer = null;
            // Returns null when there is no contents view or when its selected item is not a
            // feature layer, such as a group layer.
            if (currentContentsView != null && currentContentsView.SelectedItem is IFeatureLayer)
            {
                selectFeatureLayer = (IFeatureLayer)currentContentsView.SelectedItem;
                return selectFeatureLayer;
            }
            return null;
        }

        public static IFeatureLayer GetSelectLayers()
        {

            // Reads the selection from the table of contents of the current ArcMap document.
            IContentsView pCurrentContentView = ArcMap.Document.CurrentContentsView;
            IFeatureLayer selectedFeatureLayer = GetSelectedFeatureLayerInContentsView(pCurrentContentView);
            return selectedFeatureLayer;

        }

        public static long[] GetSelectObjectIds(ILayer layer)
        {
            // A null layer gives null. Otherwise the array is sized to the selection count, filled
            // in the enumerator's order, and empty when nothing is selected.
            if (layer == null)
                return null;
            IFeatureLayer fLayer = layer as IFeatureLayer;
            IFeatureSelection featureSelection = fLayer as IFeatureSelection;
            long[] selectIds = new long[featureSelection.SelectionSet.Count];
            IEnumIDs enumIds = featureSelection.SelectionSet.IDs;
            for (int i = 0; i < selectIds.Length; i++)
            {
                selectIds[i] = enumIds.Next();
            }
            return selectIds;

        }
        public static IFeatureClass GetFeatureClass(ILayer layer)
        {
            // The layer must be a feature layer, because any other layer gives null from the cast.
            IFeatureLayer fLayer = layer as IFeatureLayer;
            IFeatureClass fClass = fLayer.FeatureClass;
            return fClass;
        }

        //奥维中存在中文文件夹名称，会反复弹出问题对话框
        //因此过滤掉同名的文件夹，整改后统一提示
        public static void InitMapInvalidFolderName()
        {
            // Clearing and replacing the dictionary starts a fresh collection, and this call is
            // required before UpdateMapInvalidFolderName.
            if (mapInvalidFolderName != null)
                mapInvalidFolderName.Clear();
            mapInvalidFolderName = new Dictionary<string, int>();
        }
        public static void UpdateMapInvalidFolderName(string strName)
        {
            // Duplicates are ignored so each folder name is reported only once; the dictionary
            // must already exist.
            if (!mapInvalidFolderName.ContainsKey(strName))
            {
                mapInvalidFolderName[strName] = 1;
            }
        }
        public static bool FindInvalidFolderName(string strLayer)
        {
            // An uninitialized or empty collection means no name is flagged, so false is returned
            // without a lookup.
            if (mapInvalidFolderName == null || mapInvalidFolderName.Count == 0) return false;
            return mapInvalidFolderName.ContainsKey(strLayer);
        }

        public static void ShowMapInvalidFolderName()
        {
            // Nothing is logged when no names were collected.
            if (mapInvalidFolderName == null || mapInvalidFolderName.Count == 0) return;
            //提示，文件夹名称整改提示消息
            string strMsg = "以下文件夹名称不符合GIS规范\n(规则：以英文或汉字、数字和下划线组成，但不能以数字开头，且不能包含其他特殊字符)，\n请在奥维中修改后再发送：\n";
            foreach (string strName in mapInvalidFolderName.Keys)
            {
                // Each name is followed by a semicolon and a newline. For example, names A and B
                // end the message with "A;\nB;\n".
                strMsg += strName + ";\n";
            }
            MapUtil.LogMessage(strMsg, 1);
            // Emptying the set after logging means a second call shows nothing until new names are
            // added.
            mapInvalidFolderName.Clear();
        }
    }
}
