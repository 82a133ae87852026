/*
 * Settings dialog whose constructor fills in the tips, a version label and a four-item layer
 * combo, and whose buttons call shared helpers in GlobalValue, MapUtil, LyrUtil and OmapOperation.
 * Positioning the viewer runs these steps in order: it reads the map's spatial reference and
 * scale, checks coordinate support and the viewer version, and reads the viewer state into
 * GlobalValue.pMapInfo. It then sends a level and the map centre and closes the dialog. Any failed
 * step returns early and leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using OmapApiCLI;

namespace VelveNix.Utils
{
    public partial class DlgSetting : Form
    {
        public DlgSetting()
        {
            InitializeComponent();
            label_Tips.Text = "提示：\r\n1.插件的各个功能模块的窗口右上方\r\n  都带有带[?]的按钮，可提供一定的\r\n  使用帮助（如本窗口右上方）。\r\n2.如果遇到问题或者有建议，请联系\r\n  开发者(QQ群:100000000)。\r\n3.本插件加载的地图最大只支持18级，\r\n如果需要更高级别的地图，请使用tpk.";

            // The integer version is split into digits: 117 gives 117/100 = 1, 117%100/10 = 1 and
            // 117%10 = 7, shown as 1.1.7.
            labelVersion.Text = "当前版本：" + GlobalValue.iGisVer / 100 + "." + GlobalValue.iGisVer % 100 / 10 + "." + GlobalValue.iGisVer % 10 ?? "";

            if (GlobalValue.IsBigScreen())
            {
                // Large-screen mode swaps in bigger fonts, and the combo gets a larger size than
                // the labels and buttons.
                Font fontBigScreen = GlobalValue.GetBigScreenFont(8);

                label_Tips.Font = fontBigScreen;
                labelVersion.Font = fontBigScreen;

                btn_CacheFolder.Font = fontBigScreen;
                btn_SetMapOffset.Font = fontBigScreen;
                BTN_CUS_MAPLAYER.Font = fontBigScreen;
                btnSetCoord.Font = fontBigScreen;
                btnSetOmapPosition.Font = fontBigScreen;

                label_Map_Type.Font = fontBigScreen;
                combo_MapType.Font = GlobalValue.GetBigScreenFont(16);
            }

            // Item order defines the index stored in LyrUtil.iMapTypeSet, so reordering changes
            // what saved values mean.
            combo_MapType.Items.Add("纯地图");
            combo_MapType.Items.Add("地图+路网+叠加层+对象");
            combo_MapType.Items.Add("纯对象");
            combo_MapType.Items.Add("地图+路网+叠加层");

            // iMapTypeSet must be 0 to 3 to match the items above. This assignment raises
            // SelectedIndexChanged, which returns at once because the value is unchanged.
            combo_MapType.SelectedIndex = LyrUtil.iMapTypeSet;
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void btn_Help_Click(object sender, EventArgs e)
        {
          
        }

        private void btn_CacheFolder_Click(object sender, EventArgs e)
        {
            String strDir = GlobalValue.GetTempDir();
            System.Diagnostics.Process.Start("explorer.exe", strDir);
        }

        private void btn_Cus_Maplayer_Click(object sender, EventArgs e)
        {
            string strSeeTips = "提示：\r\n1.使用地图功能时，必须在奥维中下载好离线地图。\r\n" +
                                "2.如在使用过程中出现未加载的地图，请到奥维中下载完地图，\r\n再点击地图图层的属性-缓存-立即清除本地缓存。即可使用。\r\n" +
                                "3.如果要使用大于18级以上的地图，请使用tpk共享文件。";

            MapUtil.LogMessage(strSeeTips, 1);
        }

        private void DlgSetting_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            System.Diagnostics.Process.Start("http://help.example/help.php?id=178");
        }

        private void btn_SetMapOffset_Click(object sender, EventArgs e)
        {
            try
            {
                // The active view's current extent is passed to the offset dialog. An exception
                // while building or showing it is logged instead of escaping the click.
                using (DlgSetMapOffset dlgSetMapOffset = new DlgSetMapOffset(ArcMap.Document.ActivatedView.Extent))
                {
                    dlgSetMapOffset.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {

                MapUtil.LogMessage("设置地图偏移量异常：" + ex.Message, 2);
            }
        }

        private void btnSetCoord_Click(object sender, EventArgs e)
        {
            // The viewer version is checked before the coordinate setup runs.
            if (!GlobalValue.CheckOmapVer())
                return;

            GlobalValue.CheckCoordProjAvailable(false, true);
        }

        private void btnSetOmapPosition_Click(object sender, EventArgs e)
        {
            ESRI.ArcGIS.Geometry.ISpatialReference pSpatialRef = MapUtil.GetIMap().SpatialReference;

            // Stops when the data frame has no spatial reference or is Web Mercator, which is
            // matched by exact name.
            if (pSpatialRef == null)
            {
                MapUtil.LogMessage("获取数据框坐标系失败！", 1);
                return;
            }
            else
            {
                if (pSpatialRef.Name == "WGS_1984_Web_Mercator_Auxiliary_Sphere")
                {
                    MapUtil.LogMessage("当前坐标为Web墨卡托，不支持该操作", 1);
                    return;
                }
            }

            double dMapScale = MapUtil.GetIMap().MapScale;

            // The level starts at 20 and drops one for each halving until the scale is at most
            // 600. Scale 5000 goes 2500, 1250, 625, 312.5, giving level 16; a scale of 600 or less
            // keeps 20.
            int iOmapLevel = 20;
            while (dMapScale > 600)
            {
                dMapScale /= 2;
                iOmapLevel--;
            }               

            // This check must pass before bRealLl is read.
            if (!GlobalValue.CheckCoordProjAvailable(false, false))
                return;

            // 坐标类型
            byte bCoordType = GlobalValue.bRealLl;

            if (!GlobalValue.CheckOmapVer())
                return;                                                

            // 刷新OMap视图数据
            OmapOperation.GetWinMapInfo(bCoordType);

            // pMapInfo is read right after GetWinMapInfo; if it is null, the method stops before
            // anything is sent.
            if (GlobalValue.pMapInfo == null)
            {
                MapUtil.LogMessage("获取Omap视图信息失败！", 1);
                return;
            }

            // 同步当前Omap视图数据与Map视图
            IEnvelope ipExt = MapUtil.GetActiveView().Extent;
            // The centre of the active view's extent becomes the viewer's centre.
            double x = (ipExt.XMin + ipExt.XMax) / 2;
            double y = (ipExt.YMin + ipExt.YMax) / 2;

            // 坐标类型，omap级别，x,y中心点，刷新视图，坐标类型，行政区代码（-1）
            OmapOperation.SetOmapLevelAndLocationExt(GlobalValue.pMapInfo.iMapType, iOmapLevel,
                x, y, 1, bCoordType, -1);

            Close();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void combo_MapType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when the index already matches, which covers the constructor's initial
            // assignment.
            if (LyrUtil.iMapTypeSet == combo_MapType.SelectedIndex)
                return;

            // The stored choice is updated before SetOmapLayer runs, so the new value is already
            // in place during that call.
            LyrUtil.iMapTypeSet = combo_MapType.SelectedIndex;

            LyrUtil.SetOmapLayer(LyrUtil.enumOmapMapType);
        }
    }
}
