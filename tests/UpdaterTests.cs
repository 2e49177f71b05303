/*
 * These tests drive the updater executable from start to finish. A FileHost serves a version list
 * and its packages, and a ProgramFolder is given that list's URL and runs or starts autoUpd.exe in
 * it. The assertions then check the extracted files, the recorded local versions, whether the
 * application started and which packages the server handed out. The using blocks dispose the
 * server and the folder after each test.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void Update_ExtractsNewerVersionsInVersionOrder_RecordsThemAndStartsApplication()
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.10", "p10.zip", "ten.txt"), ("1.0.0.9", "p9.zip", "nine.txt"));

                folder.Run("autoUpd.exe");

                Assert.True(folder.ApplicationStarted());
                // Each listed file is expected to hold its own version string, which shows which
                // package wrote it.
                Assert.Equal("1.0.0.9", File.ReadAllText(folder.FilePath("nine.txt")));
                Assert.Equal("1.0.0.10", File.ReadAllText(folder.FilePath("ten.txt")));
                // The downloaded archive is expected to be gone from the folder after extraction.
                Assert.False(File.Exists(folder.FilePath("p9.zip")));
                Assert.Equal(new[] { "1.0.0.9", "1.0.0.10" }, folder.LocalVersions());
            }
        }

        [Fact]
        public void UpToDate_DownloadsNothing_AndStartsApplication()
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.9", "p9.zip", "nine.txt"), ("1.0.0.10", "p10.zip", "ten.txt"));
                // Both listed versions are already recorded locally, so nothing on the list is
                // newer.
                folder.WriteLocalVersions("1.0.0.9", "1.0.0.10");

                folder.Run("autoUpd.exe");

                Assert.True(folder.ApplicationStarted());
                // An unserved p10.zip shows that no download was attempted.
                Assert.False(server.Served("p10.zip"));
                Assert.Equal(new[] { "1.0.0.9", "1.0.0.10" }, folder.LocalVersions());
            }
        }

        [Fact]
        public void UpdaterPackage_IsDownloadedButNeitherExtractedNorRecorded()
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.11", "autoUpd.zip", "updater.txt"));
                folder.WriteLocalVersions("1.0.0.10");

                folder.Run("autoUpd.exe");

                Assert.True(folder.ApplicationStarted());
                Assert.True(server.Served("autoUpd.zip"));
                Assert.False(File.Exists(folder.FilePath("updater.txt")));
                Assert.Equal(new[] { "1.0.0.10" }, folder.LocalVersions());
            }
        }

        [Fact]
        public void FailedDownload_ShowsTheError_AndInstallsNoLaterVersion()
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.1", "p1.zip", "one.txt"), ("1.0.0.2", "p2.zip", null), ("1.0.0.3", "p3.zip", "three.txt"));
                folder.WriteLocalVersions("1.0.0.0");

                using (Process updater = folder.Start("autoUpd.exe", false))
                {
                    // A start is used instead of a run, so the test can watch the log while the
                    // updater is still alive.
                    Assert.True(ProgramFolder.WaitFor(() => folder.LogCount("(404)") > 0));
                    // The pause gives the updater time to go on after the error, so staying alive
                    // means it is waiting on the shown error.
                    Thread.Sleep(2000);
                    Assert.False(updater.HasExited);
                    Assert.False(server.Served("p3.zip"));
                    Assert.False(File.Exists(folder.FilePath("started.txt")));
                    Assert.Equal(new[] { "1.0.0.0" }, folder.LocalVersions());
                    // The updater waits on its error and would not exit by itself.
                    updater.Kill();
                }
            }
        }

        [Fact]
        public void PackageWithoutLength_IsExtracted()
        {
            // The packages are served without a length, and extraction must still succeed.
            using (FileHost server = new FileHost(withoutLength: true))
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.1", "p1.zip", "one.txt"));

                folder.Run("autoUpd.exe");

                Assert.Equal("1.0.0.1", File.ReadAllText(folder.FilePath("one.txt")));
                Assert.Equal(new[] { "1.0.0.1" }, folder.LocalVersions());
            }
        }

        /// <summary>A folder named like the package's file blocks its extraction, as a locked file does on Windows.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BlockedExtraction_IsRetriedOnce_AndRecordedOnlyWhenDone(bool freedBeforeRetry)
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.1", "p1.zip", "one.txt"));
                folder.WriteLocalVersions("1.0.0.0");
                Directory.CreateDirectory(folder.FilePath("one.txt"));

                using (Process updater = folder.Start("autoUpd.exe", false))
                {
                    // Each extraction attempt that hits the blocking folder writes one "already
                    // exists" log entry, so a count of 1 marks the first attempt.
                    Assert.True(ProgramFolder.WaitFor(() => folder.LogCount("already exists") == 1));
                    if (freedBeforeRetry)
                    {
                        // Removing the folder between the attempts lets the single retry succeed.
                        Directory.Delete(folder.FilePath("one.txt"));
                        Assert.True(updater.WaitForExit(30000));
                        Assert.True(folder.ApplicationStarted());
                        Assert.Equal("1.0.0.1", File.ReadAllText(folder.FilePath("one.txt")));
                        Assert.Equal(new[] { "1.0.0.0", "1.0.0.1" }, folder.LocalVersions());
                    }
                    else
                    {
                        // The second failure shows an error and waits for it to be closed.
                        Assert.True(ProgramFolder.WaitFor(() => folder.LogCount("already exists") == 2));
                        // The pause shows the updater stays open instead of starting the
                        // application.
                        Thread.Sleep(2000);
                        Assert.False(updater.HasExited);
                        Assert.False(File.Exists(folder.FilePath("started.txt")));
                        Assert.Equal(new[] { "1.0.0.0" }, folder.LocalVersions());
                        updater.Kill();
                    }
                }
            }
        }
    }
}
