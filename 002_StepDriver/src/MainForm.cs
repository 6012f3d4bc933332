/*
 * Builds the main window in code and drives its projects. ProjectHelper loads a .stproj into the
 * tree, whose root's children are device nodes tagged with a NodeInfo that holds the device's
 * ModbusBase link. LoadProject first closes the open project's pages and links, then subscribes to
 * each link's ConnectStateChange so the device icons follow the connection. Double-clicking a node
 * opens the page class named by the node's Name, once per node. The device commands act on the
 * selected node's link: Connect runs off the UI thread, and ReadParaCfg waits in a DialogProgress
 * and then writes what it read into the device's database.db.
 */
using StepDriver.Comm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace StepDriver
{
    /// <summary>
    /// Main window: the project tree, the recent projects, the project and device commands, and
    /// the DockPanel in which the pages of the tree's nodes open.
    /// </summary>
    public class MainForm : Form
    {
        private readonly TreeView treeView = new TreeView();
        private readonly ListView lstHistory = new ListView();
        private readonly DockPanel dockPanel = new DockPanel();
        private readonly ImageList imageList = new ImageList();
        private readonly ToolStripMenuItem mnuDevice = new ToolStripMenuItem();
        private string projectPath;

        public MainForm()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            // These keys double as ImageList keys; Modbus_ConnectStateChange sets the two device
            // keys on the nodes.
            foreach (string key in new[] { "folder.ico", "device_offline.ico", "device_online.ico" })
            {
                imageList.Images.Add(key, (System.Drawing.Icon)resources.GetObject(key));
            }
            Text = T("MainForm.Text");
            Size = new System.Drawing.Size(1280, 800);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem mnuProject = new ToolStripMenuItem(T("MainForm.mnuProject"));
            mnuProject.DropDownItems.Add(T("MainForm.mnuNew"), null, (s, e) => NewProject());
            mnuProject.DropDownItems.Add(T("MainForm.mnuOpen"), null, (s, e) => OpenProject());
            mnuProject.DropDownItems.Add(T("MainForm.mnuSave"), null, (s, e) => SaveProject());
            mnuProject.DropDownItems.Add(T("MainForm.mnuSaveAs"), null, (s, e) => SaveAsProject());
            mnuProject.DropDownItems.Add(T("MainForm.mnuDelete"), null, (s, e) => DeleteProject());
            // Exit goes through Close, so OnFormClosing still closes the project's links.
            mnuProject.DropDownItems.Add(T("MainForm.mnuExit"), null, (s, e) => Close());
            // mnuDevice is a field, unlike mnuProject, so that ConnectDevice can disable it while
            // a connection attempt runs.
            mnuDevice.Text = T("MainForm.mnuDevice");
            mnuDevice.DropDownItems.Add(T("MainForm.mnuConnect"), null, (s, e) => ConnectDevice());
            mnuDevice.DropDownItems.Add(T("MainForm.mnuDisconnect"), null, (s, e) => DisconnectDevice());
            mnuDevice.DropDownItems.Add(T("MainForm.mnuReadParaCfg"), null, (s, e) => ReadParaCfg());
            menu.Items.Add(mnuProject);
            menu.Items.Add(mnuDevice);

            treeView.Dock = DockStyle.Fill;
            treeView.ImageList = imageList;
            treeView.HideSelection = false;
            treeView.ContextMenuStrip = new ContextMenuStrip();
            // The context menu repeats the device commands; like the menu's versions, they act on
            // the selected node.
            treeView.ContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem(T("MainForm.mnuConnect"), null, (s, e) => ConnectDevice()),
                new ToolStripMenuItem(T("MainForm.mnuDisconnect"), null, (s, e) => DisconnectDevice()),
                new ToolStripMenuItem(T("MainForm.mnuReadParaCfg"), null, (s, e) => ReadParaCfg()) });
            // A TreeView does not move the selection on a right-click, so every click selects its
            // node; the commands read SelectedNode.
            treeView.NodeMouseClick += (s, e) => treeView.SelectedNode = e.Node;
            treeView.NodeMouseDoubleClick += (s, e) => OpenPage(e.Node);

            lstHistory.Dock = DockStyle.Bottom;
            lstHistory.Height = 180;
            lstHistory.View = View.Details;
            lstHistory.FullRowSelect = true;
            lstHistory.Columns.Add(T("MainForm.colFilePath"), 260);
            lstHistory.Columns.Add(T("MainForm.colModifyTime"), 140);
            // The first column holds the file path. LoadProject closes the current project before
            // opening this one.
            lstHistory.DoubleClick += (s, e) => { if (lstHistory.SelectedItems.Count > 0) LoadProject(lstHistory.SelectedItems[0].Text); };
            lstHistory.ContextMenuStrip = new ContextMenuStrip();
            lstHistory.ContextMenuStrip.Items.Add(T("MainForm.mnuRemoveHistory"), null, (s, e) => RemoveHistory());

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Left;
            split.Width = 300;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(treeView);
            split.Panel2.Controls.Add(lstHistory);
            // This overrides the Bottom dock set above, so the list fills the lower pane of the
            // split.
            lstHistory.Dock = DockStyle.Fill;
            // 480 px from the top goes to the tree, and the recent list takes the rest.
            split.SplitterDistance = 480;

            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            dockPanel.Theme = new DockTheme.PlainTheme();

            // WinForms docks the last-added control first, so the menu takes the top, the split
            // the left, the splitter lies beside it, and dockPanel fills what remains.
            Controls.Add(dockPanel);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(split);
            Controls.Add(menu);
            MainMenuStrip = menu;

            // Fills the recent list at startup.
            ProjectHelper.LoadHistoryProject(lstHistory);
        }

        private static string T(string key)
        {
            return ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, key);
        }

        private NodeInfo SelectedNodeInfo()
        {
            // Null when nothing is selected or the node's Tag is not a NodeInfo.
            return treeView.SelectedNode?.Tag as NodeInfo;
        }

        /// <summary>
        /// Opens a .stproj into the tree and records it in the recent list.
        /// </summary>
        public bool LoadProject(string path)
        {
            // Runs before the load, so even when the load fails the previous project's pages and
            // links are already closed and projectPath stays null.
            CloseProject();
            if (!ProjectHelper.LoadProject(path, treeView))
            {
                return false;
            }
            projectPath = path;
            // Every child of the first root node must carry a NodeInfo; any other Tag makes this
            // cast throw InvalidCastException.
            foreach (TreeNode devNode in treeView.Nodes[0].Nodes)
            {
                ModbusBase modbus = ((NodeInfo)devNode.Tag).ModbusBase;
                // Removing first keeps a single subscription even if this link already had one;
                // removing a handler that is not attached does nothing.
                modbus.ConnectStateChange -= Modbus_ConnectStateChange;
                modbus.ConnectStateChange += Modbus_ConnectStateChange;
            }
            // The path is recorded before the list is reloaded, so the list shows it.
            ProjectHelper.SaveAsHistory(path);
            ProjectHelper.LoadHistoryProject(lstHistory);
            return true;
        }

        private void CloseProject()
        {
            // Closing a page removes it from dockPanel.Contents, so the loop runs over a copy.
            foreach (IDockContent content in new List<IDockContent>(dockPanel.Contents))
            {
                content.DockHandler.Close();
            }
            // Guards the case where no project has been loaded yet and the tree is empty.
            if (treeView.Nodes.Count > 0)
            {
                foreach (TreeNode devNode in treeView.Nodes[0].Nodes)
                {
                    (devNode.Tag as NodeInfo)?.ModbusBase.Close();
                }
            }
            // With projectPath null, Save, Save As and Delete do nothing until the next load.
            projectPath = null;
        }

        private void NewProject()
        {
            using (DialogNewProject dialog = new DialogNewProject())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ProjectHelper.CreateProject(dialog.ProjectDir, dialog.ProjectPara, dialog.Devices);
                    // The project file is expected inside the folder, named after it: C:\P\Motor
                    // gives C:\P\Motor\Motor.stproj.
                    LoadProject(Path.Combine(dialog.ProjectDir, Path.GetFileName(dialog.ProjectDir) + ".stproj"));
                }
            }
        }

        private void OpenProject()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "StepDriver (*.stproj)|*.stproj";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadProject(dialog.FileName);
                }
            }
        }

        private void SaveProject()
        {
            if (projectPath != null)
            {
                // Writes the tree back to the file that is currently open.
                ProjectHelper.SaveProject(projectPath, treeView);
            }
        }

        private void SaveAsProject()
        {
            if (projectPath == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "StepDriver (*.stproj)|*.stproj";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The new file is then reopened, so later saves go to it.
                    ProjectHelper.SaveAsProject(projectPath, dialog.FileName, treeView);
                    LoadProject(dialog.FileName);
                }
            }
        }

        private void DeleteProject()
        {
            // With no project open, no question is asked.
            if (projectPath != null && MessageBox.Show(this, T("MainForm.TipDeleteProject"), T("WindowsMessage.Tips"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The path is kept because CloseProject clears projectPath.
                string path = projectPath;
                CloseProject();
                // Unlike a plain close, deletion also empties the tree, so the deleted project's
                // nodes disappear.
                treeView.Nodes.Clear();
                ProjectHelper.DeleteProject(path);
                ProjectHelper.DeleteHistory(path);
                ProjectHelper.LoadHistoryProject(lstHistory);
            }
        }

        private void RemoveHistory()
        {
            if (lstHistory.SelectedItems.Count > 0)
            {
                // Only the recent-list entry goes; the project's files stay.
                ProjectHelper.DeleteHistory(lstHistory.SelectedItems[0].Text);
                ProjectHelper.LoadHistoryProject(lstHistory);
            }
        }

        /// <summary>
        /// Opens the page class named by the node's key, with the node's NodeInfo as Tag. Keys
        /// without such a class open nothing.
        /// </summary>
        public void OpenPage(TreeNode node)
        {
            // An empty Name skips the lookup; a Name of Foo looks up StepDriver.Foo, which
            // Type.GetType finds in this assembly without an assembly name.
            Type pageType = node.Name == "" ? null : Type.GetType("StepDriver." + node.Name);
            // Pages need the node's NodeInfo as their Tag.
            if (pageType == null || !(node.Tag is NodeInfo))
            {
                return;
            }
            // A node's page is opened once: while it is open, the double-click shows it again.
            Docking.DockDocument page = dockPanel.Contents.OfType<Docking.DockDocument>().FirstOrDefault(c => c.GetType() == pageType && c.Tag == node.Tag);
            if (page != null)
            {
                page.Activate();
                return;
            }
            // The class needs a public parameterless constructor and must derive from
            // DockDocument, or this cast throws InvalidCastException.
            page = (Docking.DockDocument)Activator.CreateInstance(pageType);
            // Tag is set before Show, so the page can read its NodeInfo as it loads.
            page.Tag = node.Tag;
            page.Show(dockPanel);
        }

        private async void ConnectDevice()
        {
            NodeInfo info = SelectedNodeInfo();
            // An already connected link is left as it is.
            if (info == null || info.ModbusBase.ConnectState)
            {
                return;
            }
            // Disabling the tree also blocks its context menu, so neither a second connect nor a
            // change of selection can start during the attempt.
            mnuDevice.Enabled = treeView.Enabled = false;
            ProjectPara para = info.ProjectPara;
            // The blocking Connect runs on a pool thread so the window stays responsive. For RTU,
            // the baud text and the device address are parsed as integers. After the await, the
            // code resumes on the UI thread, so it can touch the controls again.
            bool ok = await Task.Run(() => para.Type == "TCP"
                ? info.ModbusBase.Connect(para.Port)
                : info.ModbusBase.Connect(para.Port, int.Parse(para.Baud), int.Parse(info.DeviceInfo.Address)));
            // The controls are re-enabled whether or not the link came up.
            mnuDevice.Enabled = treeView.Enabled = true;
            if (!ok)
            {
                MessageBox.Show(this, T("MainForm.TipConnectFail"), T("WindowsMessage.Tips"));
            }
        }

        private void DisconnectDevice()
        {
            SelectedNodeInfo()?.ModbusBase.Close();
        }

        private void Modbus_ConnectStateChange(object sender, bool online, bool commErr)
        {
            // The tree is empty after a project is deleted.
            if (treeView.Nodes.Count == 0)
            {
                return;
            }
            string key = online ? "device_online.ico" : "device_offline.ico";
            foreach (TreeNode devNode in treeView.Nodes[0].Nodes)
            {
                // sender is compared by reference with each device's link; the matching device
                // node and all its children take the online or offline icon.
                if ((devNode.Tag as NodeInfo)?.ModbusBase == sender)
                {
                    devNode.ImageKey = devNode.SelectedImageKey = key;
                    foreach (TreeNode node in devNode.Nodes)
                    {
                        node.ImageKey = node.SelectedImageKey = key;
                    }
                }
            }
            // A communication error is reported whether the link ended up online or offline.
            if (commErr)
            {
                MessageBox.Show(this, T("MainForm.TipCommErr"), T("WindowsMessage.Tips"));
            }
        }

        /// <summary>
        /// Reads the fault, parameter and enum configuration from the drive into the device's
        /// database.db.
        /// </summary>
        private void ReadParaCfg()
        {
            NodeInfo info = SelectedNodeInfo();
            if (info == null)
            {
                return;
            }
            ModbusBase modbus = info.ModbusBase;
            // Reading needs a connected link.
            if (!modbus.ConnectState)
            {
                MessageBox.Show(this, T("WindowsMessage.TipDeviceNotConnect"), T("WindowsMessage.Tips"));
                return;
            }
            using (DialogProgress dialog = new DialogProgress())
            {
                // DialogProgress subscribes to the link in Tag each time it is shown.
                dialog.Tag = modbus;
                // Started once the dialog follows the link, so the completion is not missed.
                dialog.Shown += (s, e) => modbus.paraCfgHandleTask.start = true;
                // Init with 100 makes the bar's scale match the reported steps: progress 40 gives
                // 40 * 100 / 100 = 40.
                dialog.Init(T("MainForm.mnuReadParaCfg"), 100);
                // Blocks until the link's ProgressComplete sets DialogResult; the dialog has no
                // control box for the user to close it.
                dialog.ShowDialog(this);
            }
            // Success is carried by result, not by the dialog's result.
            if (!modbus.paraCfgHandleTask.result)
            {
                MessageBox.Show(this, T("MainForm.TipReadParaCfgFail"), T("WindowsMessage.Tips"));
                return;
            }
            // The database sits under the project file's folder: a project at
            // C:\P\Motor\Motor.stproj with a device named M1 uses
            // C:\P\Motor\Devices\M1\database.db.
            string dbPath = Path.Combine(Path.GetDirectoryName(info.ProjectPara.Path), "Devices", info.DeviceInfo.Name, "database.db");
            // The three tables are written only after a successful read.
            SQLiteHelper.CreateFaultTable(dbPath, modbus.paraCfgHandleTask.FaultCfg);
            SQLiteHelper.CreateParaTable(dbPath, modbus.paraCfgHandleTask.ParaCfg);
            SQLiteHelper.CreateParaEnumTable(dbPath, modbus.paraCfgHandleTask.ParaEnumCfg);
            MessageBox.Show(this, T("MainForm.TipReadParaCfgSuccess"), T("WindowsMessage.Tips"));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The pages and links close before the form raises FormClosing.
            CloseProject();
            base.OnFormClosing(e);
        }
    }
}
