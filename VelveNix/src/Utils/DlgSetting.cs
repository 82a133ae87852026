/*
 * Runs the add-in's settings dialog. The constructor fills the tip and version labels and enlarges
 * fonts on big screens, and each button does one job: it opens the temp folder, shows a usage tip,
 * opens help, opens the offset dialog for the current extent, runs the coordinate check, or moves
 * the viewer to the current view.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace VelveNix.Utils
{
    public partial class DlgSetting : Form
    {
        public DlgSetting()
        {
            InitializeComponent();
            // Replaces the designer's placeholder tip with the full multi-line text; the fixed
            // label layout relies on its embedded line breaks.
            label_Tips.Text = "提示：\r\n1.插件的各个功能模块的窗口右上方\r\n  都带有带[?]的按钮，可提供一定的\r\n  使用帮助（如本窗口右上方）。\r\n2.如果遇到问题或者有建议，请联系\r\n  开发者(QQ群:100000000)。\r\n3.本插件加载的地图最大只支持18级，\r\n如果需要更高级别的地图，请使用tpk.";
            // Splits the three-digit version number into digits, e.g. iGisVer 106 gives 106/100=1,
            // 106%100/10=0 and 106%10=6, shown as 1.0.6; this overrides the designer text.
            labelVersion.Text = "当前版本：" + GlobalValue.iGisVer / 100 + "." + GlobalValue.iGisVer % 100 / 10 + "." + GlobalValue.iGisVer % 10;
            // Only the labels and the first three buttons get the larger font; the coordinate and
            // position buttons keep the designer font.
            if (GlobalValue.IsBigScreen())
            {
                label_Tips.Font = GlobalValue.GetBigScreenFont(8f);
                labelVersion.Font = GlobalValue.GetBigScreenFont(8f);
                btn_CacheFolder.Font = GlobalValue.GetBigScreenFont(6f);
                btn_SetMapOffset.Font = GlobalValue.GetBigScreenFont(6f);
                BTN_CUS_MAPLAYER.Font = GlobalValue.GetBigScreenFont(6f);
            }
        }

        private void btn_CacheFolder_Click(object sender, EventArgs e)
        {
            string sTempDir = GlobalValue.GetTempDir();
            Process.Start("explorer.exe", sTempDir);
        }

        private void btn_Cus_Maplayer_Click(object sender, EventArgs e)
        {
            // Shows a fixed usage tip through the add-in's log function at level 1, the level used
            // here for user prompts.
            MapUtil.LogMessage("提示：\r\n1.使用地图功能时，必须在奥维中下载好离线地图。\r\n2.如在使用过程中出现未加载的地图，请到奥维中下载完地图，\r\n再点击地图图层的属性-缓存-立即清除本地缓存。即可使用。\r\n3.如果要使用大于18级以上的地图，请使用tpk共享文件。", 1);
        }

        private void DlgSetting_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Process.Start("https://help.example/133244-2/");
        }

        private void btn_SetMapOffset_Click(object sender, EventArgs e)
        {
            try
            {
                // The offset dialog works on the extent of the active view at the moment of the
                // click; any failure is logged at level 2 instead of reaching ArcMap.
                IEnvelope pExtent = ArcMap.Document.ActivatedView.Extent;
                using (DlgSetMapOffset dlg = new DlgSetMapOffset(pExtent))
                {
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MapUtil.LogMessage("设置地图偏移量异常：" + ex.Message, 2);
            }
        }

        private void btnSetCoord_Click(object sender, EventArgs e)
        {
            if (!GlobalValue.CheckOmapVer())
            {
                return;
            }
            // Runs only after the viewer version check passes.
            GlobalValue.CheckCoordProjAvailable(false, true);
        }

        private void btnSetOmapPosition_Click(object sender, EventArgs e)
        {
            ISpatialReference pSpatialRef = MapUtil.GetIMap().SpatialReference;
            if (pSpatialRef == null)
            {
                MapUtil.LogMessage("获取数据框坐标系失败！", 1);
                return;
            }
            // Web Mercator frames are rejected with the same message Send.OnClick uses.
            if (pSpatialRef.Name == "WGS_1984_Web_Mercator_Auxiliary_Sphere")
            {
                MapUtil.LogMessage("当前坐标为Web墨卡托，不支持该操作", 1);
                return;
            }
            //根据当前比例尺推算Omap级别
            double dScale = MapUtil.GetIMap().MapScale;
            // Starts at level 20 and drops one level per halving until the scale is at most 600,
            // e.g. 1:5000 goes 2500, 1250, 625, 312.5, giving level 16; a scale of 600 or less
            // stays at 20.
            int iLevel = 20;
            while (dScale > 600.0)
            {
                dScale /= 2.0;
                iLevel--;
            }
            if (!GlobalValue.CheckCoordProjAvailable(false, false))
            {
                return;
            }
            // Read only after the projection check passes; the same value goes to both viewer
            // calls.
            byte bRealLl = GlobalValue.bRealLl;
            if (!GlobalValue.CheckOmapVer())
            {
                return;
            }
            OmapOperation.GetWinMapInfo(bRealLl);
            // GetWinMapInfo leaves its result in GlobalValue.pMapInfo, whose map type is reused
            // below.
            if (GlobalValue.pMapInfo == null)
            {
                MapUtil.LogMessage("获取Omap视图信息失败！", 1);
                return;
            }
            IEnvelope env = MapUtil.GetActiveView().Extent;
            // The viewer is centred on the middle of the active view's extent, in map coordinates.
            double dCenterX = (env.XMax + env.XMin) / 2.0;
            double dCenterY = (env.YMax + env.YMin) / 2.0;
            OmapOperation.SetOmapLevelAndLocationExt(GlobalValue.pMapInfo.iMapType, iLevel, dCenterX, dCenterY, 1, bRealLl, -1);
            // The dialog closes only when every check passed and the viewer was moved.
            Close();
        }
    }
}
