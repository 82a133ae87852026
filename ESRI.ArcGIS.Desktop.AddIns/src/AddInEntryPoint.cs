using System.ComponentModel;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>
    /// This class contains constructs required by MyApplication type of add-ins;
    /// you shouldn't use these constructs unless you're the owner of the entire assemblies
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public abstract class AddInEntryPoint
    {
        protected internal abstract bool Initialize(object hook);
        protected internal abstract void Shutdown();
    }
}
