// Stand-in for the host's object library: ESRI.ArcGIS.Geodatabase field classes (FieldClass, FieldsClass,
// GeometryDefClass, FieldCheckerClass, FeatureClassDescriptionClass), plain in-memory field descriptions.
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public partial class FieldClass : IFieldEdit
    {
        private string _alias;
        public string Name { get; private set; }
        public string AliasName { get { return _alias ?? Name; } }
        public esriFieldType Type { get; private set; }
        public int Length { get; private set; }
        public IGeometryDef GeometryDef { get; private set; }
        public object DefaultValue { get; private set; }
        public string Name_2 { set { Name = value; } }
        public string AliasName_2 { set { _alias = value; } }
        public esriFieldType Type_2 { set { Type = value; } }
        public int Length_2 { set { Length = value; } }
        public bool IsNullable_2 { set { } }
        public object DefaultValue_2 { set { DefaultValue = value; } }
        public bool Editable_2 { set { } }
        public IGeometryDef GeometryDef_2 { set { GeometryDef = value; } }

        internal static FieldClass Create(string name, esriFieldType type, int length = 0, IGeometryDef def = null)
        {
            return new FieldClass { Name = name, Type = type, Length = length, GeometryDef = def };
        }
    }

    public partial class FieldsClass : IFieldsEdit
    {
        internal readonly List<IField> List = new List<IField>();
        public int FieldCount { get { return List.Count; } }
        public IField get_Field(int Index) { return List[Index]; }
        public int FindField(string Name) { return List.FindIndex(f => string.Equals(f.Name, Name, System.StringComparison.OrdinalIgnoreCase)); }
        public int FindFieldByAliasName(string Name) { return List.FindIndex(f => string.Equals(f.AliasName, Name, System.StringComparison.OrdinalIgnoreCase)); }
        public void AddField(IField Field)
        {
            if (FindField(Field.Name) != -1)
                throw new System.Runtime.InteropServices.COMException("Field already exists: " + Field.Name);
            List.Add(Field);
        }
    }

    public partial class GeometryDefClass : IGeometryDef, IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; set; }
        public ISpatialReference SpatialReference { get; set; }
        public esriGeometryType GeometryType_2 { set { GeometryType = value; } }
        public ISpatialReference SpatialReference_2 { set { SpatialReference = value; } }
    }

    /// <summary>Required fields of a new feature class: an object id and a shape.</summary>
    public partial class FeatureClassDescriptionClass : IObjectClassDescription
    {
        public IFields RequiredFields
        {
            get
            {
                FieldsClass fields = new FieldsClass();
                fields.AddField(FieldClass.Create("OBJECTID", esriFieldType.esriFieldTypeOID));
                fields.AddField(FieldClass.Create("SHAPE", esriFieldType.esriFieldTypeGeometry, 0,
                    new GeometryDefClass { GeometryType = esriGeometryType.esriGeometryPolygon }));
                return fields;
            }
        }
    }

    /// <summary>
    /// Field names valid for the validate workspace: letters (any script), digits and underscores, not starting with a
    /// digit; shapefile names keep 10 bytes. Invalid characters become underscores, a leading digit gets "F" before it.
    /// </summary>
    public partial class FieldCheckerClass : IFieldChecker, IEnumFieldError
    {
        private IWorkspace _validate;
        public IWorkspace InputWorkspace { set { } }
        public IWorkspace ValidateWorkspace { set { _validate = value; } }

        public void Validate(IFields Fields, out IEnumFieldError Error, out IFields FixedFields)
        {
            FieldsClass result = new FieldsClass();
            bool shapefile = _validate is DataSourcesFile.ShapefileWorkspace;
            for (int i = 0; i < Fields.FieldCount; i++)
            {
                FieldClass field = (FieldClass)Fields.get_Field(i);
                string name = ValidName(field.Name, shapefile);
                for (int n = 1; result.FindField(name) != -1; n++)
                    name = ValidName(field.Name.Substring(0, System.Math.Min(field.Name.Length, 8)) + n, shapefile);
                FieldClass copy = FieldClass.Create(name, field.Type, field.Length, field.GeometryDef);
                copy.AliasName_2 = field.AliasName;
                copy.DefaultValue_2 = field.DefaultValue;
                result.List.Add(copy);
            }
            Error = this;
            FixedFields = result;
        }

        internal static string ValidName(string name, bool shapefile)
        {
            StringBuilder text = new StringBuilder();
            foreach (char c in name)
                text.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            if (text.Length == 0 || char.IsDigit(text[0]))
                text.Insert(0, 'F');
            string result = text.ToString();
            while (shapefile && Encoding.UTF8.GetByteCount(result) > 10)
                result = result.Substring(0, result.Length - 1);
            return result;
        }
    }
}
