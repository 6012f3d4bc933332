/*
 * Shows an update window that reads a server manifest of versions and release notes, displays the
 * newest version's notes, and then applies a file update in the background. On load, GetConfig
 * supplies the manifest JSON, which is deserialized into UpdateFile. VersionComparison then hands
 * StartDown three lists: files to add, files to overwrite and files to delete. StartDown deletes
 * first, then downloads additions and overwrites through HTTPDownManager, whose progress callbacks
 * drive the progress bar. AllTaskEnd finally resets the UI, launches StepDriver.exe beside the
 * updater and exits when the launch succeeds.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Utils;

namespace CheckUpdate
{
    public class OnlineUpdate : Form
    {
        /// <summary>
        /// Deserialized manifest; when the JSON yields null, loading stops before any comparison
        /// runs.
        /// </summary>
        private UpdateFile ServerFileList;
        private Version version;
        /// <summary>
        /// Release notes for the server's current version, looked up in VersionInfoDict during
        /// load.
        /// </summary>
        public string updateInformation;

        private Label versionLabel;
        private TextBox releaseNotesTextBox;
        private ProgressBar progressBar;
        private Label downloadProgress;
        private Label downloadLog;
        private IContainer components = null;

        public OnlineUpdate()
        {
            InitializeComponent();
        }

        public void SetUpdateInfo(string version, string releaseNotes)
        {
            // Notes are broken after each Chinese full stop so each sentence gets its own line;
            // the last piece gets nothing appended, so "A。B。" splits into "A", "B", "" and joins
            // back as "A。", newline, "B。", newline.
            string[] readsplits = releaseNotes.Split('。');
            for (int i = 0; i < readsplits.Length - 1; i++)
            {
                readsplits[i] += "。" + Environment.NewLine;
            }
            string replacenote = string.Join("", readsplits);
            this.versionLabel.Text = "新版本号: " + version;
            this.releaseNotesTextBox.Text = "版本发布说明: " + "\r\n" + replacenote;
        }

        private void OnlineUpdate_Load(object sender, EventArgs e)
        {
            downloadLog.Visible = false;
            downloadProgress.Visible = false;
            // Must run before ServerFileListJson is read, because that value comes from this call.
            GetConfig.StartGetConfig();
            ServerFileList = JsonConvert.DeserializeObject<UpdateFile>(GetConfig.ServerFileListJson);
            if (ServerFileList == null)
            {
                MessageBox.Show("无法连接到服务器获取数据");
                return;
            }

            // Version normalizes the string and the dictionary is keyed with its ToString form, so
            // manifest keys must match that form: "01.2" becomes "1.2".
            this.version = new Version(ServerFileList.Version);
            this.updateInformation = ServerFileList.VersionInfoDict[version.ToString()];

            SetUpdateInfo(version.ToString(), updateInformation);

            // Comparison and downloads run off the UI thread so the form stays responsive; their
            // exceptions are caught here and reported in a message box.
            Task.Run(() =>
            {
                try
                {
                    VersionComparison.Instance.StartComparison(StartDown);
                }
                catch (Exception ex)
                {
                    //下载或文件处理失败：不启动程序，告知用户
                    MessageBox.Show("更新失败：" + ex.Message);
                }
            });
        }
        /// <summary>
        /// 开始更新
        /// </summary>
        private void StartDown(List<DownloadInfo> addedList, List<DownloadInfo> coverList, List<string> deleteList)
        {
            // When all three lists are empty, the status labels stay hidden and StepDriver is not
            // launched.
            if (addedList.Count == 0 && coverList.Count == 0 && deleteList.Count == 0)
            {
                MessageBox.Show("没有需要更新的文件");
                return;
            }
            this.InvokeIfRequired(new Action(() =>
            {
                downloadLog.Visible = true;
                downloadProgress.Visible = true;
            }));
            //处理删除列表
            if (deleteList.Count > 0)
            {
                // Deletions are all issued before any download starts.
                for (int i = 0; i < deleteList.Count; i++)
                {
                    string savePath = deleteList[i];
                    System.IO.File.Delete(savePath);
                    Console.WriteLine(string.Format("删除文件完成，路径：{0}", savePath));
                }
            }

            if (addedList.Count > 0)
            {
                for (int i = 0; i < addedList.Count; i++)
                {
                    var data = addedList[i];
                    // Additions and overwrites use the same download call, each reporting progress
                    // to DownProgress and completion to DownEnd.
                    HTTPDownManager.DownloadFileData(data.DownURL, data.SavePath, DownProgress, DownEnd);
                }
            }
            if (coverList.Count > 0)
            {
                for (int i = 0; i < coverList.Count; i++)
                {
                    var data = coverList[i];
                    HTTPDownManager.DownloadFileData(data.DownURL, data.SavePath, DownProgress, DownEnd);
                }
            }
            AllTaskEnd();
        }
        /// <summary>
        /// 单文件下载进度
        /// </summary>
        private void DownProgress(string fileName, string size, int percent)
        {
            this.InvokeIfRequired(new Action(() =>
            {
                downloadLog.Text = string.Format("正在下载：{0}  大小：{1}", fileName, size);
                downloadProgress.Text = string.Format("{0}%", percent);
                // percent goes straight into the bar, whose default range is 0 to 100, so the
                // callback must stay within it.
                progressBar.Value = percent;
            }));

        }
        /// <summary>
        /// 单文件下载完成
        /// </summary>
        private void DownEnd(string fileName)
        {
            Console.WriteLine(string.Format("{0} 下载完成", fileName));
        }
        /// <summary>
        /// 所有任务完成
        /// </summary>
        private void AllTaskEnd()
        {
            this.InvokeIfRequired(new Action(() =>
            {
                downloadLog.Text = string.Empty;
                downloadProgress.Text = string.Empty;
                progressBar.Value = 0;
                downloadLog.Visible = false;
                downloadProgress.Visible = false;
                MessageBox.Show("所有任务完成");
                // The program to start is expected in the updater's own startup folder.
                var exePath = Path.Combine(Application.StartupPath, "StepDriver.exe");
                var result = this.StartProcess(exePath);
                if (result)
                {
                    // The updater quits only after a launch that returned true; otherwise the
                    // window stays open.
                    Environment.Exit(0);
                }

            }));
        }

        /// <summary>
        /// 运行外部程序
        /// </summary>
        /// <param name="runFilePath">程序绝对地址</param>
        /// <param name="args">参数</param>
        /// <returns>成功:true</returns>
        public bool StartProcess(string runFilePath, params string[] args)
        {
            // Arguments are joined with single spaces and the trailing one is trimmed, so ("a",
            // "b") gives "a b". No quoting is added, so an argument that contains spaces arrives
            // as several.
            string arguments = "";
            foreach (var arg in args)
            {
                arguments = arguments + arg + " ";
            }
            arguments = arguments.Trim();
            Process p = new Process();
            ProcessStartInfo pi = new ProcessStartInfo(runFilePath, arguments);
            p.StartInfo = pi;
            p.Start();
            // Process.Start throws on failure, so true is returned whenever Start did not throw.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineUpdate));
            this.versionLabel = new System.Windows.Forms.Label();
            this.releaseNotesTextBox = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.downloadProgress = new System.Windows.Forms.Label();
            this.downloadLog = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(13, 13);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(60, 15);
            this.versionLabel.TabIndex = 0;
            this.versionLabel.Text = "版本号:";
            // 
            // releaseNotesTextBox
            // 
            this.releaseNotesTextBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.releaseNotesTextBox.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.releaseNotesTextBox.Location = new System.Drawing.Point(13, 43);
            this.releaseNotesTextBox.Multiline = true;
            this.releaseNotesTextBox.Name = "releaseNotesTextBox";
            this.releaseNotesTextBox.ReadOnly = true;
            this.releaseNotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.releaseNotesTextBox.Size = new System.Drawing.Size(676, 370);
            this.releaseNotesTextBox.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(13, 442);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(615, 23);
            this.progressBar.TabIndex = 2;
            // 
            // downloadProgress
            // 
            this.downloadProgress.AutoSize = true;
            this.downloadProgress.Font = new System.Drawing.Font("宋体", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.downloadProgress.ForeColor = System.Drawing.Color.Maroon;
            this.downloadProgress.Location = new System.Drawing.Point(634, 442);
            this.downloadProgress.Name = "downloadProgress";
            this.downloadProgress.Size = new System.Drawing.Size(0, 23);
            this.downloadProgress.TabIndex = 3;
            // 
            // downloadLog
            // 
            this.downloadLog.AutoSize = true;
            this.downloadLog.Font = new System.Drawing.Font("宋体", 13.8F);
            this.downloadLog.ForeColor = System.Drawing.Color.Blue;
            this.downloadLog.Location = new System.Drawing.Point(12, 416);
            this.downloadLog.Name = "downloadLog";
            this.downloadLog.Size = new System.Drawing.Size(0, 23);
            this.downloadLog.TabIndex = 4;
            // 
            // OnlineUpdate
            // 
            this.ClientSize = new System.Drawing.Size(701, 477);
            this.Controls.Add(this.downloadLog);
            this.Controls.Add(this.downloadProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.releaseNotesTextBox);
            this.Controls.Add(this.versionLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnlineUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新程序";
            this.Load += new System.EventHandler(this.OnlineUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shape of the manifest JSON: the latest version string plus a map from each version
        /// string to its release notes.
        /// </summary>
        private class UpdateFile
        {
            public string Version { get; set; }
            public Dictionary<string, string> VersionInfoDict { get; set; } = new Dictionary<string, string>();
        }
    }
}
