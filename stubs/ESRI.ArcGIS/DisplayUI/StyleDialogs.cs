// Stand-in for the host's object library: ESRI.ArcGIS.DisplayUI style dialogs (members the add-in calls).
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.DisplayUI
{
    public partial interface IStyleDialog
    {
        bool DoModal(IStyleGallery styleGallery, int hWnd);
    }

    /// <summary>Modal list of the gallery's style files; true when closed with OK.</summary>
    public abstract partial class StyleDialogBase : IStyleDialog
    {
        protected abstract string Title { get; }

        public bool DoModal(IStyleGallery styleGallery, int hWnd)
        {
            using (var form = new Form { Text = Title, Width = 400, Height = 300 })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(((StyleGalleryClass)styleGallery).Files.Keys.Cast<object>().ToArray());
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog(Control.FromHandle((System.IntPtr)hWnd)) == DialogResult.OK;
            }
        }
    }

    public partial class StyleManagerDialogClass : StyleDialogBase { protected override string Title => "Style Manager"; }
    public partial class StyleReferencesDialogClass : StyleDialogBase { protected override string Title => "Style References"; }
}
