using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using autoUpd;
using NLog;

namespace GenToken.ApiServices
{
    /// <summary>
    /// The update check at start, with the updater's own settings (autoUpd.exe.config) and version lists.
    /// </summary>
    public static class AutoUpdate
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Starts autoUpd.exe and returns true when the server lists a version newer than the last
        /// one in the local version file; returns false otherwise, and when the check fails.
        /// </summary>
        public static bool Update()
        {
            try
            {
                Version versionCurrent = new Version("0.0.0.0");
                FileInfo fileInfo = new FileInfo(Path.Combine(Application.StartupPath, CONSTS.LocalVersionApp));
                if (fileInfo.Exists)
                {
                    using (StreamReader file = new StreamReader(fileInfo.FullName))
                    {
                        UpdateAppLocal local = (UpdateAppLocal)new XmlSerializer(typeof(UpdateAppLocal)).Deserialize(file);
                        versionCurrent = new Version(local.item.Last().number);
                    }
                }
                UpdateApp model;
                using (WebClient client = new WebClient())
                using (StringReader xml = new StringReader(client.DownloadString(CONSTS.linkXML).Trim()))
                {
                    model = (UpdateApp)new XmlSerializer(typeof(UpdateApp)).Deserialize(xml);
                }
                if (!model.item.Any(v => new Version(v.number) > versionCurrent))
                {
                    return false;
                }
                Process.Start(Path.Combine(Application.StartupPath, "autoUpd.exe"));
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return false;
            }
        }
    }
}
