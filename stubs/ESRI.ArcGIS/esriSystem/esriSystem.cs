// Stand-in for the host's object library: ESRI.ArcGIS.esriSystem (UID, property set, memory blob stream, rectangle and the
// interfaces the add-in implements or receives), held in memory (members the add-in calls).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    public partial interface UID { object Value { get; set; } }

    public partial class UIDClass : UID
    {
        public object Value { get; set; }
    }

    public partial interface IPropertySet
    {
        void SetProperty(string name, object value);
        object GetProperty(string name);
    }

    /// <summary>Named values; names compare without case.</summary>
    public partial class PropertySetClass : IPropertySet
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public void SetProperty(string name, object value) => m_values[name] = value;
        public object GetProperty(string name) => m_values.TryGetValue(name, out object v) ? v : null;
    }

    public partial interface IMemoryBlobStream
    {
        void LoadFromFile(string fileName);
        void SaveToFile(string fileName);
    }

    public partial interface IMemoryBlobStream2 : IMemoryBlobStream
    {
        void ImportFromMemory(ref byte fromBuffer, uint length);
    }

    public partial interface IMemoryBlobStreamVariant
    {
        void ExportToVariant(out object toBuffer);
    }

    /// <summary>A blob held as bytes.</summary>
    public partial class MemoryBlobStreamClass : IMemoryBlobStream2, IMemoryBlobStreamVariant
    {
        private byte[] m_data = new byte[0];

        public void LoadFromFile(string fileName) => m_data = File.ReadAllBytes(fileName);
        public void SaveToFile(string fileName) => File.WriteAllBytes(fileName, m_data);

        public unsafe void ImportFromMemory(ref byte fromBuffer, uint length)
        {
            var data = new byte[length];
            fixed (byte* p = &fromBuffer) Marshal.Copy((IntPtr)p, data, 0, (int)length);
            m_data = data;
        }

        public void ExportToVariant(out object toBuffer) => toBuffer = m_data.Clone();
    }

    public partial interface IVariantStream
    {
        object Read();
        void Write(object value);
    }

    public partial struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public partial interface IPersistVariant { }
    public partial interface ITrackCancel { bool Continue(); }
    public partial interface IName { }
}
