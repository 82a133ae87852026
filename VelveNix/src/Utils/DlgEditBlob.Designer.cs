using System.ComponentModel;
using System;
using System.Windows.Forms;
namespace VelveNix.Utils
{
    partial class DlgEditBlob
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgEditBlob));
            this.textBlob = new System.Windows.Forms.TextBox();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBlob
            // 
            this.textBlob.Location = new System.Drawing.Point(0, 32);
            this.textBlob.Multiline = true;
            this.textBlob.Name = "textBlob";
            this.textBlob.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBlob.Size = new System.Drawing.Size(414, 445);
            this.textBlob.TabIndex = 0;
            this.textBlob.TextChanged += new System.EventHandler(this.textBlob_TextChanged);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(63, 489);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(92, 27);
            this.m_btnOk.TabIndex = 1;
            this.m_btnOk.Text = "确定";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(238, 489);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(92, 27);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // DlgEditBlob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 526);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.textBlob);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditBlob";
            this.Text = "编辑要素的Blob字段";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DlgEditBlob_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DlgEditBlob_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextBox textBlob;
        private Button m_btnOk;
        private Button m_btnCancel;
    }
}
