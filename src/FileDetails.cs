using System;
using System.Collections;
using System.IO;

namespace FileDefrag
{
    /// <summary>
    /// One analysed file or folder: its layout on disk as Defrag.ScanFile reads it, and the figures
    /// that the file list and the dialogs show.
    /// </summary>
    public class FileDetails
    {
        public string Name { get; private set; }
        public string FullPath { get; private set; }
        public bool IsFolder { get; private set; }
        /// <summary>
        /// Size in KB, rounded up.
        /// </summary>
        public Int64 FileSize { get; private set; }
        public Int64 NumFragments { get; private set; }
        public double FragmentationPC { get; private set; }
        public DateTime Modified { get; private set; }
        public ArrayList ClusterPairs;

        FileSystemInfo Info;

        public FileDetails(FileSystemInfo info)
        {
            Info = info;
            Name = info.Name;
            FullPath = info.FullName;
            IsFolder = info is DirectoryInfo;
        }

        /// <summary>
        /// Reads the file's extents and works out its fragments; false when it cannot be opened.
        /// </summary>
        public bool Scan()
        {
            Int64 numFragments, totalClusters, totalUncompressedClusters;

            if (!Defrag.ScanFile(FullPath, ref ClusterPairs, out numFragments, out totalClusters, out totalUncompressedClusters))
                return false;

            // The share of the file's clusters that lie in extents out of line with the one before.
            Int64 fragmentedClusters = 0;
            foreach (Defrag.ClusterPair pair in ClusterPairs)
            {
                if (pair.bFragmented)
                    fragmentedClusters += pair.BlockSize;
            }

            FileSize = IsFolder ? 0 : (((FileInfo)Info).Length + 1023) / 1024;
            Modified = Info.LastWriteTime;
            NumFragments = numFragments;
            FragmentationPC = (totalClusters == 0) ? 0 : Math.Round(fragmentedClusters * 100.0 / totalClusters, 2);
            return true;
        }

        public bool Defragment(Defrag.VolumeInfo volume, Defrag.DefragCallback callBack)
        {
            // Compressed extents stay where they are, so only the others need room.
            Int64 numClusters = 0;
            foreach (Defrag.ClusterPair pair in ClusterPairs)
            {
                if (!pair.bCompressed)
                    numClusters += pair.BlockSize;
            }

            bool bSuccess = Defrag.MoveFile(FullPath, ref ClusterPairs, numClusters, volume.hVolume, callBack);

            // Scanned again so that the list shows where the file now lies.
            Scan();
            return bSuccess;
        }
    }
}
