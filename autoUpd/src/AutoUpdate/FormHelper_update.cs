/*
 * Appends one tab-separated line to a per-day text log under the working directory, at
 * log\<year>\<month>\<day>.txt. It creates the year and month folders when they are missing. The
 * line holds a timestamp, the numeric values of the two codes, and the text. The empty catch
 * swallows every failure, so a logging problem never reaches the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AutoUpdate
{
    class FormHelper_update
    {
        public static void WriteLog(string errorText, common.ObjectCode objectCode, common.FunctionCode functionCode)
        {
            try
            {

                // The base is the process's current directory, which can differ from the folder
                // the executable sits in.
                string path = System.Environment.CurrentDirectory;
                string pathYear = string.Format("{0}\\log\\{1}", path, DateTime.Now.ToString("yyyy"));
                if (!Directory.Exists(pathYear))
                {
                    Directory.CreateDirectory(pathYear);
                }


                string pathMonth = string.Format("{0}\\{1}", pathYear, DateTime.Now.ToString("MM"));
                if (!Directory.Exists(pathMonth))
                {
                    Directory.CreateDirectory(pathMonth);
                }

                string filePath = string.Format("{0}\\{1}.txt", pathMonth, DateTime.Now.ToString("dd"));


                // Passing true opens the file in append mode, so earlier entries for the same day
                // are kept.
                using (StreamWriter sw = new StreamWriter(filePath, true))
                {
                    //write log with full text
                    sw.WriteLine(string.Format("{0}\t {1}\t {2}\t {3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), (int)objectCode, (int)functionCode, errorText));
                }
            }
            catch { }
        }
    }
}
