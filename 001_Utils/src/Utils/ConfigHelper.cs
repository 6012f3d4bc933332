/*
 * Reads and writes appSettings entries in the running executable's configuration file, opening the
 * file again on every call.
 */
using System.Configuration;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utils
{
    public class ConfigHelper
    {
        public static string GetAppConfig(string strKey)
        {

            string file = Application.ExecutablePath;
            Configuration Config = ConfigurationManager.OpenExeConfiguration(file);

            // The key match is exact and case-sensitive; an absent key gives null.
            List<string> keys = new List<string>(Config.AppSettings.Settings.AllKeys);
            foreach (string key in keys)
            {
                if (key == strKey)
                {
                    return Config.AppSettings.Settings[strKey].Value;
                }
            }
            return null;
        }

        public static void UpdateAppConfig(string newKey, string newValue)
        {
            string file = Application.ExecutablePath;
            Configuration Config = ConfigurationManager.OpenExeConfiguration(file);
            bool exist = false;

            List<string> keys = new List<string>(Config.AppSettings.Settings.AllKeys);
            foreach (string key in keys)
            {
                if (key == newKey)
                {
                    exist = true;
                }
            }

            // Removing an existing key first makes Add write one fresh entry for it.
            if (exist)
            {
                Config.AppSettings.Settings.Remove(newKey);
            }
            Config.AppSettings.Settings.Add(newKey, newValue);

            // Saves only changed settings; RefreshSection makes later
            // ConfigurationManager.AppSettings reads see the new value instead of a cached one.
            Config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");

        }

    }
}
