/*
 * Compares the files under the application folder with the server's file list and sorts them into
 * new files to download, changed files to download over local copies, and local files to delete.
 * StartComparison needs GetConfig.ServerFileListJson already filled. It checks the StepDriver.exe
 * version against the server's Version, then scans the folder recursively, hashing each file, and
 * creates missing server folders. It then classifies every file by relative path and hash, removes
 * local folders the server lacks, and hands the three lists to the callback. All state lives on
 * Instance and is reset at each run.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CheckUpdate
{
    public class VersionComparison
    {

        /// <summary>
        /// Base path with a trailing separator; GetDirectoryFileList strips it from full names to
        /// get relative paths such as "lib/a.dll".
        /// </summary>
        private string LocalitySoftwarePath = Application.StartupPath + Path.DirectorySeparatorChar;
        private string ExeVersion = Application.StartupPath + "\\StepDriver.exe";

        /// <summary>
        /// Download base from appSettings; Classify builds each URL as this value, a '/', then the
        /// file's relative path.
        /// </summary>
        private string ServerFileVersion = Utils.ConfigHelper.GetAppConfig("ServerFileVersion");



        /// <summary>
        /// Set at each StartComparison and read by NewFolder, FileHandle, DeleteLocalDirectory and
        /// Classify.
        /// </summary>
        private UpdateFile ServerFileList;

        /// <summary>
        /// Built after the scan from DirectorysList and FilesinfoList, so it holds those same list
        /// objects rather than copies.
        /// </summary>
        private UpdateFile LocalFileList;

        /// <summary>
        /// 目录名
        /// </summary>
        private List<string> DirectorysList = new List<string>();

        /// <summary>
        /// 文件名
        /// </summary>
        private List<FileType> FilesinfoList = new List<FileType>();

        /// <summary>
        /// 不被比较的本地文件
        /// </summary>
        private List<string> LocalFileBlacklist = new List<string>();


        /// <summary>
        /// 需要被添加的文件列表
        /// </summary>
        private List<DownloadInfo> AddedList = new List<DownloadInfo>();

        /// <summary>
        /// 需要被覆盖的文件列表
        /// </summary>
        private List<DownloadInfo> CoverList = new List<DownloadInfo>();

        /// <summary>
        /// 需要被删除的文件列表
        /// </summary>
        private List<string> DeleteList = new List<string>();


        /// <summary>
        /// Set only when the version check lets the run continue; FileHandle passes it the
        /// instance's own three lists, which the next StartComparison clears, so a caller that
        /// keeps them must copy them.
        /// </summary>
        public Action<List<DownloadInfo>, List<DownloadInfo>, List<string>> ComparisonEndCallBack;
        private VersionComparison()
        {
         
            // Entries match whole relative paths only, so these names exclude top-folder files and
            // never same-named files in subfolders; the match is case-sensitive.
            LocalFileBlacklist.Add(Application.ProductName + ".exe");
            LocalFileBlacklist.Add(Application.ProductName + ".exe.config");
            LocalFileBlacklist.Add(Application.ProductName + ".pdb");
            LocalFileBlacklist.Add("log4net.dll");
            LocalFileBlacklist.Add("log4net.xml");
            LocalFileBlacklist.Add("Newtonsoft.Json.dll");
            LocalFileBlacklist.Add("Newtonsoft.Json.xml");
        }

        /// <summary>
        /// 开始比对，比对本地的和服务器的
        /// </summary>
        public void StartComparison(Action<List<DownloadInfo>, List<DownloadInfo>, List<string>> callBack)
        {
            // An empty string is how GetConfig reports a failed or missing download; the run stops
            // before any state is touched.
            if (string.IsNullOrEmpty(GetConfig.ServerFileListJson))
            {
                MessageBox.Show("无法连接到服务器获取数据");
                return;
            }
            // Without this reset the singleton's lists would keep results from an earlier run.
            ClearData();
            /*反序列化服务器配置文件*/
            ServerFileList = JsonConvert.DeserializeObject<UpdateFile>(GetConfig.ServerFileListJson);

            // Without StepDriver.exe there is no version prompt and the file comparison runs
            // directly.
            if (File.Exists(ExeVersion))
            {
                string version = FileVersionInfo.GetVersionInfo(ExeVersion).FileVersion;

                // Version compares numerically part by part, so server 1.2.10 beats client 1.2.9
                // where a string comparison would not; both strings must parse, or the constructor
                // throws.
                Version clientVersion = new Version(version);
                Version serverVersion = new Version(ServerFileList.Version);

                // If the server is older than the client, neither branch fires and the comparison
                // still runs.
                if (serverVersion > clientVersion)
                {
                    MessageBoxButtons button = MessageBoxButtons.OKCancel;
                    string text = $"开始更新到新版本：{ServerFileList.Version}";

                    DialogResult dr = MessageBox.Show(text, "版本确认", button);
                    if (dr != DialogResult.OK)
                    {
                        return;
                    }
                  
                }
                else if (serverVersion == clientVersion)
                {
                    MessageBox.Show("您已是最新版本！", " ", MessageBoxButtons.OK);
                    // Equal versions end the application; the return stops the rest of this method
                    // from running while Exit takes effect.
                    Application.Exit();
                    return;

                }
            }

            /*触发比对完成回调，传入比对出来的的数据信息*/
            this.ComparisonEndCallBack = callBack;

            /*生成本地文件列表*/
            GetDirectoryFileList(LocalitySoftwarePath);
            LocalFileList = new UpdateFile();
            LocalFileList.DirectoryList = DirectorysList;
            LocalFileList.FilesinfoList = FilesinfoList;

            /*创建需要更新的目录*/
            NewFolder();

            /*开始比较处理文件*/
            FileHandle();

        }


        /// <summary>
        /// 文件处理
        /// </summary>
        private void FileHandle()
        {
            // An empty server file list skips everything here, including directory removal and the
            // callback, so the caller is never notified.
            if (ServerFileList.FilesinfoList.Count > 0)
            {
                // Each server file is matched to a local file by exact relative path: equal hash
                // gives Same, which Classify ignores; a different hash gives Cover; no match gives
                // Added.
                for (int i = 0; i < ServerFileList.FilesinfoList.Count; i++)
                {
                    FileType server = ServerFileList.FilesinfoList[i];
                    HandleType handleType = HandleType.None;
                    for (int j = 0; j < LocalFileList.FilesinfoList.Count; j++)
                    {

                        FileType local = LocalFileList.FilesinfoList[j];
                        if (server.Path == local.Path)
                        {
                            // Hashes are compared as exact strings, so the server must list them
                            // in GetHashs's format, uppercase hex pairs joined by '-'.
                            if (server.Hashs == local.Hashs)
                                handleType = HandleType.Same;
                            else
                                handleType = HandleType.Cover;

                            break;
                        }

                    }
                    if (handleType == HandleType.None)
                    {
                        handleType = HandleType.Added;
                    }

                    Classify(handleType, server);

                }

                //处理要删除的文件
                for (int i = 0; i < LocalFileList.FilesinfoList.Count; i++)
                {
                    FileType local = LocalFileList.FilesinfoList[i];
                    // isDelete becomes true when the local path also appears on the server; only
                    // local files with no server match go to DeleteList.
                    bool isDelete = false;
                    for (int j = 0; j < ServerFileList.FilesinfoList.Count; j++)
                    {
                        FileType server = ServerFileList.FilesinfoList[j];
                        if (local.Path == server.Path)
                        {
                            isDelete = true;
                            break;
                        }
                    }
                    if (!isDelete)
                    {
                        Classify(HandleType.Ddelete, local);
                    }

                }

                //删除本地目录
                DeleteLocalDirectory();

                // The callback runs after folder removal, so some paths in DeleteList may already
                // be gone along with their folder.
                if (ComparisonEndCallBack != null)
                {
                    ComparisonEndCallBack(AddedList, CoverList, DeleteList);
                }
            }

        }

        /// <summary>
        /// 创建新目录
        /// </summary>
        private void NewFolder()
        {

            // Each server folder with no exact match in the local scan is created under the
            // install folder; paths that resolve outside it are ignored.
            if (ServerFileList.DirectoryList.Count > 0)
            {
                for (int i = 0; i < ServerFileList.DirectoryList.Count; i++)
                {

                    string serverPath = ServerFileList.DirectoryList[i];
                    bool isAdd = false;
                    for (int j = 0; j < LocalFileList.DirectoryList.Count; j++)
                    {

                        string localPath = LocalFileList.DirectoryList[j];
                        if (localPath.Equals(serverPath))
                        {
                            isAdd = true;
                            break;
                        }

                    }
                    if (!isAdd)
                    {
                        string path = string.Format("{0}\\{1}", Application.StartupPath, serverPath);
                        if (IsInsideInstallFolder(path) && !Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }

                }
            }

        }


        

        /// <summary>
        /// 删除本地多余空目录,前提是更新不需要改变目录结构，如果目录发生改变 ，先移动空目录，比较完之后再进行删除
        /// </summary>
        private void DeleteLocalDirectory()
        {
            // A server list with no folders removes every local folder the scan found, with all
            // its contents.
            if (ServerFileList.DirectoryList.Count == 0 && LocalFileList.DirectoryList.Count > 0)
            {
                for (int i = 0; i < LocalFileList.DirectoryList.Count; i++)
                {
                    string path = string.Format("{0}\\{1}", Application.StartupPath, LocalFileList.DirectoryList[i]);
                    // Parents are listed before their children, so a child already deleted with
                    // its parent fails Exists and is skipped.
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
            }

            // Otherwise only local folders missing from the server's list are removed recursively;
            // isDelete here means the folder was found on the server and is kept.
            if (LocalFileList.DirectoryList.Count > 0 && ServerFileList.DirectoryList.Count > 0)
            {
                for (int i = 0; i < LocalFileList.DirectoryList.Count; i++)
                {
                    string localPath = LocalFileList.DirectoryList[i];
                    bool isDelete = false;
                    for (int j = 0; j < ServerFileList.DirectoryList.Count; j++)
                    {

                        string serverPath = ServerFileList.DirectoryList[j];
                        if (serverPath.Equals(localPath))
                        {
                            isDelete = true;
                            break;
                        }

                    }
                    if (!isDelete)
                    {
                        string path = string.Format("{0}\\{1}", Application.StartupPath, localPath);
                        if (Directory.Exists(path))
                        {
                            Directory.Delete(path, true);
                        }
                    }

                }
            }

        }

        /// <summary>
        /// 根据处理类型分类分类,存储要下载的文件和本地要删除的文件
        /// </summary>
        /// <param name="handleType"></param>
        /// <param name="fileType"></param>
        private void Classify(HandleType handleType, FileType fileType)
        {
            /*需要下载的文件*/
            string deleteLocalFile = string.Empty;
            DownloadInfo downloadInfo = null;

            // Only Added and Cover produce a DownloadInfo; Same falls to the default branch and is
            // dropped.
            if (handleType == HandleType.Added || handleType == HandleType.Cover)
            {
                downloadInfo = new DownloadInfo();
                downloadInfo.DownURL = string.Format("{0}/{1}", ServerFileVersion, fileType.Path);
                string savePath = string.Empty;
                string curPath = string.Empty;
                if (fileType.Path.Contains("/"))
                {
                    // Relative paths use '/', so they are turned into '\' for the save path:
                    // "lib/a.dll" becomes StartupPath\lib\a.dll.
                    curPath = fileType.Path.Replace("/", "\\");
                    savePath = string.Format("{0}\\{1}", Application.StartupPath, curPath);
                }
                else
                {
                    savePath = string.Format("{0}\\{1}", Application.StartupPath, fileType.Path);
                }

                // A path that resolves outside the install folder, such as "../x.dll", is left out
                // of both lists.
                if (!IsInsideInstallFolder(savePath))
                {
                    return;
                }

                downloadInfo.SavePath = savePath;

               
            }

            switch (handleType)
            {
                case HandleType.Added:
                    {
                        AddedList.Add(downloadInfo);
                        break;
                    }

                case HandleType.Cover:
                    {
                        CoverList.Add(downloadInfo);
                        break;
                    }

                case HandleType.Ddelete:
                    {
                        // Delete paths are joined from the '/' form without conversion, so
                        // "lib/a.dll" gives StartupPath\lib/a.dll.
                        deleteLocalFile = string.Format("{0}\\{1}", Application.StartupPath, fileType.Path);
                        DeleteList.Add(deleteLocalFile);
                        break;
                    }

                default:
                    break;

            }
        }

        /// <summary>
        /// 判断路径是否位于安装目录之内
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsInsideInstallFolder(string path)
        {
            try
            {
                // The trailing separator makes a sibling such as C:\App2\x fail against base
                // C:\App\, which a plain prefix test would accept.
                string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                // Compared case-insensitively; the install folder itself, resolved without a
                // trailing separator, does not count as inside.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path GetFullPath cannot resolve, such as one with invalid characters, counts
                // as outside.
                return false;
            }
        }

        /// <summary>
        /// 获取本地目录文件
        /// </summary>
        /// <param name="path"></param>
        private void GetDirectoryFileList(string path)
        {
            //遍历文件夹  
            DirectoryInfo theFolder = new DirectoryInfo(path);
            // Lists both files and folders at this level; each folder is recorded before
            // recursing, so parents always come before their children in DirectorysList.
            FileSystemInfo[] fileInfoArr = theFolder.GetFileSystemInfos();
            foreach (FileSystemInfo item in fileInfoArr)
            {
                //判断是文件夹还是文件  
                if ((item.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {

                    // The server list separates folders with '/', so local paths use it too.
                    string directoryItem = item.FullName.Replace(LocalitySoftwarePath, "").Replace(Path.DirectorySeparatorChar, '/');

                    Console.WriteLine(directoryItem);

                    /*存储文件夹路径*/
                    DirectorysList.Add(directoryItem);
                    //递归调用遍历方法  
                    GetDirectoryFileList(item.FullName);
                }
                else
                {
                    /*存储文件名*/
                    string fileName = item.FullName.Replace(LocalitySoftwarePath, "").Replace(Path.DirectorySeparatorChar, '/');
                    bool isHold = false;

                    /*不添加到文件列表*/
                    if (LocalFileBlacklist.Count > 0)
                    {
                        // A file whose whole relative path equals a blacklist entry is neither
                        // hashed nor listed, so it is never compared, overwritten or deleted.
                        for (int i = 0; i < LocalFileBlacklist.Count; i++)
                        {
                            string name = LocalFileBlacklist[i];
                            if (name.Equals(fileName))
                            {
                                isHold = true;
                                break;
                            }
                        }

                    }
                    if (!isHold)
                    {
                        FileType fileType = new FileType();
                        fileType.Path = fileName;
                        // Every other file is read in full to hash it, so scan time grows with the
                        // folder's total size.
                        fileType.Hashs = GetHashs(item.FullName);

                        FilesinfoList.Add(fileType);
                    }

                }
            }
        }

        /// <summary>
        /// 计算文件哈希值
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetHashs(string path)
        {
            // Uses the default algorithm from HashAlgorithm.Create(); BitConverter.ToString writes
            // the digest as uppercase hex pairs joined by '-'.
            using (var hashAlgorithm = HashAlgorithm.Create())
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] checkSum = hashAlgorithm.ComputeHash(stream);
                    return BitConverter.ToString(checkSum);
                }
            }
        }

        private class FileType
        {
            public string Path { get; set; }
            public string Hashs { get; set; }
        }

        /// <summary>
        /// Shape of both the server JSON and the local scan: Version, folder paths, and files with
        /// a '/'-separated Path and Hashs; JSON that omits the lists leaves them empty.
        /// </summary>
        private class UpdateFile
        {
            public string Version { get; set; }
            /// <summary>
            /// 目录名
            /// </summary>
            public List<string> DirectoryList { get; set; } = new List<string>();

            /// <summary>
            /// 文件名
            /// </summary>
            public List<FileType> FilesinfoList { get; set; } = new List<FileType>();
        }

        /// <summary>
        /// Clears the lists in place, which the next scan needs because LocalFileList was given
        /// these same list objects.
        /// </summary>
        private void ClearData()
        {
            AddedList.Clear();
            CoverList.Clear();
            DeleteList.Clear();
            DirectorysList.Clear();
            FilesinfoList.Clear();
            ServerFileList = null;
            LocalFileList= null;
        }

        /// <summary>
        /// The only instance, since the constructor is private; it is created when
        /// VersionComparison is first used.
        /// </summary>
        public static VersionComparison Instance = new VersionComparison();
    }
}
