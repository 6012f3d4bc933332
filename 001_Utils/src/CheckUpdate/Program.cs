/*
 * Fetches the server's file list as raw JSON into a shared static string, and starts the Windows
 * Forms application with the update form. StartGetConfig must run before
 * VersionComparison.StartComparison, which reads ServerFileListJson and treats an empty value as
 * an unreachable server.
 */
using System;
using System.Windows.Forms;

namespace CheckUpdate
{
    public class DownloadInfo
    {
        public string DownURL { get; set; }
        public string SavePath { get; set; }

    }

    public class GetConfig
    {
        private string SaveConfigPath = Application.StartupPath + "\\FileList.json";
        /// <summary>
        /// Read once from appSettings when GetConfig is first used; a missing key gives null, and
        /// StartGetConfig then leaves the list empty.
        /// </summary>
        private static string ConfigURL = Utils.ConfigHelper.GetAppConfig("ServerFileList");

        public static string ServerFileListJson = string.Empty;


        

        public static void StartGetConfig()
        {
            if (!string.IsNullOrEmpty(ConfigURL))
            {
                try
                {
                    string ServerData = Utils.HttpRestClient.Get(ConfigURL);
                    ServerFileListJson = ServerData;
                }
                catch (System.Net.WebException)
                {
                    //服务器无法连接：列表保持为空
                }
            }

        }    
    }

    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new OnlineUpdate());
        }
    }
}
