/*
 * Defragments the files named on the command line, one argument at a time. Each argument becomes a
 * full path and is resolved to the tree's FolderInfo by walking down from the fixed disk that
 * holds it. Its files are collected as FileDetails, and the folder's volume is opened. Each file
 * with more than one fragment is moved and a before-and-after line is printed. The volume is
 * closed before the next argument.
 */
using System;
using System.Collections;
using System.IO;

namespace FileDefrag
{
    /// <summary>
    /// Command-line mode: each argument is a file, analysed and defragmented when fragmented, or a
    /// folder whose own fragmented files are defragmented (this folder only, as the trial edition's
    /// window allows).
    /// </summary>
    public class CommandLine
    {
        string[] Paths;

        public CommandLine(string[] args)
        {
            Paths = args;
        }

        public void Run()
        {
            foreach (string arg in Paths)
            {
                string path = Path.GetFullPath(arg);
                // A root such as "C:\" keeps its separator to match its disk's FullPath, while
                // "C:\Temp\" becomes "C:\Temp", the form sub-folders hold and that FindFolder's
                // exact comparison needs.
                if (path.Length > Path.GetPathRoot(path).Length)
                    path = path.TrimEnd(Path.DirectorySeparatorChar);

                ArrayList files = new ArrayList();
                FolderInfo folder;
                if (File.Exists(path))
                {
                    folder = FindFolder(Path.GetDirectoryName(path));
                    FileDetails file = new FileDetails(new FileInfo(path));
                    if (!file.Scan())
                    {
                        Console.WriteLine(path + ": could not be defragmented");
                        continue;
                    }
                    files.Add(file);
                }
                else if (Directory.Exists(path))
                {
                    folder = FindFolder(path);
                    // Only the folder's fragmented entries come back, so every file listed here
                    // has more than one fragment.
                    files = folder.GetFiles(true);
                }
                else
                {
                    Console.WriteLine(path + ": no such file or folder");
                    continue;
                }

                Defrag.VolumeInfo volume = folder.GetVolume();
                foreach (FileDetails file in files)
                {
                    Int64 before = file.NumFragments;
                    // A file named on its own may have a single fragment; it skips Defragment and
                    // prints the same count before and after.
                    if (before > 1 && !file.Defragment(volume, null))
                        Console.WriteLine(file.FullPath + ": could not be defragmented, " + before + " fragments");
                    else
                        Console.WriteLine(file.FullPath + ": " + before + " fragments before, " + file.NumFragments + " after");
                }
                folder.CloseVolume(volume);
            }
        }

        /// <summary>
        /// The folder as the tree holds it, reached from its disk, so that it opens its disk's volume.
        /// </summary>
        static FolderInfo FindFolder(string path)
        {
            FolderInfo folder = null;
            foreach (FolderInfo disk in FolderInfo.GetRootFolders())
            {
                // The longest matching root wins, so a disk whose root lies inside another's is
                // chosen over it.
                if (IsWithin(path, disk) && (folder == null || disk.FullPath.Length > folder.FullPath.Length))
                    folder = disk;
            }
            while (folder.FullPath != path)
            {
                FolderInfo next = null;
                foreach (FolderInfo subFolder in folder.GetSubFolders())
                {
                    if (IsWithin(path, subFolder))
                        next = subFolder;
                }
                folder = next;
            }
            return folder;
        }

        static bool IsWithin(string path, FolderInfo folder)
        {
            // Trimming and then appending the separator turns "C:\" into "C:\" and "C:\Temp" into
            // "C:\Temp\", so "C:\Temp2" is not taken as lying within "C:\Temp".
            return path == folder.FullPath || path.StartsWith(folder.FullPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
        }
    }
}
