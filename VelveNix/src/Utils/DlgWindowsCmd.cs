/*
 * Runs two Windows Forms timers on an off-screen form, kept as one lazily created static instance.
 * The 3-second timer re-marks a button in the external application through OmapOperation, and the
 * 2-second timer asks OmapMapLayer's helper to update its view. Both timers are enabled when the
 * form is built, so the first initTimer or DramapTimer call starts both; bRun tracks only
 * timer_Bg, the one StopTimer halts.
 */
using System;
using System.Windows.Forms;
using OmapCLI;
using System.Threading;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using VelveNix.Map;
using VelveNix.Poi;

namespace VelveNix.Utils
{
	public class DlgWindowsCmd : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer_Bg;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Timer timer_UpdateMapFile;

		private static bool bRun = false;
		public static int iOmapBtnStatus = 0;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer_Bg = new System.Windows.Forms.Timer(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.timer_UpdateMapFile = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//             
			//             timer_Bg
			//             
			this.timer_Bg.Enabled = true;
			this.timer_Bg.Interval = 3000;
			this.timer_Bg.Tick += new System.EventHandler(this.timer_Bg_Tick);
			//             
			//             button1
			//             
			this.button1.Location = new System.Drawing.Point(140, 156);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//             
			//             timer_UpdateMapFile
			//             
			this.timer_UpdateMapFile.Enabled = true;
			this.timer_UpdateMapFile.Interval = 2000;
			this.timer_UpdateMapFile.Tick += new System.EventHandler(this.timer_UpdateMapFile_Tick);
			//             
			//             DlgWindowsCmd
			//             
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.button1);
			this.Location = new System.Drawing.Point(-1000, -1000);
			this.Name = "DlgWindowsCmd";
			this.Text = "DlgWindowsCmd";
			this.ResumeLayout(false);
		}

		public DlgWindowsCmd()
		{
			InitializeComponent();
		}
		private void button1_Click(object sender, EventArgs e)
		{
		}

		private static DlgWindowsCmd dlgTimer;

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
			if (dlgTimer != null && bRun)
			{
				dlgTimer.timer_Bg.Stop();
				bRun = false;
			}
		}

		/// <summary>
		/// fix bug:当退出奥维服务器时，其它插件还是保持可用，直到重启动插件
		/// </summary>
		private void timer_Bg_Tick(object sender, EventArgs e)
		{
			// The first call passes -1 and only its return value is used; when that value is above
			// -1 and iOmapBtnStatus is still 0, the button is set again with 1.
			int iOmapRetId = OmapOperation.SetOmapButton(-1, "发送所选对象到ArcMap", -1);

			if (iOmapRetId > -1 && iOmapBtnStatus == 0)
			{//奥维状态：保存后的未退出状态(可能情况：保存后奥维退出)
				OmapOperation.SetOmapButton(1, "发送所选对象到ArcMap", -1);  //奥维标红“发送所选对象到ArcMap”
			}
		}

		private void timer_UpdateMapFile_Tick(object sender, EventArgs e)
		{
			// The helper may not exist yet, so ticks do nothing until OmapMapLayer has created it.
			if (OmapMapLayer._omapHelper != null)
			{
				OmapMapLayer._omapHelper.UpdateViewOnTimer();
			}
		}

	}
}
