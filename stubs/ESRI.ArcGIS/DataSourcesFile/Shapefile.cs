// Stand-in for the host's object library: ESRI.ArcGIS.DataSourcesFile shapefile workspace factory. A folder opens as a
// workspace whose feature classes are the REAL shapefiles in it, read and written with NetTopologySuite.IO.Esri.Shapefile:
// object ids are record numbers from 0 (field FID), the shape is field Shape, the .prj gives the spatial reference.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace ESRI.ArcGIS.DataSourcesFile
{
    /// <summary>Opens (or creates) a folder of shapefiles; one workspace per folder.</summary>
    public partial class ShapefileWorkspaceFactoryClass : IWorkspaceFactory2
    {
        private static readonly Dictionary<string, ShapefileWorkspace> s_open = new Dictionary<string, ShapefileWorkspace>(StringComparer.OrdinalIgnoreCase);

        public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string path = Path.Combine(parentDirectory, Name);
            Directory.CreateDirectory(path);
            return (IWorkspaceName)((IDataset)OpenFromFile(path, hWnd)).FullName;
        }

        public IWorkspace Open(IPropertySet ConnectionProperties, int hWnd) { return OpenFromFile((string)ConnectionProperties.GetProperty("DATABASE"), hWnd); }

        public IWorkspace OpenFromFile(string fileName, int hWnd) { return MemoryWorkspace.OpenFolder(s_open, fileName, "Not a folder: ", path => new ShapefileWorkspace(path)); }
    }

    internal partial class ShapefileWorkspace : MemoryWorkspace
    {
        private readonly Dictionary<MemoryFeatureClass, string> _projections = new Dictionary<MemoryFeatureClass, string>();
        private readonly Dictionary<MemoryFeatureClass, Encoding> _encodings = new Dictionary<MemoryFeatureClass, Encoding>();

        internal ShapefileWorkspace(string path) : base(path) { }

        internal override string DataSourceType { get { return "Shapefile Feature Class"; } }

        private static string ClassName(string name) { return name.EndsWith(".shp", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name; }
        private string ShpPath(MemoryFeatureClass cls) { return Path.Combine(PathName, cls.Name + ".shp"); }

        public override IFeatureClass OpenFeatureClass(string Name)
        {
            string name = ClassName(Name);
            MemoryFeatureClass cls = Find(name);
            return cls ?? Load(name);
        }

        private MemoryFeatureClass Load(string name)
        {
            string shp = Path.Combine(PathName, name + ".shp");
            if (!File.Exists(shp))
                throw new COMException("Shapefile not found: " + shp);
            using (ShapefileReader reader = Shapefile.OpenRead(shp))
            {
                ISpatialReference sr = string.IsNullOrEmpty(reader.Projection) ? null : SpatialReferences.FromPrj(reader.Projection);
                FieldsClass fields = new FieldsClass();
                fields.AddField(FieldClass.Create("FID", esriFieldType.esriFieldTypeOID));
                fields.AddField(FieldClass.Create("Shape", esriFieldType.esriFieldTypeGeometry, 0,
                    new GeometryDefClass { GeometryType = GeometryType(reader.ShapeType), SpatialReference = sr }));
                foreach (DbfField field in reader.Fields)
                    fields.AddField(FieldClass.Create(field.Name, FieldType(field), field.Length));
                MemoryFeatureClass cls = new MemoryFeatureClass(this, name, fields, "Shape", -1);
                for (int oid = 0; reader.Read(out bool deleted); oid++)
                {
                    if (deleted)
                        continue;
                    object[] values = new object[fields.FieldCount];
                    values[1] = reader.Geometry == null || reader.Geometry.IsEmpty ? null : NtsGeometry.FromNts(reader.Geometry, sr);
                    for (int i = 0; i < reader.Fields.Count; i++)
                        values[i + 2] = reader.Fields[i].Value ?? DBNull.Value;
                    MemoryRow row = new MemoryRow(cls, oid, Enumerable.Repeat((object)DBNull.Value, values.Length).ToArray());
                    for (int i = 1; i < values.Length; i++)
                        row.set_Value(i, values[i]);
                    cls.Load(oid, row.Values);
                }
                _projections[cls] = reader.Projection;
                _encodings[cls] = reader.Encoding;
                Classes.Add(cls);
                return cls;
            }
        }

        private static esriGeometryType GeometryType(ShapeType type)
        {
            if (type.IsPoint()) return esriGeometryType.esriGeometryPoint;
            if (type.IsMultiPoint()) return esriGeometryType.esriGeometryMultipoint;
            if (type.IsPolyLine()) return esriGeometryType.esriGeometryPolyline;
            if (type.IsPolygon()) return esriGeometryType.esriGeometryPolygon;
            return esriGeometryType.esriGeometryNull;
        }

        /// <summary>Numbers without decimals: up to 4 digits short, up to 9 long, else double; with decimals: up to 13 float, else double.</summary>
        private static esriFieldType FieldType(DbfField field)
        {
            switch (field.FieldType)
            {
                case DbfType.Character: return esriFieldType.esriFieldTypeString;
                case DbfType.Date: return esriFieldType.esriFieldTypeDate;
                case DbfType.Logical: return esriFieldType.esriFieldTypeSmallInteger;
            }
            if (field.NumericScale > 0)
                return field.Length <= 13 ? esriFieldType.esriFieldTypeSingle : esriFieldType.esriFieldTypeDouble;
            return field.Length <= 4 ? esriFieldType.esriFieldTypeSmallInteger : field.Length <= 9 ? esriFieldType.esriFieldTypeInteger : esriFieldType.esriFieldTypeDouble;
        }

        private static DbfField DbfFieldOf(IField field)
        {
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return new DbfNumericInt32Field(field.Name, 4);
                case esriFieldType.esriFieldTypeInteger: return new DbfNumericInt32Field(field.Name, 9);
                case esriFieldType.esriFieldTypeSingle: return new DbfNumericDoubleField(field.Name, 13, 11);
                case esriFieldType.esriFieldTypeDouble: return new DbfNumericDoubleField(field.Name, 19, 6);
                case esriFieldType.esriFieldTypeString: return new DbfCharacterField(field.Name, field.Length > 0 ? Math.Min(field.Length, 254) : 254);
                case esriFieldType.esriFieldTypeDate: return new DbfDateField(field.Name, 8);
            }
            throw new COMException("A shapefile cannot hold a field of type " + field.Type + ": " + field.Name);
        }

        internal override void CheckField(IField field)
        {
            if (field.Type != esriFieldType.esriFieldTypeOID && field.Type != esriFieldType.esriFieldTypeGeometry)
                DbfFieldOf(field);
        }

        /// <summary>A new shapefile: the fields given, an FID object id first.</summary>
        internal override MemoryFeatureClass NewClass(string name, FieldsClass fields, string shapeFieldName)
        {
            name = ClassName(name);
            if (fields.FindField("FID") == -1)
                fields.List.Insert(0, FieldClass.Create("FID", esriFieldType.esriFieldTypeOID));
            MemoryFeatureClass cls = new MemoryFeatureClass(this, name, fields, shapeFieldName, -1);
            ISpatialReference sr = cls.SpatialReference;
            _projections[cls] = sr == null ? null : SpatialReferences.ToWkt(sr, new double[7]);
            _encodings[cls] = Encoding.UTF8;
            return cls;
        }

        /// <summary>Writes the whole shapefile (.shp, .shx, .dbf, .prj, .cpg) from the class's rows, in object id order.</summary>
        internal override void SaveClass(MemoryFeatureClass cls)
        {
            List<IField> fields = cls.FieldSet.List.Where(f => f.Type != esriFieldType.esriFieldTypeOID && f.Type != esriFieldType.esriFieldTypeGeometry).ToList();
            ShapeType type = cls.ShapeType == esriGeometryType.esriGeometryPoint ? ShapeType.Point
                : cls.ShapeType == esriGeometryType.esriGeometryMultipoint ? ShapeType.MultiPoint
                : cls.ShapeType == esriGeometryType.esriGeometryPolyline ? ShapeType.PolyLine : ShapeType.Polygon;
            ShapefileWriterOptions options = new ShapefileWriterOptions(type, fields.Select(DbfFieldOf).ToArray())
            {
                Encoding = _encodings[cls] ?? Encoding.UTF8,
            };
            using (ShapefileWriter writer = Shapefile.OpenWrite(ShpPath(cls), options))
            {
                foreach (object[] row in cls.Rows.Values)
                {
                    writer.Geometry = row[cls.ShapeIndex] is IGeometry ? NtsGeometry.ToNts((IGeometry)row[cls.ShapeIndex]) : null;
                    for (int i = 0; i < fields.Count; i++)
                    {
                        object value = row[cls.FindField(fields[i].Name)];
                        DbfField dbf = writer.Fields[i];
                        dbf.Value = value is DBNull ? null
                            : dbf is DbfNumericInt32Field ? Convert.ToInt32(value)
                            : dbf is DbfNumericDoubleField ? Convert.ToDouble(value)
                            : dbf is DbfCharacterField ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : value;
                    }
                    writer.Write();
                }
            }
            if (_projections[cls] != null)
                File.WriteAllText(Path.ChangeExtension(ShpPath(cls), ".prj"), _projections[cls]);
        }
    }
}
