/*
 * Updates the installed program from a remote version list, then launches it. On load, the newest
 * local version is read from the local XML record and the remote XML list is fetched over HTTPS,
 * with HTTP as the fallback. Each remote entry newer than the local version is downloaded in turn,
 * chained through the download-completed event. Once the queue is empty, a BackgroundWorker unzips
 * each downloaded package into the startup folder and appends a local record entry for it. The
 * worker-completed handler saves the record, starts the main application and exits. Errors are
 * logged, shown and end the process.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using Ionic.Zip;
using System.Threading;
using AutoUpdate.Properties;
using NLog;
using System.Linq;

namespace autoUpd
{
    public partial class FrmLoading : Form
    {
        #region declaring-variables
        /// <summary>
        /// Packages that downloaded successfully, in download order, waiting for Extract; Extract
        /// empties it on the worker thread only after every download has finished.
        /// </summary>
        Queue<VersionApp> addressOutput = new Queue<VersionApp>();
        /// <summary>
        /// Remote entries newer than the local version, sorted ascending, before they are copied
        /// into the download queue.
        /// </summary>
        Queue<VersionApp> linkInput = new Queue<VersionApp>();
        /// <summary>
        /// Pending downloads; DownloadFile() takes one entry per call until the queue is empty.
        /// </summary>
        Queue<VersionApp> downloadUrls = new Queue<VersionApp>();
        BackgroundWorker bw = new BackgroundWorker();
        UpdateAppLocal localVersion = new UpdateAppLocal();
        Version versionCurrent = new Version("0.0.0.0");
        Version versionUpdate = new Version("0.0.0.0");
        Version versionEmpty = new Version("0.0.0.0");
        /// <summary>
        /// Directory of the executable path from the command line; downloads are saved here and the
        /// local record is written here.
        /// </summary>
        string urlFolderSave = "";
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the Win32 drop-shadow class style, giving the borderless window a visible
                // edge.
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
        private const int CS_DROPSHADOW = 0x20000; 
        /// <summary>
        /// 1 while the mouse button is held on the title label, 0 otherwise; the offsets are the
        /// pointer position inside that label at MouseDown.
        /// </summary>
        private int _togMove;
        private int _mvalX;
        private int _mvalY;
        #endregion
     
        private static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        
        public FrmLoading()
        {
            try
            {
                InitializeComponent();
                this.ProcessBar.Value = 0;
                // The form has no border, so dragging the title label is the only way to move it.
                this.MoveObj(this.title, this);
                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            }
            catch (Exception ex)
            {
                _logger.Info(ex);
                CONSTS.ShowException(ex);
                Application.Exit();
            }
        }
        public UpdateAppLocal LoadLocal()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateAppLocal));
                // Read from Application.StartupPath, while bw_RunWorkerCompleted writes to
                // urlFolderSave.
                FileInfo fileInfo = new FileInfo(Application.StartupPath + "\\" + CONSTS.LocalVersionApp);
                if (fileInfo.Exists)
                {
                    using (StreamReader file = new StreamReader(fileInfo.FullName))
                    {
                        return (UpdateAppLocal)serializer.Deserialize(file);
                    }
                }
                // No local record yields null, which FrmLoading_Load treats as a first install.
                return null;
            }
            catch (Exception ex)
            {
                _logger.Info(ex);
                CONSTS.ShowException(ex);
                Application.Exit();
                // Application.Exit only queues the shutdown, so a value is still needed here.
                return null;
            }
            finally
            {
            }
        }
        private void FrmLoading_Load(object sender, EventArgs e)
        {
            try
            {
                this.localVersion = LoadLocal();
                if (localVersion != null)
                    versionCurrent = new Version(localVersion.item.Last().number);
                urlFolderSave = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
                PopulateItemsQueue();
            }
            catch (Exception ex)
            {
                _logger.Info(ex);
                CONSTS.ShowException(ex);
                Application.Exit();
            }
        }
        private void PopulateItemsQueue()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateApp));
                using (WebClient client = new WebClient())
                {
                    // This setting is process-wide and applies to this request and to later
                    // WebClient downloads.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    UpdateApp model = null;
                    string xml = string.Empty;
                    try
                    {
                        // Writes back into CONSTS.linkXML, so the scheme that works stays in use
                        // for the rest of the process.
                        CONSTS.linkXML = CONSTS.linkXML.Replace("http:", "https:");
                        xml = client.DownloadString(CONSTS.linkXML).Trim();
                        // An empty reply over HTTPS also triggers the HTTP retry, not only an
                        // exception.
                        if (string.IsNullOrWhiteSpace(xml))
                        {
                            CONSTS.linkXML = CONSTS.linkXML.Replace("https:", "http:");
                            xml = client.DownloadString(CONSTS.linkXML).Trim();
                        }
                    }
                    catch (Exception ex)
                    {
                        log2File.LogExceptionToFile(ex);
                        _logger.Info(ex);
                        CONSTS.linkXML = CONSTS.linkXML.Replace("https:", "http:");
                        // If this HTTP retry also throws, the outer catch ends the program.
                        xml = client.DownloadString(CONSTS.linkXML).Trim();
                    }
                    // If xml is still empty here, Deserialize throws and the outer catch exits.
                    using (TextReader file = new StringReader(xml))
                    {
                        model = (UpdateApp)serializer.Deserialize(file);
                    }
                    if (model != null)
                    {
                        // Sorting by Version rather than by string keeps 1.10 after 1.9, so
                        // packages download and install in ascending order.
                        foreach (var item in model.item.OrderBy(v => new Version(v.number)))
                        {
                            if (versionCurrent.CompareTo(versionEmpty) == 0 || (versionCurrent.CompareTo(versionEmpty) != 0 && new Version(item.number).CompareTo(versionCurrent) > 0))
                            {
                                linkInput.Enqueue(item);
                            }
                        }
                        // Starts the download chain; with nothing queued, DownloadFile goes
                        // straight to extraction, which then has nothing to do.
                        DownloadFile(linkInput);
                    }
                };
            }
            catch (Exception ex)
            {
                log2File.LogExceptionToFile(ex);
                _logger.Info(ex);
                CONSTS.ShowException(ex);
                Application.Exit();
            }
        }
        private void DownloadFile(IEnumerable<VersionApp> urls)
        {
            try
            {
                foreach (var url in urls)
                {
                    downloadUrls.Enqueue(url);
                }
                lblProcess.Visible = true;
                lblPercent.Visible = true;
                DownloadFile();
            }
            catch (Exception ex)
            {
                CONSTS.ShowException(ex);
                _logger.Info(ex);
                Application.Exit();
            }
        }
        /// <summary>
        /// Starts one asynchronous download per call; client_DownloadFileCompleted calls back here,
        /// so the files download one after another. An empty queue moves on to OnStartUpdate.
        /// </summary>
        private void DownloadFile()
        {
            try
            {
                if (downloadUrls.Any())
                {

                    using (WebClient client = new WebClient())
                    {
                        client.DownloadProgressChanged += client_DownloadProgressChanged;
                        client.DownloadFileCompleted += client_DownloadFileCompleted;
                        VersionApp link = downloadUrls.Dequeue();
                        string url = link.linkUrl;
                        // Keeps the text after the last slash, so "a/b/pkg.zip" is saved as
                        // "pkg.zip".
                        var fileToSave = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        // The VersionApp is passed as user state so the completed handler knows
                        // which entry finished.
                        client.DownloadFileAsync(new Uri(url), Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + "\\" + fileToSave, link);
                    }
                }
                else
                {
                    OnStartUpdate();
                }
            }
            catch (Exception ex)
            {
                CONSTS.ShowException(ex);
                _logger.Info(ex);
                Application.Exit();
            }
        }
        static bool isRun = true;
        static bool updateDone = false;
        /// <summary>
        /// Replaces the percentage display with the marquee indicator and starts extraction on the
        /// worker thread.
        /// </summary>
        private void OnStartUpdate()
        {
            try
            {
                preparingBar.Visible = true;
                lblPercent.Visible = false;
                lblProcess.Text = "Đang tiến hành nâng cấp hệ thống. \nVui lòng chờ trong ít phút.";
                if (!bw.IsBusy)
                {
                    bw.RunWorkerAsync();
                }
                // Signals the event that btnCancel_Click waits on while the worker is busy;
                // nothing here resets it.
                _busy.Set();
            }
            catch (Exception ex)
            {
                _logger.Info(ex);
            }
        }
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    log2File.Log(e.Error);
                    // Rethrowing sends a failed download to the catch below, which ends the
                    // program, so later packages are not fetched.
                    throw e.Error;
                }
                else if (e.UserState != null)
                {
                    VersionApp app = e.UserState as VersionApp;
                    // Only completed downloads reach the extraction queue.
                    addressOutput.Enqueue(app);
                    versionUpdate = new Version(app.number);
                }
                // Recursion through the event chain: the next download starts only after this one
                // finishes.
                DownloadFile();
            }
            catch (Exception ex)
            {
                CONSTS.ShowException(ex);
                _logger.Info(ex);
                Application.Exit();
            }
        }
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // TotalBytesToReceive is -1 when the size is unknown, so Max falls back to the
                // bytes received and the bar shows full. Example: 2,000,000 total with 500,000
                // received gives a maximum of 2,000,000 and a value of 500,000.
                ProcessBar.Maximum = (int)Math.Max(e.TotalBytesToReceive, e.BytesReceived);
                // With zero bytes the bar is set full instead of empty.
                if (e.BytesReceived == 0) ProcessBar.Value = ProcessBar.Maximum;
                else ProcessBar.Value = (int)e.BytesReceived;
                ProcessBar.Refresh();
                lblProcess.Text = "Đang tải tập tin... ";
                lblPercent.Text = e.ProgressPercentage + "%";
            }
            catch (Exception ex)
            {
                CONSTS.ShowException(ex);
                _logger.Info(ex);
                Application.Exit();
            }
        }
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            Extract();
        }
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Version overloads != to compare values, so this is true once any download completed.
            if (versionUpdate != versionEmpty)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateAppLocal));
                StreamWriter sw = new StreamWriter(urlFolderSave + "\\" + CONSTS.LocalVersionApp);
                serializer.Serialize(sw, localVersion);
                sw.Close();
            }
            // The application is launched even when nothing was installed.
            OpenApplication();
            Application.Exit();
        }
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        private ManualResetEvent _busy = new ManualResetEvent(false);
        private void Extract()
        {
            try
            {
                // Extract runs on the worker thread; the queue is no longer touched by download
                // handlers at this point.
                while (addressOutput.Any())
                {
                    VersionApp link = addressOutput.Dequeue();
                    string linkUrl = link.linkUrl;
                    string fileName = Path.GetFileName(linkUrl);
                    string filePath = urlFolderSave + "\\" + fileName;
                    // A package named autoUpd.zip is downloaded but neither extracted nor recorded
                    // in the local version record; missing files are skipped the same way.
                    if (File.Exists(filePath) && fileName != "autoUpd.zip")
                    {
                        // ExtractAll overwrites existing files without asking; unZip returns false
                        // instead of throwing on failure.
                        if (unZip(filePath, Application.StartupPath))
                        {
                            File.Delete(urlFolderSave + "\\" + fileName);
                            if (link.fileName != null)
                            {
                                foreach (string item in link.fileName)
                                {
                                    FileInfo tempApp = new FileInfo(urlFolderSave + "\\" + item);
                                }
                            }
                        }
                        else
                        {
                            // Waits ten seconds and then tries once more before giving up with an
                            // IOException.
                            Thread.Sleep(10000);
                            if (unZip(filePath, Application.StartupPath))
                            {
                                File.Delete(urlFolderSave + "\\" + fileName);
                                if (link.fileName != null)
                                {
                                    foreach (string item in link.fileName)
                                    {
                                        FileInfo tempApp = new FileInfo(urlFolderSave + "\\" + item);
                                    }
                                }
                            }
                            else throw new IOException("Giải nén thất bại: " + filePath);
                        }
                        // Each installed package adds one entry in ascending order, which keeps
                        // Last() in FrmLoading_Load the newest version.
                        if (localVersion != null)
                        {
                            localVersion.item.Add(new VersionAppLocal()
                            {
                                number = link.number,
                                dateModified = DateTime.Now.ToShortDateString()
                            });
                        }
                        else
                        {
                            // First install: a new record is created, holding this package as its
                            // only entry.
                            List<VersionAppLocal> items = new List<VersionAppLocal>();
                            items.Add(new VersionAppLocal()
                            {
                                number = link.number,
                                dateModified = DateTime.Now.ToShortDateString()
                            });
                            localVersion = new UpdateAppLocal();
                            localVersion.item = items;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CONSTS.ShowException(ex);
                _logger.Info(ex);
                Application.Exit();
            }
        }
        /// <summary>
        /// Returns true after extracting every entry, or false after logging any exception, so
        /// callers decide whether to retry.
        /// </summary>
        private bool unZip(string file, string unZipTo)
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(file))
                {
                    zip.ExtractAll(unZipTo, ExtractExistingFileAction.OverwriteSilently);
                    return true;
                }
            }
            catch (Exception ex)
            {
                log2File.LogExceptionToFile(ex);
                _logger.Info(ex);
                return false;
            }
        }
        private void OpenApplication()
        {
            try
            {
                Process p = new Process();
                // Starts the executable named in CONSTS from the startup folder.
                p.StartInfo.FileName = Path.Combine(Application.StartupPath, CONSTS.ApplicationFileStart);
                p.Start();
            }
            catch (Exception ex)
            {
                CONSTS.ShowException(ex);
                _logger.Info(ex);
                Application.Exit();
            }
        }

        /// <summary>
        /// Attaches drag-to-move and Escape-to-close handlers to the given control. The form is
        /// moved so that the pointer keeps the offset recorded at MouseDown.
        /// </summary>
        public void MoveObj(Control control, Form form)
        {
            control.MouseDown += (s, args) =>
            {
                _togMove = 1;
                _mvalX = args.X;
                _mvalY = args.Y;
            };

            control.MouseUp += (s, args) =>
            {
                _togMove = 0;
            };

            control.MouseMove += (s, args) =>
            {
                if (_togMove == 1)
                {
                    form.SetDesktopLocation(Cursor.Position.X - _mvalX, Cursor.Position.Y - _mvalY);
                }
            };

            control.KeyDown += (s, args) =>
            {
                // Escape disposes the form directly instead of going through the cancel prompt.
                if (args.KeyCode == Keys.Escape) form.Dispose();
            };
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isRun = false;
            // The event is already set by OnStartUpdate before the worker can be busy, so this
            // wait returns at once on the UI thread.
            if (bw.IsBusy) _busy.WaitOne();
            if (MessageBox.Show(this, "Bạn muốn hủy quá trình cập nhật phần mềm ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (bw.WorkerSupportsCancellation)
                {
                    // Only requests cancellation; Application.Exit follows whatever the worker is
                    // doing.
                    bw.CancelAsync();
                }
                Application.Exit();
            }
            else _busy.Set();
            isRun = true;
        }
    }
}
