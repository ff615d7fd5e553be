/*
 * Builds the main window: a folder tree on the left and a file list on the right, with per-user
 * window layout, column widths and sort choice kept in the registry. The constructor opens the
 * settings key, loads the icon lists and restores layout; FormClosing writes the layout back.
 * Selecting a tree node fills the file list, refreshes the enabled state of the commands and
 * updates the status bar. Analyse and defrag commands open modal dialogs on the selected folder or
 * files and then repeat that refresh. NoteFolderUpdated recomputes a folder's file state and
 * carries the change up to its ancestors, so their tree icons stay in step.
 */
using System;
using System.Drawing;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace FileDefrag
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Settings key under HKEY_CURRENT_USER, created or opened in the constructor and closed in
        /// Dispose; every Get/Set settings method reads or writes through it.
        /// </summary>
        RegistryKey appRegKey;
        #region Program Content

        /// <summary>
        /// Value names stored under the settings key; each holds a DWORD.
        /// </summary>
        private const string KEY_FILE_DATE_COL_WIDTH = "FileDateColWidth";
        private const string KEY_FILE_FRAG_COL_WIDTH = "FileFragColWidth";
        private const string KEY_FILE_FRAGS_COL_WIDTH = "FileFragsColWidth";
        private const string KEY_FILE_NAME_COL_WIDTH = "FileNameColWidth";
        private const string KEY_FILE_SIZE_COL_WIDTH = "FileSizeColWidth";
        private const string KEY_FILE_SORT_COL = "FileSortColumn";
        private const string KEY_FILE_SORT_ORDER = "FileSortOrder";
        private const string KEY_MAIN_HEIGHT = "MainHeight";
        private const string KEY_MAIN_WIDTH = "MainWidth";
        private const string KEY_MAIN_MAXIMIZED = "MainMaximized";
        private const string KEY_SPLITTER_POS = "SplitterPos";

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The key and appName must be
        /// set before InitialiseFileView, which reads column widths from the key, and before the
        /// icons load, because LoadIcon builds resource names from appName.
        /// </summary>
        public Form1() {
            InitializeComponent();

            appRegKey = Registry.CurrentUser.CreateSubKey(@"Software\EldaRa\FileDefrag\Settings");
            this.appName = Assembly.GetExecutingAssembly().GetName().Name;

            Text = Text + " - Trial";

            InitialiseFileView();
            InitialiseFolderView();

            Size size;
            int splitterPos;
            bool isMaximized;
            // Saved layout is applied only when both width and height are stored and nonzero; on
            // first run the designer size of 764 x 448 is kept.
            if (GetMainSize(out size, out splitterPos, out isMaximized)) {
                this.Size = size;
                if (isMaximized) {
                    // The size is set before maximizing, so restoring the window later returns to
                    // the saved normal size.
                    this.WindowState = FormWindowState.Maximized;
                }
                this.splitContainer1.SplitterDistance = splitterPos;
            }
        }

        /// <summary>
        /// The maximized flag is read first, then the window is forced to Normal so Size reports
        /// the restored bounds rather than the full-screen size; that size and the flag are saved
        /// separately.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            bool isMaximized = WindowState == FormWindowState.Maximized;
            WindowState = FormWindowState.Normal;
            SetMainSize(this.Size, this.splitContainer1.SplitterDistance, isMaximized);
            NoteClosingFileView();
        }

        /// <summary>
        /// Appends the embedded resource "&lt;appName&gt;.Resources.&lt;name&gt;" to the image list
        /// and stores its index in icon. The index is the number of images before the call, so call
        /// order fixes the indexes: the first icon loaded gets 0, the next 1, and so on.
        /// </summary>
        void LoadIcon(ref Int32 icon, string name, ImageList.ImageCollection images) {
            Stream stream = this.GetType().Assembly.GetManifestResourceStream(appName + ".Resources." + name);
            images.Add(System.Drawing.Image.FromStream(stream));
            icon = images.Count - 1;
        }

        #region Saved Settings

        /// <summary>
        /// GetValue returns def when the value is missing. The cast to int expects a DWORD, which
        /// is the kind SetRegistryValue writes, so values saved by this form read back as written.
        /// </summary>
        int GetRegistryValue(String item, int def) {
            return (int)this.appRegKey.GetValue(item, def);
        }

        void SetRegistryValue(String item, int value) {
            appRegKey.SetValue(item, value, RegistryValueKind.DWord);
        }

        /// <summary>
        /// The out values are always filled, with zero for missing entries, but the result is false
        /// when width or height is zero, telling the caller not to apply them.
        /// </summary>
        public bool GetMainSize(out Size size, out int splitterPos, out bool isMaximized) {
            size = new Size();
            size.Width = GetRegistryValue(KEY_MAIN_WIDTH, 0);
            size.Height = GetRegistryValue(KEY_MAIN_HEIGHT, 0);
            splitterPos = GetRegistryValue(KEY_SPLITTER_POS, 0);
            isMaximized = (GetRegistryValue(KEY_MAIN_MAXIMIZED, 0) == 1);
            if ((size.Width == 0) || (size.Height == 0)) {
                return false;
            }
            return true;
        }

        public void SetMainSize(Size size, int splitterPos, bool isMaximized) {
            SetRegistryValue(KEY_MAIN_WIDTH, size.Width);
            SetRegistryValue(KEY_MAIN_HEIGHT, size.Height);
            SetRegistryValue(KEY_SPLITTER_POS, splitterPos);
            // The flag is stored as 1 or 0 and read back as true only for exactly 1.
            SetRegistryValue(KEY_MAIN_MAXIMIZED, (isMaximized) ? 1 : 0);
        }

        /// <summary>
        /// The default of 0 means the Name column on first run.
        /// </summary>
        public int GetFileSortItem() {
            return GetRegistryValue(KEY_FILE_SORT_COL, 0);
        }

        public void SetFileSortItem(int item) {
            SetRegistryValue(KEY_FILE_SORT_COL, item);
        }

        /// <summary>
        /// The default of 0 equals SORT_ASCENDING.
        /// </summary>
        public int GetFileSortOrder() {
            return GetRegistryValue(KEY_FILE_SORT_ORDER, 0);
        }

        public void SetFileSortOrder(int item) {
            SetRegistryValue(KEY_FILE_SORT_ORDER, item);
        }

        /// <summary>
        /// All five widths are written together, so only the name width is checked as the sign that
        /// widths were saved; a stored zero name width makes the caller ignore all five.
        /// </summary>
        public bool GetFileColWidths(out int nameColWidth, out int sizeColWidth, out int fragColWidth, out int fragsColWidth, out int dateColWidth) {
            nameColWidth = GetRegistryValue(KEY_FILE_NAME_COL_WIDTH, 0);
            sizeColWidth = GetRegistryValue(KEY_FILE_SIZE_COL_WIDTH, 0);
            fragColWidth = GetRegistryValue(KEY_FILE_FRAG_COL_WIDTH, 0);
            fragsColWidth = GetRegistryValue(KEY_FILE_FRAGS_COL_WIDTH, 0);
            dateColWidth = GetRegistryValue(KEY_FILE_DATE_COL_WIDTH, 0);

            if (nameColWidth == 0) {
                return false;
            }

            return true;
        }

        public void SetFileColWidths(int nameColWidth, int sizeColWidth, int fragColWidth, int fragsColWidth, int dateColWidth) {
            SetRegistryValue(KEY_FILE_NAME_COL_WIDTH, nameColWidth);
            SetRegistryValue(KEY_FILE_SIZE_COL_WIDTH, sizeColWidth);
            SetRegistryValue(KEY_FILE_FRAG_COL_WIDTH, fragColWidth);
            SetRegistryValue(KEY_FILE_FRAGS_COL_WIDTH, fragsColWidth);
            SetRegistryValue(KEY_FILE_DATE_COL_WIDTH, dateColWidth);
        }

        #endregion

        #region Folder Navigation View

        /// <summary>
        /// Picks an image index from the folder's state and kind. Disks use the three disk icons
        /// whatever the value of open; other folders use the open or closed set. For example, a
        /// closed folder in SUB_FILES gets ICON_FOLDER_CLOSED_SUB. A state outside the three listed
        /// falls back to ICON_FOLDER_CLOSED_NONE.
        /// </summary>
        int StateToIcon(FolderInfo folder, bool open = false) {
            Int32 icon = ICON_FOLDER_CLOSED_NONE;

            if (folder.IsDisk) {
                switch (folder.State) {
                    case FolderInfo.StateType.NO_FILES:
                        icon = ICON_DISK_NONE;
                        break;
                    case FolderInfo.StateType.SUB_FILES:
                        icon = ICON_DISK_SUB;
                        break;
                    case FolderInfo.StateType.HAS_FILES:
                        icon = ICON_DISK_HAS;
                        break;
                }
            }
            else if (open) {
                switch (folder.State) {
                    case FolderInfo.StateType.NO_FILES:
                        icon = ICON_FOLDER_OPEN_NONE;
                        break;
                    case FolderInfo.StateType.SUB_FILES:
                        icon = ICON_FOLDER_OPEN_SUB;
                        break;
                    case FolderInfo.StateType.HAS_FILES:
                        icon = ICON_FOLDER_OPEN_HAS;
                        break;
                }
            }
            else {
                switch (folder.State) {
                    case FolderInfo.StateType.NO_FILES:
                        icon = ICON_FOLDER_CLOSED_NONE;
                        break;
                    case FolderInfo.StateType.SUB_FILES:
                        icon = ICON_FOLDER_CLOSED_SUB;
                        break;
                    case FolderInfo.StateType.HAS_FILES:
                        icon = ICON_FOLDER_CLOSED_HAS;
                        break;
                }
            }

            return icon;
        }

        /// <summary>
        /// Loads the nine tree icons into a 16x16 list; their indexes are 0 to 8 in load order.
        /// Each root folder becomes a top-level node, and one level of its subfolders is loaded at
        /// once so the node shows an expand glyph. Deeper levels are added when a node is expanded.
        /// </summary>
        void InitialiseFolderView() {
            FolderTreeView.ImageList = new ImageList();
            FolderTreeView.ImageList.ImageSize = new Size(16, 16);
            LoadIcon(ref this.ICON_DISK_NONE, "disk_none.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_DISK_SUB, "disk_sub.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_DISK_HAS, "disk_has.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_FOLDER_OPEN_NONE, "folder_open_none.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_FOLDER_OPEN_SUB, "folder_open_sub.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_FOLDER_OPEN_HAS, "folder_open_has.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_FOLDER_CLOSED_NONE, "folder_closed_none.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_FOLDER_CLOSED_SUB, "folder_closed_sub.ico", FolderTreeView.ImageList.Images);
            LoadIcon(ref this.ICON_FOLDER_CLOSED_HAS, "folder_closed_has.ico", FolderTreeView.ImageList.Images);

            ArrayList root_folders = FolderInfo.GetRootFolders();
            foreach (FolderInfo folder in root_folders) {
                TreeNode node = new TreeNode();
                node.Text = "Local Disk (" + folder.Name + ")";
                node.Tag = folder;

                // The selected image is set to the same index so selecting a node does not change
                // its icon.
                node.ImageIndex = StateToIcon(folder);
                node.SelectedImageIndex = node.ImageIndex;

                FolderTreeView.Nodes.Add(node);
                // Links the folder back to its node so later state changes can update the node's
                // icon.
                folder.Node = node;
                AddSubFolders(node);
            }
        }

        /// <summary>
        /// Adds a child node for each subfolder, linking node and folder both ways. Any exception
        /// ends the loop and is discarded, so the node keeps whatever children were added before
        /// it; the cursor is reset either way.
        /// </summary>
        private void AddSubFolders(TreeNode parentNode) {
            Cursor = Cursors.WaitCursor;
            try {
                FolderInfo parentFolder = (FolderInfo)parentNode.Tag;
                ArrayList sub_folders = parentFolder.GetSubFolders();
                foreach (FolderInfo sub_folder in sub_folders) {
                    TreeNode node = new TreeNode();
                    node.Text = sub_folder.Name;
                    node.Tag = sub_folder;
                    node.ImageIndex = node.SelectedImageIndex = StateToIcon(sub_folder);
                    parentNode.Nodes.Add(node);
                    sub_folder.Node = node;
                }
            }
            catch {
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The icon is taken from the node's own FolderInfo, so folder.State must already hold the
        /// new state, as NoteFolderUpdated ensures. open is not passed, so a folder gets the closed
        /// variant and a disk its disk icon.
        /// </summary>
        void SetFolderState(ref TreeNode node, FolderInfo.StateType state) {
            if (node != null) {
                node.ImageIndex = node.SelectedImageIndex = StateToIcon((FolderInfo)node.Tag);
            }
       }

        /// <summary>
        /// Recomputes the folder's state: HAS_FILES if it holds files itself, otherwise SUB_FILES
        /// if any subfolder is not NO_FILES, otherwise NO_FILES. It returns early if nothing
        /// changed.
        /// </summary>
        public void NoteFolderUpdated(FolderInfo folder) {
            FolderInfo parent = folder.ParentFolder;
            FolderInfo.StateType old_state = folder.State;
            FolderInfo.StateType state;
            if (folder.HasFiles()) {
                state = FolderInfo.StateType.HAS_FILES;
            }
            else {
                ArrayList sub_folders = folder.GetSubFolders();
                state = FolderInfo.StateType.NO_FILES;
                foreach (FolderInfo sub in sub_folders) {
                    if (sub.State != FolderInfo.StateType.NO_FILES) {
                        state = FolderInfo.StateType.SUB_FILES;
                        break;
                    }
                }
            }
            if (state == old_state) {
                return;
            }

            folder.State = state;

            SetFolderState(ref folder.Node, state);

            // The parent is rechecked only when this change can alter it: the child became
            // NO_FILES while the parent was not, or the child gained files while the parent had
            // none. For example, parent NO_FILES and child now HAS_FILES makes the parent
            // SUB_FILES, and the check repeats upward until a state stays the same or a root,
            // which has no parent, is reached.
            if (parent != null) {
                FolderInfo.StateType parent_state = parent.State;

                if (((state == FolderInfo.StateType.NO_FILES) && (parent_state != FolderInfo.StateType.NO_FILES)) ||
                  ((state == FolderInfo.StateType.SUB_FILES) && (parent_state == FolderInfo.StateType.NO_FILES)) ||
                  ((state == FolderInfo.StateType.HAS_FILES) && (parent_state == FolderInfo.StateType.NO_FILES))) {
                    NoteFolderUpdated(parent);
                }
            }
        }

        /// <summary>
        /// Switches the node to its open icon and loads the children of each child node, so those
        /// children show expand glyphs. A child with no subfolders keeps zero nodes and is scanned
        /// again on each expand.
        /// </summary>
        private void FolderTreeView_AfterExpand(object sender, TreeViewEventArgs e) {
            e.Node.ImageIndex = e.Node.SelectedImageIndex = StateToIcon((FolderInfo)e.Node.Tag, true);
            foreach (TreeNode node in e.Node.Nodes) {
                if (node.Nodes.Count == 0) {
                    AddSubFolders(node);
                }
            }
        }

        private void FolderTreeView_AfterCollapse(object sender, TreeViewEventArgs e) {
            e.Node.ImageIndex = e.Node.SelectedImageIndex = StateToIcon((FolderInfo)e.Node.Tag, false);
        }

        /// <summary>
        /// Fills the file list, sets the folder-level commands and updates the status bar for the
        /// newly selected folder.
        /// </summary>
        private void FolderTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
            FolderInfo folder = (FolderInfo)e.Node.Tag;
            NoteFolderSelected(ref folder);
            UpdateToolbar(ref folder);
            ShowStatusbar(folder.TotalFiles, folder.FragmentedFiles());
        }

        /// <summary>
        /// A right-click selects the node under the pointer before showing the popup, because the
        /// popup commands act on SelectedNode; that selection also raises AfterSelect, which
        /// refreshes the file list.
        /// </summary>
        private void FolderTreeView_Click(object sender, EventArgs e) {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button == MouseButtons.Right) {
                Point p = new Point(me.X, me.Y);
                TreeNode node = FolderTreeView.GetNodeAt(p);
                if (node != null) {
                    FolderTreeView.SelectedNode = node;

                    popupMenuFolderView.Show(FolderTreeView, p);
                }
            }
        }

        private void analyseThisPopupMenuItem_Click(object sender, EventArgs e) {
            // The toolbar's folder commands are on before any node is selected; they do nothing then.
            if (FolderTreeView.SelectedNode == null) {
                return;
            }
            // The dialog is modal. After it closes, the file list, command states and status bar
            // are rebuilt from the folder's updated data; false here and true in the next handler
            // choose between this folder only and the folder with its subfolders, matching the
            // menu text.
            Cursor = Cursors.WaitCursor;
            FolderInfo folder = (FolderInfo)FolderTreeView.SelectedNode.Tag;
            AnalyseDlg dlg = new AnalyseDlg(ref folder, false);
            dlg.ShowDialog();
            NoteFolderSelected(ref folder);
            UpdateToolbar(ref folder);
            ShowStatusbar(folder.TotalFiles, folder.FragmentedFiles());
            Cursor = Cursors.Default;
        }

        private void analyseAllPopupMenuItem1_Click(object sender, EventArgs e) {
            if (FolderTreeView.SelectedNode == null) {
                return;
            }
            Cursor = Cursors.WaitCursor;
            FolderInfo folder = (FolderInfo)FolderTreeView.SelectedNode.Tag;
            AnalyseDlg dlg = new AnalyseDlg(ref folder, true);
            dlg.ShowDialog();
            NoteFolderSelected(ref folder);
            UpdateToolbar(ref folder);
            ShowStatusbar(folder.TotalFiles, folder.FragmentedFiles());
            Cursor = Cursors.Default;
        }

        private void defragThisPopupItem_Click(object sender, EventArgs e) {
            if (FolderTreeView.SelectedNode == null) {
                return;
            }
            Cursor = Cursors.WaitCursor;
            FolderInfo folder = (FolderInfo)FolderTreeView.SelectedNode.Tag;
            DefragDlg dlg = new DefragDlg(ref folder, false);
            dlg.ShowDialog();
            NoteFolderSelected(ref folder);
            UpdateToolbar(ref folder);
            ShowStatusbar(folder.TotalFiles, folder.FragmentedFiles());
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only shows the TrialDefragFolder dialog; no folder is passed to it.
        /// </summary>
        private void defragAllPopupMenuItem_Click(object sender, EventArgs e) {
            TrialDefragFolder trialForm = new TrialDefragFolder();
            trialForm.ShowDialog();
        }

        #endregion

        #region File Navigation

        /// <summary>
        /// The file list has its own image list with the file icon at index 0 and the folder icon
        /// at 1. Saved column widths are applied by position 0 to 4, and the saved sort column gets
        /// its direction marker.
        /// </summary>
        void InitialiseFileView() {
            FileListView.SmallImageList = new ImageList();
            LoadIcon(ref this.ICON_FILE, "file.ico", FileListView.SmallImageList.Images);
            LoadIcon(ref this.ICON_FOLDER, "folder_closed_none.ico", FileListView.SmallImageList.Images);

            int nameColWidth;
            int sizeColWidth;
            int fragColWidth;
            int fragsColWidth;
            int dateColWidth;
            if (GetFileColWidths(out nameColWidth, out sizeColWidth, out fragColWidth, out fragsColWidth, out dateColWidth)) {
                FileListView.Columns[0].Width = nameColWidth;
                FileListView.Columns[1].Width = sizeColWidth;
                FileListView.Columns[2].Width = fragColWidth;
                FileListView.Columns[3].Width = fragsColWidth;
                FileListView.Columns[4].Width = dateColWidth;
            }

            SortColumn = GetFileSortItem();
            SortOrder = GetFileSortOrder();
            ShowColumnSort();
        }

        /// <summary>
        /// Saves the widths by column position, in the same order InitialiseFileView reads them,
        /// along with the current sort choice.
        /// </summary>
        void NoteClosingFileView() {
            SetFileColWidths(
                FileListView.Columns[0].Width,
                FileListView.Columns[1].Width,
                FileListView.Columns[2].Width,
                FileListView.Columns[3].Width,
                FileListView.Columns[4].Width);

            SetFileSortItem(SortColumn);
            SetFileSortOrder(SortOrder);
        }

        /// <summary>
        /// Clearing the list leaves no selection, so UpdateToolbar() turns the file commands off
        /// until the user selects again. Sizes are shown with digit grouping, e.g. 1234567 becomes
        /// "1,234,567 KB". Items are sorted after they have all been added.
        /// </summary>
        public void NoteFolderSelected(ref FolderInfo folder) {
            FileListView.Items.Clear();
            UpdateToolbar();
            if (!folder.HasFiles()) {
                return;
            }
            System.Collections.ArrayList files = folder.GetFiles(false);
            foreach (FileDetails file in files) {
                ListViewItem item;

                item = new ListViewItem();
                item.Text = file.Name;
                item.ImageIndex = (file.IsFolder) ? ICON_FOLDER : ICON_FILE;
                item.SubItems.Add(file.FileSize.ToString("#,0") + " KB");
                item.SubItems.Add(file.FragmentationPC.ToString() + " %");
                item.SubItems.Add(file.NumFragments.ToString());
                item.SubItems.Add(file.Modified.ToString());
                item.Tag = file;

                FileListView.Items.Add(item);
            }
            Sort();
        }

        private void FileListView_DoubleClick(object sender, EventArgs e) {
            viewToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Appends three spaces and "&gt;&gt;" for ascending or "&lt;&lt;" for descending, e.g.
        /// "Size   &gt;&gt;". The marker is added to the existing text, so it must be trimmed
        /// before each new call, as FileListView_ColumnClick does.
        /// </summary>
        private void ShowColumnSort() {
            ColumnHeader header = FileListView.Columns[SortColumn];
            header.Text = header.Text + "   " + ((SortOrder == SORT_ASCENDING) ? ">>" : "<<");
        }

        /// <summary>
        /// A new sorter is built each time so it holds the current column and order.
        /// </summary>
        private void Sort() {
            FileListView.ListViewItemSorter = new FileViewSorter(SortColumn, SortOrder);
            FileListView.Sort();
        }

        /// <summary>
        /// Strips trailing spaces and arrows to remove the old marker. Clicking the same column
        /// flips the order; clicking another column sorts it ascending. For example, Size ascending
        /// followed by a click on Size gives Size descending, and a later click on Name gives Name
        /// ascending.
        /// </summary>
        private void FileListView_ColumnClick(object sender, ColumnClickEventArgs e) {
            char[] trimChars = { ' ', '<', '>' };
            FileListView.Columns[SortColumn].Text = FileListView.Columns[SortColumn].Text.TrimEnd(trimChars);

            if (e.Column == SortColumn) {
                SortOrder = (SortOrder == SORT_ASCENDING) ? SORT_DESCENDING : SORT_ASCENDING;
            }
            else {
                SortColumn = e.Column;
                SortOrder = SORT_ASCENDING;
            }
            ShowColumnSort();
            Sort();
        }

        /// <summary>
        /// Shows details for the first selected item only.
        /// </summary>
        private void fileInfoToolStripMenuItem_Click(object sender, EventArgs e) {
            if (FileListView.SelectedItems.Count == 0) {
                return;
            }
            Cursor = Cursors.WaitCursor;
            ViewFile dlg = new ViewFile((FileDetails)FileListView.SelectedItems[0].Tag);
            dlg.ShowDialog();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Collects the FileDetails of every selected item and passes them together with the folder
        /// shown in the tree; afterwards the list, commands and status bar are refreshed as after a
        /// folder defrag.
        /// </summary>
        private void defragFileToolStripMenuItem1_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;

            FolderInfo folder = (FolderInfo)FolderTreeView.SelectedNode.Tag;

            ArrayList files = new ArrayList(FileListView.SelectedItems.Count);
            foreach (ListViewItem item in FileListView.SelectedItems) {
                files.Add(item.Tag);
            }

            DefragDlg dlg = new DefragDlg(ref files, ref folder);
            dlg.ShowDialog();
            NoteFolderSelected(ref folder);
            UpdateToolbar(ref folder);
            ShowStatusbar(folder.TotalFiles, folder.FragmentedFiles());
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The popup appears only when the right-click lands on an item; its commands act on the
        /// current selection.
        /// </summary>
        private void FileListView_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                Point p = new Point(e.X, e.Y);
                ListViewItem item = FileListView.GetItemAt(p.X, p.Y);
                if (item != null) {

                    popupMenuFileView.Show(FileListView, p);
                }
            }
        }
        #endregion

        /// <summary>
        /// The toolbar buttons forward to the popup handlers, so both routes run the same code.
        /// </summary>
        private void toolStripAnalyseMenuItem_Click(object sender, EventArgs e) {
            analyseThisPopupMenuItem_Click(sender, e);
        }

        private void analyseAllToolStripMenuItem_Click(object sender, EventArgs e) {
            analyseAllPopupMenuItem1_Click(sender, e);
        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e) {
            fileInfoToolStripMenuItem_Click(sender, e);
        }

        private void toolStripDefragMenuItem_Click(object sender, EventArgs e) {
            defragThisPopupItem_Click(sender, e);
        }

        private void toolStripDefragAllMenuItem_Click(object sender, EventArgs e) {
            defragAllPopupMenuItem_Click(sender, e);
        }

        private void defragFileToolStripMenuItem_Click(object sender, EventArgs e) {
            defragFileToolStripMenuItem1_Click(sender, e);
        }

        /// <summary>
        /// Orders list items by the FileDetails in their Tag. SortColumn picks the field by column
        /// position, 0 Name to 4 Date Modified; any other value makes every pair equal. Descending
        /// order negates the result, so -1 becomes 1.
        /// </summary>
        private class FileViewSorter : IComparer {
            int SortColumn;
            int SortOrder;

            public FileViewSorter(int sortColumn, int sortOrder) {
                SortColumn = sortColumn;
                SortOrder = sortOrder;
            }

            /// <summary>
            /// These typed overloads are chosen by the static type of each field compared below;
            /// column 2 is cast to Int64 so it uses the Int64 overload.
            /// </summary>
            private int Compare(UInt32 p1, UInt32 p2) {
                if (p1 < p2) {
                    return -1;
                }
                else if (p1 > p2) {
                    return 1;
                }
                return 0;
            }

            private int Compare(Int64 p1, Int64 p2) {
                if (p1 < p2) {
                    return -1;
                }
                else if (p1 > p2) {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// String.CompareTo compares with the current culture's rules.
            /// </summary>
            private int Compare(string p1, string p2) {
                return p1.CompareTo(p2);
            }

            private int Compare(DateTime p1, DateTime p2) {
                return p1.CompareTo(p2);
            }

            public int Compare(object item1, object item2) {
                FileDetails fileDetails1 = (FileDetails)((ListViewItem)item1).Tag;
                FileDetails fileDetails2 = (FileDetails)((ListViewItem)item2).Tag;

                int order = 0;
                switch (SortColumn) {
                    case 0:
                        order = Compare(fileDetails1.Name, fileDetails2.Name);
                        break;
                    case 1:
                        order = Compare(fileDetails1.FileSize, fileDetails2.FileSize);
                        break;
                    case 2:
                        order = Compare((Int64)fileDetails1.FragmentationPC, (Int64)fileDetails2.FragmentationPC);
                        break;
                    case 3:
                        order = Compare(fileDetails1.NumFragments, fileDetails2.NumFragments);
                        break;
                    case 4:
                        order = Compare(fileDetails1.Modified, fileDetails2.Modified);
                        break;
                }
                if (SortOrder == SORT_DESCENDING) {
                    order *= -1;
                }
                return order;
            }
        }

        #endregion

        #region Help

        /// <summary>
        /// Opens index.html from the program's folder with its default handler; any failure shows a
        /// message instead.
        /// </summary>
        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            try {
                Process.Start(Application.StartupPath + "\\index.html");
            }
            catch {
                MessageBox.Show("User guide for this product is not available\n\nPlease check the application has been correctly installed", "User Guide");
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a query with this product's itemID and the version reported by AboutDlg and opens
        /// it in the default browser; any failure shows a message.
        /// </summary>
        private void checkUpdatesToolStripMenuItem_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            try {
                string s = "http://www.eldara.example/checkupdates.php?item=" + itemID + "&version=" + AboutDlg.GetVersion();
                Process.Start(s);
            }
            catch {
                MessageBox.Show("Unable to check for updates", "Check Updates");
            }
            Cursor = Cursors.Default;
        }

        private void eldaRaToolStripMenuItem_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            try {
                Process.Start("http://www.eldara.example");
            }
            catch {
                MessageBox.Show("Unable to display EldaRa web page");
            }
            Cursor = Cursors.Default;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            AboutDlg dlg = new AboutDlg();
            dlg.ShowDialog();
            Cursor = Cursors.Default;
        }

        #endregion

        /// <summary>
        /// Folder-level defrag commands are enabled when the folder or any subfolder has files,
        /// that is when its state is not NO_FILES; the analyse commands are never changed here.
        /// </summary>
        private void UpdateToolbar(ref FolderInfo folder) {
            toolStripDefragMenuItem.Enabled =
                toolStripDefragAllMenuItem.Enabled =
                defragThisPopupItem.Enabled =
                defragAllPopupMenuItem.Enabled = (folder.State != FolderInfo.StateType.NO_FILES);
        }

        /// <summary>
        /// File-level commands, both popup items and both toolbar buttons, are enabled only while
        /// at least one file is selected.
        /// </summary>
        private void UpdateToolbar() {
            fileInfoPopupMenuItem.Enabled = defragFilePopupMenuItem1.Enabled = defragFileToolStripMenuItem.Enabled = viewToolStripMenuItem.Enabled = (FileListView.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Runs on each selection change, keeping the file commands in step with the selection.
        /// </summary>
        private void FileListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            UpdateToolbar();
        }

        /// <summary>
        /// Ctrl+A selects every item. Each selection raises ItemSelectionChanged, which refreshes
        /// the file commands.
        /// </summary>
        private void FileListView_KeyDown(object sender, KeyEventArgs e) {
            if (e.Control && (e.KeyCode == Keys.A)) {
                foreach (ListViewItem item in FileListView.Items) {
                    item.Selected = true;
                }
            }
        }
    }
}
