using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

namespace FileDefrag.Tests
{
    /// <summary>
    /// FolderInfo and FileDetails as Form1 and DefragDlg join them.
    /// </summary>
    public class FolderTests
    {
        [Fact]
        public void AnalysedFolderKeepsItsFragmentedFilesAndTheStateGoesUpToItsParents()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFolderOfFiles();
                Directory.CreateDirectory(Path.Combine(volume.Folder, "sub"));
                // Larger than the free space, so the volume cannot give it clusters and it cannot be opened.
                File.WriteAllBytes(Path.Combine(volume.Folder, "huge.bin"), new byte[1000 * 4096]);
                Form1 form = Ui.OpenMainWindow();
                FolderInfo folder = Ui.SelectFolder(form, volume.Folder);

                ArrayList files = folder.GetFiles(true);

                Assert.Equal(new[] { "a.bin", "c.bin" }, files.Cast<FileDetails>().Select(file => file.Name).OrderBy(name => name).ToArray());
                FileDetails c = files.Cast<FileDetails>().Single(file => file.Name == "c.bin");
                Assert.Equal(3, c.NumFragments);
                // 2 of c.bin's 3 extents are fragmented: 2 / 3 * 100 rounded to 66.67.
                Assert.Equal(66.67, c.FragmentationPC);
                // 3 clusters of 4096 bytes make 12,288 bytes, given in KB.
                Assert.Equal(12, c.FileSize);
                // huge.bin is counted here though it is not listed, and the sub folder is not.
                Assert.Equal(4, folder.TotalFiles);
                Assert.Equal(2, folder.FragmentedFiles());

                // State is checked after NoteFolderUpdated, which here sets it for the folder and
                // its parents.
                form.NoteFolderUpdated(folder);
                Assert.Equal(FolderInfo.StateType.HAS_FILES, folder.State);
                for (FolderInfo parent = folder.ParentFolder; parent != null; parent = parent.ParentFolder)
                    Assert.Equal(FolderInfo.StateType.SUB_FILES, parent.State);
                form.Close();
            }
        }

        [Fact]
        public void DefragThisFolderLeavesItsFilesInOneFragment()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFolderOfFiles();
                Form1 form = Ui.OpenAnalysedFolder(volume.Folder, out FolderInfo folder);

                Ui.Click(form, "toolStripDefragMenuItem");

                Assert.Single(volume.Runs(Path.Combine(volume.Folder, "a.bin")).Split(' '));
                Assert.Single(volume.Runs(Path.Combine(volume.Folder, "c.bin")).Split(' '));
                Assert.Empty(Ui.ListedFiles(form));
                // Once no fragmented file is left, the folder goes back to NO_FILES.
                Assert.Equal(FolderInfo.StateType.NO_FILES, folder.State);
                form.Close();
            }
        }

        [Fact]
        public void DefragSelectedFilesGoesOnPastAFileThatCannotBeMoved()
        {
            // With 200 clusters there is no free run of 100 for a_big.bin, but there is room for
            // b_small.bin.
            using (TestVolume volume = new TestVolume(200))
            {
                volume.AddFile("a_big.bin", "0+50 100+50");
                string small = volume.AddFile("b_small.bin", "60+1 70+1");
                volume.AddFile("c_left.bin", "80+1 90+1");
                Form1 form = Ui.OpenAnalysedFolder(volume.Folder, out _);
                System.Windows.Forms.ListView list = Ui.Get<System.Windows.Forms.ListView>(form, "FileListView");
                // In name order the first two items are a_big.bin and b_small.bin; c_left.bin is
                // left unselected.
                list.Items[0].Selected = list.Items[1].Selected = true;
                bool failureShown = false;
                // The failure box for a_big.bin is closed, so the loop can go on to b_small.bin.
                Ui.WhenShown<System.Windows.Forms.Form>(box => { failureShown = true; box.Close(); }, "Defragment");

                Ui.Click(form, "defragFileToolStripMenuItem");

                Assert.True(failureShown);
                Assert.Single(volume.Runs(small).Split(' '));
                // a_big.bin stays listed as still fragmented, and c_left.bin was never selected.
                Assert.Equal(new[] { "a_big.bin", "c_left.bin" }, Ui.ListedFiles(form));
                form.Close();
            }
        }
    }
}
