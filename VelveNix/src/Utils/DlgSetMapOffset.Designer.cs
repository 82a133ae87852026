namespace VelveNix.Utils
{
    partial class DlgSetMapOffset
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
            this.label_Extent = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numOffsetX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numOffsetY = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetY)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Extent
            // 
            this.label_Extent.AutoSize = true;
            this.label_Extent.Location = new System.Drawing.Point(14, 16);
            this.label_Extent.Name = "label_Extent";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 52);
            this.label1.Name = "label1";
            this.label1.Text = "X偏移量:";
            // 
            // numOffsetX
            // 
            this.numOffsetX.DecimalPlaces = 6;
            this.numOffsetX.Location = new System.Drawing.Point(102, 48);
            this.numOffsetX.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numOffsetX.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.numOffsetX.Name = "numOffsetX";
            this.numOffsetX.Size = new System.Drawing.Size(165, 21);
            this.numOffsetX.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 86);
            this.label2.Name = "label2";
            this.label2.Text = "Y偏移量:";
            // 
            // numOffsetY
            // 
            this.numOffsetY.DecimalPlaces = 6;
            this.numOffsetY.Location = new System.Drawing.Point(102, 82);
            this.numOffsetY.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numOffsetY.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.numOffsetY.Name = "numOffsetY";
            this.numOffsetY.Size = new System.Drawing.Size(165, 21);
            this.numOffsetY.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(42, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(159, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 22);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DlgSetMapOffset
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 162);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numOffsetY);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numOffsetX);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_Extent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetMapOffset";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置地图偏移量";
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Extent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numOffsetX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numOffsetY;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
