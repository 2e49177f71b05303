/*
 * A borderless, draggable updater window. Construction reads the local version record and
 * downloads the server's version list. It then queues each newer version and downloads the
 * packages one at a time, each WebClient completion starting the next. When the queue is empty, a
 * BackgroundWorker extracts every downloaded zip into the startup folder and appends the installed
 * versions to the local record. On completion the record is saved, the configured application is
 * launched and the updater exits. Most failures log, show an error box and exit.
 */
using Ionic.Zip;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace autoUpd
{
    public partial class FLoading : Form
    {

        /// <summary>
        /// This window class style is ORed into CreateParams so the borderless form still draws a
        /// shadow.
        /// </summary>
        private const int CS_DROPSHADOW = 0x00020000;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static bool isRun = true;
        private static bool updateDone = false;

        #region moving-form
        
        /// <summary>
        /// These fields hold the drag state for MoveObj. _togMove is 1 while the mouse is held on
        /// the title, and the other two are the grab offset inside that control.
        /// </summary>
        private int _togMove;
        private int _mvalX;
        private int _mvalY;
        #endregion
        /// <summary>
        /// Completed downloads wait here for Extract to consume them on the worker thread.
        /// </summary>
        Queue<VersionApp> addressOutput = new Queue<VersionApp>();
        /// <summary>
        /// Versions newer than the installed one go here, in ascending version order.
        /// </summary>
        Queue<VersionApp> linkInput = new Queue<VersionApp>();
        /// <summary>
        /// These are pending downloads. Each completion dequeues the next, so only one download
        /// runs at a time.
        /// </summary>
        Queue<VersionApp> downloadUrls = new Queue<VersionApp>();
        BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Starts unsignaled. OnStartUpdate sets it, and so does declining the cancel prompt; the
        /// cancel handler waits on it while the worker is busy.
        /// </summary>
        ManualResetEvent _busy = new ManualResetEvent(false);
        UpdateAppLocal localVersion = new UpdateAppLocal();
        Version versionCurrent = new Version("0.0.0.0");
        /// <summary>
        /// Becomes non-empty once any download completes, and only then is the local record
        /// rewritten.
        /// </summary>
        Version versionUpdate = new Version("0.0.0.0");
        Version versionEmpty = new Version("0.0.0.0");
        string urlFolderSave = "";
        public FLoading()
        {
            try
            {
                InitializeComponent();
                // The worker handlers must be attached before LoadData. When nothing needs
                // downloading, LoadData reaches RunWorkerAsync synchronously, inside this
                // constructor.
                ProcessBar.Value = 0;
                MoveObj(lblTitle, this);
                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                LoadData();
            }
            catch (Exception ex)
            {
                ex.ShowException();
                _logger.Info(ex?.ToString() + "một");
                Application.Exit();
            }
        }
        private void LoadData()
        {
            try
            {
                // The last entry of the local record counts as the installed version, because
                // Extract appends entries in install order. If the record exists but its list is
                // empty, Last throws and the catch below exits.
                localVersion = LoadLocal();
                if (localVersion != null)
                    versionCurrent = new Version(localVersion.item.Last().number);

                // This is the folder of the executable path in the command line, where downloads
                // are saved and the record is written.
                urlFolderSave = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
                PopulateItemsQueue();
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR HAI" + ex?.ToString());
                ex.ShowException();
                Application.Exit();
            }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
        public UpdateAppLocal LoadLocal()
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(UpdateAppLocal));
                // The file name comes from the LocalVersionFile setting. A missing file returns
                // null, which means nothing is installed yet.
                FileInfo fileInfo = new FileInfo(Application.StartupPath + "\\" + CONSTS.LocalVersionApp);
                if (fileInfo.Exists)
                {
                    using (StreamReader reader = new StreamReader(fileInfo.FullName))
                    {
                        return (UpdateAppLocal)xmlSerializer.Deserialize(reader);
                    }
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR BA" + ex?.ToString());
                ex.ShowException();
                Application.Exit();
                return null;
            }
            finally
            {
            }
        }
        private void FrmLoading_Load(object sender, EventArgs e)
        {
            LoadData();
        }
        private void PopulateItemsQueue()
        {
            try
            {


                XmlSerializer xmlSerializer = new XmlSerializer(typeof(UpdateApp));
                var webClient = new WebClient();
                UpdateApp model = null;
                string xmldata = string.Empty;
                try
                {
                    // Tries https first. An empty body or any exception retries the request over
                    // http. A failure on that retry propagates to the outer catch, which exits.
                    // The rewritten scheme stays in CONSTS.linkXML.
                    CONSTS.linkXML = CONSTS.linkXML.Replace("http:", "https:");
                    xmldata = webClient.DownloadString(CONSTS.linkXML).Trim();
                    if(string.IsNullOrWhiteSpace(xmldata))
                    {
                        CONSTS.linkXML = CONSTS.linkXML.Replace("https:", "http:");
                        xmldata = webClient.DownloadString(CONSTS.linkXML).Trim();

                    }
                }
                catch(Exception ex)
                {
                    CONSTS.linkXML = CONSTS.linkXML.Replace("https:", "http:");
                    xmldata = webClient.DownloadString(CONSTS.linkXML).Trim();
                    _logger.Info("ERROR BỐN" + ex?.ToString());
                }
                using (var strReader = new StringReader(xmldata))
                {
                    model = (UpdateApp)xmlSerializer.Deserialize(strReader);
                }
                if (model != null)
                {
                    foreach (var newVersion in model.item.OrderBy(v => new Version(v.number)))
                    {
                        if (versionCurrent.CompareTo(versionEmpty) == 0)
                        {
                            linkInput.Enqueue(newVersion);
                        }
                        else if (versionCurrent.CompareTo(versionEmpty) != 0
                            && new Version(newVersion.number).CompareTo(versionCurrent) > 0)
                        {
                            linkInput.Enqueue(newVersion);
                        }
                    }

                    DownloadFile(linkInput);
                }

            }
            catch (Exception ex)
            {
                _logger.Info("ERROR NĂM" + ex?.ToString());
                ex.ShowException();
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
                _logger.Info("ERROR SÁU" + ex?.ToString());

                ex.ShowException();
                Application.Exit();
            }
        }
        private void DownloadFile()
        {
            try
            {
                // Each call starts at most one download. client_DownloadFileCompleted calls this
                // again, so the queue drains serially. Once it is empty, including when no newer
                // version existed, the extraction stage begins.
                if (downloadUrls.Any())
                {
                    WebClient client = new WebClient();
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                    var urlInput = downloadUrls.Dequeue();
                    var url = urlInput.linkUrl;
                    // Takes the text after the last slash as the file name, so a link ending in
                    // /pkg/v2.zip saves as v2.zip. A link with no slash keeps its full text.
                    var fileToSave = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                    // The VersionApp is passed as user state so the completion handler knows which
                    // version just finished.
                    client.DownloadFileAsync(new Uri(url), Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + "\\" + fileToSave, urlInput);
                }
                else
                {
                    OnStartUpdate();
                }
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR BẢY" + ex?.ToString());

                ex.ShowException();
                Application.Exit();
            }
        }

        private void OnStartUpdate()
        {
            try
            {
                lblPercent.Visible = false;
                lblProcess.Text = "Đang tiến hành nâng cấp hệ thống. \nVui lòng chờ trong ít phút.";
                // RunWorkerAsync throws if the worker is already running, so it is only started
                // when idle.
                if (!bw.IsBusy)
                {
                    bw.RunWorkerAsync();
                }
                // Signals _busy so a cancel click that is waiting can proceed.
                _busy.Set();
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR TÁM" + ex?.ToString());
            }

        }
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // A failed download is logged and rethrown into the shared catch, which shows the
                // error and exits instead of continuing with the next package.
                if (e.Error != null)
                {
                    log2File.Log(e.Error);
                    throw e.Error;
                }
                else if (e.UserState != null)
                {
                    var addrOut = (VersionApp)e.UserState;
                    addressOutput.Enqueue(addrOut);

                    // Only whether this becomes non-empty matters later. Its exact value is the
                    // last version downloaded.
                    versionUpdate = new Version(addrOut.number);
                }

                DownloadFile();

            }
            catch (Exception ex)
            {
                _logger.Info("ERROR CHÍN" + ex?.ToString());
                ex.ShowException();
                Application.Exit();
            }

        }
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // TotalBytesToReceive is -1 when the server sends no length. Taking the maximum
                // keeps Maximum at least BytesReceived, so the Value set below never exceeds it.
                ProcessBar.Maximum = (int)Math.Max(e.TotalBytesToReceive, e.BytesReceived);
                if (e.BytesReceived == 0)
                    ProcessBar.Value = ProcessBar.Maximum;
                else
                    ProcessBar.Value = (int)e.BytesReceived;
                ProcessBar.Refresh();
                lblProcess.Text = "Đang tải tập tin... ";
                lblPercent.Text = e.ProgressPercentage + "%";
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR MƯỜI" + ex?.ToString());

                ex.ShowException();
                Application.Exit();
            }
        }
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. Completion is handled in bw_RunWorkerCompleted.
            Extract();
        }
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Version overloads !=, so this compares by value. The record is saved only when at
            // least one download completed.
            if (versionUpdate != versionEmpty)
            {
                var xmlSerialize = new XmlSerializer(typeof(UpdateAppLocal));
                var sw = new StreamWriter(urlFolderSave + "\\" + CONSTS.LocalVersionApp);
                xmlSerialize.Serialize(sw, localVersion);
                sw.Close();
            }
            // Starts the configured application before the updater closes itself.
            OpenApplication();
            Application.Exit();
        }
        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }


        private void Extract()
        {
            try
            {

                // Files that are missing on disk, or that are named autoUpd.zip, are left in place
                // and not recorded as installed.
                while (addressOutput.Any())
                {
                    var addr = addressOutput.Dequeue();
                    var url = addr.linkUrl;
                    var fileSave = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                    var urlSave = urlFolderSave + "\\" + fileSave;
                    if (File.Exists(urlSave) && fileSave != "autoUpd.zip")
                    {
                        // Extracts into the startup folder and silently overwrites existing files.
                        // On failure it waits 10 seconds and tries once more. A second failure
                        // throws an IOException, which the catch below turns into an error box and
                        // exit.
                        if (unZip(urlSave, Application.StartupPath))
                        {
                            // The archive is deleted only after a successful extraction.
                            File.Delete(urlFolderSave + "\\" + fileSave);
                            if (addr.fileName != null)
                            {
                                foreach (var fileN in addr.fileName)
                                {
                                    FileInfo fileInfo = new FileInfo(urlFolderSave + "\\" + fileN);
                                }
                            }

                        }
                        else
                        {
                            Thread.Sleep(10000);
                            if (unZip(urlSave, Application.StartupPath))
                            {
                                File.Delete(urlFolderSave + "\\" + fileSave);
                                if (addr.fileName != null)
                                {
                                    foreach (var fileN in addr.fileName)
                                    {
                                        FileInfo fileInfo = new FileInfo(urlFolderSave + "\\" + fileN);
                                    }
                                }

                            }
                            else throw new IOException("Giải nén thất bại: " + urlSave);
                        }
                       
                        // Appends the installed version with today's short date, and creates the
                        // record when none was loaded. bw_RunWorkerCompleted later serializes it.
                        if (localVersion != null)
                        {
                            localVersion.item.Add(new VersionAppLocal() { number = addr.number, dateModified = DateTime.Now.ToShortDateString() });
                        }
                        else
                        {
                            var item = new List<VersionAppLocal>();
                            item.Add(new VersionAppLocal() { number = addr.number, dateModified = DateTime.Now.ToShortDateString() });
                            localVersion = new UpdateAppLocal() { item = item };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR MƯỜI MỘT" + ex?.ToString());
                ex.ShowException();
                Application.Exit();
            }
        }
        /// <summary>
        /// Returns false instead of throwing, so Extract can decide whether to retry. The error is
        /// logged both through NLog and to file.
        /// </summary>
        private bool unZip(string file, string unZipTo)
        {
            try
            {
                using (ZipFile zip1 = ZipFile.Read(file))
                {
                    zip1.ExtractAll(unZipTo, ExtractExistingFileAction.OverwriteSilently);
                    return true;
                }

            }
            catch (Exception ex)
            {
                _logger.Info("ERROR MƯỜI HAI" + ex?.ToString());
                log2File.LogExceptionToFile(ex);
                return false;
            }
        }
        private void OpenApplication()
        {
            try
            {
                Process prc = new Process();
                // The executable name comes from the ApplicationFile setting, resolved against the
                // startup folder.
                prc.StartInfo.FileName = Application.StartupPath + "\\" + CONSTS.ApplicationFileStart;
                prc.Start();
            }
            catch (Exception ex)
            {
                _logger.Info("ERROR MƯỜI BA" + ex?.ToString());
                ex.ShowException();
                Application.Exit();
            }
        }

        #region moving-form
   
        /// <summary>
        /// Makes a control drag its form. For example, grabbing at offset (30,5) with the cursor at
        /// screen (500,300) places the form at (470,295), keeping the grabbed point under the
        /// cursor. Escape while the control has key focus disposes the form.
        /// </summary>
        public void MoveObj(Control control, Form form)
        {
            control.MouseDown += (s, args) =>
            {
                _togMove = 1;
                _mvalX = args.X;
                _mvalY = args.Y;
            };
            control.MouseUp += (s, args) => { _togMove = 0; };
            control.MouseMove += (s, args) =>
            {
                if (_togMove != 1) return;
                form.SetDesktopLocation(Cursor.Position.X - _mvalX, Cursor.Position.Y - _mvalY);
            };
            control.KeyDown += (s, args) => { if (args.KeyCode == Keys.Escape) form.Dispose(); };
        }
        #endregion
        /// <summary>
        /// This button is hidden in the designer. While the worker runs, the click waits on _busy,
        /// which OnStartUpdate sets right after starting the worker. Choosing No sets _busy again.
        /// Choosing Yes requests cancellation and exits the application.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isRun = false;
            if(bw.IsBusy)
            _busy.WaitOne();
            if (MessageBox.Show(this, "Bạn muốn hủy quá trình cập nhật phần mềm ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (bw.WorkerSupportsCancellation)
                {
                    bw.CancelAsync();
                }
                Application.Exit();
            }
            else
                _busy.Set();
            isRun = true;
        }
    }
}
