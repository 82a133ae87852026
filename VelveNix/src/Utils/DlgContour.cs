/*
 * Asks for the two values of a contour (DEM) request before the Dem tool sends it: the elevation in metres and
 * the terrain level. OK keeps them in m_iElevValue and m_iLevel and sets m_bClickedOK; Cancel or closing the
 * window leaves m_bClickedOK false.
 */
using System;
using System.Windows.Forms;

namespace VelveNix.Utils
{
    public partial class DlgContour : Form
    {
        public bool m_bClickedOK = false;
        public int m_iElevValue;
        public int m_iLevel;

        public DlgContour()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_iElevValue = (int)numElevValue.Value;
            m_iLevel = (int)numLevel.Value;
            m_bClickedOK = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
