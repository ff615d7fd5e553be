using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FileDefrag.Tests
{
    /// <summary>
    /// The file list's sort, as a click on a column heading sets it, and the layout that the next
    /// window takes up again.
    /// </summary>
    public class ListTests
    {
        static ListView ClickColumn(Form1 form, int column)
        {
            ListView list = Ui.Get<ListView>(form, "FileListView");
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new ColumnClickEventArgs(column) });
            return list;
        }

        [Fact]
        public void ColumnClickSortsTheListAndTheNextWindowKeepsTheSort()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFolderOfFiles();
                Form1 form = Ui.OpenAnalysedFolder(volume.Folder, out _);

                ClickColumn(form, 3);
                ListView list = ClickColumn(form, 3);

                Assert.Equal(new[] { "c.bin", "a.bin" }, list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
                Assert.Equal("Frags #   <<", list.Columns[3].Text);
                form.Close();

                Form1 next = Ui.OpenMainWindow();
                Assert.Equal("Frags #   <<", Ui.Get<ListView>(next, "FileListView").Columns[3].Text);
                // Back to the name order that the other tests read the list in.
                Assert.Equal("Name   >>", ClickColumn(next, 0).Columns[0].Text);
                next.Close();
            }
        }
    }
}
