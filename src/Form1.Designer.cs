namespace FileDefrag {
    partial class Form1 {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Program Content

        const string itemID = "4";
        private const int SORT_ASCENDING = 0;
        private const int SORT_DESCENDING = 1;

        private string appName;

        private int ICON_DISK_NONE;
        private int ICON_DISK_SUB;
        private int ICON_DISK_HAS;
        private int ICON_FOLDER_CLOSED_NONE;
        private int ICON_FOLDER_CLOSED_SUB;
        private int ICON_FOLDER_CLOSED_HAS;
        private int ICON_FOLDER_OPEN_NONE;
        private int ICON_FOLDER_OPEN_SUB;
        private int ICON_FOLDER_OPEN_HAS;
        private int ICON_FILE;
        private int ICON_FOLDER;

        private int SortColumn;
        private int SortOrder;

        public void ShowStatusbar(long totalFiles, int fragmentedFiles) {
            statusStrip1.Items.Clear();
            statusStrip1.Items.Add(totalFiles.ToString("#,0") + " item" + (totalFiles > 1 ? "s" : ""));
            if (fragmentedFiles > 0) {
                statusStrip1.Items.Add("|  " + fragmentedFiles.ToString("#,0") + " fragmented item" + (fragmentedFiles > 1 ? "s" : ""));
            }
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                appRegKey.Close();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripAnalyseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analyseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDefragMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDefragAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defragFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.checkUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eldaRaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FolderTreeView = new System.Windows.Forms.TreeView();
            this.FileListView = new System.Windows.Forms.ListView();
            this.FileViewName = new System.Windows.Forms.ColumnHeader();
            this.FileViewSize = new System.Windows.Forms.ColumnHeader();
            this.FileViewFrag = new System.Windows.Forms.ColumnHeader();
            this.FileViewFrags = new System.Windows.Forms.ColumnHeader();
            this.FileViewModified = new System.Windows.Forms.ColumnHeader();
            this.popupMenuFolderView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.analyseThisPopupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analyseAllPopupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.defragThisPopupItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defragAllPopupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenuFileView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileInfoPopupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defragFilePopupMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.popupMenuFolderView.SuspendLayout();
            this.popupMenuFileView.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(64, 48);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAnalyseMenuItem,
            this.analyseAllToolStripMenuItem,
            this.toolStripDefragMenuItem,
            this.toolStripDefragAllMenuItem,
            this.defragFileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolStripHelpMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(764, 56);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripAnalyseMenuItem
            // 
            this.toolStripAnalyseMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAnalyseMenuItem.Image = global::FileDefrag.Properties.Resources.AnalyseThis;
            this.toolStripAnalyseMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.toolStripAnalyseMenuItem.Name = "toolStripAnalyseMenuItem";
            this.toolStripAnalyseMenuItem.Size = new System.Drawing.Size(76, 52);
            this.toolStripAnalyseMenuItem.ToolTipText = "Analyse only selected folder/disk for fragmentation";
            this.toolStripAnalyseMenuItem.Click += new System.EventHandler(this.toolStripAnalyseMenuItem_Click);
            // 
            // analyseAllToolStripMenuItem
            // 
            this.analyseAllToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.analyseAllToolStripMenuItem.Image = global::FileDefrag.Properties.Resources.AnalyseAll;
            this.analyseAllToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.analyseAllToolStripMenuItem.Name = "analyseAllToolStripMenuItem";
            this.analyseAllToolStripMenuItem.Size = new System.Drawing.Size(76, 52);
            this.analyseAllToolStripMenuItem.ToolTipText = "Analyse selected folder/disk and sub-folders";
            this.analyseAllToolStripMenuItem.Click += new System.EventHandler(this.analyseAllToolStripMenuItem_Click);
            // 
            // toolStripDefragMenuItem
            // 
            this.toolStripDefragMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDefragMenuItem.Image = global::FileDefrag.Properties.Resources.DefragThis;
            this.toolStripDefragMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.toolStripDefragMenuItem.Name = "toolStripDefragMenuItem";
            this.toolStripDefragMenuItem.Size = new System.Drawing.Size(76, 52);
            this.toolStripDefragMenuItem.ToolTipText = "Defragment only selected folder/disk";
            this.toolStripDefragMenuItem.Click += new System.EventHandler(this.toolStripDefragMenuItem_Click);
            // 
            // toolStripDefragAllMenuItem
            // 
            this.toolStripDefragAllMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDefragAllMenuItem.Image = global::FileDefrag.Properties.Resources.DefragAll;
            this.toolStripDefragAllMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.toolStripDefragAllMenuItem.Name = "toolStripDefragAllMenuItem";
            this.toolStripDefragAllMenuItem.Size = new System.Drawing.Size(76, 52);
            this.toolStripDefragAllMenuItem.ToolTipText = "Defragmented selected folder/disk and sub-folders";
            this.toolStripDefragAllMenuItem.Click += new System.EventHandler(this.toolStripDefragAllMenuItem_Click);
            // 
            // defragFileToolStripMenuItem
            // 
            this.defragFileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.defragFileToolStripMenuItem.Enabled = false;
            this.defragFileToolStripMenuItem.Image = global::FileDefrag.Properties.Resources.DefragFile;
            this.defragFileToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.defragFileToolStripMenuItem.Name = "defragFileToolStripMenuItem";
            this.defragFileToolStripMenuItem.Size = new System.Drawing.Size(76, 52);
            this.defragFileToolStripMenuItem.ToolTipText = "Defragment selected files";
            this.defragFileToolStripMenuItem.Click += new System.EventHandler(this.defragFileToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.viewToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.viewToolStripMenuItem.Enabled = false;
            this.viewToolStripMenuItem.Image = global::FileDefrag.Properties.Resources.FileInfo;
            this.viewToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(76, 52);
            this.viewToolStripMenuItem.ToolTipText = "View file information";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // toolStripHelpMenuItem
            // 
            this.toolStripHelpMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripHelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideToolStripMenuItem,
            this.toolStripSeparator2,
            this.checkUpdatesToolStripMenuItem,
            this.eldaRaToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.toolStripHelpMenuItem.Image = global::FileDefrag.Properties.Resources.Help;
            this.toolStripHelpMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.toolStripHelpMenuItem.Name = "toolStripHelpMenuItem";
            this.toolStripHelpMenuItem.Size = new System.Drawing.Size(76, 52);
            this.toolStripHelpMenuItem.ToolTipText = "Show help and product information";
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.userGuideToolStripMenuItem.Text = "User Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // checkUpdatesToolStripMenuItem
            // 
            this.checkUpdatesToolStripMenuItem.Name = "checkUpdatesToolStripMenuItem";
            this.checkUpdatesToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.checkUpdatesToolStripMenuItem.Text = "Check Updates";
            this.checkUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkUpdatesToolStripMenuItem_Click);
            // 
            // eldaRaToolStripMenuItem
            // 
            this.eldaRaToolStripMenuItem.Name = "eldaRaToolStripMenuItem";
            this.eldaRaToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.eldaRaToolStripMenuItem.Text = "EldaRa";
            this.eldaRaToolStripMenuItem.Click += new System.EventHandler(this.eldaRaToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 426);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(764, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 56);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.FolderTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.FileListView);
            this.splitContainer1.Size = new System.Drawing.Size(764, 370);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.TabIndex = 2;
            // 
            // FolderTreeView
            // 
            this.FolderTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FolderTreeView.HideSelection = false;
            this.FolderTreeView.Location = new System.Drawing.Point(0, 0);
            this.FolderTreeView.Name = "FolderTreeView";
            this.FolderTreeView.Size = new System.Drawing.Size(226, 370);
            this.FolderTreeView.TabIndex = 0;
            this.FolderTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.FolderTreeView_AfterCollapse);
            this.FolderTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.FolderTreeView_AfterExpand);
            this.FolderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTreeView_AfterSelect);
            this.FolderTreeView.Click += new System.EventHandler(this.FolderTreeView_Click);
            // 
            // FileListView
            // 
            this.FileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileViewName,
            this.FileViewSize,
            this.FileViewFrag,
            this.FileViewFrags,
            this.FileViewModified});
            this.FileListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileListView.FullRowSelect = true;
            this.FileListView.HideSelection = false;
            this.FileListView.Location = new System.Drawing.Point(0, 0);
            this.FileListView.Name = "FileListView";
            this.FileListView.Size = new System.Drawing.Size(534, 370);
            this.FileListView.TabIndex = 0;
            this.FileListView.UseCompatibleStateImageBehavior = false;
            this.FileListView.View = System.Windows.Forms.View.Details;
            this.FileListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.FileListView_ColumnClick);
            this.FileListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.FileListView_ItemSelectionChanged);
            this.FileListView.DoubleClick += new System.EventHandler(this.FileListView_DoubleClick);
            this.FileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FileListView_KeyDown);
            this.FileListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FileListView_MouseClick);
            // 
            // FileViewName
            // 
            this.FileViewName.Text = "Name";
            this.FileViewName.Width = 190;
            // 
            // FileViewSize
            // 
            this.FileViewSize.Text = "Size";
            this.FileViewSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FileViewSize.Width = 75;
            // 
            // FileViewFrag
            // 
            this.FileViewFrag.Text = "Frag %";
            this.FileViewFrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FileViewFrags
            // 
            this.FileViewFrags.Text = "Frags #";
            this.FileViewFrags.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FileViewModified
            // 
            this.FileViewModified.Text = "Date Modified";
            this.FileViewModified.Width = 137;
            // 
            // popupMenuFolderView
            // 
            this.popupMenuFolderView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.analyseThisPopupMenuItem,
            this.analyseAllPopupMenuItem,
            this.toolStripSeparator3,
            this.toolStripMenuItem2,
            this.defragThisPopupItem,
            this.defragAllPopupMenuItem});
            this.popupMenuFolderView.Name = "popupMenuFolderView";
            this.popupMenuFolderView.Size = new System.Drawing.Size(238, 164);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Enabled = false;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem1.Text = "Analyse";
            // 
            // analyseThisPopupMenuItem
            // 
            this.analyseThisPopupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("analyseThisPopupMenuItem.Image")));
            this.analyseThisPopupMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.analyseThisPopupMenuItem.Name = "analyseThisPopupMenuItem";
            this.analyseThisPopupMenuItem.Size = new System.Drawing.Size(237, 22);
            this.analyseThisPopupMenuItem.Text = "    This folder / disk only";
            this.analyseThisPopupMenuItem.Click += new System.EventHandler(this.analyseThisPopupMenuItem_Click);
            // 
            // analyseAllPopupMenuItem
            // 
            this.analyseAllPopupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("analyseAllPopupMenuItem.Image")));
            this.analyseAllPopupMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.analyseAllPopupMenuItem.Name = "analyseAllPopupMenuItem";
            this.analyseAllPopupMenuItem.Size = new System.Drawing.Size(237, 22);
            this.analyseAllPopupMenuItem.Text = "    Folder / disk and sub-folders";
            this.analyseAllPopupMenuItem.Click += new System.EventHandler(this.analyseAllPopupMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(234, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Enabled = false;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem2.Text = "Defrag";
            // 
            // defragThisPopupItem
            // 
            this.defragThisPopupItem.Image = ((System.Drawing.Image)(resources.GetObject("defragThisPopupItem.Image")));
            this.defragThisPopupItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.defragThisPopupItem.Name = "defragThisPopupItem";
            this.defragThisPopupItem.Size = new System.Drawing.Size(237, 22);
            this.defragThisPopupItem.Text = "    This folder / disk only";
            this.defragThisPopupItem.Click += new System.EventHandler(this.defragThisPopupItem_Click);
            // 
            // defragAllPopupMenuItem
            // 
            this.defragAllPopupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("defragAllPopupMenuItem.Image")));
            this.defragAllPopupMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.defragAllPopupMenuItem.Name = "defragAllPopupMenuItem";
            this.defragAllPopupMenuItem.Size = new System.Drawing.Size(237, 22);
            this.defragAllPopupMenuItem.Text = "    Folder / disk and sub-folders";
            this.defragAllPopupMenuItem.Click += new System.EventHandler(this.defragAllPopupMenuItem_Click);
            // 
            // popupMenuFileView
            // 
            this.popupMenuFileView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileInfoPopupMenuItem,
            this.defragFilePopupMenuItem1});
            this.popupMenuFileView.Name = "popupMenuFileView";
            this.popupMenuFileView.Size = new System.Drawing.Size(129, 48);
            // 
            // fileInfoPopupMenuItem
            // 
            this.fileInfoPopupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileInfoPopupMenuItem.Image")));
            this.fileInfoPopupMenuItem.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.fileInfoPopupMenuItem.Name = "fileInfoPopupMenuItem";
            this.fileInfoPopupMenuItem.Size = new System.Drawing.Size(128, 22);
            this.fileInfoPopupMenuItem.Text = "File info";
            this.fileInfoPopupMenuItem.Click += new System.EventHandler(this.fileInfoToolStripMenuItem_Click);
            // 
            // defragFilePopupMenuItem1
            // 
            this.defragFilePopupMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("defragFilePopupMenuItem1.Image")));
            this.defragFilePopupMenuItem1.Name = "defragFilePopupMenuItem1";
            this.defragFilePopupMenuItem1.Size = new System.Drawing.Size(128, 22);
            this.defragFilePopupMenuItem1.Text = "Defrag file";
            this.defragFilePopupMenuItem1.Click += new System.EventHandler(this.defragFileToolStripMenuItem1_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 448);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Zentrix File Defrag";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.popupMenuFolderView.ResumeLayout(false);
            this.popupMenuFileView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView FolderTreeView;
        private System.Windows.Forms.ListView FileListView;
        private System.Windows.Forms.ColumnHeader FileViewName;
        private System.Windows.Forms.ColumnHeader FileViewSize;
        private System.Windows.Forms.ColumnHeader FileViewFrag;
        private System.Windows.Forms.ColumnHeader FileViewFrags;
        private System.Windows.Forms.ColumnHeader FileViewModified;
        private System.Windows.Forms.ToolStripMenuItem toolStripHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eldaRaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripAnalyseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analyseAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDefragMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDefragAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defragFileToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip popupMenuFolderView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem analyseThisPopupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analyseAllPopupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defragThisPopupItem;
        private System.Windows.Forms.ToolStripMenuItem defragAllPopupMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip popupMenuFileView;
        private System.Windows.Forms.ToolStripMenuItem fileInfoPopupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defragFilePopupMenuItem1;

    }
}
