// Stand-in for the host's object library: ESRI.ArcGIS.esriSystem, the types ESRI.ArcGIS.CartoUI names.
namespace ESRI.ArcGIS.esriSystem
{
    public partial interface IArray { }
    public partial interface IEnumBSTR { }
    public partial interface IPersistStream { }
    public partial interface ISet { }
    public partial interface IStatisticsResults { }
    public partial interface IStream { }
    public partial interface ITrackCancel { }

    public partial struct tagRECT { }
    public partial struct _ULARGE_INTEGER { }
}
