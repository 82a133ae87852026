/*
 * Dialog that edits the custom map list kept through IniUtil. On load it reads the list into
 * m_pCusMaps and mirrors it in a three-column list view. Add, Edit and Delete change only that
 * in-memory list and redraw the view, and nothing is stored until OK hands the list to
 * IniUtil.SetCusMapLayer. Cancel closes without storing the changes. Edit and Delete find entries
 * by the id shown in the second column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
  
  
using VelveNix;

namespace VelveNix.Utils
{
    public partial class DlgSetCusMapLayer : Form
    {
        /// <summary>
        /// Working copy of the configured maps; null means the list could not be read, and the view
        /// then stays empty.
        /// </summary>
        private List<CusMapCfg> m_pCusMaps = null;

        public DlgSetCusMapLayer()
        {
            InitializeComponent();
        }

        private void UpdateListView()
        {
            listView_Cus_Maplayer.Items.Clear();
            if (null == m_pCusMaps)
            {
                //未获取自定义地图列表
                return;
            }
            // BeginUpdate and EndUpdate suppress redrawing while the rows are added one by one.
            listView_Cus_Maplayer.BeginUpdate();
            for (int i = 0; i < this.m_pCusMaps.Count; i++)
            {
                CusMapCfg map = m_pCusMaps[i];

                ListViewItem item = new System.Windows.Forms.
                                   ListViewItem();
                item.Text = map.strName;
                item.SubItems.Add(string.Format("{0}", map.id));
                // Coordinate type 0 is shown as the Mercator label and every other value as the
                // non-Mercator label. Edit and Delete turn that text back into 0 or 1.
                string strType = map.iCoordType == 0 ? "墨卡托投影" : "非墨卡托投影";
                item.SubItems.Add( strType??"");
               listView_Cus_Maplayer.Items.Add(item);
            }
            listView_Cus_Maplayer.EndUpdate();
        }
        private void DlgSetCusMapLayer_Load(object sender, EventArgs e)
        {
            listView_Cus_Maplayer.Columns.Add("名称", 175,
                                         HorizontalAlignment.Left);
            listView_Cus_Maplayer.Columns.Add("Id", 60,
                                         HorizontalAlignment.Left);
            listView_Cus_Maplayer.Columns.Add("投影类型", 120,
                                         HorizontalAlignment.Left);

            listView_Cus_Maplayer.MultiSelect = false;
            m_pCusMaps = IniUtil.GetCusMapLayer();
            UpdateListView();

        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            // The add dialog receives a copy of the current entries and null as the map to edit,
            // which marks a new entry. The result is appended only when the user confirmed.
            DlgAddCusMap frm = new DlgAddCusMap(m_pCusMaps == null ? null : m_pCusMaps.ToArray(), null);
            frm.ShowDialog();
            if (frm.m_bClickOk)
            {
                if (m_pCusMaps == null)
                    m_pCusMaps = new List<CusMapCfg>();
                m_pCusMaps.Add(frm.m_pMapCfg);
                UpdateListView();
            }
            frm.Dispose();
        }

        private void btn_Edit_Click(object sender, EventArgs e)
        {
            if (listView_Cus_Maplayer.SelectedItems.Count == 0)
            {
                MapUtil.LogMessage("请选择要修改的地图。", 1);
                return;
            }
            // The entry to edit is rebuilt from the selected row's columns, so the id column must
            // parse as an integer.
            CusMapCfg map = new CusMapCfg();
            map.strName = listView_Cus_Maplayer.SelectedItems[0].Text;
            map.id = Convert.ToInt32(listView_Cus_Maplayer.SelectedItems[0].SubItems[1].Text);
            string strType = listView_Cus_Maplayer.SelectedItems[0].SubItems[2].Text;
           map.iCoordType = strType == "非墨卡托投影" ? 1 : 0;

            DlgAddCusMap frm = new DlgAddCusMap(m_pCusMaps.ToArray(), map);
            frm.ShowDialog();
            if (frm.m_bClickOk)
            {
                // The edited result is matched back by id, and only the name and coordinate type
                // are copied. The stored id is never changed by an edit.
                for (int i = 0; i < m_pCusMaps.Count; i++)
                {
                    if (m_pCusMaps[i].id == frm.m_pMapCfg.id)
                    {
                        m_pCusMaps[i].strName = frm.m_pMapCfg.strName;
                        m_pCusMaps[i].iCoordType = frm.m_pMapCfg.iCoordType;
                        break;
                    }
                }
                UpdateListView();
            }
            frm.Dispose();
        }
        private void RemoveCusMapsById(int id)
        {
            // Only the first entry with the id is removed, and stopping right after RemoveAt
            // avoids walking the shifted list.
            for (int i = 0; i < m_pCusMaps.Count; i++)
            {
                if (id == m_pCusMaps[i].id)
                {
                    m_pCusMaps.RemoveAt(i);
                    break;
                }
            }
        }

        private void btn_Delete_Click(object sender, EventArgs e)
        {
            // Deletion works on checked rows, not on the highlighted selection that Edit uses.
            if (listView_Cus_Maplayer.CheckedItems.Count == 0)
            {
                MapUtil.LogMessage("请勾选要删除的地图。", 1);
                return;
            }
            var ret = MessageBox.Show("是否确定删除勾选的地图？", "提示",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (ret == DialogResult.No)
            {
                return;
            }
            ListView.CheckedListViewItemCollection itemCollection = listView_Cus_Maplayer.CheckedItems;
            // Each checked row's id is parsed and its entry is removed, and the view is rebuilt
            // once at the end.
            for (int i = 0; i < itemCollection.Count; i++)
            {
                CusMapCfg map = new CusMapCfg();
                map.strName = itemCollection[i].Text;
                map.id = Convert.ToInt32(itemCollection[i].SubItems[1].Text);
                string strType = itemCollection[i].SubItems[2].Text;
                map.iCoordType = strType == "非墨卡托投影" ? 1 : 0;
                RemoveCusMapsById(map.id);
            }
            UpdateListView();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // This is the only place the list is stored, and it writes the whole list at once.
            if (m_pCusMaps != null)
                IniUtil.SetCusMapLayer(m_pCusMaps.ToArray());
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DlgSetCusMapLayer_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MapUtil.LogMessage("自定义地图列表中参数必须来自于本机奥维的自定义地图，\r\n否则将无法加载。并且，用户需要预先下载好离线地图方可使用。", 1);
        }
    }
}
