/*
 * Edits the offset, in map units, by which the base map's tiles are placed from where Omap drew them
 * (MaplayerDef.dOffsetX/dOffsetY, written into each tile's world file). The current view's size is shown for
 * scale. OK stores the offset and has the tiles of the shown base map fetched and placed again.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using VelveNix.Map;
using VelveNix.Toolbar;

namespace VelveNix.Utils
{
    public partial class DlgSetMapOffset : Form
    {
        public DlgSetMapOffset(IEnvelope pExtent)
        {
            InitializeComponent();
            label_Extent.Text = string.Format("当前视图范围：宽 {0:F3}，高 {1:F3}", pExtent.Width, pExtent.Height);
            numOffsetX.Value = (decimal)MaplayerDef.dOffsetX;
            numOffsetY.Value = (decimal)MaplayerDef.dOffsetY;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MaplayerDef.dOffsetX = (double)numOffsetX.Value;
            MaplayerDef.dOffsetY = (double)numOffsetY.Value;
            // Tiles already placed keep the old offset, so those of the shown map are requested again.
            if (OnLineMapMenu.pOmapLayer != null)
            {
                OmapMapLayer._omapHelper.UpdateByOmapWinInfo((EOmapMapType)OnLineMapMenu.enumOmapMapType);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
