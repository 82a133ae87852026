// Stand-in for the host's object library: stdole font and picture (members the add-in calls).
namespace stdole
{
    public partial interface IFontDisp
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
    }

    public partial interface IPictureDisp { }

    public partial class StdFontClass : IFontDisp
    {
        public string Name { get; set; } = "MS Sans Serif";
        public decimal Size { get; set; } = 8;
        public bool Bold { get; set; }
    }
}
