// Stand-in for the host's object library: ESRI.ArcGIS.ADF (ComReleaser) and the ADF namespaces the add-in imports
// (ADF.BaseClasses, ADF.CATIDs, ADF.COMSupport), from which it names no type; one type each makes the namespace exist.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.ADF
{
    public static partial class ComReleaser
    {
        /// <summary>Releases a COM object fully; the stand-in's own objects are managed and need nothing.</summary>
        public static void ReleaseCOMObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
                Marshal.FinalReleaseComObject(o);
        }
    }
}
namespace ESRI.ArcGIS.ADF.BaseClasses { internal static partial class NamespacePlaceholder { } }
namespace ESRI.ArcGIS.ADF.CATIDs { internal static partial class NamespacePlaceholder { } }
namespace ESRI.ArcGIS.ADF.COMSupport { internal static partial class NamespacePlaceholder { } }
