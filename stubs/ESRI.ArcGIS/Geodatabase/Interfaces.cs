// Stand-in for the host's object library: ESRI.ArcGIS.Geodatabase interfaces and enums (only the members the
// add-in code, the host program and the stand-in's own classes call).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0, esriFieldTypeInteger = 1, esriFieldTypeSingle = 2, esriFieldTypeDouble = 3,
        esriFieldTypeString = 4, esriFieldTypeDate = 5, esriFieldTypeOID = 6, esriFieldTypeGeometry = 7, esriFieldTypeBlob = 8
    }
    public enum esriFeatureType { esriFTSimple = 1, esriFTCoverageAnnotation = 12 }
    public enum esriDatasetType { esriDTFeatureClass = 5 }
    public enum rstResamplingTypes { RSP_NearestNeighbor = 0, RSP_BilinearInterpolation = 1 }

    public partial interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        int Length { get; }
        IGeometryDef GeometryDef { get; }
    }
    public partial interface IFieldEdit : IField
    {
        string Name_2 { set; }
        string AliasName_2 { set; }
        esriFieldType Type_2 { set; }
        int Length_2 { set; }
        bool IsNullable_2 { set; }
        object DefaultValue_2 { set; }
        bool Editable_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
    }
    public partial interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
        int FindFieldByAliasName(string Name);
    }
    public partial interface IFieldsEdit : IFields
    {
        void AddField(IField Field);
    }
    public partial interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
    }
    public partial interface IGeometryDefEdit
    {
        esriGeometryType GeometryType_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
    }
    public partial interface IFieldChecker
    {
        IWorkspace InputWorkspace { set; }
        IWorkspace ValidateWorkspace { set; }
        void Validate(IFields Fields, out IEnumFieldError Error, out IFields FixedFields);
    }
    public partial interface IEnumFieldError { }
    public partial interface IObjectClassDescription
    {
        IFields RequiredFields { get; }
    }

    public partial interface IRow
    {
        int OID { get; }
        IFields Fields { get; }
        ITable Table { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
        void Store();
        void Delete();
    }
    public partial interface IObject : IRow { }
    public partial interface IFeature : IObject
    {
        IGeometry Shape { get; set; }
        IGeometry ShapeCopy { get; }
        esriFeatureType FeatureType { get; }
    }

    /// <summary>Only a null filter (every row) is passed by the callers.</summary>
    public partial interface IQueryFilter { }
    public partial interface ICursor
    {
        IRow NextRow();
        void UpdateRow(IRow Row);
    }
    public partial interface IFeatureCursor
    {
        IFeature NextFeature();
    }
    public partial interface IEnumFeature
    {
        IFeature Next();
    }
    public partial interface IEnumIDs
    {
        int Next();
    }
    public partial interface ISelectionSet
    {
        int Count { get; }
        IEnumIDs IDs { get; }
        void Search(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor);
    }

    public partial interface IClass
    {
        IFields Fields { get; }
        string OIDFieldName { get; }
        int FindField(string Name);
        void AddField(IField Field);
    }
    public partial interface IObjectClass : IClass
    {
        int ObjectClassID { get; }
        string AliasName { get; }
    }
    public partial interface ITable : IClass
    {
        IRow CreateRow();
        IRow GetRow(int OID);
        int RowCount(IQueryFilter QueryFilter);
        ICursor Update(IQueryFilter QueryFilter, bool Recycling);
    }
    public partial interface IFeatureClass : IObjectClass
    {
        esriGeometryType ShapeType { get; }
        string ShapeFieldName { get; }
        int FeatureClassID { get; }
        IFeature CreateFeature();
        IFeature GetFeature(int ID);
        IFeatureCursor Search(IQueryFilter Filter, bool Recycling);
    }
    public partial interface IGeoDataset
    {
        ISpatialReference SpatialReference { get; }
        IEnvelope Extent { get; }
    }
    public partial interface IRaster { }

    public partial interface IDataset
    {
        string Name { get; }
        IWorkspace Workspace { get; }
        IName FullName { get; }
    }
    public partial interface IWorkspaceName { }
    public partial interface IDatasetName
    {
        string Name { get; set; }
        IWorkspaceName WorkspaceName { get; set; }
    }
    public partial interface IFeatureClassName { }
    public partial interface IFeatureDatasetName { }
    public partial interface IEnumInvalidObject { }
    public partial interface IFeatureDataConverter2
    {
        IEnumInvalidObject ConvertFeatureClass(IDatasetName InputDatasetName, IQueryFilter InputQueryFilter, ISelectionSet InputSelectionSet,
            IFeatureDatasetName OutputFDatasetName, IFeatureClassName OutputFClassName, IGeometryDef OutputGeometryDef,
            IFields OutputFields, string ConfigKey, int FlushInterval, int ParentHWND);
    }

    public partial interface IWorkspace
    {
        string PathName { get; }
    }
    public partial interface IWorkspace2
    {
        bool get_NameExists(esriDatasetType Type, string Name);
    }
    public partial interface IFeatureWorkspace
    {
        IFeatureClass OpenFeatureClass(string Name);
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType,
            string ShapeFieldName, string ConfigKeyword);
    }
    public partial interface IFeatureDataset
    {
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType,
            string ShapeFieldName, string ConfigKeyword);
    }
    public partial interface IWorkspaceEdit
    {
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        void StartEditOperation();
        void StopEditOperation();
        bool IsBeingEdited();
    }
    public partial interface IWorkspaceFactory
    {
        IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd);
        IWorkspace Open(IPropertySet ConnectionProperties, int hWnd);
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }
    public partial interface IWorkspaceFactory2 : IWorkspaceFactory { }
}
