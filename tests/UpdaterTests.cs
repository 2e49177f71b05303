using System.IO;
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
                Assert.Equal("1.0.0.9", File.ReadAllText(folder.FilePath("nine.txt")));
                Assert.Equal("1.0.0.10", File.ReadAllText(folder.FilePath("ten.txt")));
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
                folder.WriteLocalVersions("1.0.0.9", "1.0.0.10");

                folder.Run("autoUpd.exe");

                Assert.True(folder.ApplicationStarted());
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
    }
}
