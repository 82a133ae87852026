namespace VelveNix.Utils
{
    partial class DlgSetting
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSetting));
            this.labelVersion = new System.Windows.Forms.Label();
            this.btn_CacheFolder = new System.Windows.Forms.Button();
            this.BTN_CUS_MAPLAYER = new System.Windows.Forms.Button();
            this.label_Tips = new System.Windows.Forms.Label();
            this.btn_SetMapOffset = new System.Windows.Forms.Button();
            this.btnSetCoord = new System.Windows.Forms.Button();
            this.btnSetOmapPosition = new System.Windows.Forms.Button();
            this.label_Map_Type = new System.Windows.Forms.Label();
            this.combo_MapType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelVersion.Location = new System.Drawing.Point(48, 37);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(191, 33);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "版本：1.1.7";
            // 
            // btn_CacheFolder
            // 
            this.btn_CacheFolder.Location = new System.Drawing.Point(451, 104);
            this.btn_CacheFolder.Margin = new System.Windows.Forms.Padding(5);
            this.btn_CacheFolder.Name = "btn_CacheFolder";
            this.btn_CacheFolder.Size = new System.Drawing.Size(219, 53);
            this.btn_CacheFolder.TabIndex = 3;
            this.btn_CacheFolder.Text = "打开日志目录";
            this.btn_CacheFolder.UseVisualStyleBackColor = true;
            this.btn_CacheFolder.Click += new System.EventHandler(this.btn_CacheFolder_Click);
            // 
            // BTN_CUS_MAPLAYER
            // 
            this.BTN_CUS_MAPLAYER.Location = new System.Drawing.Point(236, 104);
            this.BTN_CUS_MAPLAYER.Margin = new System.Windows.Forms.Padding(5);
            this.BTN_CUS_MAPLAYER.Name = "BTN_CUS_MAPLAYER";
            this.BTN_CUS_MAPLAYER.Size = new System.Drawing.Size(203, 53);
            this.BTN_CUS_MAPLAYER.TabIndex = 5;
            this.BTN_CUS_MAPLAYER.Text = "自定义地图说明";
            this.BTN_CUS_MAPLAYER.UseVisualStyleBackColor = true;
            this.BTN_CUS_MAPLAYER.Click += new System.EventHandler(this.btn_Cus_Maplayer_Click);
            // 
            // label_Tips
            // 
            this.label_Tips.AutoSize = true;
            this.label_Tips.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Tips.Location = new System.Drawing.Point(27, 302);
            this.label_Tips.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label_Tips.Name = "label_Tips";
            this.label_Tips.Size = new System.Drawing.Size(68, 28);
            this.label_Tips.TabIndex = 6;
            this.label_Tips.Text = "提示";
            // 
            // btn_SetMapOffset
            // 
            this.btn_SetMapOffset.Location = new System.Drawing.Point(19, 101);
            this.btn_SetMapOffset.Margin = new System.Windows.Forms.Padding(5);
            this.btn_SetMapOffset.Name = "btn_SetMapOffset";
            this.btn_SetMapOffset.Size = new System.Drawing.Size(204, 53);
            this.btn_SetMapOffset.TabIndex = 7;
            this.btn_SetMapOffset.Text = "设置地图偏移量";
            this.btn_SetMapOffset.UseVisualStyleBackColor = true;
            this.btn_SetMapOffset.Click += new System.EventHandler(this.btn_SetMapOffset_Click);
            // 
            // btnSetCoord
            // 
            this.btnSetCoord.Location = new System.Drawing.Point(19, 168);
            this.btnSetCoord.Margin = new System.Windows.Forms.Padding(5);
            this.btnSetCoord.Name = "btnSetCoord";
            this.btnSetCoord.Size = new System.Drawing.Size(203, 52);
            this.btnSetCoord.TabIndex = 8;
            this.btnSetCoord.Text = "设置坐标系";
            this.btnSetCoord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSetCoord.UseVisualStyleBackColor = true;
            this.btnSetCoord.Click += new System.EventHandler(this.btnSetCoord_Click);
            // 
            // btnSetOmapPosition
            // 
            this.btnSetOmapPosition.Location = new System.Drawing.Point(236, 168);
            this.btnSetOmapPosition.Margin = new System.Windows.Forms.Padding(5);
            this.btnSetOmapPosition.Name = "btnSetOmapPosition";
            this.btnSetOmapPosition.Size = new System.Drawing.Size(203, 53);
            this.btnSetOmapPosition.TabIndex = 9;
            this.btnSetOmapPosition.Text = "设置Omap位置";
            this.btnSetOmapPosition.UseVisualStyleBackColor = true;
            this.btnSetOmapPosition.Click += new System.EventHandler(this.btnSetOmapPosition_Click);
            // 
            // label_Map_Type
            // 
            this.label_Map_Type.AutoSize = true;
            this.label_Map_Type.Location = new System.Drawing.Point(69, 253);
            this.label_Map_Type.Name = "label_Map_Type";
            this.label_Map_Type.Size = new System.Drawing.Size(154, 24);
            this.label_Map_Type.TabIndex = 10;
            this.label_Map_Type.Text = "地图图层设置";
            this.label_Map_Type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_Map_Type.Click += new System.EventHandler(this.label1_Click);
            // 
            // combo_MapType
            // 
            this.combo_MapType.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.combo_MapType.FormattingEnabled = true;
            this.combo_MapType.Location = new System.Drawing.Point(237, 244);
            this.combo_MapType.Name = "combo_MapType";
            this.combo_MapType.Size = new System.Drawing.Size(426, 45);
            this.combo_MapType.TabIndex = 11;
            this.combo_MapType.SelectedIndexChanged += new System.EventHandler(this.combo_MapType_SelectedIndexChanged);
            // 
            // DlgSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(255)))), ((int)(((byte)(236)))));
            this.ClientSize = new System.Drawing.Size(675, 626);
            this.Controls.Add(this.combo_MapType);
            this.Controls.Add(this.label_Map_Type);
            this.Controls.Add(this.btnSetOmapPosition);
            this.Controls.Add(this.btnSetCoord);
            this.Controls.Add(this.btn_SetMapOffset);
            this.Controls.Add(this.label_Tips);
            this.Controls.Add(this.BTN_CUS_MAPLAYER);
            this.Controls.Add(this.btn_CacheFolder);
            this.Controls.Add(this.labelVersion);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetting";
            this.Text = "插件设置";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgSetting_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button btn_CacheFolder;
        private System.Windows.Forms.Button BTN_CUS_MAPLAYER;
        private System.Windows.Forms.Label label_Tips;
        private System.Windows.Forms.Button btn_SetMapOffset;
        private System.Windows.Forms.Button btnSetCoord;
        private System.Windows.Forms.Button btnSetOmapPosition;
        private System.Windows.Forms.Label label_Map_Type;
        private System.Windows.Forms.ComboBox combo_MapType;
    }
}
