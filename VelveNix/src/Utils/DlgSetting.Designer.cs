namespace VelveNix.Utils
{
    partial class DlgSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSetting));
            this.labelVersion = new System.Windows.Forms.Label();
            this.btn_CacheFolder = new System.Windows.Forms.Button();
            this.BTN_CUS_MAPLAYER = new System.Windows.Forms.Button();
            this.label_Tips = new System.Windows.Forms.Label();
            this.btn_SetMapOffset = new System.Windows.Forms.Button();
            this.btnSetCoord = new System.Windows.Forms.Button();
            this.btnSetOmapPosition = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelVersion.Location = new System.Drawing.Point(24, 19);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(88, 16);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "版本：1.06";
            // 
            // btn_CacheFolder
            // 
            this.btn_CacheFolder.Location = new System.Drawing.Point(225, 52);
            this.btn_CacheFolder.Name = "btn_CacheFolder";
            this.btn_CacheFolder.Size = new System.Drawing.Size(109, 27);
            this.btn_CacheFolder.TabIndex = 3;
            this.btn_CacheFolder.Text = "打开日志目录";
            this.btn_CacheFolder.UseVisualStyleBackColor = true;
            this.btn_CacheFolder.Click += new System.EventHandler(this.btn_CacheFolder_Click);
            // 
            // BTN_CUS_MAPLAYER
            // 
            this.BTN_CUS_MAPLAYER.Location = new System.Drawing.Point(118, 52);
            this.BTN_CUS_MAPLAYER.Name = "BTN_CUS_MAPLAYER";
            this.BTN_CUS_MAPLAYER.Size = new System.Drawing.Size(101, 27);
            this.BTN_CUS_MAPLAYER.TabIndex = 5;
            this.BTN_CUS_MAPLAYER.Text = "自定义地图说明";
            this.BTN_CUS_MAPLAYER.UseVisualStyleBackColor = true;
            this.BTN_CUS_MAPLAYER.Click += new System.EventHandler(this.btn_Cus_Maplayer_Click);
            // 
            // label_Tips
            // 
            this.label_Tips.AutoSize = true;
            this.label_Tips.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Tips.Location = new System.Drawing.Point(25, 117);
            this.label_Tips.Name = "label_Tips";
            this.label_Tips.Size = new System.Drawing.Size(35, 14);
            this.label_Tips.TabIndex = 6;
            this.label_Tips.Text = "提示";
            // 
            // btn_SetMapOffset
            // 
            this.btn_SetMapOffset.Location = new System.Drawing.Point(9, 51);
            this.btn_SetMapOffset.Name = "btn_SetMapOffset";
            this.btn_SetMapOffset.Size = new System.Drawing.Size(102, 27);
            this.btn_SetMapOffset.TabIndex = 7;
            this.btn_SetMapOffset.Text = "设置地图偏移量";
            this.btn_SetMapOffset.UseVisualStyleBackColor = true;
            this.btn_SetMapOffset.Click += new System.EventHandler(this.btn_SetMapOffset_Click);
            // 
            // btnSetCoord
            // 
            this.btnSetCoord.Location = new System.Drawing.Point(9, 84);
            this.btnSetCoord.Name = "btnSetCoord";
            this.btnSetCoord.Size = new System.Drawing.Size(101, 26);
            this.btnSetCoord.TabIndex = 8;
            this.btnSetCoord.Text = "设置坐标系";
            this.btnSetCoord.UseVisualStyleBackColor = true;
            this.btnSetCoord.Click += new System.EventHandler(this.btnSetCoord_Click);
            // 
            // btnSetOmapPosition
            // 
            this.btnSetOmapPosition.Location = new System.Drawing.Point(118, 84);
            this.btnSetOmapPosition.Name = "btnSetOmapPosition";
            this.btnSetOmapPosition.Size = new System.Drawing.Size(101, 27);
            this.btnSetOmapPosition.TabIndex = 9;
            this.btnSetOmapPosition.Text = "设置Omap位置";
            this.btnSetOmapPosition.UseVisualStyleBackColor = true;
            this.btnSetOmapPosition.Click += new System.EventHandler(this.btnSetOmapPosition_Click);
            // 
            // DlgSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(255)))), ((int)(((byte)(236)))));
            this.ClientSize = new System.Drawing.Size(337, 273);
            this.Controls.Add(this.btnSetOmapPosition);
            this.Controls.Add(this.btnSetCoord);
            this.Controls.Add(this.btn_SetMapOffset);
            this.Controls.Add(this.label_Tips);
            this.Controls.Add(this.BTN_CUS_MAPLAYER);
            this.Controls.Add(this.btn_CacheFolder);
            this.Controls.Add(this.labelVersion);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetting";
            this.Text = "插件设置";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgSetting_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button btn_CacheFolder;
        private System.Windows.Forms.Button BTN_CUS_MAPLAYER;
        private System.Windows.Forms.Label label_Tips;
        private System.Windows.Forms.Button btn_SetMapOffset;
        private System.Windows.Forms.Button btnSetCoord;
        private System.Windows.Forms.Button btnSetOmapPosition;

    }
}
