namespace VelveNix.Utils
{
    partial class DlgLayerSetting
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLayerSetting));
            this.m_tvLayers = new System.Windows.Forms.TreeView();
            this.m_Name = new System.Windows.Forms.Label();
            this.m_ckName = new System.Windows.Forms.CheckedListBox();
            this.m_Comment = new System.Windows.Forms.Label();
            this.m_ckComment = new System.Windows.Forms.CheckedListBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnNameSel = new System.Windows.Forms.Button();
            this.m_btnCommentSel = new System.Windows.Forms.Button();
            this.LayerList = new System.Windows.Forms.Label();
            this.ckSelectAllLayers = new System.Windows.Forms.CheckBox();
            this.checkBox_OmapId = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_tvLayers
            // 
            this.m_tvLayers.CheckBoxes = true;
            this.m_tvLayers.Location = new System.Drawing.Point(60, 70);
            this.m_tvLayers.Margin = new System.Windows.Forms.Padding(6);
            this.m_tvLayers.Name = "m_tvLayers";
            this.m_tvLayers.Size = new System.Drawing.Size(572, 190);
            this.m_tvLayers.TabIndex = 0;
            this.m_tvLayers.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_tvLayers_NodeMouseClick);
            this.m_tvLayers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tvLayers_AfterSelect);
            // 
            // m_Name
            // 
            this.m_Name.AutoSize = true;
            this.m_Name.Location = new System.Drawing.Point(50, 302);
            this.m_Name.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.m_Name.Name = "m_Name";
            this.m_Name.Size = new System.Drawing.Size(106, 24);
            this.m_Name.TabIndex = 1;
            this.m_Name.Text = "名称列表";
            // 
            // m_ckName
            // 
            this.m_ckName.FormattingEnabled = true;
            this.m_ckName.Location = new System.Drawing.Point(60, 344);
            this.m_ckName.Margin = new System.Windows.Forms.Padding(6);
            this.m_ckName.Name = "m_ckName";
            this.m_ckName.Size = new System.Drawing.Size(252, 304);
            this.m_ckName.TabIndex = 2;
            // 
            // m_Comment
            // 
            this.m_Comment.AutoSize = true;
            this.m_Comment.Location = new System.Drawing.Point(368, 302);
            this.m_Comment.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.m_Comment.Name = "m_Comment";
            this.m_Comment.Size = new System.Drawing.Size(106, 24);
            this.m_Comment.TabIndex = 3;
            this.m_Comment.Text = "备注列表";
            // 
            // m_ckComment
            // 
            this.m_ckComment.FormattingEnabled = true;
            this.m_ckComment.Location = new System.Drawing.Point(372, 344);
            this.m_ckComment.Margin = new System.Windows.Forms.Padding(6);
            this.m_ckComment.Name = "m_ckComment";
            this.m_ckComment.Size = new System.Drawing.Size(256, 304);
            this.m_ckComment.TabIndex = 4;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(130, 700);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(6);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(122, 54);
            this.m_btnOK.TabIndex = 5;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(456, 700);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(6);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(122, 54);
            this.m_btnCancel.TabIndex = 6;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnNameSel
            // 
            this.m_btnNameSel.Location = new System.Drawing.Point(194, 290);
            this.m_btnNameSel.Margin = new System.Windows.Forms.Padding(6);
            this.m_btnNameSel.Name = "m_btnNameSel";
            this.m_btnNameSel.Size = new System.Drawing.Size(122, 54);
            this.m_btnNameSel.TabIndex = 7;
            this.m_btnNameSel.Text = "反选";
            this.m_btnNameSel.UseVisualStyleBackColor = true;
            this.m_btnNameSel.Click += new System.EventHandler(this.m_btnNameSel_Click);
            // 
            // m_btnCommentSel
            // 
            this.m_btnCommentSel.Location = new System.Drawing.Point(512, 290);
            this.m_btnCommentSel.Margin = new System.Windows.Forms.Padding(6);
            this.m_btnCommentSel.Name = "m_btnCommentSel";
            this.m_btnCommentSel.Size = new System.Drawing.Size(124, 54);
            this.m_btnCommentSel.TabIndex = 8;
            this.m_btnCommentSel.Text = "反选";
            this.m_btnCommentSel.UseVisualStyleBackColor = true;
            this.m_btnCommentSel.Click += new System.EventHandler(this.m_btnCommentSel_Click);
            // 
            // LayerList
            // 
            this.LayerList.AutoSize = true;
            this.LayerList.Location = new System.Drawing.Point(56, 18);
            this.LayerList.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.LayerList.Name = "LayerList";
            this.LayerList.Size = new System.Drawing.Size(130, 24);
            this.LayerList.TabIndex = 9;
            this.LayerList.Text = "图层选择：";
            // 
            // ckSelectAllLayers
            // 
            this.ckSelectAllLayers.AutoSize = true;
            this.ckSelectAllLayers.Location = new System.Drawing.Point(252, 18);
            this.ckSelectAllLayers.Margin = new System.Windows.Forms.Padding(6);
            this.ckSelectAllLayers.Name = "ckSelectAllLayers";
            this.ckSelectAllLayers.Size = new System.Drawing.Size(138, 28);
            this.ckSelectAllLayers.TabIndex = 10;
            this.ckSelectAllLayers.Text = "全选图层";
            this.ckSelectAllLayers.UseVisualStyleBackColor = true;
            this.ckSelectAllLayers.CheckedChanged += new System.EventHandler(this.ckSelectAllLayers_CheckedChanged);
            // 
            // checkBox_OmapId
            // 
            this.checkBox_OmapId.AutoSize = true;
            this.checkBox_OmapId.Location = new System.Drawing.Point(452, 20);
            this.checkBox_OmapId.Margin = new System.Windows.Forms.Padding(6);
            this.checkBox_OmapId.Name = "checkBox_OmapId";
            this.checkBox_OmapId.Size = new System.Drawing.Size(162, 28);
            this.checkBox_OmapId.TabIndex = 11;
            this.checkBox_OmapId.Text = "OmapId回写";
            this.checkBox_OmapId.UseVisualStyleBackColor = true;
            this.checkBox_OmapId.CheckedChanged += new System.EventHandler(this.checkBox_OmapId_CheckedChanged);
            // 
            // DlgLayerSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 858);
            this.Controls.Add(this.checkBox_OmapId);
            this.Controls.Add(this.ckSelectAllLayers);
            this.Controls.Add(this.LayerList);
            this.Controls.Add(this.m_btnCommentSel);
            this.Controls.Add(this.m_btnNameSel);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_ckComment);
            this.Controls.Add(this.m_Comment);
            this.Controls.Add(this.m_ckName);
            this.Controls.Add(this.m_Name);
            this.Controls.Add(this.m_tvLayers);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLayerSetting";
            this.Text = "选择属性";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgLayerSetting_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView m_tvLayers;
        private System.Windows.Forms.Label m_Name;
        private System.Windows.Forms.CheckedListBox m_ckName;
        private System.Windows.Forms.Label m_Comment;
        private System.Windows.Forms.CheckedListBox m_ckComment;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnNameSel;
        private System.Windows.Forms.Button m_btnCommentSel;
        private System.Windows.Forms.Label LayerList;
        private System.Windows.Forms.CheckBox ckSelectAllLayers;
        private System.Windows.Forms.CheckBox checkBox_OmapId;
    }
}
