/*
 * Dialog that adds or edits one custom map entry. A null pMapCfg starts add mode with a fresh
 * CusMapCfg, whose id must be from 200 to 999 and not already used in m_pMapCfgs. A given pMapCfg
 * is edited in place, and its id cannot be changed. Load fills the projection list and shows the
 * current values, while OK writes the name and projection index back and sets m_bClickOk. After
 * the form closes, the caller reads m_bClickOk and m_pMapCfg.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelveNix.Utils
{
    public partial class DlgAddCusMap : Form
    {
        public CusMapCfg m_pMapCfg;
        private bool m_bAdd;
        public bool m_bClickOk;
        public CusMapCfg[] m_pMapCfgs;
        
        public DlgAddCusMap(CusMapCfg[] pMapCfgs, CusMapCfg pMapCfg = null)
        {
            if (pMapCfg == null)
                {
                this.m_bAdd = true;
                m_pMapCfg = new CusMapCfg();
            }
            else
            {
                m_pMapCfg = pMapCfg;
                m_bAdd = false;
            }

            m_pMapCfgs = pMapCfgs;
            InitializeComponent();
        }

  

        private void textBox_Id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key, so only digits and control keys such as
            // Backspace reach the box; pasted text is not filtered here, which is why OK parses
            // the text again.
            e.Handled = !Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (m_bAdd)
            {
                int nId;
                // For example, "199" or empty text fails and "200" passes; a failure is logged at
                // level 1 and the dialog stays open.
                if (!int.TryParse(textBox_Id.Text, out nId) || nId < 200 || nId > 999)
                {
                    MapUtil.LogMessage("地图ID的范围必须在[200-999]之间。", 1);
                    return;
                }

                if (m_pMapCfgs != null)
                {
                    for (int i = 0; i < m_pMapCfgs.Length; i++)
                    {
                        if (m_pMapCfgs[i].id == nId)
                        {
                            MapUtil.LogMessage("地图ID已存在。", 1);
                            return;
                        }
                    }
                }

                m_pMapCfg.id = nId;
            }

            m_pMapCfg.strName = textBox_Name.Text;
            m_pMapCfg.iCoordType = comboBox_Coord.SelectedIndex;
            m_bClickOk = true;
            Close();
        }

        private void DlgAddCusMap_Load(object sender, EventArgs e)
        {
           
            comboBox_Coord.Items.Add("墨卡托坐标系");
            comboBox_Coord.Items.Add("非墨卡托坐标系");

            // The items are added here because the designer adds none; an iCoordType of 0 or 1
            // selects one of these two entries, and any other value makes the SelectedIndex
            // assignment throw.
            comboBox_Coord.SelectedIndex = m_pMapCfg.iCoordType; ;
            textBox_Name.Text = m_pMapCfg.strName;
            textBox_Id.Text=m_pMapCfg.id+"";
            if (!m_bAdd)
            {
                textBox_Id.Enabled = false;
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            m_bClickOk = false;
            Close();
        }

        private void DlgAddCusMap_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            MapUtil.LogMessage("添加的自定义地图信息(地图id、投影类型等)需要参考来自本机\r\n奥维中添加的自定义地图，并且下载好离线地图方可使用。",1);
        }

    }
}
