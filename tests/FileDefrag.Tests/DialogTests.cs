using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileDefrag.Tests
{
    /// <summary>
    /// AnalyseDlg and ViewFile, each opened from Form1's own command as a user reaches it.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void AnalyseThisFolderListsItsFragmentedFiles()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFolderOfFiles();
                Form1 form = Ui.OpenMainWindow();
                // Before any folder is selected, the folder commands do nothing.
                Ui.Click(form, "toolStripAnalyseMenuItem");
                Ui.Click(form, "analyseAllToolStripMenuItem");
                Ui.Click(form, "toolStripDefragMenuItem");
                // A default cursor shows that none of the three commands started work without a
                // folder.
                Assert.Equal(Cursors.Default, form.Cursor);
                Ui.SelectFolder(form, volume.Folder);

                Ui.Click(form, "toolStripAnalyseMenuItem");

                // b.bin lies in one run, so only the two fragmented files are listed.
                Assert.Equal(new[] { "a.bin", "c.bin" }, Ui.ListedFiles(form));
                StatusStrip status = Ui.Get<StatusStrip>(form, "statusStrip1");
                // All three files are counted, and the second item's text begins with its
                // separator.
                Assert.Equal(new[] { "3 items", "|  2 fragmented items" }, status.Items.Cast<ToolStripItem>().Select(item => item.Text).ToArray());
                form.Close();
            }
        }

        [Fact]
        public void AnalyseWithSubFoldersMarksTheFoldersAboveAFragmentedFile()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFile(Path.Combine("one", "two", "deep.bin"), "10+1 20+1");
                Form1 form = Ui.OpenMainWindow();
                FolderInfo folder = Ui.SelectFolder(form, volume.Folder);

                Ui.Click(form, "analyseAllToolStripMenuItem");

                FolderInfo one = (FolderInfo)folder.GetSubFolders()[0];
                FolderInfo two = (FolderInfo)one.GetSubFolders()[0];
                Assert.Equal("deep.bin", ((FileDetails)two.GetFiles(false)[0]).Name);
                // HAS_FILES marks the folder that holds the file, and SUB_FILES marks every folder
                // above it, up to the selected folder's parent.
                Assert.Equal(FolderInfo.StateType.HAS_FILES, two.State);
                Assert.Equal(FolderInfo.StateType.SUB_FILES, one.State);
                Assert.Equal(FolderInfo.StateType.SUB_FILES, folder.State);
                Assert.Equal(FolderInfo.StateType.SUB_FILES, folder.ParentFolder.State);
                // The selected folder holds no files itself, so the list stays empty after the
                // analysis.
                Assert.Empty(Ui.ListedFiles(form));
                form.Close();
            }
        }

        [Fact]
        public void FileInfoShowsTheSelectedFilesExtents()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFolderOfFiles();
                Form1 form = Ui.OpenAnalysedFolder(volume.Folder, out _);
                ListView list = Ui.Get<ListView>(form, "FileListView");
                list.Items.Cast<ListViewItem>().Single(item => item.Text == "c.bin").Selected = true;
                string[] extents = null;
                string fragments = null;
                // Set up before the click: ViewFile is modal, so the click returns only once the
                // dialog is closed.
                Ui.WhenShown<ViewFile>(dialog =>
                {
                    extents = Ui.Get<ListView>(dialog, "ExtentsListView").Items.Cast<ListViewItem>()
                        .Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)).Trim()).ToArray();
                    fragments = Ui.Get<Label>(dialog, "labelFragments").Text;
                    dialog.Close();
                });

                Ui.Click(form, "viewToolStripMenuItem");

                Assert.Equal("3", fragments);
                // VCN, LCN, size, flag; c.bin's runs at 40, 50 and 60 leave every extent after the
                // first flagged.
                Assert.Equal(new[] { "0 40 1", "1 50 1 Fragmented", "2 60 1 Fragmented" }, extents);
                form.Close();
            }
        }
    }
}
