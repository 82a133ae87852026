namespace VelveNix.Utils
{
    partial class DlgCoordTips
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
            this.label_OmapCoord = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_CoordType = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_OmapCoord
            // 
            this.label_OmapCoord.AutoSize = true;
            this.label_OmapCoord.Location = new System.Drawing.Point(14, 16);
            this.label_OmapCoord.Name = "label_OmapCoord";
            this.label_OmapCoord.Size = new System.Drawing.Size(29, 12);
            this.label_OmapCoord.TabIndex = 0;
            this.label_OmapCoord.Text = "tips";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(42, 147);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 22);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "设置坐标系:";
            // 
            // comboBox_CoordType
            // 
            this.comboBox_CoordType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CoordType.FormattingEnabled = true;
            this.comboBox_CoordType.Location = new System.Drawing.Point(102, 102);
            this.comboBox_CoordType.Name = "comboBox_CoordType";
            this.comboBox_CoordType.Size = new System.Drawing.Size(165, 20);
            this.comboBox_CoordType.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(159, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DlgCoordTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 182);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.comboBox_CoordType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label_OmapCoord);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCoordTips";
            this.Text = "坐标系设置";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgCoordTips_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_OmapCoord;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_CoordType;
        private System.Windows.Forms.Button btnCancel;
    }
}
