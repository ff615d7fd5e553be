using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace FileDefrag
{
    public class Defrag
    {
        /// <summary>
        /// LCN value that marks an extent with no disk clusters, as checked in ScanFile.
        /// </summary>
        public const int LLINVALID = -1;

        //
        // The hVolume argument is the handle of the volume which you want to read.
        //
        // The startVCN argument specifies the starting virtual cluster number (VCN) for which the data will be returned, and 
        // endVCN specifies the ending VCN.
        //
        // For each Logical Cluster Number (LCN) we now have some number of contiguous disk space in VCN
        // Our clucstorPair will contain an LCN as a Key and VCN as data. 
        // All pairs get added to clusterPairs as a List not dictionary to ensure correct order.
        // The pairs can be used later to move clusters around, where the LCN and VCN are used as a VCN & LCN pair
        // And can be issued to FSCTL_MOVE_FILE which is less likely to result in fragmentation

        public class VolumeInfo
        {
            public IntPtr hVolume = IntPtr.Zero;
        }

        /// <summary>
        /// One extent of a file: the VCN range it covers, where it starts on disk, and whether it
        /// is compressed or out of line with the extent before it.
        /// </summary>
        public struct ClusterPair
        {
            public Int64 StartVCN;
            public Int64 EndVCN;

            public Int64 StartLCN;
            public Int64 BlockSize; // VCN end (number of clusters) - number of clusters (VCN) start = block size

            public bool bCompressed;    // Compressed cluster?
            public bool bFragmented;    // Fragmented cluster?
        }


        public delegate void DefragCallback(long numCluster, long totalClusters);

        //
        // This function scans a file to find out how many fragments it contains, and builds a list of
        // all the clusters it occupies sequentialy in clusterPairs.
        //
        public static bool ScanFile(string fileName, ref ArrayList clusterPairs, out Int64 numFragments, out Int64 totalClusters, out Int64 totalUncompressedClusters)
        {
            clusterPairs = new ArrayList();
            // Starts at 1 because even an unfragmented file is one fragment; each break adds one.
            numFragments = 1;
            totalClusters = 0;
            totalUncompressedClusters = 0;

            //
            // Create a handle for the file
            //
            IntPtr handle = Win32.CreateFile(fileName, 
                                       0x80000000,              // Read access
                                       3,                       // Share read and write
                                       IntPtr.Zero,             // Default security
                                       3,                       // Existing file
                                       0x22000000,              // Backup semantics + NoBuffering
                                       IntPtr.Zero);            // No template

            // INVALID_HANDLE_VALUE check; the flags request backup semantics so the file opens for
            // reading its layout.
            if (handle.ToInt32() == -1)
            {
                return false;       // ERROR: CreateFile failed.
            }


            Int64 startVCN = 0;                                 
            Int64 LastEndLCN = 0;
            int errorCode = 0;

            do
            {
                Win32.RETRIEVAL_POINTERS_BUFFER rpb = new Win32.RETRIEVAL_POINTERS_BUFFER();
                Win32.FSCTL_GetRetrievalPointers(handle, startVCN, ref errorCode, out rpb);
                // The buffer may start later than asked, so VCN counting restarts from what the
                // call reports.
                startVCN = rpb.StartingVcn;

                foreach (Win32.EXTENTS extent in rpb.Extents)
                {
                    // Clusters in this extent, e.g. NextVcn 120 after startVCN 100 gives 20.
                    Int64 vcnCount = extent.NextVcn - startVCN; 

                    ClusterPair vcnlcn = new ClusterPair();

                    //
                    // Start and end VCN
                    //
                    vcnlcn.StartVCN = startVCN;
                    vcnlcn.EndVCN = extent.NextVcn;

                    //
                    // Logical Cluster Number (LCN) is key
                    //
                    vcnlcn.StartLCN =  extent.Lcn;
                    vcnlcn.BlockSize = vcnlcn.EndVCN - vcnlcn.StartVCN;
                    vcnlcn.bFragmented = vcnlcn.bCompressed = false;

                    if (extent.Lcn != LLINVALID)       // If LCN is not compressed
                    {
                        // An extent that does not begin where the previous one ended is a new
                        // fragment; LastEndLCN 0 means no earlier extent, e.g. previous at LCN 500
                        // for 20 clusters gives LastEndLCN 520.
                        if (LastEndLCN != 0 && extent.Lcn != LastEndLCN)
                            vcnlcn.bFragmented = true;

                        //
                        // Count contiguous space in terms of LCN - Logical Cluster Number
                        //
                        LastEndLCN = extent.Lcn + vcnCount;

                        totalUncompressedClusters += vcnCount;
                    }
                    else
                        vcnlcn.bCompressed = true;

                    // Only an extent that breaks from the one before adds a fragment; an extent
                    // contiguous with it, or a compressed one, does not.
                    if (vcnlcn.bFragmented)
                    {
                        if (!vcnlcn.bCompressed)
                            numFragments++;
                    }

                    // A list keeps extents in VCN order, which MoveClusters relies on to lay them
                    // out back to back.
                    clusterPairs.Add(vcnlcn);           // Don't use dictionary, since it might not add clusters in order

                    totalClusters += vcnCount;

                    startVCN = extent.NextVcn;
                }
                
            } while (errorCode == Win32.ERROR_MORE_DATA);

            Win32.CloseHandle(handle);

            return true;
        }
        /// <summary>
        /// Free run of clusters; endLcn is exclusive, so the size is endLcn minus startLcn.
        /// </summary>
        private struct FREE_BLOCK
        {
            public Int64 startLcn, endLcn;
        }

        //
        // Locate a large enough block of free clusters to fit the block we wish to move
        //
        private static void FindNextFreeBlock(IntPtr hVolume, Int64 fromLcn, Int64 blocksize, ref Int64 startLcn, ref Int64 endLcn,
                  out ArrayList freeBlocks)
        {
            Win32.VOLUME_BITMAP_BUFFER volumeBitmap;
            bool bAllocated = true;

            startLcn = endLcn = 0;
            freeBlocks = new ArrayList();

            // Get volume bitmap
            bool bSuccess = Win32.FSCTL_GetVolumeBitmap(hVolume, fromLcn, out volumeBitmap);
            if (!bSuccess) return;

            // Stops at the end of the volume or of the bitmap returned, whichever is shorter.
            Int64 toLcn = Math.Min(volumeBitmap.ClustersToEndOfVol, volumeBitmap.Map.Length * 8);

            byte[] Mask = { 1, 2, 4, 8, 16, 32, 64, 128 };

            for (Int64 clusterIndex = volumeBitmap.StartLCN; clusterIndex < toLcn; clusterIndex++)
            {
                // Bit clusterIndex%8 of byte clusterIndex/8; a set bit means the cluster is in
                // use.
                byte alloc = (byte)(volumeBitmap.Map[clusterIndex / 8] & Mask[clusterIndex % 8]);

                if (bAllocated && alloc == 0)
                {
                    bAllocated = false;
                    startLcn = volumeBitmap.StartLCN + clusterIndex;
                }

                if (!bAllocated)
                {
                    // A free run ends at the next used cluster or at the last cluster of the
                    // volume.
                    if (alloc != 0 || clusterIndex == (volumeBitmap.ClustersToEndOfVol - 1))
                    {
                        endLcn = volumeBitmap.StartLCN + clusterIndex;

                        Int64 freespace = endLcn - startLcn;
                        // Only runs big enough for the whole file are kept; an exact fit stops the
                        // scan early.
                        if (blocksize <= freespace)
                        {
                            FREE_BLOCK freeBlock = new FREE_BLOCK();
                            freeBlock.startLcn = startLcn;
                            freeBlock.endLcn = endLcn;

                            freeBlocks.Add(freeBlock);
                            if (blocksize == freespace)
                                return; // decent match found
                        }

                        bAllocated = true;
                    }
                }
            }
        }


        //
        // Find a block of free space that's just bigger than the one we're moving
        //
        private static bool FindClusterBlock(IntPtr hVolume, Int64 numClusters, ref Int64 startLcn)
        {
            Int64 endLcn, freespace;

            Int64 fromLcn = 0;

            Int64 bestfitspace = -1;
            Int64 bestfitlcn = 0;

            endLcn = -1;
            freespace = 0;

            ArrayList freeBlocks;
            FindNextFreeBlock(hVolume, fromLcn, numClusters, ref startLcn, ref endLcn, out freeBlocks);

            // Find block that's just big enough to fit
            foreach (FREE_BLOCK freeBlock in freeBlocks)
            { 
                 freespace = freeBlock.endLcn - freeBlock.startLcn;
                 
                 // Leave a buffer 
                 if (freespace == numClusters)
                 {
                     startLcn = freeBlock.startLcn;
                     return true;
                 }
                 else if (freespace >= (numClusters + 2))
                 {
                     // Of those, the smallest run wins, to leave larger free space intact.
                     if (freespace < bestfitspace || bestfitspace == -1)
                     {
                         bestfitspace = freespace;
                         bestfitlcn = freeBlock.startLcn;
                     }
                 }
            }

            if (bestfitspace != -1)     // Found a good fit
            {
                startLcn = bestfitlcn;
                return true;
            }

            return false;      
        }

        // Move clusters around using FSCTL_MOVE_FILE
        private static bool MoveClusters(string fileName, ref ArrayList clusterPairs, IntPtr hVolume, ref Int64 toLCN, DefragCallback callBack)
        {
            // Share flag 7 adds delete sharing so the move does not block other users of the file.
            IntPtr hFile = Win32.CreateFile(fileName, 0x80000000,       // Read access
                            7,                                          // Share read, write and delete
                            IntPtr.Zero, 3,                             // Existing file
                            0x22000000,                                 // Backup semantics + NoBuffering
                            IntPtr.Zero);

            if (hFile.ToInt32() == -1)
            {
                return false;       // ERROR: CreateFile failed.
            }

            int dwMoveResult = 0;
            bool bSuccess = true;
            int count = 0;

            foreach (ClusterPair pair in clusterPairs)
            {
                if (!pair.bCompressed)              // Ignore compressed
                {
                    // The && means that after the first failed move, later extents are not moved
                    // but toLCN still advances.
                    bSuccess = bSuccess && Win32.FSCTL_MoveFile(hVolume, hFile, toLCN, pair.StartVCN, (int) pair.BlockSize, ref dwMoveResult);

                    // Extents are placed back to back from the chosen start, e.g. 20 then 30
                    // clusters at LCN 1000 land at 1000 and 1020.
                    toLCN += pair.BlockSize;

                    if (callBack != null)
                    {
                        count++;
                        // Reports extents moved against all extents, compressed ones included, so
                        // the count may stop short of the total.
                        callBack(count,  clusterPairs.Count);
                    }
                }
            }

            Win32.CloseHandle(hFile);

            return bSuccess;
        }

        /// <summary>
        /// Finds one free run that fits numClusters, then moves every uncompressed extent into it
        /// in order.
        /// </summary>
        public static bool MoveFile(string fileName, ref ArrayList clusterPairs, Int64 numClusters, IntPtr hVolume, DefragCallback callBack)
        {
            Int64 startLcn = 0;

            if (!FindClusterBlock(hVolume, numClusters, ref startLcn))
                return false;

            if (!MoveClusters(fileName, ref clusterPairs, hVolume, ref startLcn, callBack))
                return false;

            return true;
        }

    }
}
