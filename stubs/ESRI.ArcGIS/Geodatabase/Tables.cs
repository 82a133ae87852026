// Stand-in for the host's object library: ESRI.ArcGIS.Geodatabase workspaces, feature classes, features, cursors,
// selection sets and names, held in memory. Workspace kinds (shapefile folder, file geodatabase) derive from these.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A workspace of feature classes. Outside an edit session every change is saved at once (SaveClass); inside one
    /// changes are saved by StopEditing(true) and dropped by StopEditing(false).
    /// </summary>
    internal partial class MemoryWorkspace : IWorkspace, IWorkspace2, IFeatureWorkspace, IWorkspaceEdit, IDataset
    {
        internal readonly List<MemoryFeatureClass> Classes = new List<MemoryFeatureClass>();
        private Dictionary<MemoryFeatureClass, SortedDictionary<int, object[]>> _saved;
        private readonly HashSet<MemoryFeatureClass> _changed = new HashSet<MemoryFeatureClass>();
        private bool _operation;

        internal MemoryWorkspace(string path) { PathName = path; }

        /// <summary>The workspace of the folder fileName, made by create on its first opening and kept in open for the run of the program.</summary>
        internal static T OpenFolder<T>(Dictionary<string, T> open, string fileName, string notFound, Func<string, T> create)
        {
            string path = Path.GetFullPath(fileName).TrimEnd(Path.DirectorySeparatorChar);
            if (!Directory.Exists(path))
                throw new COMException(notFound + fileName);
            T workspace;
            if (!open.TryGetValue(path, out workspace))
                open[path] = workspace = create(path);
            return workspace;
        }

        public string PathName { get; private set; }
        internal virtual string DataSourceType { get { return "File Geodatabase Feature Class"; } }
        internal bool Editing { get { return _saved != null; } }

        public bool get_NameExists(esriDatasetType Type, string Name) { return Find(Name) != null; }

        internal MemoryFeatureClass Find(string name)
        {
            return Classes.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public virtual IFeatureClass OpenFeatureClass(string Name)
        {
            MemoryFeatureClass cls = Find(Name);
            if (cls == null)
                throw new COMException("Feature class not found: " + Name);
            return cls;
        }

        public virtual IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType,
            string ShapeFieldName, string ConfigKeyword)
        {
            if (Find(Name) != null)
                throw new COMException("Feature class already exists: " + Name);
            FieldsClass fields = new FieldsClass();
            for (int i = 0; i < Fields.FieldCount; i++)
                fields.AddField(Fields.get_Field(i));
            fields.List.ForEach(CheckField);
            MemoryFeatureClass cls = NewClass(Name, fields, ShapeFieldName);
            Classes.Add(cls);
            SaveClass(cls);
            return cls;
        }

        internal virtual MemoryFeatureClass NewClass(string name, FieldsClass fields, string shapeFieldName)
        {
            return new MemoryFeatureClass(this, name, fields, shapeFieldName);
        }

        /// <summary>Throws for a field the data source cannot hold.</summary>
        internal virtual void CheckField(IField field) { }

        public void StartEditing(bool withUndoRedo)
        {
            if (Editing)
                throw new COMException("The workspace is already being edited.");
            _saved = Classes.ToDictionary(c => c, c => new SortedDictionary<int, object[]>(c.Rows));
        }

        public void StopEditing(bool saveEdits)
        {
            if (!Editing)
                throw new COMException("The workspace is not being edited.");
            foreach (KeyValuePair<MemoryFeatureClass, SortedDictionary<int, object[]>> saved in _saved)
                if (!saveEdits)
                    saved.Key.Rows = saved.Value;
            _saved = null;
            _operation = false;
            if (saveEdits)
                _changed.ToList().ForEach(SaveClass);
            _changed.Clear();
        }

        public void StartEditOperation()
        {
            if (!Editing || _operation)
                throw new COMException("An edit operation needs an edit session and no open operation.");
            _operation = true;
        }

        public void StopEditOperation() { _operation = false; }
        public bool IsBeingEdited() { return Editing; }

        /// <summary>Writes a class to its data source; the in-memory geodatabase has none.</summary>
        internal virtual void SaveClass(MemoryFeatureClass cls) { }

        internal void Changed(MemoryFeatureClass cls)
        {
            if (Editing)
                _changed.Add(cls);
            else
                SaveClass(cls);
        }

        public string Name { get { return System.IO.Path.GetFileName(PathName.TrimEnd('/', '\\')); } }
        public IWorkspace Workspace { get { return this; } }
        public IName FullName { get { return new WorkspaceNameClass { Workspace = this }; } }
    }

    /// <summary>A feature class: fields and rows (one value per field, the OID and the shape included) by object id.</summary>
    internal partial class MemoryFeatureClass : IFeatureClass, ITable, IDataset, IGeoDataset
    {
        private static int s_lastClassId;
        internal readonly MemoryWorkspace Owner;
        internal readonly FieldsClass FieldSet;
        internal SortedDictionary<int, object[]> Rows = new SortedDictionary<int, object[]>();
        private readonly int _classId;
        private int _nextOid = 1;

        internal MemoryFeatureClass(MemoryWorkspace owner, string name, FieldsClass fields, string shapeFieldName, int classId = 0)
        {
            Owner = owner;
            Name = name;
            FieldSet = fields;
            _classId = classId == 0 ? ++s_lastClassId : classId;
            IField oid = fields.List.FirstOrDefault(f => f.Type == esriFieldType.esriFieldTypeOID);
            IField shape = fields.List.FirstOrDefault(f => f.Type == esriFieldType.esriFieldTypeGeometry);
            OIDFieldName = oid == null ? "" : oid.Name;
            ShapeFieldName = shape == null ? shapeFieldName : shape.Name;
        }

        public string Name { get; private set; }
        public string AliasName { get { return Name; } }
        public int ObjectClassID { get { return _classId; } }
        public int FeatureClassID { get { return _classId; } }
        public IFields Fields { get { return FieldSet; } }
        public string OIDFieldName { get; private set; }
        public string ShapeFieldName { get; private set; }
        internal int ShapeIndex { get { return FieldSet.FindField(ShapeFieldName); } }
        internal IGeometryDef GeometryDef { get { return ShapeIndex < 0 ? null : FieldSet.get_Field(ShapeIndex).GeometryDef; } }
        public esriGeometryType ShapeType { get { return GeometryDef == null ? esriGeometryType.esriGeometryNull : GeometryDef.GeometryType; } }
        public ISpatialReference SpatialReference { get { return GeometryDef == null ? null : GeometryDef.SpatialReference; } }
        public IWorkspace Workspace { get { return Owner; } }
        public IName FullName { get { return new FeatureClassNameClass { Name = Name, WorkspaceName = (IWorkspaceName)Owner.FullName }; } }

        /// <summary>The box around every shape, or an empty envelope.</summary>
        public IEnvelope Extent
        {
            get
            {
                NetTopologySuite.Geometries.Envelope box = new NetTopologySuite.Geometries.Envelope();
                int shape = ShapeIndex;
                foreach (object[] row in Rows.Values)
                    if (shape >= 0 && row[shape] is IGeometry)
                        box.ExpandToInclude(NtsGeometry.ToNts((IGeometry)row[shape]).EnvelopeInternal);
                EnvelopeClass env = new EnvelopeClass { SpatialReference = SpatialReference };
                if (!box.IsNull)
                {
                    env.XMin = box.MinX; env.YMin = box.MinY; env.XMax = box.MaxX; env.YMax = box.MaxY;
                }
                return env;
            }
        }

        public int FindField(string Name) { return FieldSet.FindField(Name); }

        public void AddField(IField Field)
        {
            Owner.CheckField(Field);
            FieldSet.AddField(Field);
            object value = ((FieldClass)Field).DefaultValue ?? DBNull.Value;
            foreach (int oid in Rows.Keys.ToList())
                Rows[oid] = Rows[oid].Concat(new[] { value }).ToArray();
            Owner.Changed(this);
        }

        /// <summary>A new feature with the next object id; it joins the class when stored.</summary>
        public IFeature CreateFeature()
        {
            object[] values = Enumerable.Repeat((object)DBNull.Value, FieldSet.FieldCount).ToArray();
            return new MemoryRow(this, _nextOid++, values);
        }

        public IFeature GetFeature(int ID)
        {
            object[] values;
            if (!Rows.TryGetValue(ID, out values))
                throw new COMException("No feature with object id " + ID + " in " + Name);
            return new MemoryRow(this, ID, values.Select(NtsGeometry.CopyValue).ToArray());
        }

        /// <summary>Callers pass no filter: the cursor gives every feature, in object id order.</summary>
        public IFeatureCursor Search(IQueryFilter Filter, bool Recycling) { return new MemoryCursor(this, Rows.Keys, Filter); }
        public IRow CreateRow() { return CreateFeature(); }
        public IRow GetRow(int OID) { return GetFeature(OID); }
        public int RowCount(IQueryFilter QueryFilter) { return new MemoryCursor(this, Rows.Keys, QueryFilter).Count; }
        public ICursor Update(IQueryFilter QueryFilter, bool Recycling) { return new MemoryCursor(this, Rows.Keys, QueryFilter); }

        internal void Store(MemoryRow row)
        {
            bool created = !Rows.ContainsKey(row.OID);
            if (created)
                _nextOid = Math.Max(_nextOid, row.OID + 1);
            Rows[row.OID] = (object[])row.Values.Clone();
            Owner.Changed(this);
        }

        internal void Delete(MemoryRow row)
        {
            if (Rows.Remove(row.OID))
                Owner.Changed(this);
        }

        /// <summary>Adds a row read from the data source.</summary>
        internal void Load(int oid, object[] values)
        {
            Rows[oid] = values;
            _nextOid = Math.Max(_nextOid, oid + 1);
        }
    }

    /// <summary>A feature: its own copy of the values; Store writes them to the class.</summary>
    internal partial class MemoryRow : IFeature
    {
        private readonly MemoryFeatureClass _class;
        internal object[] Values;

        internal MemoryRow(MemoryFeatureClass cls, int oid, object[] values)
        {
            _class = cls;
            OID = oid;
            Values = values;
            int index = cls.FindField(cls.OIDFieldName);
            if (index >= 0)
                Values[index] = oid;
        }

        public int OID { get; private set; }
        public IFields Fields { get { return _class.Fields; } }
        public ITable Table { get { return _class; } }
        public esriFeatureType FeatureType { get { return esriFeatureType.esriFTSimple; } }

        public object get_Value(int Index)
        {
            Fit();
            return Values[Index];
        }

        /// <summary>The value is converted to the field's type; null stores a null value.</summary>
        public void set_Value(int Index, object Value)
        {
            Fit();
            IField field = _class.Fields.get_Field(Index);
            object value = Value == null || Value is DBNull ? DBNull.Value : Value;
            if (value is DBNull) { }
            else if (field.Type == esriFieldType.esriFieldTypeOID)
                throw new COMException("The object id field is not editable.");
            else if (field.Type == esriFieldType.esriFieldTypeGeometry)
                value = (IGeometry)value;
            else if (field.Type != esriFieldType.esriFieldTypeBlob)
                value = Convert.ChangeType(value, FieldTypes[field.Type], System.Globalization.CultureInfo.InvariantCulture);
            Values[Index] = value;
        }

        private static readonly Dictionary<esriFieldType, Type> FieldTypes = new Dictionary<esriFieldType, Type>
        {
            { esriFieldType.esriFieldTypeSmallInteger, typeof(short) }, { esriFieldType.esriFieldTypeInteger, typeof(int) },
            { esriFieldType.esriFieldTypeSingle, typeof(float) }, { esriFieldType.esriFieldTypeDouble, typeof(double) },
            { esriFieldType.esriFieldTypeString, typeof(string) }, { esriFieldType.esriFieldTypeDate, typeof(DateTime) },
        };

        /// <summary>Fields added to the class after this row was read get null values.</summary>
        private void Fit()
        {
            while (Values.Length < _class.Fields.FieldCount)
                Values = Values.Concat(new object[] { DBNull.Value }).ToArray();
        }

        public IGeometry Shape
        {
            get { return _class.ShapeIndex < 0 ? null : get_Value(_class.ShapeIndex) as IGeometry; }
            set { set_Value(_class.ShapeIndex, value); }
        }

        public IGeometry ShapeCopy { get { return (IGeometry)NtsGeometry.CopyValue(Shape); } }
        public void Store() { Fit(); _class.Store(this); }
        public void Delete() { _class.Delete(this); }
    }

    internal partial class MemoryCursor : IFeatureCursor, ICursor
    {
        private readonly MemoryFeatureClass _class;
        private readonly List<int> _ids;
        private int _next;

        internal MemoryCursor(MemoryFeatureClass cls, IEnumerable<int> ids, IQueryFilter filter)
        {
            if (filter != null)
                throw new NotSupportedException("Only a null query filter is supported.");
            _class = cls;
            _ids = ids.ToList();
        }

        internal int Count { get { return _ids.Count; } }

        public IFeature NextFeature()
        {
            while (_next < _ids.Count)
                if (_class.Rows.ContainsKey(_ids[_next++]))
                    return _class.GetFeature(_ids[_next - 1]);
            return null;
        }

        public IRow NextRow() { return NextFeature(); }
        public void UpdateRow(IRow Row) { Row.Store(); }
    }

    /// <summary>Selected object ids of a feature class.</summary>
    internal partial class SelectionSet : ISelectionSet
    {
        internal readonly SortedSet<int> Ids = new SortedSet<int>();
        internal readonly MemoryFeatureClass Class;

        internal SelectionSet(MemoryFeatureClass cls) { Class = cls; }

        public int Count { get { return Ids.Count; } }
        public IEnumIDs IDs { get { return new IdEnum { Ids = Ids.ToList() }; } }
        public void Search(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor) { Cursor = new MemoryCursor(Class, Ids, QueryFilter); }
    }

    internal partial class IdEnum : IEnumIDs
    {
        internal List<int> Ids;
        private int _next;

        /// <summary>The next id, or -1 after the last.</summary>
        public int Next() { return _next < Ids.Count ? Ids[_next++] : -1; }
    }

    public partial class WorkspaceNameClass : IWorkspaceName, IName
    {
        internal MemoryWorkspace Workspace;
    }

    public partial class FeatureClassNameClass : IFeatureClassName, IDatasetName, IName
    {
        public string Name { get; set; }
        public IWorkspaceName WorkspaceName { get; set; }

        internal MemoryFeatureClass Open()
        {
            return (MemoryFeatureClass)((WorkspaceNameClass)WorkspaceName).Workspace.OpenFeatureClass(Name);
        }
    }

    /// <summary>Copies the selected features of a class into a new class of the output workspace, fields matched by name.</summary>
    public partial class FeatureDataConverterClass : IFeatureDataConverter2
    {
        public IEnumInvalidObject ConvertFeatureClass(IDatasetName InputDatasetName, IQueryFilter InputQueryFilter, ISelectionSet InputSelectionSet,
            IFeatureDatasetName OutputFDatasetName, IFeatureClassName OutputFClassName, IGeometryDef OutputGeometryDef,
            IFields OutputFields, string ConfigKey, int FlushInterval, int ParentHWND)
        {
            MemoryFeatureClass input = ((FeatureClassNameClass)InputDatasetName).Open();
            FeatureClassNameClass outName = (FeatureClassNameClass)OutputFClassName;
            FieldsClass fields = new FieldsClass();
            for (int i = 0; i < OutputFields.FieldCount; i++)
            {
                IField field = OutputFields.get_Field(i);
                fields.AddField(field.Type != esriFieldType.esriFieldTypeGeometry || OutputGeometryDef == null ? field
                    : FieldClass.Create(field.Name, field.Type, 0, OutputGeometryDef));
            }
            IFeatureClass output = ((WorkspaceNameClass)outName.WorkspaceName).Workspace.CreateFeatureClass(outName.Name, fields,
                null, null, esriFeatureType.esriFTSimple, input.ShapeFieldName, ConfigKey);
            ICursor cursor;
            if (InputSelectionSet != null)
                InputSelectionSet.Search(InputQueryFilter, false, out cursor);
            else
                cursor = input.Update(InputQueryFilter, false);
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
            {
                IFeature copy = output.CreateFeature();
                for (int i = 0; i < OutputFields.FieldCount; i++)
                {
                    int from = input.FindField(OutputFields.get_Field(i).Name);
                    if (from >= 0 && OutputFields.get_Field(i).Type != esriFieldType.esriFieldTypeOID)
                        copy.set_Value(output.FindField(OutputFields.get_Field(i).Name), row.get_Value(from));
                }
                copy.Store();
            }
            return null;
        }
    }
}
