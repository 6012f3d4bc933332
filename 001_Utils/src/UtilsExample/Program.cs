/*
 * Runs the Utils helpers once as a console demo. It configures log4net from log4net.config beside
 * the program, round-trips a string through DES with DESKey's Key and IV, and posts three times to
 * the PostUrl setting. It then writes a LastRun setting, reads it back, and logs one info and one
 * error entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Utils;

namespace UtilsExample
{
    /// <summary>
    /// Utils 库的例子：CheckUpdate 不用的部分（DES、POST、配置、日志）
    /// </summary>
    class Program
    {
        static void Main()
        {
            // Configured first, so the Logger calls at the end already have a configuration.
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));

            string secret = DES.EncryptDes("StepDriver 步进驱动", DESKey.Key, DESKey.IV);
            Console.WriteLine("DES 加密: " + secret);
            Console.WriteLine("DES 解密: " + DES.DecryptDes(secret, DESKey.Key, DESKey.IV));

            string url = ConfigHelper.GetAppConfig("PostUrl");
            Console.WriteLine("POST: " + HttpRestClient.Post(url));
            // Post is called in three forms here: with no body, with an anonymous object, and with
            // a dictionary of form fields.
            Console.WriteLine("POST json: " + HttpRestClient.Post(url, new { Name = "StepDriver", Version = "1.0.0.0" }));
            Console.WriteLine("POST form: " + HttpRestClient.Post(url, new Dictionary<string, string> { { "user", "admin" }, { "lang", "zh-CN" } }));

            // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss local time with no zone.
            ConfigHelper.UpdateAppConfig("LastRun", DateTime.Now.ToString("s"));
            Console.WriteLine("LastRun: " + ConfigHelper.GetAppConfig("LastRun"));

            Logger.WriteInfo("例子运行完成");
            Logger.WriteError("例子记录的错误", new InvalidOperationException("示例异常"));
            Console.WriteLine("日志: " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs"));
        }
    }
}
