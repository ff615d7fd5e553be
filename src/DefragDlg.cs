/*
 * Shows progress while a folder tree or a given list of files is defragmented on a worker thread,
 * and closes itself when done. Load creates the delegates and starts DefragThread. The worker
 * reaches the controls only by passing those delegates to Invoke, so label and progress updates
 * run on the UI thread while the worker waits. Cancel only sets StopDefrag, which the worker
 * checks before each file and subfolder, so the file in progress still finishes. At the end the
 * volume is closed, a message is shown if any file failed, and the form closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;   

namespace FileDefrag
{
    public partial class DefragDlg : Form
    {
        FolderInfo SelectedFolder;
        bool DefragSubFolders;
        /// <summary>
        /// Set only by the file-list constructor; DefragThread treats non-null as file-list mode
        /// instead of walking SelectedFolder.
        /// </summary>
        ArrayList SelectedFiles;
 
        Thread workerThread;

        /// <summary>
        /// Both counts feed the "Files" label and the percentage; NumFilesDefragged rises for each
        /// file tried, whether or not it succeeded.
        /// </summary>
        int TotalFiles;
        int NumFilesDefragged;

        bool StopDefrag;

        Defrag.VolumeInfo VolumeInfo;

        String titleDefault = "Defragmenting...";
        /// <summary>
        /// Starting at -1 makes the first percentage, even 0, update the title and the bar.
        /// </summary>
        int prevPercent = -1;
        bool DefragSuccess = true;
      
        public DefragDlg(ref FolderInfo folder, bool defragSubFolders)
        {
            InitializeComponent();

            SelectedFolder = folder;
            DefragSubFolders = defragSubFolders;
      
        }

        public DefragDlg(ref ArrayList files, ref FolderInfo folder)
        {
            InitializeComponent();

            SelectedFiles = files;
            SelectedFolder = folder;
        }


        private void DefragDlg_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            // These must exist before the thread starts, since the worker passes these fields to
            // Invoke.
            showFileCount = new ShowFileCountDelegate(ShowFileCount);
            defragCallback = new Defrag.DefragCallback(DefragCallback);
            showClusterCount = new ShowClusterCountDelegate(ShowClusterCount);
            defragComplete = new DefragCompleteDelegate(DefragComplete);
            noteFolderUpdated = new NoteFolderUpdatedDelegate(NoteFolderUpdated);

            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Step = 1;
            
            ShowFileCount(null);

            workerThread = new Thread(new ThreadStart(DefragThread));
            workerThread.Start();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            StopDefrag = true;
            cancelbutton.Text = "Cancelling...";
            cancelbutton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }

        public delegate void NoteFolderUpdatedDelegate(FolderInfo folder);
        public NoteFolderUpdatedDelegate noteFolderUpdated;
        private void NoteFolderUpdated(FolderInfo folder)
        {
            // Runs on the UI thread through Invoke; it rescans the folder's files, then passes the
            // folder to the main form.
            folder.GetFiles(true);
            Program.theForm.NoteFolderUpdated(folder);      
        }

        public delegate void ShowFileCountDelegate(string folderPath);
        public ShowFileCountDelegate showFileCount;
        private void ShowFileCount(string folderPath)
        {
            labelFiles.Text = "Files : " + NumFilesDefragged.ToString("#,0") + " / " + TotalFiles.ToString("#,0");
            // An empty string keeps the folder last shown; DefragThread and CountFiles pass it to
            // refresh only the counts.
            if (folderPath != "") 
               labelFolder.Text = folderPath;

            if (TotalFiles > 0)
            {
                
                // Integer division rounds down: 3 of 8 files gives 37. Only a change of whole
                // percent redraws. The TotalFiles check above avoids dividing by zero before
                // anything is counted.
                int percent = NumFilesDefragged * 100 / TotalFiles;
                if (percent != prevPercent)
                {
                    this.Text = titleDefault + " (" + percent.ToString() + "%)";
                    progressBar.Value = percent;
                    prevPercent = percent;
                }
            }
        }

        public delegate void ShowClusterCountDelegate(long numCluster, long totalClusters);
        public ShowClusterCountDelegate showClusterCount;
        private void ShowClusterCount(long numCluster, long totalClusters)
        {
            labelClusters.Text = "Clusters : " + numCluster.ToString("#,0") + " / " + totalClusters.ToString("#,0");
        }


        public Defrag.DefragCallback defragCallback;
        private void DefragCallback(long numCluster, long totalClusters)
        {
            // Called on the worker thread from the Defrag move loop, and blocks until the UI
            // thread has redrawn the label.
            this.Invoke(showClusterCount, numCluster, totalClusters);
        }

        public delegate void DefragCompleteDelegate();
        public DefragCompleteDelegate defragComplete;
        private void DefragComplete()
        {
            if (!DefragSuccess)
                MessageBox.Show(this, "One or more files could not be defragmented", "Defragment");

            this.Close();
        }


        private void DefragThread()
        {
            // This volume handle is shared by every file's Defragment call and is released only
            // after all files are done.
            VolumeInfo = SelectedFolder.GetVolume();

            if (SelectedFiles != null)
            {
                TotalFiles = SelectedFiles.Count;
                DefragFiles(SelectedFolder, ref SelectedFiles);
            }
            else
            {
                CountFiles(SelectedFolder);
                DefragFolder(SelectedFolder);
            }

            this.Invoke(showFileCount, "");

            SelectedFolder.CloseVolume(VolumeInfo);

            // Leaves the final counts on screen for a second before the completion step closes the
            // form.
            Thread.Sleep(1000);
            this.Invoke(defragComplete);
        }

        private void DefragFiles(FolderInfo folder, ref ArrayList files)
        {
            // A null list returns before the folder is reported as updated.
            if (files == null)
                return;

            foreach (FileDetails fileDetails in files)
            {
                if (StopDefrag == true) break;

                this.Invoke(showFileCount, folder.FullPath);
                // Resets the cluster label to zero of this file's pair count before Defragment
                // reports progress through defragCallback.
                this.Invoke(showClusterCount, 0, fileDetails.ClusterPairs.Count);

                // Once one file fails, later results cannot clear the flag; later files are still
                // defragmented.
                DefragSuccess = fileDetails.Defragment(VolumeInfo, defragCallback) && DefragSuccess;
                NumFilesDefragged++;
            }

            // Runs after the loop even when cancelled, so the folder is rescanned and reported for
            // the files already processed.
            this.Invoke(noteFolderUpdated, folder);
        }

        private void CountFiles(FolderInfo folder)
        {
            // The whole tree is counted before any file is moved, so the percentage has a fixed
            // total.
            TotalFiles += folder.FragmentedFiles();

            this.Invoke(showFileCount, "");

            if (DefragSubFolders && folder.GotSubFolders())
            {
                ArrayList arrayList = folder.GetSubFolders();

                foreach (FolderInfo subFolder in arrayList)
                {
                    if (StopDefrag == true) break;
                    CountFiles(subFolder);
                }
            }
        }

        private void DefragFolder(FolderInfo folder)
        {
            ArrayList files = folder.GetFiles(false);

            DefragFiles(folder, ref files);

            if (DefragSubFolders && folder.GotSubFolders())
            {
                ArrayList arrayList = folder.GetSubFolders();

                foreach (FolderInfo subFolder in arrayList)
                {
                    if (StopDefrag == true) break;
                    DefragFolder(subFolder);
                }
            }
        }
   }
}
