/*
 * Names the appSettings keys and reads their values once, when the type is first used. It also
 * adds an exception extension that logs to file and then shows a fixed update-failed error box.
 */
using System;
using System.Windows.Forms;

namespace autoUpd
{
    public static class CONSTS
    {
        public const string UpdateUrlVersion = "ServerVersionUrl";
        public const string ApplicationFile = "ApplicationFile";
        public const string VersionFile = "LocalVersionFile";

        /// <summary>
        /// This field is not readonly, because the update form rewrites its URL scheme between
        /// https and http while fetching.
        /// </summary>
        public static string linkXML = AppConfigs.GetValue(UpdateUrlVersion);
        public static string ApplicationFileStart = AppConfigs.GetValue(ApplicationFile);
        public static string LocalVersionApp = AppConfigs.GetValue(VersionFile);

        public static void ShowException(this Exception exception)
        {
            log2File.LogExceptionToFile(exception);
            MessageBox.Show("Cập nhật phiên bản phần mềm thất bại. Vui lòng thử lại.", "Cập nhật phiên bản phần mềm", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

}
