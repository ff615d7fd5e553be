using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileDefrag.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithTheDiskTree()
        {
            using (new TestVolume(1000))
            {
                Form1 form = Ui.OpenMainWindow();

                TreeView tree = Ui.Get<TreeView>(form, "FolderTreeView");
                // Each root disk is shown as "Local Disk (name)"; the root here is "/".
                string[] disks = FolderInfo.GetRootFolders().Cast<FolderInfo>().Select(disk => "Local Disk (" + disk.Name + ")").ToArray();
                Assert.Contains("Local Disk (/)", disks);
                Assert.Equal(disks, tree.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
                // The title ends with " - Trial" while the trial runs.
                Assert.EndsWith(" - Trial", form.Text);
                form.Close();
            }
        }

        [Fact]
        public void TrialCountsTheDaysFromTheStoredDateAndExpiresAfterThePeriod()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                string dateFile = Path.Combine(volume.AllUsers, "install.dat");

                // The first start stores the date.
                Assert.False(new TrialLimit(15).HasExpired());
                Assert.True(File.Exists(dateFile));

                // 14 days back is inside the 15-day period, and 16 days back is past it.
                File.WriteAllText(dateFile, DateTime.UtcNow.AddDays(-14).ToString("o"));
                Assert.False(new TrialLimit(15).HasExpired());

                File.WriteAllText(dateFile, DateTime.UtcNow.AddDays(-16).ToString("o"));
                Assert.True(new TrialLimit(15).HasExpired());
            }
        }
    }
}
