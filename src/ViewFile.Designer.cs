namespace FileDefrag
{
    partial class ViewFile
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
            this.captionName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.captionFolder = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.captionSize = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.captionFragments = new System.Windows.Forms.Label();
            this.labelFragments = new System.Windows.Forms.Label();
            this.captionFragmentation = new System.Windows.Forms.Label();
            this.labelFragmentation = new System.Windows.Forms.Label();
            this.captionModified = new System.Windows.Forms.Label();
            this.labelModified = new System.Windows.Forms.Label();
            this.columnVCN = new System.Windows.Forms.ColumnHeader();
            this.columnLCN = new System.Windows.Forms.ColumnHeader();
            this.columnClusters = new System.Windows.Forms.ColumnHeader();
            this.columnState = new System.Windows.Forms.ColumnHeader();
            this.ExtentsListView = new System.Windows.Forms.ListView();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // captionName
            // 
            this.captionName.AutoEllipsis = true;
            this.captionName.Location = new System.Drawing.Point(12, 12);
            this.captionName.Name = "captionName";
            this.captionName.Size = new System.Drawing.Size(90, 16);
            this.captionName.TabIndex = 0;
            this.captionName.Text = "Name :";
            // 
            // labelName
            // 
            this.labelName.AutoEllipsis = true;
            this.labelName.Location = new System.Drawing.Point(108, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(300, 16);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "";
            // 
            // captionFolder
            // 
            this.captionFolder.AutoEllipsis = true;
            this.captionFolder.Location = new System.Drawing.Point(12, 32);
            this.captionFolder.Name = "captionFolder";
            this.captionFolder.Size = new System.Drawing.Size(90, 16);
            this.captionFolder.TabIndex = 2;
            this.captionFolder.Text = "Folder :";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoEllipsis = true;
            this.labelFolder.Location = new System.Drawing.Point(108, 32);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(300, 16);
            this.labelFolder.TabIndex = 3;
            this.labelFolder.Text = "";
            // 
            // captionSize
            // 
            this.captionSize.AutoEllipsis = true;
            this.captionSize.Location = new System.Drawing.Point(12, 52);
            this.captionSize.Name = "captionSize";
            this.captionSize.Size = new System.Drawing.Size(90, 16);
            this.captionSize.TabIndex = 4;
            this.captionSize.Text = "Size :";
            // 
            // labelSize
            // 
            this.labelSize.AutoEllipsis = true;
            this.labelSize.Location = new System.Drawing.Point(108, 52);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(300, 16);
            this.labelSize.TabIndex = 5;
            this.labelSize.Text = "";
            // 
            // captionFragments
            // 
            this.captionFragments.AutoEllipsis = true;
            this.captionFragments.Location = new System.Drawing.Point(12, 72);
            this.captionFragments.Name = "captionFragments";
            this.captionFragments.Size = new System.Drawing.Size(90, 16);
            this.captionFragments.TabIndex = 6;
            this.captionFragments.Text = "Fragments :";
            // 
            // labelFragments
            // 
            this.labelFragments.AutoEllipsis = true;
            this.labelFragments.Location = new System.Drawing.Point(108, 72);
            this.labelFragments.Name = "labelFragments";
            this.labelFragments.Size = new System.Drawing.Size(300, 16);
            this.labelFragments.TabIndex = 7;
            this.labelFragments.Text = "";
            // 
            // captionFragmentation
            // 
            this.captionFragmentation.AutoEllipsis = true;
            this.captionFragmentation.Location = new System.Drawing.Point(12, 92);
            this.captionFragmentation.Name = "captionFragmentation";
            this.captionFragmentation.Size = new System.Drawing.Size(90, 16);
            this.captionFragmentation.TabIndex = 8;
            this.captionFragmentation.Text = "Fragmentation :";
            // 
            // labelFragmentation
            // 
            this.labelFragmentation.AutoEllipsis = true;
            this.labelFragmentation.Location = new System.Drawing.Point(108, 92);
            this.labelFragmentation.Name = "labelFragmentation";
            this.labelFragmentation.Size = new System.Drawing.Size(300, 16);
            this.labelFragmentation.TabIndex = 9;
            this.labelFragmentation.Text = "";
            // 
            // captionModified
            // 
            this.captionModified.AutoEllipsis = true;
            this.captionModified.Location = new System.Drawing.Point(12, 112);
            this.captionModified.Name = "captionModified";
            this.captionModified.Size = new System.Drawing.Size(90, 16);
            this.captionModified.TabIndex = 10;
            this.captionModified.Text = "Date modified :";
            // 
            // labelModified
            // 
            this.labelModified.AutoEllipsis = true;
            this.labelModified.Location = new System.Drawing.Point(108, 112);
            this.labelModified.Name = "labelModified";
            this.labelModified.Size = new System.Drawing.Size(300, 16);
            this.labelModified.TabIndex = 11;
            this.labelModified.Text = "";
            // 
            // ExtentsListView
            // 
            this.ExtentsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnVCN,
            this.columnLCN,
            this.columnClusters,
            this.columnState});
            this.ExtentsListView.FullRowSelect = true;
            this.ExtentsListView.Location = new System.Drawing.Point(12, 136);
            this.ExtentsListView.Name = "ExtentsListView";
            this.ExtentsListView.Size = new System.Drawing.Size(396, 150);
            this.ExtentsListView.TabIndex = 12;
            this.ExtentsListView.UseCompatibleStateImageBehavior = false;
            this.ExtentsListView.View = System.Windows.Forms.View.Details;
            // 
            // columnVCN
            // 
            this.columnVCN.Text = "Start VCN";
            this.columnVCN.Width = 90;
            // 
            // columnLCN
            // 
            this.columnLCN.Text = "LCN";
            this.columnLCN.Width = 90;
            // 
            // columnClusters
            // 
            this.columnClusters.Text = "Clusters";
            this.columnClusters.Width = 80;
            // 
            // columnState
            // 
            this.columnState.Text = "State";
            this.columnState.Width = 100;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(172, 298);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ViewFile
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 333);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.ExtentsListView);
            this.Controls.Add(this.captionName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.captionFolder);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.captionSize);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.captionFragments);
            this.Controls.Add(this.labelFragments);
            this.Controls.Add(this.captionFragmentation);
            this.Controls.Add(this.labelFragmentation);
            this.Controls.Add(this.captionModified);
            this.Controls.Add(this.labelModified);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Information";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label captionName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label captionFolder;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Label captionSize;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Label captionFragments;
        private System.Windows.Forms.Label labelFragments;
        private System.Windows.Forms.Label captionFragmentation;
        private System.Windows.Forms.Label labelFragmentation;
        private System.Windows.Forms.Label captionModified;
        private System.Windows.Forms.Label labelModified;
        private System.Windows.Forms.ColumnHeader columnVCN;
        private System.Windows.Forms.ColumnHeader columnLCN;
        private System.Windows.Forms.ColumnHeader columnClusters;
        private System.Windows.Forms.ColumnHeader columnState;
        private System.Windows.Forms.ListView ExtentsListView;
        private System.Windows.Forms.Button buttonClose;
    }
}
