using System;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// This class specifies the Com-Customization element node that it binds to
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    internal class RcwAttribute: Attribute
    {
        /// <summary>
        /// Name of the Com-Customization element node that will wrap this type
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodeName">Name of the Com-Customization element node that will wrap this type</param>
        public RcwAttribute(string nodeName)
        {
            TypeName = nodeName;
        }
    }
}
