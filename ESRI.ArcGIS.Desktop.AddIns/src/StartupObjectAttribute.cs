using System;
using System.ComponentModel;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// This class marks the entry point type for the MyApplication kind of add-ins
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class StartupObjectAttribute: Attribute
    {
    }
}
