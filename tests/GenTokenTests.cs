/*
 * End-to-end checks that run GenToken's calls through Tests.exe in a throwaway ProgramFolder and
 * judge them by what the calls print and what their counterparts saw. Sign-up tests pair a
 * CrmServer process with a tsconfig1.json that points at it, and read the CRM's console lines to
 * see whether a form arrived. Update tests serve a version list from a FileHost and compare it
 * with a local version file written beforehand. The CRM process is killed in a finally block,
 * since it never ends on its own.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class GenTokenTests
    {
        /// <summary>Starts the CRM stand-in for admin/123qwe and writes the folder's tsconfig1.json with the given password.</summary>
        static Process StartCrm(ProgramFolder folder, string password, List<string> printed)
        {
            string url = "http://127.0.0.1:" + FileHost.FreePort() + "/";
            File.WriteAllText(folder.FilePath("tsconfig1.json"),
                "{ \"ConnectionStrings\": { \"Default\": \"" + url.TrimEnd('/') + "\" }, \"UserWS\": { \"Default\": \"admin\" }, \"PassWS\": { \"Default\": \"" + password + "\" } }");
            Process crm = folder.Start("CrmServer.exe " + url + " admin 123qwe", true);
            crm.OutputDataReceived += (s, e) => { if (e.Data != null) lock (printed) printed.Add(e.Data); };
            crm.BeginOutputReadLine();
            // The first printed line is the listening notice, so waiting for it keeps GenToken
            // from calling before the listener is up; WaitFor gives up after about 30 s.
            Assert.True(ProgramFolder.WaitFor(() => { lock (printed) return printed.Count > 0; }));
            return crm;
        }

        [Fact]
        public void SignUpForm_WithRightPair_ReachesCrmAndGetsYeucauId()
        {
            // The version list URL points at port 1, where nothing is served; these tests need
            // only the CRM.
            using (ProgramFolder folder = new ProgramFolder("http://127.0.0.1:1/version.xml"))
            {
                List<string> printed = new List<string>();
                Process crm = StartCrm(folder, "123qwe", printed);
                try
                {
                    string result = folder.Call("KiemTraThongTinCA");

                    // Tests.exe prints the helper's result serialized as JSON, so the checks are
                    // plain substring matches.
                    Assert.Contains("\"Success\":true", result);
                    Assert.Contains("\"YeucauId\":1", result);
                    // printed holds the listening notice and one "Registration received" line with
                    // the form as compact JSON, so "DichVu_Hddt":true matches without spaces.
                    string received = string.Join("\n", printed);
                    foreach (string field in new[] { "\"DichVu_Hddt\":true", "Nguyen Van An", "an@example.com", "0901234567", "0101234567", "Dang ky hoa don dien tu" })
                        Assert.Contains(field, received);
                }
                finally { crm.Kill(); }
            }
        }

        [Fact]
        public void SignUpForm_WithWrongPassword_Fails()
        {
            using (ProgramFolder folder = new ProgramFolder("http://127.0.0.1:1/version.xml"))
            {
                List<string> printed = new List<string>();
                Process crm = StartCrm(folder, "wrong", printed);
                try
                {
                    string result = folder.Call("KiemTraThongTinCA");

                    Assert.Contains("\"Success\":false", result);
                    Assert.Single(printed);
                }
                finally { crm.Kill(); }
            }
        }

        [Fact]
        public void Update_WithNewerVersion_HandsOverToUpdater()
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.1", "p1.zip", "one.txt"));
                folder.WriteLocalVersions("1.0.0.0");

                Assert.Equal("True", folder.Call("Update"));
                // started.txt comes from app.sh, the ApplicationFile that ProgramFolder set in the
                // updater's settings, so it shows the updater went as far as starting the
                // application.
                Assert.True(folder.ApplicationStarted());
                // The updater is expected to append the installed version after the old one.
                Assert.Equal(new[] { "1.0.0.0", "1.0.0.1" }, folder.LocalVersions());
            }
        }

        [Fact]
        public void Update_UpToDate_ReturnsFalse()
        {
            using (FileHost server = new FileHost())
            using (ProgramFolder folder = new ProgramFolder(server.Url + "version.xml"))
            {
                server.ListVersions(("1.0.0.1", "p1.zip", "one.txt"));
                folder.WriteLocalVersions("1.0.0.1");

                Assert.Equal("False", folder.Call("Update"));
                // No request for the package in the server log shows nothing was downloaded.
                Assert.False(server.Served("p1.zip"));
            }
        }

        [Fact]
        public void Update_WithoutServer_ReturnsFalse()
        {
            // Nothing listens on a port found free, so the download throws, and Update logs the
            // error and returns false.
            using (ProgramFolder folder = new ProgramFolder("http://127.0.0.1:" + FileHost.FreePort() + "/version.xml"))
            {
                Assert.Equal("False", folder.Call("Update"));
            }
        }

        [Fact]
        public void StartWithoutSettings_LogsAndShowsTheError()
        {
            using (ProgramFolder folder = new ProgramFolder("http://127.0.0.1:" + FileHost.FreePort() + "/version.xml"))
            {
                // ProgramFolder copied tsconfig1.json from the build output; removing it makes
                // GenToken start without settings.
                File.Delete(folder.FilePath("tsconfig1.json"));

                using (Process genToken = folder.Start("GenToken.exe", false))
                {
                    // GenToken is expected to write the error, naming the missing file, to
                    // Logloi/logfile.txt.
                    Assert.True(ProgramFolder.WaitFor(() => File.Exists(folder.FilePath("Logloi/logfile.txt")) && File.ReadAllText(folder.FilePath("Logloi/logfile.txt")).Contains("tsconfig1.json")));
                    // Still running: the error is shown rather than ending the program, so the
                    // test kills it itself.
                    Assert.False(genToken.HasExited);
                    genToken.Kill();
                }
            }
        }
    }
}
