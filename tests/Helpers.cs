/*
 * Test fixtures that give each test its own temporary folders and processes. ProgramFolder copies
 * the built programs into a GUID-named folder, points the updater's settings at a chosen version
 * list and at app.sh, and runs programs there under mono, so GenToken finds its files in
 * Application.StartupPath. FileHost runs python3's http.server over another such folder, collects
 * its console lines to tell which files were requested, and builds the version list and zip
 * packages it serves. Both delete their folder on Dispose, and WaitFor gives every startup check
 * the same limit of about 30 seconds.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Ionic.Zip;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A new folder holding a copy of the built programs. The updater's settings point at the given
    /// version list and start app.sh, which leaves started.txt behind.
    /// </summary>
    sealed class ProgramFolder : IDisposable
    {
        /// <summary>
        /// 32 hex digits from a new GUID, so each instance gets its own folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ProgramFolder(string serverVersionUrl)
        {
            Directory.CreateDirectory(Folder);
            // Copies only the top level of the test's output folder; subfolders are skipped, so
            // the programs and their settings files must sit there directly.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, FilePath(Path.GetFileName(file)));
            // OpenExeConfiguration takes the program path and opens its .config file; both keys
            // must already exist there, as the indexer yields null for a missing key.
            Configuration config = ConfigurationManager.OpenExeConfiguration(FilePath("autoUpd.exe"));
            config.AppSettings.Settings["ServerVersionUrl"].Value = serverVersionUrl;
            config.AppSettings.Settings["ApplicationFile"].Value = "app.sh";
            config.Save();
            // dirname "$0" puts started.txt beside the script, whatever working directory it is
            // started in.
            File.WriteAllText(FilePath("app.sh"), "#!/bin/sh\necho started > \"$(dirname \"$0\")/started.txt\"\n");
            // Made executable and waited for, so the script can run as soon as a test triggers the
            // updater.
            Process.Start("chmod", "+x " + FilePath("app.sh")).WaitForExit();
        }

        public string FilePath(string name) => Path.Combine(Folder, name);

        /// <summary>
        /// Every program runs under mono with arguments that begin with the .exe name;
        /// UseShellExecute must be false for redirection, and the folder is the working directory.
        /// </summary>
        public Process Start(string arguments, bool redirect) =>
            Process.Start(new ProcessStartInfo("mono", arguments) { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = redirect });

        /// <summary>Runs a program of the folder with mono until it ends.</summary>
        public void Run(string program)
        {
            using (Process process = Start(program, false))
            {
                // The program is killed after 60 s, so a hung program fails the test instead of
                // stalling it.
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    Assert.Fail(program + " did not end");
                }
            }
        }

        /// <summary>Runs one of GenToken's calls (GenTokenCalls) in the folder and returns the line it printed.</summary>
        public string Call(string call)
        {
            // Reads only the first line; GenTokenCalls prints exactly one, and a call that prints
            // nothing gives null.
            using (Process process = Start("Tests.exe " + call, true))
                return process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// started.txt may appear a while after the updater starts, hence the wait.
        /// </summary>
        public bool ApplicationStarted() => WaitFor(() => File.Exists(FilePath("started.txt")));

        public void WriteLocalVersions(params string[] numbers) =>
            new XElement("UpdateAppLocal", new XElement("item", numbers.Select(n =>
                new XElement("VersionAppLocal", new XElement("number", n), new XElement("dateModified", "13/12/2026"))))).Save(FilePath("LocalVersion.xml"));

        public string[] LocalVersions() =>
            XDocument.Load(FilePath("LocalVersion.xml")).Descendants("number").Select(n => n.Value).ToArray();

        /// <summary>How often the text stands in the updater's log files (log2File).</summary>
        public int LogCount(string text) => !Directory.Exists(FilePath("log")) ? 0 :
            Directory.GetFiles(FilePath("log"), "*.txt", SearchOption.AllDirectories).Sum(f => File.ReadAllText(f).Split(new[] { text }, StringSplitOptions.None).Length - 1);

        public static bool WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms for up to 300 checks, about 30 s.
            for (int i = 0; i < 300 && !condition(); i++) Thread.Sleep(100);
            // Checks once more after the loop, so the condition runs at least twice and must be
            // safe to repeat; the result reflects this last check.
            return condition();
        }

        /// <summary>
        /// Deletes the folder and everything in it, including files the programs wrote.
        /// </summary>
        public void Dispose() => Directory.Delete(Folder, true);
    }

    /// <summary>
    /// The update server as the README starts it: python3 -m http.server over a new folder; withoutLength
    /// drops the Content-Length header, so a download's total size is unknown.
    /// </summary>
    sealed class FileHost : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Lines from both the server's stdout and stderr; Served searches them for request lines.
        /// </summary>
        readonly List<string> log = new List<string>();
        readonly Process server;
        public readonly string Url;

        public FileHost(bool withoutLength = false)
        {
            Directory.CreateDirectory(folder);
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/";
            // -u stops Python from buffering output, so lines arrive at once. The other variant
            // replaces send_header with a lambda: for Content-Length the comparison is true and
            // the or short-circuits, so that header is skipped, while any other header goes to the
            // original method.
            string arguments = withoutLength
                ? "-u -c \"import http.server as s;s.test(type('H',(s.SimpleHTTPRequestHandler,),{'send_header':lambda self,k,v:k=='Content-Length' or s.SimpleHTTPRequestHandler.send_header(self,k,v)}),port=" + port + ",bind='127.0.0.1')\""
                : "-u -m http.server " + port + " --bind 127.0.0.1";
            server = Process.Start(new ProcessStartInfo("python3", arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
            server.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // Waits for the first output line, the serving notice, so the port is bound before
            // tests use Url.
            Assert.True(ProgramFolder.WaitFor(() => { lock (log) return log.Count > 0; }));
        }

        public bool Served(string file)
        {
            // http.server logs requests as "GET /p1.zip HTTP/1.1"; the leading quote and trailing
            // space keep p1.zip from matching, say, p1.zip.bak.
            lock (log) return log.Any(line => line.Contains("\"GET /" + file + " "));
        }

        /// <summary>Serves a version list (UpdateApp) of the given versions, each with a package of that name holding one file (none for a null file).</summary>
        public void ListVersions(params (string number, string package, string content)[] versions)
        {
            new XElement("UpdateApp", new XElement("item", versions.Select(v =>
                new XElement("VersionApp", new XElement("number", v.number), new XElement("linkUrl", Url + v.package), new XElement("dateModified", "13/12/2026"))))).Save(Path.Combine(folder, "version.xml"));
            // A null third element means no package file is created, so its link gets 404.
            foreach (var v in versions.Where(v => v.content != null))
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddEntry(v.content, v.number);
                    zip.Save(Path.Combine(folder, v.package));
                }
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the caller can
            // bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kills python before deleting the folder it serves.
            server.Kill();
            Directory.Delete(folder, true);
        }
    }
}
