namespace FileDefrag
{
    partial class AnalyseDlg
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
            this.labelFolder = new System.Windows.Forms.Label();
            this.labelFiles = new System.Windows.Forms.Label();
            this.cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFolder
            // 
            this.labelFolder.AutoEllipsis = true;
            this.labelFolder.Location = new System.Drawing.Point(12, 21);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(267, 14);
            this.labelFolder.TabIndex = 0;
            this.labelFolder.Text = "label1";
            // 
            // labelFiles
            // 
            this.labelFiles.Location = new System.Drawing.Point(12, 47);
            this.labelFiles.Name = "labelFiles";
            this.labelFiles.Size = new System.Drawing.Size(267, 16);
            this.labelFiles.TabIndex = 1;
            this.labelFiles.Text = "Files : ";
            // 
            // cancelbutton
            // 
            this.cancelbutton.Location = new System.Drawing.Point(12, 75);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(75, 23);
            this.cancelbutton.TabIndex = 2;
            this.cancelbutton.Text = "Cancel";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
            // 
            // AnalyseDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 108);
            this.ControlBox = false;
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.labelFiles);
            this.Controls.Add(this.labelFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalyseDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analysing...";
            this.Load += new System.EventHandler(this.AnalyseDlg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Label labelFiles;
        private System.Windows.Forms.Button cancelbutton;
    }
}
