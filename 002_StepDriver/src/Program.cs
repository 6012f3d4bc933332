/*
 * Starts the WinForms application after setting up log4net, and keeps projects as XML .stproj
 * files. ProjectHelper creates a project file plus a Devices/<name> folder for each device, seeded
 * with that device type's database.db. It loads the file back into a TreeView: the root node's Tag
 * holds a ProjectPara, and each device node and its child page nodes share one NodeInfo.
 * SaveProject and SaveAsProject read those Tags back into XML, so they depend on the tree shape
 * that LoadProject builds. A HistoryProject XML file next to the executable records used project
 * paths with a modification time.
 */
using log4net;
using log4net.Config;
using StepDriver.Comm;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;


namespace StepDriver
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes ahead of the MainForm
            // construction below.
            Application.SetCompatibleTextRenderingDefault(false);

            // The log4net config is read from the executable's folder, wherever the program is
            // started from.
            var configFile = new FileInfo(Path.Combine(Application.StartupPath, "log4net.config"));
            log4net.Config.XmlConfigurator.Configure(configFile);

            // Blocks until the main form closes, so Main returns only when the application exits.
            Application.Run(new MainForm());
        }
    }

    /// <summary>
    /// Holds a project's connection settings as the raw attribute strings from the .stproj root.
    /// LoadProject sets Path to the .stproj file path. A Type of exactly "TCP" gives each device
    /// its own ModbusClient, and any other value makes all devices share one ModbusRtu.
    /// </summary>
    public class ProjectPara
    {
        public string Path { get; set; }
        public string Type { get; set; }
        public string Port { get; set; }
        public string Baud { get; set; }
        public ProjectPara(string path, string type, string port, string baud)
        {
            this.Path = path;
            this.Type = type;
            this.Port = port;
            this.Baud = baud;
        }
    }

    /// <summary>
    /// Holds one Device element of a project. Name also names the device's folder under Devices,
    /// and Type picks both the Drivers folder its database comes from and the child pages
    /// LoadProject adds under it.
    /// </summary>
    public class DeviceInfo
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Address { get; set; }
        public string Version { get; set; }
        public DeviceInfo(string name, string type, string address, string version)
        {
            this.Name = name;
            this.Type = type;
            this.Address = address;
            this.Version = version;
        }
    }

    /// <summary>
    /// Tag object of a device node. LoadProject also places the same instance on every child page
    /// node, so any selected node under a device reaches the same settings and communication
    /// object.
    /// </summary>
    public class NodeInfo
    {
        public ProjectPara ProjectPara { get; set; }
        public DeviceInfo DeviceInfo { get; set; }
        public ModbusBase ModbusBase { get; set; }
        public NodeInfo(ProjectPara commPara,DeviceInfo deviceInfo, ModbusBase comm)
        {
            this.ProjectPara = commPara;
            this.DeviceInfo = deviceInfo;
            this.ModbusBase = comm;
        }
    }


    public class ProjectHelper
    {

        /// <summary>
        /// The path argument is the project folder, and its last segment becomes the project name.
        /// For example, "C:\P\Demo" with device "M1" of type "X" writes "C:\P\Demo\Demo.stproj" and
        /// copies "&lt;exe folder&gt;\Drivers\X\database.db" to "C:\P\Demo\Devices\M1\database.db".
        /// </summary>
        public static void CreateProject(string path, ProjectPara para, List<DeviceInfo> devices)
        {
            // Does nothing if the folder already exists, so creating over an existing project
            // folder keeps its other contents.
            System.IO.Directory.CreateDirectory(path);

            string pName = System.IO.Path.GetFileName(path);//项目名

            XDocument xDoc = new XDocument();

            XElement rootElement = new XElement("Project");
            rootElement.Add(new XAttribute("Name", pName));
            rootElement.Add(new XAttribute("Type", para.Type));
            rootElement.Add(new XAttribute("Port", para.Port));
            rootElement.Add(new XAttribute("Baud", para.Baud));
            xDoc.Add(rootElement);

            foreach (DeviceInfo deviceinfo in devices)
            {
                XElement deviceElement = new XElement("Device");
                deviceElement.Add(new XAttribute("Name", deviceinfo.Name));
                deviceElement.Add(new XAttribute("Type", deviceinfo.Type));
                deviceElement.Add(new XAttribute("Address", deviceinfo.Address));
                deviceElement.Add(new XAttribute("Version", deviceinfo.Version));
                rootElement.Add(deviceElement);
            }
            // The project file is written before any device folder is made, so a failing database
            // copy below still leaves a complete .stproj on disk.
            xDoc.Save(System.IO.Path.Combine(path, (pName + ".stproj")));

            //新建设备文件夹
            foreach (DeviceInfo deviceinfo in devices)
            {
                string dpath = System.IO.Path.Combine(path, "Devices", deviceinfo.Name);
                Directory.CreateDirectory(dpath);
                string apath = System.IO.Path.Combine(Application.StartupPath, "Drivers", deviceinfo.Type);
                // Overwrite is on, so an existing database in a device folder with the same name
                // is replaced by the driver's fresh copy.
                File.Copy(System.IO.Path.Combine(apath, "database.db"), System.IO.Path.Combine(dpath, "database.db"), true);
            }
        }

        /// <summary>
        /// Returns false and shows the exception text if anything in reading fails. The tree is
        /// cleared first, so on failure it keeps only the nodes added before the error.
        /// </summary>
        public static bool LoadProject(string path, TreeView tree)
        {
            bool result = true;
            tree.Nodes.Clear();
            try
            {
                XDocument xDoc = XDocument.Load(path);
                XElement rootElement = xDoc.Root;
                // Path keeps the .stproj file path passed in, not the project folder.
                ProjectPara commPara = new ProjectPara(path,
                    rootElement.Attribute("Type").Value, rootElement.Attribute("Port").Value, rootElement.Attribute("Baud").Value);

                TreeNode pNode = tree.Nodes.Add(rootElement.Attribute("Name").Value);
                pNode.Tag = commPara;
                pNode.ImageKey = "folder.ico";
                pNode.SelectedImageKey = "folder.ico";

                //遍历产品，依次创建设备
                ModbusRtu rtu = new ModbusRtu();
                // Every child element of the root is read as a device, whatever its element name.
                // A missing attribute throws a NullReferenceException, which ends the load through
                // the catch below.
                foreach (var deviceEle in rootElement.Elements())
                {
                    var deviceInfo = new DeviceInfo(
                        deviceEle.Attribute("Name").Value,
                        deviceEle.Attribute("Type").Value,
                        deviceEle.Attribute("Address").Value,
                        deviceEle.Attribute("Version").Value);


                    NodeInfo nodeInfo;
                    // The comparison is exact and case-sensitive, so "tcp" falls to the shared RTU
                    // branch.
                    if (commPara.Type == "TCP")
                    {
                        ModbusClient client = new ModbusClient();
                        nodeInfo = new NodeInfo(commPara, deviceInfo, client);
                    }
                    else
                    {
                        nodeInfo = new NodeInfo(commPara, deviceInfo, rtu);
                    }


                    //工程下建产品设备节点
                    TreeNode devNode = pNode.Nodes.Add(deviceInfo.Name + "[" + deviceInfo.Address + "]");
                    // The node text just added reads Name[Address], for example "M1[3]".
                    // SaveProject takes device data from the Tag, not from this text.
                    devNode.ImageKey = "device_offline.ico";
                    devNode.SelectedImageKey = "device_offline.ico";
                    devNode.Tag = nodeInfo;

                    // Picks the page nodes from the device Type. Nodes.Add(key, text) gives each
                    // page a fixed key and a localized caption, and an unlisted Type gets no
                    // pages. EP6_Pos uses the key DockStackerWizard with the DockWizard caption.
                    // S200C uses fixed captions that are not looked up in resources.
                    switch (deviceEle.Attribute("Type").Value)
                    {
                        case "INPRIME":
                        case "AS500":
                        case "AS450":
                        case "AS180":
                        case "AS170Plus":
                        case "AS170Plus(BAC)":
                        case "AS700":
                        case "ME500":
                        case "AS600":
                            devNode.Nodes.Add("DockControl", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockControl"));
                            devNode.Nodes.Add("DockPara", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockPara"));
                            devNode.Nodes.Add("DockScope", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockScope"));
                            devNode.Nodes.Add("DockAutoTune", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockAutoTune"));
                            devNode.Nodes.Add("DockWizard", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockWizard"));
                            break;
                        case "EP6_Pos":
                            devNode.Nodes.Add("DockPosControl", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockPosControl"));
                            devNode.Nodes.Add("DockPara", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockPara"));
                            devNode.Nodes.Add("DockIOPara", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockIOPara"));
                            devNode.Nodes.Add("DockScope", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockScope"));
                            devNode.Nodes.Add("DockAutoTune", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockAutoTune"));
                            devNode.Nodes.Add("DockStackerWizard", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.DockWizard"));
                            break;
                        case "S200C":
                            devNode.Nodes.Add("DockStackerControl","控制面板");
                            devNode.Nodes.Add("DockStackerScope","示波器");
                            break;
                    }

                    // Gives each page the device's offline icon and the same NodeInfo as the
                    // device node.
                    foreach (TreeNode node in devNode.Nodes)
                    {
                        node.ImageKey = "device_offline.ico";
                        node.SelectedImageKey = "device_offline.ico";
                        node.Tag = nodeInfo;
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox.Show(ex.Message);
            }

            // Runs on failure as well, expanding whatever part of the tree was built.
            tree.ExpandAll();
            return result;
        }

        /// <summary>
        /// Expects the tree built by LoadProject: node 0 tagged with a ProjectPara, and devices as
        /// its direct children tagged with NodeInfo. Page nodes are not written, since loading
        /// rebuilds them from Type. The project name and file name come from the root node's text,
        /// which SaveAsProject changes. Returns the path written.
        /// </summary>
        public static string SaveProject(string path, TreeView tree)
        {
            TreeNode rootnode = tree.Nodes[0];
            ProjectPara pParent = rootnode.Tag as ProjectPara;
            XDocument xDoc = new XDocument();
            XElement rootElement = new XElement("Project");
            rootElement.Add(new XAttribute("Name", rootnode.Text));
            rootElement.Add(new XAttribute("Type", pParent.Type));
            rootElement.Add(new XAttribute("Port", pParent.Port));
            rootElement.Add(new XAttribute("Baud", pParent.Baud));
            xDoc.Add(rootElement);
            foreach (TreeNode treenode in rootnode.Nodes)
            {
                NodeInfo nodeinfo = treenode.Tag as NodeInfo;
                XElement deviceElement = new XElement("Device");
                deviceElement.Add(new XAttribute("Name", nodeinfo.DeviceInfo.Name));
                deviceElement.Add(new XAttribute("Type", nodeinfo.DeviceInfo.Type));
                deviceElement.Add(new XAttribute("Address", nodeinfo.DeviceInfo.Address));
                deviceElement.Add(new XAttribute("Version", nodeinfo.DeviceInfo.Version));
                rootElement.Add(deviceElement);
            }
            // A file name containing ".stproj" is taken as a project file, and the new file goes
            // beside it. For example, "C:\P\Demo\Demo.stproj" with root text "Copy" saves
            // "C:\P\Demo\Copy.stproj". Any other path is taken as a folder, so "C:\P\Demo" gives
            // the same result.
            if (System.IO.Path.GetFileName(path).Contains(".stproj"))
            {
                string strPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), (rootnode.Text + ".stproj"));
                xDoc.Save(strPath);
                return strPath;
            }
            else
            {
                string strPath = System.IO.Path.Combine(path, (rootnode.Text + ".stproj"));
                xDoc.Save(strPath);
                return strPath;
            }
        }

        /// <summary>
        /// Recursively copies every file and subfolder, overwriting existing files. Each recursion
        /// level has its own catch, so a failure inside a subfolder shows a message there and the
        /// parent level goes on with its next entry.
        /// </summary>
        public static void CopyDir(string srcPath, string aimPath)
        {
            try
            {
                // 检查目标目录是否以目录分割字符结束如果不是则添加之  
                if (aimPath[aimPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    aimPath += System.IO.Path.DirectorySeparatorChar;
                // 判断目标目录是否存在如果不存在则新建之  
                if (!Directory.Exists(aimPath))
                    Directory.CreateDirectory(aimPath);
                // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组  
                string[] fileList = Directory.GetFileSystemEntries(srcPath);
                //遍历所有的文件和目录  
                foreach (string file in fileList)
                {
                    //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件  

                    if (Directory.Exists(file))
                        CopyDir(file, aimPath + System.IO.Path.GetFileName(file));
                    //否则直接Copy文件  
                    else
                        File.Copy(file, aimPath + System.IO.Path.GetFileName(file), true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the whole project folder and removes the copied old .stproj file (both skipped
        /// when the target is the project's own folder), then renames the root and writes
        /// &lt;new name&gt;.stproj. If the target folder lies inside the source
        /// folder, the recursive copy can walk into its own output.
        /// </summary>
        public static void SaveAsProject(string srcPath, string dstPath, System.Windows.Forms.TreeView tree)
        {
            //删除原stproj文件-目标文件 

            string srcDir = System.IO.Path.GetDirectoryName(srcPath);
            // srcPath and dstPath are .stproj file paths, so folders are compared rather than
            // files.
            string dstDir = System.IO.Path.GetDirectoryName(dstPath);
            // In the project's own folder nothing is copied, and the original file stays.
            if (!string.Equals(System.IO.Path.GetFullPath(srcDir), System.IO.Path.GetFullPath(dstDir), StringComparison.OrdinalIgnoreCase))
            {
                // CopyDir reports its own errors and does not rethrow, so the delete and save
                // below still run after a partial copy.
                CopyDir(srcDir, dstDir);
                // Removes the copied file under the old name. For example, src "C:\A\Demo.stproj"
                // and dst "D:\B\New.stproj" copy C:\A into D:\B, delete D:\B\Demo.stproj and then
                // write D:\B\New.stproj.
                File.Delete(System.IO.Path.Combine(dstDir, System.IO.Path.GetFileName(srcPath)));
            }
            // SaveProject builds both the Name attribute and the file name from this root text, so
            // it has to be set before the save.
            tree.Nodes[0].Text = System.IO.Path.GetFileNameWithoutExtension(dstPath);
            // dstPath contains ".stproj", so SaveProject writes beside it. Its returned path is
            // not used here.
            SaveProject(dstPath, tree);

        }

        /// <summary>
        /// Deletes only the given file, so the project folder and its device databases stay.
        /// </summary>
        public static void DeleteProject(string path)
        {
            File.Delete(path);
        }


        /// <summary>
        /// Lists recent projects newest first. ModifyTime is written and parsed in the current
        /// culture's date format.
        /// </summary>
        public static void LoadHistoryProject(ListView listView)
        {
            listView.Items.Clear();

            // The history file has no extension and sits next to the executable, shared by the
            // three history methods.
            string hPath = System.IO.Path.Combine(Application.StartupPath, "HistoryProject");
            //先读取历史记录文档，存在则读取 
            if (File.Exists(hPath))
            {
                XElement rootElement = XElement.Load(hPath);
                // Every child element of the root is listed, not only Record elements. A
                // ModifyTime that cannot be parsed throws here, and nothing in this method catches
                // it.
                var elementlist = from x in rootElement.Elements() orderby DateTime.Parse(x.Attribute("ModifyTime").Value) descending select x;
                foreach (var ele in elementlist)
                {
                    ListViewItem item = new ListViewItem(ele.Attribute("FilePath").Value);
                    item.SubItems.Add(ele.Attribute("ModifyTime").Value);
                    listView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Removes the first Record whose FilePath equals the path exactly, which is a
        /// case-sensitive comparison. The file is rewritten even when no record matched, and
        /// nothing happens when the file is missing.
        /// </summary>
        public static void DeleteHistory(string path)
        {
            string hPath = System.IO.Path.Combine(Application.StartupPath, "HistoryProject");
            if (File.Exists(hPath))
            {
                XDocument xDoc = XDocument.Load(hPath);
                var xElement = xDoc.Root
                    .Elements("Record")
                    .Where(x => x.Attribute("FilePath").Value == path)
                    .FirstOrDefault();
                if (xElement != null)
                {
                    xElement.Remove();
                }
                xDoc.Save(hPath);
            }
        }

        /// <summary>
        /// Adds a record for the path, or refreshes the time on an existing one so it sorts first
        /// in LoadHistoryProject. The first call creates the file with a Records root.
        /// </summary>
        public static void SaveAsHistory(string path)
        {
            string hPath = System.IO.Path.Combine(Application.StartupPath, "HistoryProject");
            if (File.Exists(hPath))
            {
                XDocument doc = XDocument.Load(hPath);
                var xElement = doc.Root
                    .Elements("Record")
                    .Where(x => x.Attribute("FilePath").Value == path)
                    .FirstOrDefault();

                //没有找到则新加
                if (xElement == null)
                {
                    XElement record = new XElement("Record");
                    record.Add(new XAttribute("FilePath", path));
                    record.Add(new XAttribute("ModifyTime", DateTime.Now.ToString()));
                    doc.Root.Add(record);
                }
                else
                {
                    // Only the first matching record is refreshed. Any duplicates keep their older
                    // times.
                    xElement.Attribute("ModifyTime").Value = DateTime.Now.ToString();
                }
                doc.Save(hPath);
            }
            else//不存在则创建档案文件
            {
                XDocument doc = new XDocument();
                doc.Add(new XElement("Records"));
                XElement record = new XElement("Record");
                record.Add(new XAttribute("FilePath", path));
                record.Add(new XAttribute("ModifyTime", DateTime.Now.ToString()));
                doc.Root.Add(record);
                doc.Save(hPath);
            }
        }
    }
}
