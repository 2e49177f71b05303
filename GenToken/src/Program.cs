/*
 * Starts the Windows Forms app as a single instance: logging is set up first, then a named mutex
 * is tried without waiting, and only the holder goes on. The holder runs the auto-update check
 * and, unless that returns true, opens the chuongtrinh form, while a second launch gets a message
 * instead. Exceptions are logged and shown, and the mutex is closed on every exit path, including
 * the early return after an update.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace GenToken
{
    static class Program
    {
        /// <summary>
        /// Điểm bắt đầu cho ứng dụng.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ConfigLog();
            // The mutex name is the entry assembly's file name without extension, so two copies of
            // the same executable share it while a renamed copy does not.
            var processname = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            Mutex mutex = new Mutex(false, processname);
            try
            {
                // WaitOne with a zero timeout returns at once, and false means another process
                // already owns the mutex.
                if (mutex.WaitOne(0, false))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    if (ApiServices.AutoUpdate.Update())
                    {
                        return;
                    }
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new chuongtrinh());
                    
                }
                else
                {
                    MessageBox.Show("Chương trình cập nhật phần mềm có thể hiện đang được mở. \n\rVui lòng kiểm tra lại.");
                }
                
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (mutex != null)
                {
                    mutex.Close();
                    mutex = null;
                }

            }
        }

        /// <summary>
        /// Builds the NLog setup in code: the console gets Info to Fatal, and Logloi\logfile.txt
        /// gets Debug to Fatal. The folder is relative to the current working directory, not to the
        /// executable's folder.
        /// </summary>
        private static void ConfigLog()
        {
            if (!System.IO.Directory.Exists("Logloi"))
            {
                System.IO.Directory.CreateDirectory("Logloi");
            }
            string logFileName = string.Format("{0}\\{1}.txt", "Logloi", "logfile");
            LoggingConfiguration cfg = new NLog.Config.LoggingConfiguration();
            FileTarget ft = new FileTarget("logfile");
            ft.FileName = logFileName;
            ConsoleTarget ct = new ConsoleTarget("logconsole");

            cfg.AddRule(LogLevel.Info, LogLevel.Fatal, ct, "*");

            //Ghi các LogEvent có LogLevel nằm trong đoạn [Debug, Fatal] 
            cfg.AddRule(LogLevel.Debug, LogLevel.Fatal, ft, "*");
            cfg.AddRule(NLog.LogLevel.Error, NLog.LogLevel.Fatal, ft, "*");
            // thực thi cấu hình
            NLog.LogManager.Configuration = cfg;
        }  
    }
}
