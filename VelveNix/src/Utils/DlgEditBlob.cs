/*
 * Lets the user edit one feature's blob text in a modal form. OK writes the text box contents
 * through FieldUtil.SetFeatureFieldBlob and stores the feature. Cancel closes without writing, and
 * the help button logs an explanation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
namespace VelveNix.Utils
{
    public partial class DlgEditBlob : Form
    {
        private IFeature m_pFeature = null;

        /// <summary>
        /// Shows the feature's current O_Blob text, read back with the ANSI encoding SetFeatureFieldBlob stores it in.
        /// </summary>
        public DlgEditBlob(IFeature pFeature)
        {
            InitializeComponent();
            m_pFeature = pFeature;
            IMemoryBlobStreamVariant pBlob = FieldUtil.GetFieldValue(pFeature, "O_Blob") as IMemoryBlobStreamVariant;
            if (pBlob != null)
            {
                object bytes;
                pBlob.ExportToVariant(out bytes);
                if (bytes is byte[] b)
                {
                    textBlob.Text = System.Text.Encoding.Default.GetString(b);
                }
            }
        }

        private void textBlob_TextChanged(object sender, EventArgs e)
        {

        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            FieldUtil.SetFeatureFieldBlob(m_pFeature, textBlob.Text, false);

            // Store commits the changed value to the feature's table; without it the edit stays
            // only on the in-memory feature.
            m_pFeature.Store();
            this.Close();
        }

        private void DlgEditBlob_Load(object sender, EventArgs e)
        {

        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DlgEditBlob_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            MapUtil.LogMessage("Blob字段的作用：\r\n当奥维发送过来的备注内容过长，或者包含模板的时候，\r\n插件会将信息保存在此字段中。用户也可以通过插件创\r\n建该字段，然后发送到奥维。\r\n（但是，由于系统因素，SHP文件不支持Blob字段）", MsgLevel.Info);
        }
    }
}
