/*
 * Works out which files an installed application must download, overwrite or delete so that it
 * matches a file list published on a server. StartComparison deserializes the server JSON and
 * stops early when the StepDriver.exe file version equals the server version. Otherwise it scans
 * the startup folder recursively into relative paths with hashes, creates server folders that are
 * missing locally, and compares the two lists by path and hash. Local folders that are absent from
 * the server are deleted on disk during the comparison, and the added, cover and delete lists are
 * then handed to the stored callback. The working lists live on the one shared instance and are
 * reset at the start of each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;

namespace CheckUpdate
{
    /// <summary>
    /// The constructor is private, so every caller goes through Instance. The result lists are
    /// therefore reused between runs, which is why each run starts with ClearData.
    /// </summary>
    public class ComparisonVersion
    {
        public static ComparisonVersion Instance = new ComparisonVersion();

        /// <summary>
        /// The trailing backslash matters here. The scan strips this exact prefix from full paths,
        /// and IsUnderStartupPath uses it as its base.
        /// </summary>
        string LocalitySoftwarePath = Application.StartupPath + "\\";
        /// <summary>
        /// The file version of this executable decides whether a comparison runs at all.
        /// </summary>
        string ExeVersion = Application.StartupPath + "\\StepDriver.exe";
        /// <summary>
        /// This config value is used as the URL prefix for every download, with the relative file
        /// path appended after a slash.
        /// </summary>
        string ServerFileVersion = ConfigHelper.GetAppConfig("ServerFileVersion");

        //UpdateFile 为gitee上传的文件列表信息
        private UpdateFile ServerFileList;
        //UpdateFile 本地文件列表信息
        private UpdateFile LocalFileList;
        //检索到的文件夹目录列表
        List<string> DirectorysList = new List<string>();
        //检索到的文件信息列表（文件名，哈希值）
        List<FileType> FilesinfoList = new List<FileType>();

        /// <summary>
        /// These names are compared with the whole relative path, so they only exclude files
        /// sitting directly in the startup folder. A server entry with one of these names finds no
        /// local match and is classified as added.
        /// </summary>
        List<string> LocalFileBlacklist = new List<string>();

        /// <summary>
        /// Files the server lists that do not exist locally.
        /// </summary>
        List<DownInfo> AddedList = new List<DownInfo>();
        /// <summary>
        /// Files present on both sides whose hash strings differ.
        /// </summary>
        List<DownInfo> CoverList = new List<DownInfo>();
        /// <summary>
        /// Full local paths of scanned files that the server does not list. These entries keep the
        /// forward slashes from the scan.
        /// </summary>
        List<string> DeleteList = new List<string>();

        private ComparisonVersion()
        {
            LocalFileBlacklist.Add(Application.ProductName + ".exe");
            LocalFileBlacklist.Add(Application.ProductName + ".exe.config");
            LocalFileBlacklist.Add(Application.ProductName + ".pdb");
            LocalFileBlacklist.Add("log4net.dll");
            LocalFileBlacklist.Add("log4net.xml");
            LocalFileBlacklist.Add("Newtonsoft.Json.dll");
            LocalFileBlacklist.Add("Newtonsoft.Json.xml");
        }

        #region 下载位置回调
        /// <summary>
        /// 下载位置回调
        /// </summary>
        public Action<List<DownInfo>, List<DownInfo>, List<string>> ComparisonEndCallBack;
        #endregion

        #region 版本比对开始
        /// <summary>
        /// 版本比对开始
        /// </summary>
        public void StartComparison(Action<List<DownInfo>, List<DownInfo>, List<string>> callBack)
        {
            // GetConfig.ServerFileListJson must already hold the downloaded list. When it is
            // empty, the method returns without calling the callback.
            if (string.IsNullOrEmpty(GetConfig.ServerFileListJson))
            {
                MessageBox.Show("无法连接到服务器获取数据");
                return;
            }
            //清除数据
            ClearData();

            //反序列化获取的gitee上传的文件列表
            ServerFileList = JsonConvert.DeserializeObject<UpdateFile>(GetConfig.ServerFileListJson);

            // If the executable is missing, no version check is made and the full comparison runs.
            if (File.Exists(ExeVersion))
            {
                string getFileVersion = FileVersionInfo.GetVersionInfo(ExeVersion).FileVersion;
                // The Version constructor throws on a malformed string, such as an empty one, so
                // both version strings must be dotted numbers.
                Version fileVersion = new Version(getFileVersion);
                Version serverFileVersion = new Version(ServerFileList.Version);

                // Only equal versions stop the run. A server version older than the local one
                // falls through to the full comparison, just as a newer one does.
                if (serverFileVersion > fileVersion)
                {
                    //服务器文件版本更新,文件需要更新
                }
                else if (serverFileVersion == fileVersion)
                {
                    Console.WriteLine("两个版本号相同，不做处理");
                    return;
                }
            }
            // The callback is stored only once the run is known to proceed, so an early return
            // leaves the previous callback in place.
            ComparisonEndCallBack = callBack;

            // This fills DirectorysList and FilesinfoList, which LocalFileList then shares by
            // reference rather than by copy.
            GetDirectoryFileList(LocalitySoftwarePath);
            LocalFileList = new UpdateFile();
            LocalFileList.DirectoryList = DirectorysList;
            LocalFileList.FilesinfoList = FilesinfoList;

            // Folders are created before files are classified, so that the save paths in the
            // download lists point into existing directories.
            NewFolder();

            FileHandle();
        }
        #endregion

        #region 文件处理
        /// <summary>
        /// 文件处理
        /// </summary>
        private void FileHandle()
        {
            // With an empty server file list, nothing is classified, no folders are deleted and
            // the callback is never invoked.
            if(ServerFileList.FilesinfoList.Count > 0)
            {
                for (int i = 0; i < ServerFileList.FilesinfoList.Count; i++)
                {
                    FileType serverFile = ServerFileList.FilesinfoList[i];
                    //分类
                    HandleType handleType = HandleType.None;
                    // Paths are compared with ordinal, case-sensitive equality. For example,
                    // "Lib/a.dll" and "lib/a.dll" count as different files, giving one Added entry
                    // and one delete entry.
                    for (int j = 0; j < LocalFileList.FilesinfoList.Count; j++)
                    {
                        FileType localFile = LocalFileList.FilesinfoList[j];
                        //同一个文件对比
                        if (serverFile.Path == localFile.Path)
                        {
                            //文件相同
                            if (serverFile.Hashs == localFile.Hashs)
                                handleType = HandleType.Same;
                            else//文件差异化
                                handleType = HandleType.Cover;
                            //已经处理过就跳出循环
                            break;
                        }
                    }
                    //文件不存在
                    if (handleType == HandleType.None)
                    {
                        // A Same result falls through every case in Classify, so unchanged files
                        // are dropped.
                        handleType = HandleType.Added;
                    }
                    //文件分类
                    Classify(handleType, serverFile);
                }

                // This second pass runs the other way round and collects local files that no
                // server entry names.
                for (int i = 0; i < LocalFileList.FilesinfoList.Count; i++)
                {
                    FileType localFile = LocalFileList.FilesinfoList[i];

                    bool isExistence = false;
                    for (int j = 0; j < ServerFileList.FilesinfoList.Count; j++)
                    {
                        FileType serverFile = ServerFileList.FilesinfoList[j];
                        if (localFile.Path == serverFile.Path)
                        {
                            isExistence = true;
                            break;//已经存在服务器文件相同的文件就不用继续查找了
                        }
                    }
                    if (!isExistence)
                    {
                        Classify(HandleType.Ddelete, localFile);
                    }
                }

                // Folders are removed here, before the callback runs. Files in the delete list
                // that sat inside a removed folder may therefore already be gone when the caller
                // processes them.
                DeleteLocalDirectory();

                if (ComparisonEndCallBack != null)
                {
                    ComparisonEndCallBack(AddedList, CoverList, DeleteList);
                }
            }
        }
        #endregion

        #region 文件夹处理 
        /// <summary>
        /// 文件夹处理
        /// </summary>
        private void NewFolder()
        {
            if (ServerFileList.DirectoryList.Count > 0)
            {
                for (int i = 0; i < ServerFileList.DirectoryList.Count; i++)
                {
                    string serverDirectory = ServerFileList.DirectoryList[i];
                    bool isExistence = false;
                    for (int j = 0; j < LocalFileList.DirectoryList.Count; j++)
                    {
                        string localDirectory = LocalFileList.DirectoryList[j];
                        // Folder names are matched exactly, including case and the '/' separators
                        // that the scan produces.
                        if (localDirectory.Equals(serverDirectory))
                        {
                            isExistence = true;
                            break;
                        }
                    }
                    if (!isExistence)
                    {
                        string directoryPath = string.Format("{0}\\{1}", Application.StartupPath, serverDirectory);
                        // Server names that resolve outside the install folder, for example
                        // "../x", are skipped rather than created.
                        if (!IsUnderStartupPath(directoryPath))
                        {
                            Console.WriteLine(string.Format("[ComparisonVersion]忽略安装目录之外的文件夹：{0}", serverDirectory));
                            continue;
                        }
                        if (!Directory.Exists(directoryPath))
                        {
                            Directory.CreateDirectory(directoryPath);
                            Console.WriteLine(string.Format("[ComparisonVersion]新建文件夹：{0}", directoryPath));
                        }
                    }
                }
            }
        }

        private void DeleteLocalDirectory()
        {
            //服务器没有目录，本地全是目录时
            if(ServerFileList.DirectoryList.Count == 0 && LocalFileList.DirectoryList.Count > 0)
            {
                for (int j = 0; j < LocalFileList.DirectoryList.Count; j++)
                {
                    string DeletePath = string.Format("{0}\\{1}", Application.StartupPath, LocalFileList.DirectoryList[j]);
                    // A subfolder is already gone with its parent, removed earlier in this loop.
                    if (Directory.Exists(DeletePath))
                        Directory.Delete(DeletePath, true);
                    Console.WriteLine(string.Format("[ComparisonVersion]删除文件夹：{0}", DeletePath));
                }
            }
            // When both sides list folders, only local folders that are missing from the server
            // list are removed. If the local list is empty, nothing is deleted.
            if (LocalFileList.DirectoryList.Count > 0 && ServerFileList.DirectoryList.Count > 0)
            {
                for (int j = 0; j < LocalFileList.DirectoryList.Count; j++)
                {
                    string localDirectory = LocalFileList.DirectoryList[j];
                    bool isExistence = false;
                    for (int i = 0; i < ServerFileList.DirectoryList.Count; i++)
                    {
                        string serverDirectory = ServerFileList.DirectoryList[i];
                        if (serverDirectory.Equals(localDirectory))
                        {
                            isExistence = true;
                            break;
                        }
                    }
                    if (!isExistence)
                    {
                        string directoryPath = string.Format("{0}\\{1}", Application.StartupPath, localDirectory);
                        if (Directory.Exists(directoryPath))
                            Directory.Delete(directoryPath, true);
                        Console.WriteLine(string.Format("[ComparisonVersion]删除文件夹：{0}", directoryPath));
                    }
                }
            }
        }
        #endregion

        #region 文件分类
        /// <summary>
        /// 文件分类
        /// </summary>
        /// <param name="handleType">Add，Del，</param>
        /// <param name="fileType">文件类型</param>
        private void Classify(HandleType handleType, FileType fileType)
        {
            string delFilePath = string.Empty;
            // This stays null for deletions, because only the Added and Cover cases build a
            // download entry.
            DownInfo downInfo = null;

            //下载文件
            if (handleType == HandleType.Added || handleType == HandleType.Cover)
            {
                downInfo = new DownInfo();
                downInfo.DownURL = string.Format("{0}/{1}", ServerFileVersion, fileType.Path);
                string LocalFile = string.Empty;
                string s = string.Empty;
                if (fileType.Path.Contains("/"))
                {
                    // Server paths use '/', which is turned into backslashes for the local path.
                    // So "lib/a.dll" is saved as StartupPath\lib\a.dll.
                    s = fileType.Path.Replace("/", "\\");
                    LocalFile = string.Format("{0}\\{1}", Application.StartupPath, s);
                }
                else
                {
                    LocalFile = string.Format("{0}\\{1}", Application.StartupPath, fileType.Path);
                }
                if (!IsUnderStartupPath(LocalFile))
                {
                    Console.WriteLine(string.Format("[ComparisonVersion]忽略安装目录之外的文件：{0}", fileType.Path));
                    // A rejected file is left out of both the added and the cover lists.
                    return;
                }
                downInfo.SavePath = LocalFile;
            }
            switch (handleType)
            {
                case HandleType.Added:
                    AddedList.Add(downInfo);
                    break;
                case HandleType.Cover:
                    CoverList.Add(downInfo);
                    break;
                case HandleType.Ddelete:
                    // Unlike the download path, the slashes are not converted here, so a nested
                    // file keeps its mixed separators.
                    delFilePath = string.Format("{0}\\{1}", Application.StartupPath, fileType.Path);
                    DeleteList.Add(delFilePath);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 判断路径是否位于程序目录之内
        /// </summary>
        private bool IsUnderStartupPath(string fullPath)
        {
            try
            {
                // GetFullPath resolves ".." segments. For example, StartupPath\..\x.dll becomes a
                // path outside the base and fails the prefix test.
                string basePath = Path.GetFullPath(LocalitySoftwarePath);
                // The trailing separator stops a sibling such as D:\AppOld from passing as being
                // under D:\App.
                if (!basePath.EndsWith("\\"))
                    basePath += "\\";
                string targetPath = Path.GetFullPath(fullPath);
                return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A path that GetFullPath rejects, such as one with invalid characters, counts as
                // outside the folder.
                return false;
            }
        }

        #region 获取文件夹内所有文件信息
        /// <summary>
        /// 获取文件夹内所有文件信息
        /// </summary>
        private void GetDirectoryFileList(string path)
        {
            DirectoryInfo info = new DirectoryInfo(path);
            // Folders are recorded before their contents are scanned, so a parent folder always
            // comes before its subfolders in DirectorysList.
            FileSystemInfo[] fileSystems = info.GetFileSystemInfos();
            foreach (FileSystemInfo fileSystem in fileSystems)
            {
                if ((fileSystem.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    //目录删除工作路径，如：D:\\MyGo\\Project
                    string v = fileSystem.FullName.Replace(LocalitySoftwarePath, "").Replace(Path.DirectorySeparatorChar, '/');
                    DirectorysList.Add(v);
                    GetDirectoryFileList(fileSystem.FullName);
                }
                else
                {
                    //文件删除工作路径，如：D:\\MyGo\\Project
                    string v = fileSystem.FullName.Replace(LocalitySoftwarePath, "").Replace(Path.DirectorySeparatorChar, '/');
                    bool flag = false;
                    //黑名单过滤
                    if (LocalFileBlacklist.Count > 0)
                    {
                        for (int i = 0; i < LocalFileBlacklist.Count; i++)
                        {
                            // Blacklisting applies only to files. Folders are always recorded.
                            if (LocalFileBlacklist[i].Equals(v))
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    if (!flag)
                    {
                        FileType fileInfo = new FileType();
                        fileInfo.Path = v;
                        // Every file that is kept is opened and hashed in full, so the scan reads
                        // every byte under the install folder.
                        fileInfo.Hashs = GetHashs(fileSystem.FullName);
                        FilesinfoList.Add(fileInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 获取哈希值
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        private string GetHashs(string path)
        {
            // The parameterless Create returns the platform's default algorithm. The server list
            // must have been hashed with the same algorithm and format for any file to count as
            // Same.
            using (HashAlgorithm check = HashAlgorithm.Create())
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] hashs = check.ComputeHash(fileStream);
                    // The hash is formatted as uppercase hex pairs joined by dashes. For example,
                    // the bytes 0x0A and 0xFF give "0A-FF".
                    return BitConverter.ToString(hashs);
                }
            }
        }
        #endregion

        #region 清理数据
        /// <summary>
        /// 清理数据
        /// </summary>
        private void ClearData()
        {
            // Without this reset, the shared instance would append a second run's results to the
            // first. The callback and the blacklist are not reset.
            AddedList.Clear();
            CoverList.Clear();
            DeleteList.Clear();
            DirectorysList.Clear();
            FilesinfoList.Clear();
            ServerFileList = null;
            LocalFileList = null;
        }
        #endregion

        #region FileType
        /// <summary>
        /// 文件类型
        /// </summary>
        private class FileType
        {
            /// <summary>
            /// 文件路径
            /// </summary>
            public string Path { get; set; }
            /// <summary>
            /// 哈希值
            /// 唯一的比较性
            /// </summary>
            public string Hashs { get; set; }
        }
        #endregion

        #region UpdateFile
        /// <summary>
        /// 更新文件
        /// </summary>
        private class UpdateFile
        {
            /// <summary>
            /// 版本号
            /// </summary>
            public string Version { get; set; }
            /// <summary>
            /// 文件夹目录
            /// </summary>
            public List<string> DirectoryList { get; set; } = new List<string>();
            /// <summary>
            /// 文件信息
            /// </summary>
            public List<FileType> FilesinfoList { get; set; } = new List<FileType>();
        }
        #endregion
    }

    /// <summary>
    /// One entry per file to fetch, pairing the server URL built from the configured prefix with a
    /// local save path under the startup folder.
    /// </summary>
    public class DownInfo
    {
        /// <summary>
        /// 服务器下载地址
        /// </summary>
        public string DownURL { get; set; }
        /// <summary>
        /// 文件保存路径
        /// </summary>
        public string SavePath { get; set; }
    }
}
