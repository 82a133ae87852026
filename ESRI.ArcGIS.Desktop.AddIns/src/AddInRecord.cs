using System;
using System.IO;
using System.Xml;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// One element of an add-in manifest, read through its attributes
    /// </summary>
    internal class AddInRecord : IAddInRecordHelper
    {
        private readonly XmlElement _element;

        public AddInRecord(XmlElement element)
        {
            _element = element;
        }

        public string GetValue(string defaultValue)
        {
            return _element.InnerText.Length > 0 ? _element.InnerText : defaultValue;
        }

        public string ReadString(string attributeName, string defaultValue)
        {
            return _element.HasAttribute(attributeName) ? _element.GetAttribute(attributeName) : defaultValue;
        }

        public bool ReadBool(string attributeName, bool defaultValue)
        {
            return _element.HasAttribute(attributeName) ? XmlConvert.ToBoolean(_element.GetAttribute(attributeName)) : defaultValue;
        }

        public int ReadInteger(string attributeName, int defaultValue)
        {
            return _element.HasAttribute(attributeName) ? XmlConvert.ToInt32(_element.GetAttribute(attributeName)) : defaultValue;
        }

        public Guid ReadGuid(string attributeName)
        {
            return new Guid(ReadString(attributeName, Guid.Empty.ToString()));
        }

        /// <summary>
        /// This host makes no native handles (bitmaps) from the manifest
        /// </summary>
        public int ReadHandle(string attributeName, int defaultValue)
        {
            return defaultValue;
        }

        /// <summary>
        /// Opens the file that the attribute names, relative to the manifest
        /// </summary>
        public Stream ReadStream(string attributeName)
        {
            string file = ReadString(attributeName, null);
            return file == null ? null : File.OpenRead(new Uri(new Uri(_element.BaseURI), file).LocalPath);
        }

        public IAddInRecordHelper GetChildNode(string xPath)
        {
            XmlElement child = _element.SelectSingleNode(xPath) as XmlElement;
            return child == null ? null : new AddInRecord(child);
        }
    }
}
