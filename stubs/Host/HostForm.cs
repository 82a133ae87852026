// Stand-in for the desktop GIS host program: its main window. The add-in's toolbar, the layer list, the attribute
// table of the chosen layer (its selected rows are the map's feature selection), a map area that passes a dragged
// rectangle to the current tool, and the status bar. Features are not drawn. The Omap stand-in's window opens beside it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using OmapStandIn;

namespace Host
{
    public sealed class HostForm : Form
    {
        private readonly HostSession _session;
        private readonly ToolStrip _toolbar = new ToolStrip();
        private readonly TreeView _layers = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private List<ILayer> _shownLayers = new List<ILayer>();
        private readonly DataGridView _table = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly Panel _mapArea = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        private readonly Dictionary<ToolStripItem, AddInItem> _commands = new Dictionary<ToolStripItem, AddInItem>();
        private readonly Timer _update = new Timer { Interval = 500 };
        private Point? _dragStart;
        private Rectangle _drag;

        public HostForm(string folder)
        {
            _session = HostSession.Open(folder);
            Text = "Host - " + _session.Map.Name;
            Size = new Size(900, 620);

            System.Windows.Forms.Button remove = new System.Windows.Forms.Button { Text = "Remove layer", Dock = DockStyle.Bottom };
            remove.Click += delegate { if (SelectedLayer != null) _session.Map.DeleteLayer(SelectedLayer); };
            _layers.AfterSelect += delegate
            {
                ((IMxDocument)_session.Application.Document).CurrentContentsView.SelectedItem = SelectedLayer;
                FillTable();
            };
            _table.SelectionChanged += delegate { SelectFeatures(); };
            _mapArea.Resize += delegate { FitDisplay(); };
            _mapArea.MouseDown += MapMouseDown;
            _mapArea.MouseMove += MapMouseMove;
            _mapArea.MouseUp += MapMouseUp;
            _mapArea.Paint += delegate (object s, PaintEventArgs e) { if (_dragStart != null) e.Graphics.DrawRectangle(Pens.DarkRed, _drag); };

            SplitContainer left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            left.Panel1.Controls.Add(_layers);
            left.Panel1.Controls.Add(remove);
            left.Panel2.Controls.Add(_table);
            SplitContainer main = new SplitContainer { Dock = DockStyle.Fill };
            main.Panel1.Controls.Add(left);
            main.Panel2.Controls.Add(_mapArea);
            StatusStrip statusStrip = new StatusStrip { MinimumSize = new Size(0, 22) };
            statusStrip.Items.Add(_status);
            Controls.Add(main);
            Controls.Add(_toolbar);
            Controls.Add(statusStrip);
            main.SplitterDistance = 380;

            foreach (AddInToolbar toolbar in _session.AddIns.Toolbars)
                foreach (AddInItem item in toolbar.Items)
                    _toolbar.Items.Add(CreateCommand(item));
            _update.Tick += delegate { UpdateState(); };
            _update.Start();
            FitDisplay();
            Shown += delegate { OmapWindow.Open().Location = new Point(Right, Top); };
            UpdateState();
        }

        private ToolStripItem CreateCommand(AddInItem item)
        {
            ToolStripItem command;
            if (item is AddInMultiItem)
            {
                AddInMultiItem multiItem = (AddInMultiItem)item;
                ToolStripDropDownButton menu = new ToolStripDropDownButton(item.Caption);
                menu.DropDownItems.Add(new ToolStripMenuItem()); // an empty drop-down would not open; the popup fills it
                menu.DropDownOpening += delegate { FillMenu(menu, multiItem); };
                command = menu;
            }
            else
            {
                command = new ToolStripButton(item.Caption);
                if (item is AddInTool)
                    command.Tag = new ToolCommandItem((AddInTool)item);
                command.Click += delegate { ClickCommand(command); };
            }
            command.ToolTipText = item.Tooltip;
            _commands.Add(command, item);
            return command;
        }

        private void ClickCommand(ToolStripItem command)
        {
            if (command.Tag is ToolCommandItem)
            {
                ToolCommandItem tool = (ToolCommandItem)command.Tag;
                if (_session.Application.CurrentTool == tool)
                {
                    tool.Tool.Deactivate();
                    _session.Application.CurrentTool = null;
                }
                else
                {
                    tool.Tool.Activate();
                    _session.Application.CurrentTool = tool;
                }
            }
            else
            {
                ((AddInButton)_commands[command]).Click();
                // The view is drawn again once the command (and any dialog it opened) is done, as a repaint would.
                _session.ActiveView.Refresh();
            }
        }

        private static void FillMenu(ToolStripDropDownButton menu, AddInMultiItem multiItem)
        {
            menu.DropDownItems.Clear();
            int count = multiItem.Popup();
            for (int i = 0; i < count; i++)
            {
                if (multiItem.ItemBeginGroup(i) && i > 0)
                    menu.DropDownItems.Add(new ToolStripSeparator());
                int index = i;
                ToolStripMenuItem entry = new ToolStripMenuItem(multiItem.ItemCaption(i)) { Checked = multiItem.ItemChecked(i), Enabled = multiItem.ItemEnabled(i), ToolTipText = multiItem.ItemMessage(i) };
                entry.Click += delegate { multiItem.Click(index); };
                menu.DropDownItems.Add(entry);
            }
        }

