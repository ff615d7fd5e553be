using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FileDefrag;
using Xunit;

// The tests share one display, the process's environment and the stand-in's volume: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileDefrag.Tests
{
    /// <summary>
    /// A folder of real files and the stand-in's volume file that lays them out, set up as the
    /// program's environment (FILEDEFRAG_VOLUME, ALLUSERSPROFILE) for this process.
    /// </summary>
    class TestVolume : IDisposable
    {
        public readonly string Folder;
        public readonly string MapFile;
        public readonly string AllUsers;

        public TestVolume(int clusters)
        {
            Folder = Path.Combine(Path.GetTempPath(), "FileDefragTests-" + Guid.NewGuid().ToString("N"));
            MapFile = Folder + ".volume";
            AllUsers = Folder + ".allusers";
            Directory.CreateDirectory(Folder);
            File.WriteAllText(MapFile, "clusters " + clusters + "\n");
            Environment.SetEnvironmentVariable("FILEDEFRAG_VOLUME", MapFile);
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", AllUsers);
            Program.appDataPath = Directory.CreateDirectory(AllUsers).FullName;
        }

        /// <summary>A real file of the runs' size, laid out in those runs ("lcn+count ...").</summary>
        public string AddFile(string name, string runs)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            long clusters = runs.Split(' ').Sum(run => long.Parse(run.Split('+')[1]));
            File.WriteAllBytes(path, new byte[clusters * 4096]);
            Occupy(path, runs);
            return path;
        }

        /// <summary>a.bin in two runs and c.bin in three, between them b.bin in one.</summary>
        public void AddFolderOfFiles()
        {
            AddFile("a.bin", "10+2 20+2");
            AddFile("b.bin", "30+4");
            AddFile("c.bin", "40+1 50+1 60+1");
        }

        public void Occupy(string path, string runs)
        {
            File.AppendAllText(MapFile, path + "\t" + runs + "\n");
        }

        /// <summary>The runs that the volume file holds for path.</summary>
        public string Runs(string path)
        {
            return File.ReadAllLines(MapFile).Where(line => line.StartsWith(path + "\t")).Select(line => line.Split('\t')[1]).Single();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("FILEDEFRAG_VOLUME", null);
            Directory.Delete(Folder, true);
            Directory.Delete(AllUsers, true);
            File.Delete(MapFile);
        }
    }

    static class Ui
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static Form1 OpenMainWindow()
        {
            Program.theForm = new Form1();
            Program.theForm.Show();
            return Program.theForm;
        }

        public static void Click(Form form, string menuItem)
        {
            Get<ToolStripMenuItem>(form, menuItem).PerformClick();
        }

        /// <summary>Opens the tree from its disk down to path, as a user does, and selects that folder.</summary>
        public static FolderInfo SelectFolder(Form1 form, string path)
        {
            TreeView tree = Get<TreeView>(form, "FolderTreeView");
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => ((FolderInfo)n.Tag).FullPath == "/");
            while (((FolderInfo)node.Tag).FullPath != path)
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => path == ((FolderInfo)n.Tag).FullPath || path.StartsWith(((FolderInfo)n.Tag).FullPath + "/"));
            }
            tree.SelectedNode = node;
            return (FolderInfo)node.Tag;
        }

        /// <summary>The main window with path selected and analysed through the Analyse button.</summary>
        public static Form1 OpenAnalysedFolder(string path, out FolderInfo folder)
        {
            Form1 form = OpenMainWindow();
            folder = SelectFolder(form, path);
            Click(form, "toolStripAnalyseMenuItem");
            return form;
        }

        public static string[] ListedFiles(Form1 form)
        {
            return Get<ListView>(form, "FileListView").Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(name => name).ToArray();
        }

        /// <summary>Runs onShown on the modal form of type T (with that title, if given) once the dialog's loop shows it.</summary>
        public static void WhenShown<T>(Action<T> onShown, string title = null) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => title == null || f.Text == title);
                if (form != null)
                {
                    timer.Stop();
                    onShown(form);
                }
            };
            timer.Start();
        }
    }
}
