using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace FileDefrag
{
    public partial class AnalyseDlg : Form
    {
        /// <summary>
        /// Analyses a folder, and when asked every folder below it, on a worker thread and reports
        /// progress through Invoke, since controls may only be touched on the UI thread.
        /// </summary>
        FolderInfo SelectedFolder;
        bool AnalyseSubFolders;

        Thread workerThread;

        int TotalFiles;
        int FragmentedFiles;

        /// <summary>
        /// Set by the UI thread and polled by the worker between folders.
        /// </summary>
        bool StopAnalyse;

        public AnalyseDlg(ref FolderInfo folder, bool analyseSubFolders)
        {
            InitializeComponent();

            SelectedFolder = folder;
            AnalyseSubFolders = analyseSubFolders;
        }

        private void AnalyseDlg_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            // Delegates are created before the worker starts because the worker passes them to
            // Invoke.
            showProgress = new ShowProgressDelegate(ShowProgress);
            noteFolderUpdated = new NoteFolderUpdatedDelegate(NoteFolderUpdated);
            analyseComplete = new AnalyseCompleteDelegate(AnalyseComplete);

            ShowProgress(SelectedFolder.FullPath);

            workerThread = new Thread(new ThreadStart(AnalyseThread));
            workerThread.Start();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            StopAnalyse = true;
            cancelbutton.Text = "Cancelling...";
            cancelbutton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }

        public delegate void ShowProgressDelegate(string folderPath);
        public ShowProgressDelegate showProgress;
        private void ShowProgress(string folderPath)
        {
            labelFolder.Text = folderPath;
            labelFiles.Text = "Files : " + TotalFiles.ToString("#,0") + "    Fragmented : " + FragmentedFiles.ToString("#,0");
        }

        public delegate void NoteFolderUpdatedDelegate(FolderInfo folder);
        public NoteFolderUpdatedDelegate noteFolderUpdated;
        private void NoteFolderUpdated(FolderInfo folder)
        {
            Program.theForm.NoteFolderUpdated(folder);
        }

        public delegate void AnalyseCompleteDelegate();
        public AnalyseCompleteDelegate analyseComplete;
        private void AnalyseComplete()
        {
            this.Close();
        }

        private void AnalyseThread()
        {
            AnalyseFolder(SelectedFolder);

            this.Invoke(analyseComplete);
        }

        private void AnalyseFolder(FolderInfo folder)
        {
            this.Invoke(showProgress, folder.FullPath);

            try
            {
                folder.GetFiles(true);
                TotalFiles += folder.TotalFiles;
                FragmentedFiles += folder.FragmentedFiles();

                if (AnalyseSubFolders)
                {
                    ArrayList arrayList = folder.GetSubFolders();

                    foreach (FolderInfo subFolder in arrayList)
                    {
                        if (StopAnalyse == true) break;
                        AnalyseFolder(subFolder);
                    }
                }
            }
            // A folder that cannot be read is passed over, as the tree passes it over.
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            // Told after its sub-folders, whose states NoteFolderUpdated reads.
            this.Invoke(noteFolderUpdated, folder);
        }
    }
}
