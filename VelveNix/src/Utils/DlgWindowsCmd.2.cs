/*
 * Hidden form that only hosts two Windows Forms timers; the static methods lazily create one
 * shared instance and start or stop them. Both timers are enabled in InitializeComponent, so both
 * tick as soon as that instance is built. Every 3 s the viewer button is polled, and every 2 s the
 * map helper updates its view.
 */
using System;
using System.Windows.Forms;
using VelveNix.Map;

namespace VelveNix.Utils
{
    public partial class DlgWindowsCmd : Form
    {
        public DlgWindowsCmd()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// True after initTimer starts timer_Bg; StopTimer clears it so that a later initTimer
        /// starts the timer again.
        /// </summary>
        static bool bRun = false;

        public static int iOmapBtnStatus = 0;

        static DlgWindowsCmd dlgTimer;
        public static void initTimer()
        {
            if (dlgTimer == null)
            {
                dlgTimer = new DlgWindowsCmd();
            }

            if (!bRun)
            {
                dlgTimer.timer_Bg.Start();
                bRun = true;
            }            
        }

        public static void DramapTimer()
        {
            if (dlgTimer == null)
            {
                dlgTimer = new DlgWindowsCmd();
            }

            dlgTimer.timer_UpdateMapFile.Start();
        }

        public static void StopTimer()
        {
            if (dlgTimer != null)
            {
                dlgTimer.timer_Bg.Stop();
                bRun = false;
            }
        }  

        // 状态切换（灰色转正常状态）
        private void timer_Bg_Tick(object sender, EventArgs e)
        {
            // A return above -1 counts as connected, and the button is set only while
            // iOmapBtnStatus is 0.
            int iRet = OmapOperation.SetOmapButton(-1, "发送所选对象到ArcMap", -1);

            // OMAP连接上时，设置按钮状态
            if (iRet > -1 && iOmapBtnStatus == 0)
            {
                OmapOperation.SetOmapButton(1, "发送所选对象到ArcMap", -1);     
            }
        }        

        private void timer_UpdateMapFile_Tick(object sender, EventArgs e)
        {
            // Skipped until OmapMapLayer has created its helper.
            if (OmapMapLayer._omapHelper != null)
            {
                OmapMapLayer._omapHelper.UpdateViewOnTimer();
            }
        }
    }

}
