namespace FileDefrag
{
    partial class DefragDlg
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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelFolder = new System.Windows.Forms.Label();
            this.cancelbutton = new System.Windows.Forms.Button();
            this.labelFiles = new System.Windows.Forms.Label();
            this.labelClusters = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 21);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(267, 23);
            this.progressBar.TabIndex = 0;
            // 
            // labelFolder
            // 
            this.labelFolder.AutoEllipsis = true;
            this.labelFolder.Location = new System.Drawing.Point(12, 56);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(267, 14);
            this.labelFolder.TabIndex = 4;
            this.labelFolder.Text = "label1";
            // 
            // cancelbutton
            // 
            this.cancelbutton.Location = new System.Drawing.Point(12, 105);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(75, 23);
            this.cancelbutton.TabIndex = 5;
            this.cancelbutton.Text = "Cancel";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
            // 
            // labelFiles
            // 
            this.labelFiles.Location = new System.Drawing.Point(116, 85);
            this.labelFiles.Name = "labelFiles";
            this.labelFiles.Size = new System.Drawing.Size(163, 16);
            this.labelFiles.TabIndex = 7;
            this.labelFiles.Text = "Files : ";
            this.labelFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelClusters
            // 
            this.labelClusters.Location = new System.Drawing.Point(116, 108);
            this.labelClusters.Name = "labelClusters";
            this.labelClusters.Size = new System.Drawing.Size(163, 16);
            this.labelClusters.TabIndex = 8;
            this.labelClusters.Text = "Clusters : ";
            this.labelClusters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DefragDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 136);
            this.ControlBox = false;
            this.Controls.Add(this.labelClusters);
            this.Controls.Add(this.labelFiles);
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefragDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Defragmenting...";
            this.Load += new System.EventHandler(this.DefragDlg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Button cancelbutton;
        private System.Windows.Forms.Label labelFiles;
        private System.Windows.Forms.Label labelClusters;
    }
}
