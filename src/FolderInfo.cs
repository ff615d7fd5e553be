using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace FileDefrag
{
    /// <summary>
    /// One disk or folder of the tree: its sub-folders, read once, and what its last analysis found.
    /// </summary>
    public class FolderInfo
    {
        public enum StateType { NO_FILES, SUB_FILES, HAS_FILES }

        public StateType State = StateType.NO_FILES;
        public TreeNode Node;

        public string Name { get; private set; }
        public string FullPath { get; private set; }
        public bool IsDisk { get; private set; }
        public FolderInfo ParentFolder { get; private set; }
        /// <summary>
        /// Entries scanned by the last analysis.
        /// </summary>
        public int TotalFiles { get; private set; }

        ArrayList SubFolders;
        ArrayList FragmentedFileList = new ArrayList();

        FolderInfo(string name, string fullPath, FolderInfo parentFolder)
        {
            Name = name;
            FullPath = fullPath;
            ParentFolder = parentFolder;
            IsDisk = (parentFolder == null);
        }

        public static ArrayList GetRootFolders()
        {
            ArrayList folders = new ArrayList();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady && drive.DriveType == DriveType.Fixed)
                {
                    // "C:\" shows as "C:"; a root that is only the separator, as "/" is, stays as it is.
                    string name = (drive.Name.Length > 1) ? drive.Name.TrimEnd(Path.DirectorySeparatorChar) : drive.Name;
                    folders.Add(new FolderInfo(name, drive.RootDirectory.FullName, null));
                }
            }
            return folders;
        }

        public ArrayList GetSubFolders()
        {
            if (SubFolders == null)
            {
                ArrayList subFolders = new ArrayList();
                foreach (string path in Directory.GetDirectories(FullPath))
                    subFolders.Add(new FolderInfo(Path.GetFileName(path), path, this));
                SubFolders = subFolders;
            }
            return SubFolders;
        }

        public bool GotSubFolders()
        {
            return SubFolders != null;
        }

        /// <summary>
        /// With rescan, analyses the folder's files and sub-folders and keeps the fragmented ones;
        /// either way returns what the last analysis kept.
        /// </summary>
        public ArrayList GetFiles(bool rescan)
        {
            if (rescan)
            {
                ArrayList fragmented = new ArrayList();
                int totalFiles = 0;
                foreach (FileSystemInfo info in new DirectoryInfo(FullPath).GetFileSystemInfos())
                {
                    FileDetails file = new FileDetails(info);
                    if (!file.Scan())
                        continue;

                    totalFiles++;
                    if (file.NumFragments > 1)
                        fragmented.Add(file);
                }
                TotalFiles = totalFiles;
                FragmentedFileList = fragmented;
            }
            return FragmentedFileList;
        }

        public bool HasFiles()
        {
            return FragmentedFileList.Count > 0;
        }

        public int FragmentedFiles()
        {
            return FragmentedFileList.Count;
        }

        public Defrag.VolumeInfo GetVolume()
        {
            FolderInfo disk = this;
            while (disk.ParentFolder != null)
                disk = disk.ParentFolder;

            Defrag.VolumeInfo volume = new Defrag.VolumeInfo();
            volume.hVolume = Win32.CreateFile(@"\\.\" + disk.Name,
                                       0xC0000000,              // Read and write access
                                       3,                       // Share read and write
                                       IntPtr.Zero,             // Default security
                                       3,                       // Existing volume
                                       0,
                                       IntPtr.Zero);            // No template
            return volume;
        }

        public void CloseVolume(Defrag.VolumeInfo volume)
        {
            Win32.CloseHandle(volume.hVolume);
            volume.hVolume = IntPtr.Zero;
        }
    }
}
