/*
 * Wraps FormHelper_update.WriteLog for the updater: LogExceptionToFile writes the full exception
 * text with its stack trace, Log writes only the message.
 */
using System;
using AutoUpdate;
using AutoUpdate.common;

namespace autoUpd
{
    static class log2File
    {
        public static void LogExceptionToFile(Exception exception)
        {
            FormHelper_update.WriteLog(exception.ToString(), ObjectCode.autoUpd, FunctionCode.LogExceptionToFile);
        }

        public static void Log(Exception exception)
        {
            FormHelper_update.WriteLog(exception.Message, ObjectCode.autoUpd, FunctionCode.Log);
        }
    }
}
