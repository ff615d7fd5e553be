using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace FileDefrag.Tests
{
    /// <summary>
    /// The built exe in command-line mode, run as a user runs it on the stand-in's volume.
    /// </summary>
    public class CommandLineTests
    {
        static string Run(params string[] args)
        {
            // Each argument is quoted, so a path with spaces stays one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" \"" + string.Join("\" \"", args) + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // MONO_IOMAP=all turns on Mono's mapping of Windows-style paths and case.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Output is read to its end before waiting, so a full pipe cannot stall the child
                // while the test waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // The exit code is 0 even for a missing path or an expired trial; those are
                // reported in the output.
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        [Fact]
        public void DefragmentsFilesAndFoldersAndReportsMissingPaths()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                volume.AddFolderOfFiles();
                string deep = volume.AddFile(Path.Combine("sub", "d.bin"), "70+1 80+2");
                string missing = Path.Combine(volume.Folder, "missing.bin");

                // A file, a folder and a missing path in one run, each answered on its own line.
                string output = Run(deep, volume.Folder, missing);

                Assert.Contains(deep + ": 2 fragments before, 1 after", output);
                Assert.Contains(Path.Combine(volume.Folder, "a.bin") + ": 2 fragments before, 1 after", output);
                Assert.Contains(Path.Combine(volume.Folder, "c.bin") + ": 3 fragments before, 1 after", output);
                Assert.Contains(missing + ": no such file or folder", output);
                Assert.Single(volume.Runs(deep).Split(' '));
                Assert.Single(volume.Runs(Path.Combine(volume.Folder, "c.bin")).Split(' '));
            }
        }

        [Fact]
        public void ExpiredTrialChangesNothing()
        {
            using (TestVolume volume = new TestVolume(1000))
            {
                string file = volume.AddFile("a.bin", "10+2 20+2");
                string appData = Directory.CreateDirectory(Path.Combine(volume.AllUsers, "EldaRa", "FileDefrag2")).FullName;
                // The child finds its data under ALLUSERSPROFILE; a date 16 days back is past the
                // trial period.
                File.WriteAllText(Path.Combine(appData, "install.dat"), DateTime.UtcNow.AddDays(-16).ToString("o"));

                string output = Run(file);

                Assert.Equal("The trial period has now expired", output.Trim());
                // Runs unchanged: nothing on the volume was moved.
                Assert.Equal("10+2 20+2", volume.Runs(file));
            }
        }
    }
}
