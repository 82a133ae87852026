namespace VelveNix.Utils
{
    partial class DlgWindowsCmd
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
            this.components = new System.ComponentModel.Container();
            this.timer_Bg = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.timer_UpdateMapFile = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer_Bg
            // 
            this.timer_Bg.Enabled = true;
            this.timer_Bg.Interval = 3000;
            this.timer_Bg.Tick += new System.EventHandler(this.timer_Bg_Tick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(140, 156);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer_UpdateMapFile
            // 
            this.timer_UpdateMapFile.Enabled = true;
            this.timer_UpdateMapFile.Interval = 2000;
            this.timer_UpdateMapFile.Tick += new System.EventHandler(this.timer_UpdateMapFile_Tick);
            // 
            // DlgWindowsCmd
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

        private System.Windows.Forms.Timer timer_Bg;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer timer_UpdateMapFile;
    }
}
