using System;
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

namespace FileDefrag.Tests
{
    /// <summary>
    /// Defrag.cs on Win32.cs and the stand-in's volume, called as the program calls them.
    /// </summary>
    public class VolumeTests
    {
        static long Scan(string path, out ArrayList clusterPairs)
        {
            long numFragments, totalClusters, totalUncompressed;
            clusterPairs = null;
            // ScanFile fills clusterPairs, passed in as null.
            Assert.True(Defrag.ScanFile(path, ref clusterPairs, out numFragments, out totalClusters, out totalUncompressed));
            return numFragments;
        }

        // Moves the file on its disk's volume, opened and closed as DefragDlg does.
        static bool Move(string path, ArrayList clusterPairs, long numClusters)
        {
            FolderInfo disk = (FolderInfo)FolderInfo.GetRootFolders()[0];
            Defrag.VolumeInfo volume = disk.GetVolume();
            bool moved = Defrag.MoveFile(path, ref clusterPairs, numClusters, volume.hVolume, null);
            disk.CloseVolume(volume);
            return moved;
        }

        [Fact]
        public void FragmentedFileIsMovedIntoOneRun()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                string file = volume.AddFile("a.bin", "100+2 200+3 300+4");
                // With this, 0 to 99 are taken except 40 to 44, a gap too small for 9 clusters.
                volume.Occupy("/elsewhere", "0+40 45+55");

                ArrayList clusterPairs;
                Assert.Equal(3, Scan(file, out clusterPairs));

                Assert.True(Move(file, clusterPairs, 9));

                Assert.Equal(1, Scan(file, out clusterPairs));
                // Into the smallest free run with room to spare: 203 to 300, not 102 to 200.
                Assert.Equal("203+9", volume.Runs(file));
            }
        }

        [Fact]
        public void FileWithMoreExtentsThanOneCallReturnsIsScannedWhole()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                // 40 single-cluster runs at 0, 10, ... 390, more than the 32 extents that one call
                // holds.
                string runs = string.Join(" ", new string[40].Select((_, i) => (i * 10) + "+1"));
                string file = volume.AddFile("many.bin", runs);

                ArrayList clusterPairs;
                Assert.Equal(40, Scan(file, out clusterPairs));
                Assert.Equal(40, clusterPairs.Count);
                // The last run is at 39 * 10 = 390.
                Assert.Equal(390, ((Defrag.ClusterPair)clusterPairs[39]).StartLCN);
            }
        }

        [Fact]
        public void FileTooLargeForAnyFreeRunIsRefused()
        {
            using (TestVolume volume = new TestVolume(100))
            {
                string file = volume.AddFile("big.bin", "0+10 20+10 40+10");
                // Only 90 to 99 are left free, 10 clusters, and the file's own clusters do not
                // count.
                volume.Occupy("/elsewhere", "10+10 30+10 50+40");

                ArrayList clusterPairs;
                Scan(file, out clusterPairs);
                Assert.False(Move(file, clusterPairs, 30));

                // A refused move leaves the runs as they were.
                Assert.Equal("0+10 20+10 40+10", volume.Runs(file));
            }
        }

        [Fact]
        public void MissingFileIsNotScanned()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                long numFragments, totalClusters, totalUncompressed;
                ArrayList clusterPairs = null;
                // A missing file returns false instead of throwing.
                Assert.False(Defrag.ScanFile(Path.Combine(volume.Folder, "missing.bin"), ref clusterPairs, out numFragments, out totalClusters, out totalUncompressed));
            }
        }
    }
}
