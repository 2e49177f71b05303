/*
 * Reads one appSettings entry from the running assembly's own config file. It returns null when
 * the key is absent and an empty string when the config cannot be opened.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace autoUpd
{
    class AppConfigs
    {
        internal static string GetValue(string key)
        {
            try
            {
                return ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location).AppSettings.Settings[key]?.Value;
            }
            catch (Exception)
            {
                return "";
            }

        }


    }
}
