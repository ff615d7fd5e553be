using System;
using System.Runtime.InteropServices;

namespace FileDefrag
{
    /// <summary>
    /// The part of the Windows volume API that Defrag and FolderInfo call: kernel32's CreateFile,
    /// CloseHandle and DeviceIoControl with the defragmentation control codes, their buffers
    /// marshalled by hand in the layouts that Windows uses.
    /// </summary>
    public static class Win32
    {
        const uint FSCTL_GET_VOLUME_BITMAP = 0x0009006F;
        const uint FSCTL_GET_RETRIEVAL_POINTERS = 0x00090073;
        const uint FSCTL_MOVE_FILE = 0x00090074;

        public const int ERROR_MORE_DATA = 0xEA;

        // Room for this many extents a call; Defrag.ScanFile asks again while ERROR_MORE_DATA is returned.
        const int EXTENTS_PER_CALL = 32;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile(string fileName, uint access, uint share, IntPtr security, uint disposition, uint flags, IntPtr template);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool DeviceIoControl(IntPtr device, uint ioControlCode, IntPtr inBuffer, int inBufferSize,
                                           IntPtr outBuffer, int outBufferSize, ref int bytesReturned, IntPtr overlapped);

        public struct EXTENTS
        {
            public Int64 NextVcn;
            public Int64 Lcn;
        }

        public struct RETRIEVAL_POINTERS_BUFFER
        {
            public Int64 StartingVcn;
            public EXTENTS[] Extents;
        }

        public struct VOLUME_BITMAP_BUFFER
        {
            public Int64 StartLCN;
            public Int64 ClustersToEndOfVol;
            public byte[] Map;
        }

        //
        // STARTING_VCN_INPUT_BUFFER in, RETRIEVAL_POINTERS_BUFFER out: ExtentCount at 0, StartingVcn at 8,
        // then NextVcn and Lcn of each extent, 16 bytes an extent, from 16.
        //
        public static void FSCTL_GetRetrievalPointers(IntPtr file, Int64 startVCN, ref int errorCode, out RETRIEVAL_POINTERS_BUFFER buffer)
        {
            // Header of 16 bytes, then 16 a extent: 16 + 16 * 32 = 528 bytes.
            int outSize = 16 + 16 * EXTENTS_PER_CALL;
            IntPtr input = Marshal.AllocHGlobal(8);
            IntPtr output = Marshal.AllocHGlobal(outSize);
            try
            {
                Marshal.WriteInt64(input, startVCN);
                int bytesReturned = 0;

                // The error is read only when the call fails; SetLastError on the import keeps it
                // valid here.
                errorCode = DeviceIoControl(file, FSCTL_GET_RETRIEVAL_POINTERS, input, 8, output, outSize, ref bytesReturned, IntPtr.Zero)
                    ? 0 : Marshal.GetLastWin32Error();

                buffer = new RETRIEVAL_POINTERS_BUFFER();
                buffer.StartingVcn = startVCN;
                // On any other error the caller gets startVCN back with no extents, so a loop on
                // ERROR_MORE_DATA ends.
                buffer.Extents = new EXTENTS[0];

                // ERROR_MORE_DATA still fills the buffer with as many extents as fit, so they are
                // read in both cases.
                if (errorCode == 0 || errorCode == ERROR_MORE_DATA)
                {
                    buffer.StartingVcn = Marshal.ReadInt64(output, 8);
                    // ExtentCount is 32 bits; bytes 4 to 7 are padding that keeps StartingVcn at
                    // 8.
                    buffer.Extents = new EXTENTS[Marshal.ReadInt32(output, 0)];
                    for (int i = 0; i < buffer.Extents.Length; i++)
                    {
                        // Extent 2, for example, has NextVcn at 48 and Lcn at 56.
                        buffer.Extents[i].NextVcn = Marshal.ReadInt64(output, 16 + 16 * i);
                        buffer.Extents[i].Lcn = Marshal.ReadInt64(output, 24 + 16 * i);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(input);
                Marshal.FreeHGlobal(output);
            }
        }

        //
        // STARTING_LCN_INPUT_BUFFER in, VOLUME_BITMAP_BUFFER out: StartingLcn at 0, BitmapSize at 8, the
        // bitmap from 16. A first short answer gives the size; the buffer is then made large enough.
        //
        public static bool FSCTL_GetVolumeBitmap(IntPtr volume, Int64 startLCN, out VOLUME_BITMAP_BUFFER bitmap)
        {
            bitmap = new VOLUME_BITMAP_BUFFER();
            // The first try has 4096 bitmap bytes, room for 32,768 clusters.
            int outSize = 16 + 4096;
            IntPtr input = Marshal.AllocHGlobal(8);
            try
            {
                Marshal.WriteInt64(input, startLCN);
                while (true)
                {
                    IntPtr output = Marshal.AllocHGlobal(outSize);
                    try
                    {
                        int bytesReturned = 0;
                        bool bSuccess = DeviceIoControl(volume, FSCTL_GET_VOLUME_BITMAP, input, 8, output, outSize, ref bytesReturned, IntPtr.Zero);
                        // Any other error returns false, and bitmap keeps its defaults with a null
                        // Map.
                        if (!bSuccess && Marshal.GetLastWin32Error() != ERROR_MORE_DATA)
                            return false;

                        // BitmapSize counts clusters from startLCN to the volume's end and is
                        // filled even in a short answer.
                        Int64 bitmapSize = Marshal.ReadInt64(output, 8);
                        if (!bSuccess)
                        {
                            // One bit a cluster, rounded up to whole bytes: 1000 clusters need 125
                            // bytes, 1001 need 126, plus the 16-byte header.
                            outSize = 16 + (int)((bitmapSize + 7) / 8);
                            // The finally frees this buffer before the next pass allocates the
                            // larger one.
                            continue;
                        }

                        bitmap.StartLCN = Marshal.ReadInt64(output, 0);
                        bitmap.ClustersToEndOfVol = bitmapSize;
                        bitmap.Map = new byte[(bitmapSize + 7) / 8];
                        Marshal.Copy(output + 16, bitmap.Map, 0, bitmap.Map.Length);
                        return true;
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(output);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(input);
            }
        }

        //
        // MOVE_FILE_DATA in: FileHandle at 0, StartingVcn at 8, StartingLcn at 16, ClusterCount at 24.
        //
        public static bool FSCTL_MoveFile(IntPtr volume, IntPtr file, Int64 startLCN, Int64 startVCN, int clusterCount, ref int bytesReturned)
        {
            IntPtr input = Marshal.AllocHGlobal(32);
            try
            {
                // WriteIntPtr writes only 4 bytes in a 32-bit process; zeroing all 8 first keeps
                // the rest of the handle slot clear.
                Marshal.WriteInt64(input, 0, 0);
                Marshal.WriteIntPtr(input, 0, file);
                Marshal.WriteInt64(input, 8, startVCN);
                Marshal.WriteInt64(input, 16, startLCN);
                Marshal.WriteInt32(input, 24, clusterCount);
                // The last 4 bytes are padding; AllocHGlobal memory is not cleared, so they are
                // zeroed.
                Marshal.WriteInt32(input, 28, 0);

                // There is no output buffer; bytesReturned goes back through the caller's ref.
                return DeviceIoControl(volume, FSCTL_MOVE_FILE, input, 32, IntPtr.Zero, 0, ref bytesReturned, IntPtr.Zero);
            }
            finally
            {
                Marshal.FreeHGlobal(input);
            }
        }
    }
}
