namespace VelveNix.Utils
{
    partial class DlgAddCusMap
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAddCusMap));
            this.lable_Name = new System.Windows.Forms.Label();
            this.label_Coord = new System.Windows.Forms.Label();
            this.label_Id = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.textBox_Id = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.comboBox_Coord = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lable_Name
            // 
            this.lable_Name.AutoSize = true;
            this.lable_Name.Location = new System.Drawing.Point(24, 28);
            this.lable_Name.Name = "lable_Name";
            this.lable_Name.Size = new System.Drawing.Size(65, 12);
            this.lable_Name.TabIndex = 0;
            this.lable_Name.Text = "地图名称：";
            // 
            // label_Coord
            // 
            this.label_Coord.AutoSize = true;
            this.label_Coord.Location = new System.Drawing.Point(24, 55);
            this.label_Coord.Name = "label_Coord";
            this.label_Coord.Size = new System.Drawing.Size(65, 12);
            this.label_Coord.TabIndex = 1;
            this.label_Coord.Text = "投影类型：";
            // 
            // label_Id
            // 
            this.label_Id.AutoSize = true;
            this.label_Id.Location = new System.Drawing.Point(35, 82);
            this.label_Id.Name = "label_Id";
            this.label_Id.Size = new System.Drawing.Size(53, 12);
            this.label_Id.TabIndex = 2;
            this.label_Id.Text = "地图ID：";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(92, 25);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(113, 21);
            this.textBox_Name.TabIndex = 3;
            // 
            // textBox_Id
            // 
            this.textBox_Id.Location = new System.Drawing.Point(92, 78);
            this.textBox_Id.MaxLength = 3;
            this.textBox_Id.Name = "textBox_Id";
            this.textBox_Id.Size = new System.Drawing.Size(113, 21);
            this.textBox_Id.TabIndex = 4;
            this.textBox_Id.Tag = "范围：201-999";
            this.textBox_Id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Id_KeyPress);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(23, 116);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(69, 25);
            this.btn_OK.TabIndex = 6;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(136, 116);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(69, 25);
            this.btn_Cancel.TabIndex = 7;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // comboBox_Coord
            // 
            this.comboBox_Coord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Coord.FormattingEnabled = true;
            this.comboBox_Coord.Location = new System.Drawing.Point(92, 52);
            this.comboBox_Coord.Name = "comboBox_Coord";
            this.comboBox_Coord.Size = new System.Drawing.Size(113, 20);
            this.comboBox_Coord.TabIndex = 8;
            // 
            // DlgAddCusMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 161);
            this.Controls.Add(this.comboBox_Coord);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.textBox_Id);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.label_Id);
            this.Controls.Add(this.label_Coord);
            this.Controls.Add(this.lable_Name);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddCusMap";
            this.Text = "编辑自定义地图";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgAddCusMap_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DlgAddCusMap_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lable_Name;
        private System.Windows.Forms.Label label_Coord;
        private System.Windows.Forms.Label label_Id;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.TextBox textBox_Id;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.ComboBox comboBox_Coord;
    }
}
