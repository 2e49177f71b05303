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
                string value = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location).AppSettings.Settings[key]?.Value;
                return value;
            }
            catch (Exception)
            {
                return "";
            }

        }


    }
}
