namespace VelveNix.Utils
{
    partial class DlgAddColor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAddColor));
            this.ckSelectAllLayers = new System.Windows.Forms.CheckBox();
            this.LayerList = new System.Windows.Forms.Label();
            this.m_tvLayers = new System.Windows.Forms.TreeView();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ckSelectAllLayers
            // 
            this.ckSelectAllLayers.AutoSize = true;
            this.ckSelectAllLayers.Location = new System.Drawing.Point(202, 30);
            this.ckSelectAllLayers.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ckSelectAllLayers.Name = "ckSelectAllLayers";
            this.ckSelectAllLayers.Size = new System.Drawing.Size(138, 28);
            this.ckSelectAllLayers.TabIndex = 13;
            this.ckSelectAllLayers.Text = "全选图层";
            this.ckSelectAllLayers.UseVisualStyleBackColor = true;
            this.ckSelectAllLayers.CheckedChanged += new System.EventHandler(this.ckSelectAllLayers_CheckedChanged);
            // 
            // LayerList
            // 
            this.LayerList.AutoSize = true;
            this.LayerList.Location = new System.Drawing.Point(40, 30);
            this.LayerList.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.LayerList.Name = "LayerList";
            this.LayerList.Size = new System.Drawing.Size(130, 24);
            this.LayerList.TabIndex = 12;
            this.LayerList.Text = "图层选择：";
            // 
            // m_tvLayers
            // 
            this.m_tvLayers.CheckBoxes = true;
            this.m_tvLayers.Location = new System.Drawing.Point(44, 82);
            this.m_tvLayers.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.m_tvLayers.Name = "m_tvLayers";
            this.m_tvLayers.Size = new System.Drawing.Size(446, 316);
            this.m_tvLayers.TabIndex = 11;
            this.m_tvLayers.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.m_tvLayers_AfterCheck);
            this.m_tvLayers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tvLayers_AfterSelect);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(336, 440);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(122, 54);
            this.m_btnCancel.TabIndex = 15;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(68, 440);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(122, 54);
            this.m_btnOK.TabIndex = 14;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // DlgAddColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 524);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.ckSelectAllLayers);
            this.Controls.Add(this.LayerList);
            this.Controls.Add(this.m_tvLayers);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddColor";
            this.Text = "添加颜色属性";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgAddColor_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ckSelectAllLayers;
        private System.Windows.Forms.Label LayerList;
        private System.Windows.Forms.TreeView m_tvLayers;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOK;
    }
}
