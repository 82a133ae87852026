// Stand-in for the host's object library: ESRI.ArcGIS.SystemUI (only the members the add-in code calls).
namespace ESRI.ArcGIS.SystemUI
{
    public partial interface IComboBoxHook
    {
        object Hook { get; }
        int Add(string item);
        void Remove(int cookie);
        void Clear();
        void Select(int cookie);
        string Value { get; set; }
        int Selected { get; }
    }
}
