// Stand-in for the Omap program's main window: lists the objects it holds (checked = selected), shows the toolbar
// button a plug-in registered (a click sends the button notification) and loads objects from an object file
// (format in OmapObjFile.cs).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace OmapStandIn
{
    public class OmapWindow : Form
    {
        private static OmapWindow s_window;
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
        private readonly ToolStripButton _btnPlugin = new ToolStripButton { Visible = false, BackColor = Color.LightSkyBlue };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        private bool _filling;

        /// <summary>Creates the window on first use, shows it and returns it.</summary>
        public static OmapWindow Open()
        {
            if (s_window == null || s_window.IsDisposed)
            {
                s_window = new OmapWindow();
            }
            s_window.Show();
            return s_window;
        }

        private OmapWindow()
        {
            Text = "Omap";
            ClientSize = new Size(360, 480);
            ToolStrip bar = new ToolStrip();
            bar.Items.Add("Load objects...", null, (s, e) => LoadFile());
            bar.Items.Add(_btnPlugin);
            _btnPlugin.Click += (s, e) => OmapProgram.ClickButton();
            StatusStrip status = new StatusStrip();
            status.Items.Add(_status);
            Controls.Add(_tree);
            Controls.Add(bar);
            Controls.Add(status);
            _tree.AfterCheck += (s, e) =>
            {
                if (!_filling)
                {
                    if (e.Node.Checked) OmapProgram.Selection.Add((uint)e.Node.Tag);
                    else OmapProgram.Selection.Remove((uint)e.Node.Tag);
                }
            };
            Action changed = Fill;
            Action activate = Activate;
            OmapProgram.Changed += changed;
            OmapProgram.ActivateRequested += activate;
            FormClosed += (s, e) =>
            {
                OmapProgram.Changed -= changed;
                OmapProgram.ActivateRequested -= activate;
            };
            Fill();
        }

        private void LoadFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Object files (*.txt)|*.txt|All files (*.*)|*.*" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    OmapProgram.LoadFile(dlg.FileName);
                }
                catch (Exception ex) when (ex is FormatException || ex is System.IO.IOException)
                {
                    MessageBox.Show(this, ex.Message, "Load objects");
                }
            }
        }

        private void Fill()
        {
            _filling = true;
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (OmapObj o in OmapProgram.Roots)
            {
                Add(_tree.Nodes, o);
            }
            _tree.ExpandAll();
            _tree.EndUpdate();
            _filling = false;
            _btnPlugin.Visible = OmapProgram.ButtonTip != null;
            _btnPlugin.Text = OmapProgram.ButtonTip;
            _status.Text = string.Format(CultureInfo.InvariantCulture, "{0} objects | centre {1:F5}, {2:F5} | level {3} | map {4} | {5}",
                OmapProgram.Objs.Count, OmapProgram.ViewLng, OmapProgram.ViewLat, OmapProgram.ViewLevel, OmapProgram.MapType, OmapProgram.Projection);
        }

        private static void Add(TreeNodeCollection nodes, OmapObj o)
        {
            string kind = o.iType == OmapObj.GROUP ? "folder" : o.iType == OmapObj.SIGN ? "sign" : o.iType == OmapObj.TRACK ? "track" : o.iType == OmapObj.SHAPE ? "shape" : "route";
            TreeNode n = nodes.Add(string.Format("{0} [{1}] #{2}", o.Name, kind, o.id));
            n.Tag = o.id;
            n.Checked = OmapProgram.Selection.Contains(o.id);
            foreach (OmapObj c in o.children)
            {
                Add(n.Nodes, c);
            }
        }
    }
}
