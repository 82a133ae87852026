/*
 * Declares the internal contracts between the add-in base classes and the native host: resolving
 * add-in objects from native objects or ids, reading values from an add-in's XML record with
 * defaults, and wrapping COM objects. Win32 exposes GDI DeleteObject, which MultiItem.Item uses to
 * free bitmap handles.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// AddIn.FromNative and FromID cast these results with as, so an object of any other type
    /// reaches their callers as null.
    /// </summary>
    internal interface IAddInMarshaller
    {
        object FromNative(object comObject, Type t);
        object FromID(string id, Type t);
    }

    internal interface IAddInRecordHelper
    {
        string GetValue(string defaultValue);
        string ReadString(string attributeName, string defaultValue);
        bool ReadBool(string attributeName, bool defaultValue);
        int ReadInteger(string attributeName, int defaultValue);
        Guid ReadGuid(string attributeName);
        int ReadHandle(string attributeName, int defaultValue);
        Stream ReadStream(string attributeName);
        IAddInRecordHelper GetChildNode(string xPath);
    }

    internal interface IAddInSupport
    {
        IAddInRecordHelper XmlRecord { get; }
        void LoadRCW<T>(object hook);
        object FactoryHook { get; }
    }

    internal interface ICCWSupport : IDisposable
    {
        void ExtractProperties(IAddInSupport a);
        void OnRCWCreated(object rcw);
    }

    static class Win32
    {
        #region GDI Functions
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
        #endregion
    }
}
