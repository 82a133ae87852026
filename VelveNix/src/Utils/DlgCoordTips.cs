/*
 * Shows which coordinate type the application uses and lets the user choose a coordinate system.
 * OK writes the chosen index to GlobalValue.iCoordTypeSetting and sets bClickedOk, so the caller
 * can tell OK from Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;

namespace VelveNix.Utils
{
    public partial class DlgCoordTips : Form
    {
        public DlgCoordTips(OmapCLI.tagPrj prj, bool bSetPrj = false)
        {
            InitializeComponent();
            // Index 0, the ArcMap coordinate system, is always present; a second choice is added
            // only for the OMAPFLAT type when bSetPrj is false, so the stored index is 0 or 1.
            comboBox_CoordType.Items.Add("使用ArcMap坐标系");
            if (prj.iCoordType == (int)OmapCLI.enumPrjType.PROJECTION_TYPE_OMAPFLAT && !bSetPrj)
            {
                comboBox_CoordType.Items.Add("使用奥维系统坐标系");
            }

            comboBox_CoordType.SelectedIndex = 0;

            // In set mode the list holds only index 0 and is disabled, so OK always stores 0.
            if (bSetPrj)
            {
                comboBox_CoordType.Enabled = false;
            }

            string strTips = "奥维坐标系类型为：";
            // A coordinate type not listed here leaves only the prefix text.
            if (prj.iCoordType == (int)OmapCLI.enumPrjType.PROJECTION_TYPE_XY)
            {
                strTips += "奥维平面坐标";
            }
            else if (prj.iCoordType == (int)OmapCLI.enumPrjType.PROJECTION_TYPE_UTM)
            {
                strTips += "UTM坐标";
            }
            else if (prj.iCoordType == (int)OmapCLI.enumPrjType.PROJECTION_TYPE_LATLON)
            {
                strTips += "经纬度坐标";
            }
            else if (prj.iCoordType == (int)OmapCLI.enumPrjType.PROJECTION_TYPE_RELATIVE)
            {
                strTips += "关联点坐标";
            }
            else if (prj.iCoordType == (int)OmapCLI.enumPrjType.PROJECTION_TYPE_OMAPFLAT)
            {
                strTips += "横轴墨卡托坐标";
            }
            // The mismatch sentence is added only outside set mode.
            if (!bSetPrj)
            {
                strTips += "\r\n与当前系统坐标系不一致。";
            }
            label_OmapCoord.Text = strTips;

            if (GlobalValue.IsBigScreen())
            {
                this.label_OmapCoord.Font = GlobalValue.GetBigScreenFont(8F);
                this.label1.Font = GlobalValue.GetBigScreenFont(8F);
                this.btnCancel.Font = GlobalValue.GetBigScreenFont(8F);
                this.btnOK.Font = GlobalValue.GetBigScreenFont(8F);
               
            }
        }
       /// <summary>
       /// Only btnOK_Click sets this; closing by Cancel or the window's close box leaves it false.
       /// </summary>
       public bool bClickedOk;

        private void DlgCoordTips_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            GlobalValue.iCoordTypeSetting = comboBox_CoordType.SelectedIndex;
            bClickedOk = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
