// Stand-in for the host's object library: ESRI.ArcGIS.Framework, the types ESRI.ArcGIS.CartoUI names
// (members only where 003 implements them explicitly).
namespace ESRI.ArcGIS.Framework
{
    public partial interface AppRef { }
    public partial interface IComPropertyPage
    {
        int Activate();
        void Deactivate();
        bool Applies(ESRI.ArcGIS.esriSystem.ISet objects);
        void SetObjects(ESRI.ArcGIS.esriSystem.ISet objects);
        void Show();
        void Hide();
        void Apply();
        void Cancel();
        string Title { get; set; }
        int Priority { get; set; }
        int Width { get; }
        int Height { get; }
        IComPropertyPageSite PageSite { set; }
        bool IsPageDirty { get; }
        string HelpFile { get; }
        int get_HelpContextID(int controlID);
    }
    public partial interface IComPropertyPage2
    {
        int Activate();
        void Deactivate();
        bool Applies(ESRI.ArcGIS.esriSystem.ISet objects);
        void SetObjects(ESRI.ArcGIS.esriSystem.ISet objects);
        void Show();
        void Hide();
        void Apply();
        void Cancel();
        string Title { get; set; }
        int Priority { get; set; }
        int Width { get; }
        int Height { get; }
        IComPropertyPageSite PageSite { set; }
        bool IsPageDirty { get; }
        string HelpFile { get; }
        int get_HelpContextID(int controlID);
    }
    public partial interface IComPropertyPageSite { }
    public partial interface IPropertyPage { }
    public partial interface IPropertyPageContext
    {
        int Priority { get; }
        void Cancel();
    }
    public partial interface IPropertyPageSite { }
    public partial interface IStyleSelector { }

    public partial struct _RemotableHandle { }
    public partial struct tagMSG { }
    public partial struct tagPROPPAGEINFO { }
}