        /// <summary>
        /// What the host does while idle: asks each command whether it is enabled, shows the current tool checked,
        /// the status bar text and the map's layers
        /// </summary>
        private void UpdateState()
        {
            foreach (KeyValuePair<ToolStripItem, AddInItem> command in _commands)
            {
                if (command.Value is AddInButton)
                    command.Key.Enabled = ((AddInButton)command.Value).Enabled;
                else if (command.Value is AddInTool)
                {
                    command.Key.Enabled = ((AddInTool)command.Value).Enabled;
                    ((ToolStripButton)command.Key).Checked = _session.Application.CurrentTool == command.Key.Tag;
                }
            }
            _status.Text = _session.Application.StatusBar.get_Message(0).Replace("\r", "").Replace('\n', ' ');
            List<ILayer> layers = new List<ILayer>();
            List<TreeNode> nodes = new List<TreeNode>();
            for (int i = 0; i < _session.Map.LayerCount; i++)
                nodes.Add(LayerNode(_session.Map.get_Layer(i), layers));
            if (!layers.SequenceEqual(_shownLayers))
            {
                _shownLayers = layers;
                _layers.Nodes.Clear();
                _layers.Nodes.AddRange(nodes.ToArray());
                _layers.ExpandAll();
                FillTable();
            }
        }

        /// <summary>
        /// The layer's node in the layer list, with a node for each layer of a group
        /// </summary>
        private static TreeNode LayerNode(ILayer layer, List<ILayer> layers)
        {
            layers.Add(layer);
            TreeNode node = new TreeNode(layer.Name) { Tag = layer };
            ICompositeLayer group = layer as ICompositeLayer;
            for (int i = 0; group != null && i < group.Count; i++)
                node.Nodes.Add(LayerNode(group.get_Layer(i), layers));
            return node;
        }

        private ILayer SelectedLayer { get { return _layers.SelectedNode == null ? null : (ILayer)_layers.SelectedNode.Tag; } }

        private void FillTable()
        {
            _table.Columns.Clear();
            IFeatureLayer layer = SelectedLayer as IFeatureLayer;
            if (layer == null || layer.FeatureClass == null)
                return;
            IFields fields = layer.FeatureClass.Fields;
            for (int i = 0; i < fields.FieldCount; i++)
                _table.Columns.Add(fields.get_Field(i).Name, fields.get_Field(i).Name);
            IFeatureCursor cursor = layer.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                object[] values = new object[fields.FieldCount];
                for (int i = 0; i < values.Length; i++)
                    values[i] = fields.get_Field(i).Type == esriFieldType.esriFieldTypeGeometry ? feature.Shape.GeometryType.ToString() : feature.get_Value(i);
                DataGridViewRow row = new DataGridViewRow { Tag = feature };
                row.CreateCells(_table, values);
                _table.Rows.Add(row);
            }
            _table.ClearSelection();
        }

        private void SelectFeatures()
        {
            ILayer layer = SelectedLayer;
            _session.Map.ClearSelection();
            foreach (DataGridViewRow row in _table.SelectedRows)
                _session.Map.SelectFeature(layer, (IFeature)row.Tag);
        }

        /// <summary>
        /// The display shows the map's full extent in the map area
        /// </summary>
        private void FitDisplay()
        {
            IDisplayTransformation transformation = _session.ActiveView.ScreenDisplay.DisplayTransformation;
            transformation.DeviceFrame = new tagRECT { right = Math.Max(1, _mapArea.ClientSize.Width), bottom = Math.Max(1, _mapArea.ClientSize.Height) };
            transformation.VisibleBounds = _session.ActiveView.FullExtent;
        }

        private void MapMouseDown(object sender, MouseEventArgs e)
        {
            if (_session.Application.CurrentTool is ToolCommandItem && e.Button == MouseButtons.Left)
                _dragStart = e.Location;
            else if (e.Button == MouseButtons.Right)
                ((MxDocumentClass)_session.Application.Document).ContextMenu(e.X, e.Y);
        }

        private void MapMouseMove(object sender, MouseEventArgs e)
        {
            if (_dragStart == null)
                return;
            Point start = _dragStart.Value;
            _drag = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            _mapArea.Invalidate();
        }

        /// <summary>
        /// The end of a drag: the rectangle, in map coordinates, is what the rubber band of the display returns; then
        /// the tool gets the mouse press that asked for it, and the release
        /// </summary>
        private void MapMouseUp(object sender, MouseEventArgs e)
        {
            if (_dragStart == null)
                return;
            MapMouseMove(sender, e);
            Point start = _dragStart.Value;
            _dragStart = null;
            _mapArea.Invalidate();
            ScreenDisplay display = (ScreenDisplay)_session.ActiveView.ScreenDisplay;
            display.LastDrag = null;
            if (_drag.Width > 0 && _drag.Height > 0)
            {
                IPoint min = display.DisplayTransformation.ToMapPoint(_drag.Left, _drag.Bottom), max = display.DisplayTransformation.ToMapPoint(_drag.Right, _drag.Top);
                display.LastDrag = new EnvelopeClass { XMin = min.X, YMin = min.Y, XMax = max.X, YMax = max.Y };
            }
            AddInTool tool = ((ToolCommandItem)_session.Application.CurrentTool).Tool;
            tool.MouseDown(1, 0, start.X, start.Y);
            tool.MouseUp(1, 0, e.X, e.Y);
        }
    }

    /// <summary>
    /// The host's command item of an add-in tool: what the application holds as its current tool
    /// </summary>
    public sealed class ToolCommandItem : ICommandItem
    {
        public ToolCommandItem(AddInTool tool)
        {
            Tool = tool;
        }

        public AddInTool Tool { get; private set; }
    }
}
