/*
 * Shows a device's IO parameters from a per-device SQLite database in a dockable grid, and reads
 * and writes them over Modbus. Load resolves the project, the connection and the database path
 * from the form's Tag, binds the IOParam table through bindingSource1, and binding the grid starts
 * a read when the device is connected. Reads and writes both pass a list of ParaObj items to
 * modbus.paraHandleTask, show a modal progress dialog, and apply the results in
 * I_ProgressComplete, which saves the table through the shared adapter. Edits land in SetVal
 * through an overlaid combo box or text box and reach the device only on Download. The tree, the
 * search box and the filter menu each replace the same binding source filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using wyDay.Controls;
using WeifenLuo.WinFormsUI.Docking;
using StepDriver.Comm;


namespace StepDriver
{
    public partial class DockIOPara : Docking.DockDocument
    {
        #region 变量
        /// <summary>
        /// Context taken from Tag in Load; it supplies the project, the Modbus connection and the
        /// device name, and it is passed on to the import selection dialog.
        /// </summary>
        private NodeInfo nodeInfo;

        private ProjectPara projectPara;

        /// <summary>
        /// Connection whose events this form subscribes to in Load and unsubscribes from in
        /// DockPara_FormClosing.
        /// </summary>
        private ModbusBase modbus;

        /// <summary>
        /// Built in Load as &lt;project folder&gt;\Devices\&lt;device name&gt;\database.db; every
        /// SQLite lookup and the import dialog in this form use it.
        /// </summary>
        private string dbPath = "";

        /// <summary>
        /// The IOParam rows shown in the grid; reads, writes, import, export and CorrectEnumLang
        /// all work on this table directly.
        /// </summary>
        private DataTable dataTable;

        /// <summary>
        /// Adapter filled together with dataTable by BindingTable; UpdateTable(dataTable, ref da)
        /// writes row changes back, so both must come from the same call.
        /// </summary>
        private System.Data.SQLite.SQLiteDataAdapter da;

        /// <summary>
        /// One modal progress dialog reused for reads and writes; Load puts the Modbus connection
        /// in its Tag.
        /// </summary>
        private DialogProgress dialogProgress = new DialogProgress();

        /// <summary>
        /// Drop-down editor laid over SetVal cells of enumerated parameters; it sits inside the
        /// grid's own control collection and stays hidden except while editing.
        /// </summary>
        private ComboBox cmbEnum = new ComboBox();

        /// <summary>
        /// Text editor laid over SetVal cells of numeric parameters; its Tag holds the EditObj of
        /// the cell being edited.
        /// </summary>
        private TextBox txtInput = new TextBox();

        /// <summary>
        /// Search texts that matched at least one row, kept without duplicates and shown as the
        /// search box's drop-down list.
        /// </summary>
        private List<string> searchHistory = new List<string>();

        /// <summary>
        /// Set when the connection comes online and consumed in dgvPara_Enter, so that read waits
        /// until the grid next receives focus.
        /// </summary>
        private bool updateParaReq = false;
        #endregion

        /// <summary>
        /// Raised with the clicked node on a tree double-click; this form only forwards it and does
        /// nothing else with it.
        /// </summary>
        public delegate void TreeNodeDoubleClickHandler(object sender, TreeNode node);
        public event TreeNodeDoubleClickHandler TreeNodeDoubleClick;

        public DockIOPara()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets header and button texts on controls
            // that method creates.
            SetLanguage(GlobalStatics.LanguageCode);

            SetDgvParaDoublebuffer();
        }

        /// <summary>
        /// Win32 keybd_event, used in CellClick to send an Escape press and release after the text
        /// box takes focus.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern void keybd_event(System.Windows.Forms.Keys bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

        /// <summary>
        /// DataGridView双缓冲
        /// </summary>
        private void SetDgvParaDoublebuffer()
        {
            // DoubleBuffered is a protected member of Control, so it is set through reflection
            // with NonPublic; turning it on cuts flicker when the grid repaints many rows.
            Type dgvType = dgvPara.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgvPara, true, null);
        }

        /// <summary>
        /// 校正选择列表的语言
        /// </summary>
        private void CorrectEnumLang()
        {
            // For each row with a nonzero CIndex, the number before the first ':' in NowVal is
            // looked up in IOEnumValue for that CIndex, and NowVal is replaced by the name in the
            // current language if it differs. Here any language other than "zh-CN" gets
            // EnumNameEn. A lookup that finds no row leaves NowVal as it is.
            foreach (DataRow dr in dataTable.Rows)
            {
                int compenum = int.Parse(dr["CIndex"].ToString());
                if (compenum != 0)
                {
                    int enumvalue = int.Parse(dr["NowVal"].ToString().Split(':')[0]);

                    DataTable dataEnum = SQLiteHelper.GetTable(dbPath, "IOEnumValue", string.Format("CIndex='{0}' and EnumValue='{1}'", compenum, enumvalue));
                    if (dataEnum.Rows.Count > 0)
                    {
                        if (Helper.LanguageHelper.lang == "zh-CN")
                        {
                            if (!dr["NowVal"].ToString().Equals(dataEnum.Rows[0]["EnumName"].ToString()))
                            {
                                dr["NowVal"] = dataEnum.Rows[0]["EnumName"];
                            }
                        }
                        else
                        {
                            if (!dr["NowVal"].ToString().Equals(dataEnum.Rows[0]["EnumNameEn"].ToString()))
                            {
                                dr["NowVal"] = dataEnum.Rows[0]["EnumNameEn"];
                            }
                        }
                    }
                }
            }
            // Saves the renamed values back to the database through the adapter, so the stored
            // table carries names in the active language.
            SQLiteHelper.UpdateTable(dataTable, ref da);
        }

        /// <summary>
        /// 转义过滤表达式中的特殊字符
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            // Wraps '[', ']', '*' and '%' in brackets so a DataView LIKE pattern treats them
            // literally, and doubles a quote so it cannot end the quoted string: "a*b'c" becomes
            // "a[*]b''c".
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        #region Windows事件
        private void DockPara_Load(object sender, EventArgs e)
        {
            // Tag must hold a NodeInfo before Load runs; otherwise nodeInfo is null and the lines
            // below throw.
            nodeInfo = Tag as NodeInfo;

            projectPara = (Tag as NodeInfo).ProjectPara;
            modbus = (Tag as NodeInfo).ModbusBase;

            // A project at C:\P\demo.proj and a device named D1 give C:\P\Devices\D1\database.db.
            dbPath = Path.Combine(Path.GetDirectoryName(projectPara.Path), "Devices", (Tag as NodeInfo).DeviceInfo.Name, "database.db");

            dialogProgress.Tag = modbus;

            // The tree is built before treeView1_AfterSelect is attached at the end of Load, so
            // selecting the root inside LoadTreeNodes applies no filter.
            LoadTreeNodes();
            InitCmbEnum();
            InitTxtInput();
            InitCmbSearch();

            // Both handlers are removed again in DockPara_FormClosing.
            modbus.ConnectStateChange += I_ConnectStateChange;
            modbus.WriteReg += I_WriteReg;

            // Only one name column is shown: ParaNameEn for "en-US", ParaName for any other
            // language.
            if (Helper.LanguageHelper.lang == "en-US")
            {
                dgvPara.Columns["ParaName"].Visible = false;
                dgvPara.Columns["ParaNameEn"].Visible = true;
            }
            else
            {
                dgvPara.Columns["ParaNameEn"].Visible = false;
                dgvPara.Columns["ParaName"].Visible = true;
            }

            // BindingTable fills both the table and the adapter; CorrectEnumLang uses both, so it
            // has to run after this call and before the grid is bound.
            dataTable = SQLiteHelper.BindingTable(dbPath, "IOParam", ref da);
            CorrectEnumLang();
            bindingSource1.DataSource = dataTable;
            // Assigning the grid's data source raises DataSourceChanged, which starts a read at
            // once when the device is connected.
            dgvPara.DataSource = bindingSource1;

            // Attached last so the selection made while loading does not set a filter.
            treeView1.AfterSelect += treeView1_AfterSelect;
        }

        private void DockPara_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching stops the shared connection from calling back into a closed form.
            modbus.ConnectStateChange -= I_ConnectStateChange;
            modbus.WriteReg -= I_WriteReg;
            treeView1.AfterSelect -= treeView1_AfterSelect;
        }

        private void dgvPara_Enter(object sender, EventArgs e)
        {
            // The flag is cleared only after StartUploadParaList returns, which happens after its
            // modal progress dialog closes.
            if (updateParaReq)
            {
                StartUploadParaList();
                updateParaReq = false;
            }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化选择列表
        /// </summary>
        private void InitCmbEnum()
        {
            cmbEnum.Visible = false;
            // DropDownList permits only listed entries, so the cell can receive only a name taken
            // from IOEnumValue.
            cmbEnum.DropDownStyle = ComboBoxStyle.DropDownList;
            // Hosted inside the grid, so the cell display rectangles from GetCellDisplayRectangle
            // can be used directly as its location.
            dgvPara.Controls.Add(cmbEnum);
            cmbEnum.DropDownClosed += CmbEnum_DropDownClosed;
            cmbEnum.Leave += CmbEnum_Leave;
            cmbEnum.SelectedIndexChanged += CmbEnum_SelectedIndexChanged;
        }

        /// <summary>
        /// 初始化输入文本框
        /// </summary>
        private void InitTxtInput()
        {
            txtInput.Visible = false;
            txtInput.KeyPress += TxtInput_KeyPress;
            txtInput.KeyDown += TxtInput_KeyDown;
            txtInput.Leave += TxtInput_Leave;

            // Multiline with AcceptsReturn lets the box take Enter itself, so Enter arrives in
            // TxtInput_KeyPress, which swallows it and closes the box.
            txtInput.Multiline = true;
            txtInput.AcceptsReturn = true;
            // Disabling the input method keeps composed text out, so only the keys
            // TxtInput_KeyPress lets through reach the box.
            txtInput.ImeMode = ImeMode.Disable;

            dgvPara.Controls.Add(txtInput);
        }

        /// <summary>
        /// 初始化查询栏数据源
        /// </summary>
        private void InitCmbSearch()
        {
            // A List<string> raises no change notices, so cmbSearch_DropDown rebinds it to make
            // newly added entries appear.
            cmbSearch.DataSource = searchHistory;
        }
        #endregion

        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (TreeNodeDoubleClick != null) TreeNodeDoubleClick(sender, e.Node);
        }

        #region 左侧树
        /// <summary>
        /// 加载功能树
        /// </summary>
        private void LoadTreeNodes()
        {
            // Builds a root node keyed "root" and, from IOParamGroup rows, one child per distinct
            // Group whose children are the subgroups. Node texts are "code[name]", with English
            // names for "en-US" and Chinese names otherwise. The root is expanded and selected at
            // the end.
            treeView1.Nodes.Clear();

            TreeNode root = treeView1.Nodes.Add("root", ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.AllPara"));
            // This local table shadows the dataTable field; the bound parameter table is not
            // touched here.
            DataTable dataTable = SQLiteHelper.GetTable(dbPath, "IOParamGroup");
            if (Helper.LanguageHelper.lang == "en-US")
            {
                foreach (DataRow group in dataTable.Rows)
                {
                    // Searches only the root's direct children by key; group nodes use their Group
                    // code as key, so later rows of a known group add their subgroup to the
                    // existing node.
                    TreeNode[] searchGroup = root.Nodes.Find(string.Format("{0}", group["Group"]), false);
                    if (searchGroup.Length > 0)
                    {
                        searchGroup[0].Nodes.Add(string.Format("{0}[{1}]", group["SubGroup"], group["SubGroupNameEn"]));
                    }
                    else
                    {
                        // A new group node gets its first subgroup child straight away, so each
                        // group node has at least one child, which treeView1_AfterSelect uses to
                        // tell groups from subgroups.
                        TreeNode node = root.Nodes.Add(string.Format("{0}", group["Group"]), string.Format("{0}[{1}]", group["Group"], group["GroupNameEn"]));
                        node.Nodes.Add(string.Format("{0}[{1}]", group["SubGroup"], group["SubGroupNameEn"]));
                    }
                }
            }
            else
            {
                // Same grouping with the Chinese names, used for any language other than "en-US".
                foreach (DataRow group in dataTable.Rows)
                {
                    TreeNode[] searchGroup = root.Nodes.Find(string.Format("{0}", group["Group"]), false);
                    if (searchGroup.Length > 0)
                    {
                        searchGroup[0].Nodes.Add(string.Format("{0}[{1}]", group["SubGroup"], group["SubGroupName"]));
                    }
                    else
                    {
                        TreeNode node = root.Nodes.Add(string.Format("{0}", group["Group"]), string.Format("{0}[{1}]", group["Group"], group["GroupName"]));
                        node.Nodes.Add(string.Format("{0}[{1}]", group["SubGroup"], group["SubGroupName"]));
                    }
                }
            }

            root.ExpandAll();

            treeView1.SelectedNode = root;
        }

        /// <summary>
        /// 选择树节点，过滤参数显示
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root clears the filter; a group node filters on the first two characters of its
            // text, a subgroup node on the first three. This expects two-character Group codes and
            // three-character SubGroup codes: a subgroup text "ABC[Name]" gives "FunCode like
            // 'ABC%'".
            if (e.Node.Name == "root")
            {
                // Removing the filter also drops any search or menu filter, since all of them
                // share this binding source.
                bindingSource1.RemoveFilter();
            }
            else if (e.Node.Nodes.Count > 0)
            {
                string filter = e.Node.Text.Substring(0, 2);
                bindingSource1.Filter = "FunCode like '" + filter + "%'";
            }
            else
            {
                string filter = e.Node.Text.Substring(0, 3);
                bindingSource1.Filter = "FunCode like '" + filter + "%'";
            }
        }
        #endregion

        #region 右侧按钮
        /// <summary>
        /// 恢复出厂
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (!modbus.ConnectState)
            {
                MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipDeviceNotConnect"));
                return;
            }

            // The second button, Cancel, is the default, so pressing Enter without choosing does
            // not reset.
            if (MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipResetAllParam"), ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.Tips"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // I_WriteReg checks for this same slave, register and value to confirm the reset
                // and start a re-read, so the two must stay in step.
                modbus.StartWriteReg(2, 0x2779, 170);
            }
        }

        /// <summary>
        /// 读取按钮
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            StartUploadParaList();
        }

        /// <summary>
        /// 写入按钮
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            StartDnloadParaList();
        }

        /// <summary>
        /// 输入参数
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // A file is picked first, then the groups to import; only SetVal is changed, so
            // imported values reach the device only after Download.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                using DialogSelectPara dialogSelectPara = new DialogSelectPara(nodeInfo, dbPath, "IOParam");
                if (dialogSelectPara.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog1.FileName;
                    string[] strLines = File.ReadAllLines(filePath);
                    // The header line must split into exactly three comma-separated fields or the
                    // whole file is rejected; later lines with any other field count are skipped,
                    // such as a name that contains a comma.
                    if (strLines.Length > 0 && strLines[0].Split(new char[] { ',' }).Length == 3)
                    {
                        int importCount = 0;
                        int setcount = 0;
                        for (int i = 1; i < strLines.Length; i++)
                        {
                            string[] strItem = strLines[i].Split(new char[] { ',' });
                            if (strItem.Length == 3)
                            {
                                //检查参数是否位于选择的功能组
                                if (dialogSelectPara.CheckedItems.Contains(strItem[0].Substring(0, 3)))
                                {
                                    // Quotes in the code are doubled so it cannot end the Select
                                    // string; only a code matching exactly one row counts as
                                    // imported.
                                    DataRow[] drs = dataTable.Select("FunCode = '" + strItem[0].Replace("'", "''") + "'");
                                    if (drs.Length == 1)
                                    {
                                        importCount++;
                                        //检查参数值是否一致
                                        if (drs[0]["NowVal"].ToString() != strItem[2])
                                        {
                                            // SetVal is set only when the file value differs from
                                            // NowVal as text: NowVal "50" with file value "50"
                                            // counts as imported but not set, while "50.0" would
                                            // be set.
                                            drs[0]["SetVal"] = strItem[2];
                                            setcount++;
                                        }
                                    }
                                }
                            }
                        }

                        // Shows both counts: rows found and rows given a pending value.
                        MessageBox.Show(this, string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipImportParamFormat"), importCount, setcount));
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipParamFormatErr"));
                    }
                }
            }

        }

        /// <summary>
        /// 输出参数
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The Param folder beside the project file is created if missing and used as the
            // starting folder.
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(projectPara.Path), "Param")))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(projectPara.Path), "Param"));
            }

            saveFileDialog1.InitialDirectory = Path.Combine(Path.GetDirectoryName(projectPara.Path), "Param");
            // The suggested file name is the current local time to the second, in yyyyMMddHHmmss
            // form.
            saveFileDialog1.FileName = DateTime.Now.ToString("yyyyMMddHHmmss");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog1.FileName;
                StringBuilder stringBuilder = new StringBuilder();
                if (Helper.LanguageHelper.lang == "zh-CN")
                {
                    // The three-column header matches the check in btnImport_Click, so an exported
                    // file can be imported again.
                    stringBuilder.AppendLine("功能码,参数名称,参数值");
                }
                else
                {
                    stringBuilder.AppendLine("FunCode,Param Name,Param Value");
                }

                foreach (DataRow drParam in dataTable.Rows)
                {
                    if (Helper.LanguageHelper.lang == "zh-CN")
                    {
                        // Exports NowVal, the last value read or written, not the pending SetVal;
                        // fields are written unquoted.
                        stringBuilder.AppendLine(string.Format("{0},{1},{2}", drParam["FunCode"], drParam["ParaName"], drParam["NowVal"]));
                    }
                    else
                    {
                        stringBuilder.AppendLine(string.Format("{0},{1},{2}", drParam["FunCode"], drParam["ParaNameEn"], drParam["NowVal"]));
                    }
                }
                File.WriteAllText(filePath, stringBuilder.ToString(), Encoding.UTF8);

                DialogResult result = MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipExportSuccessAndOpen"), ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.Tips")
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.OK)
                {
                    // The /select switch opens the folder with the new file highlighted.
                    System.Diagnostics.Process.Start("Explorer.exe", "/select," + filePath);
                }
            }
        }

        /// <summary>
        /// 筛选参数
        /// </summary>
        private void splitButton1_Click(object sender, EventArgs e)
        {
            // Acts only while the button shows the cancel text that contextMenuStrip1_ItemClicked
            // sets; in any other state the menu does the filtering and this click does nothing.
            if (splitButtonFilter.Text == ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.CancelFilter"))
            {
                设定值与当前值不同ToolStripMenuItem.Checked = false;
                当前值与默认值不同ToolStripMenuItem.Checked = false;
                设定值与默认值不同ToolStripMenuItem.Checked = false;
                splitButtonFilter.Text = ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.Filter");
                splitButtonFilter.Tag = "";
                // Removes whatever filter is active, including one set by the tree or the search
                // box.
                bindingSource1.RemoveFilter();
            }
        }
        #endregion

        /// <summary>
        /// 查询栏响应回车
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter in the search box is handled here before normal key processing; returning true
            // consumes it so it goes no further.
            if (cmbSearch.Focused)
            {
                if (keyData == Keys.Return)//如果按下的是回车
                {
                    if (!string.IsNullOrEmpty(cmbSearch.Text))
                    {
                        string keyword = EscapeLikeValue(cmbSearch.Text);
                        // Matches the keyword anywhere in FunCode, ParaName or NowVal and replaces
                        // any tree or menu filter; typing "5%" searches for the literal text "5%".
                        bindingSource1.Filter = "FunCode like '%" + keyword + "%'or ParaName like '%" + keyword + "%'or NowVal like '%" + keyword + "%'";
                        // Only a search that finds at least one row is remembered, stored
                        // unescaped and once.
                        if (bindingSource1.Count > 0)
                        {
                            if (!searchHistory.Contains(cmbSearch.Text))
                                searchHistory.Add(cmbSearch.Text);
                        }
                    }
                    else
                    {
                        bindingSource1.RemoveFilter();
                    }
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 下拉查询栏UI改变
        /// </summary>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            Log.WriteLine(string.Format("cmbSearch_SelectedIndexChanged:{0}", cmbSearch.SelectedIndex));
            // Choosing a history entry applies the same filter as Enter; an empty text leaves the
            // current filter in place.
            if (!string.IsNullOrEmpty(cmbSearch.Text))
            {
                string keyword = EscapeLikeValue(cmbSearch.Text);
                bindingSource1.Filter = "FunCode like '%" + keyword + "%'or ParaName like '%" + keyword + "%'or NowVal like '%" + keyword + "%'";
            }
        }

        private void cmbSearch_DropDown(object sender, EventArgs e)
        {
            // Clearing and reassigning the data source makes the list show entries added since it
            // was last bound.
            cmbSearch.DataSource = null;
            cmbSearch.DataSource = searchHistory;
        }

        /// <summary>
        /// 右键过滤参数
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // All three are unchecked first so that at most one filter shows as checked.
            设定值与当前值不同ToolStripMenuItem.Checked = false;
            当前值与默认值不同ToolStripMenuItem.Checked = false;
            设定值与默认值不同ToolStripMenuItem.Checked = false;

            switch (e.ClickedItem.Name)
            {
                case "设定值与当前值不同ToolStripMenuItem":
                    // "---" is the SetVal marker for no pending value, written by TxtInput_Leave
                    // when the box is emptied and by I_ProgressComplete after a write, so such
                    // rows are left out.
                    bindingSource1.Filter = "SetVal <> '---' and SetVal <> NowVal";
                    设定值与当前值不同ToolStripMenuItem.Checked = true;
                    break;
                case "当前值与默认值不同ToolStripMenuItem":
                    // Def+'%' is a prefix match, so a value with text after the default counts as
                    // equal: Def "3" with NowVal "3:Name" is not listed.
                    bindingSource1.Filter = "NowVal not like Def+'%'";
                    当前值与默认值不同ToolStripMenuItem.Checked = true;
                    break;
                case "设定值与默认值不同ToolStripMenuItem":
                    bindingSource1.Filter = "SetVal <> '---' and SetVal not like Def+'%'";
                    设定值与默认值不同ToolStripMenuItem.Checked = true;
                    break;
            }
            // The new text makes the next click on the button itself clear the filter through
            // splitButton1_Click.
            splitButtonFilter.Text = ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.CancelFilter");
        }

        #region 参数读写函数
        /// <summary>
        /// 上传参数列表
        /// </summary>
        private void StartUploadParaList()
        {
            // Groups the rows' FIndex values into read blocks of start register and length,
            // closing a block when the hundreds digit changes or its span reaches 8. Rows must
            // come in ascending FIndex order, because the length is the difference from the block
            // start. Example: FIndex 100, 101, 102, 200, 201 gives (100, 3) when 200 arrives and
            // (200, 2) after the loop.
            if (!modbus.ConnectState)
            {
                MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipDeviceNotConnect"));
                return;
            }

            List<ModbusBase.ParaObj> paraList = new List<ModbusBase.ParaObj>();
            // -1 means no block is open; the next row then opens one.
            int startFunCode = -1;
            int startLength = 0;
            foreach (DataRow drParam in dataTable.Rows)
            {
                int funcode = Convert.ToInt32(drParam["FIndex"].ToString());
                if (startFunCode == -1) startFunCode = funcode;
                // Same hundred: the span is measured from the block start, so gaps are read too:
                // 100 then 105 gives length 6.
                if ((funcode / 100) == (startFunCode / 100))
                {
                    startLength = funcode - startFunCode + 1;
                    // A span of 8 closes the block: 100 to 107 gives (100, 8) at row 107, and row
                    // 108 opens a new block.
                    if (startLength < 8) continue;

                    paraList.Add(new ModbusBase.ParaObj() { slaveId = 2, funcode = startFunCode, len = startLength });
                    startFunCode = -1;
                    startLength = 0;
                }
                else
                {
                    // A row in another hundred closes the open block and opens a new one of length
                    // 1 at this row.
                    paraList.Add(new ModbusBase.ParaObj() { slaveId = 2, funcode = startFunCode, len = startLength });
                    startFunCode = funcode;
                    startLength = 1;
                }
            }
            // Adds the block still open after the last row; an empty table leaves the list empty.
            if (startLength > 0)
            {
                paraList.Add(new ModbusBase.ParaObj() { slaveId = 2, funcode = startFunCode, len = startLength });
            }

            // The handler is attached before the task starts so the completion is not missed; it
            // detaches itself when called.
            modbus.ProgressComplete += I_ProgressComplete;
            modbus.paraHandleTask.paraList = paraList;
            modbus.paraHandleTask.isWritePara = false;
            modbus.paraHandleTask.start = true;
            // The dialog is sized by block count, and ShowDialog blocks until it closes.
            dialogProgress.Init("上传参数", paraList.Count);
            dialogProgress.ShowDialog();
        }

        /// <summary>
        /// 下载参数列表
        /// </summary>
        private void StartDnloadParaList()
        {
            // Builds one write item per row whose SetVal holds a pending numeric value, then
            // starts the write task in the same way as a read.
            if (!modbus.ConnectState)
            {
                MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipDeviceNotConnect"));
                return;
            }

            List<ModbusBase.ParaObj> paraList = new List<ModbusBase.ParaObj>();
            foreach (DataRow drParam in dataTable.Rows)
            {
                // Takes the text before the first ':', so "3:Name" gives "3"; rows still marked
                // "---" are skipped.
                string strSetVal = drParam["SetVal"].ToString().Split(':')[0];
                if (strSetVal != "---")
                {
                    double setValue;     //获取修改后的参数值
                    // A pending value that does not parse as a number is skipped without notice.
                    if (double.TryParse(strSetVal, out setValue))
                    {
                        int dot = int.Parse(drParam["Dot"].ToString());     //获取小数点位数
                        int funcode = int.Parse(drParam["FIndex"].ToString());     //获取功能码

                        // This is the inverse of the read scaling: 12.5 with Dot 1 sends 125, and
                        // decimal arithmetic keeps 1.15 with Dot 2 at exactly 115. The int cast
                        // truncates toward zero, so any digits beyond Dot are dropped.
                        int value = (int)((decimal)setValue * (decimal)Math.Pow(10, dot));

                        // Each item carries a single register and value; len is left unset for
                        // writes.
                        paraList.Add(new ModbusBase.ParaObj() { slaveId = 2, funcode = funcode, value = value });
                    }
                }
            }

            modbus.ProgressComplete += I_ProgressComplete;
            modbus.paraHandleTask.paraList = paraList;
            // isWritePara tells I_ProgressComplete which way the results are applied.
            modbus.paraHandleTask.isWritePara = true;
            modbus.paraHandleTask.start = true;
            dialogProgress.Init("下载参数", paraList.Count);
            dialogProgress.ShowDialog();
        }

        /// <summary>
        /// 读写参数线程完成回掉
        /// </summary>
        private void I_ProgressComplete(object task)
        {
            // Detaching first means each started task completes into this handler only once.
            modbus.ProgressComplete -= I_ProgressComplete;
            // On failure nothing changes, so pending SetVal values remain for another try.
            if (modbus.paraHandleTask.result)
            {
                if (modbus.paraHandleTask.isWritePara)
                {
                    // For each written row, the pending SetVal becomes NowVal and SetVal goes back
                    // to "---"; rows that were not sent stay as they are.
                    foreach (DataRow drParam in dataTable.Rows)
                    {
                        int funcode = Convert.ToInt32(drParam["FIndex"].ToString());
                        int dot = Convert.ToInt32(drParam["Dot"].ToString());
                        foreach (ModbusBase.ParaObj paragrp in modbus.paraHandleTask.paraList)
                        {
                            if (funcode == paragrp.funcode)
                            {
                                drParam["NowVal"] = drParam["SetVal"];
                                drParam["SetVal"] = "---";
                            }
                        }
                    }
                }
                else
                {
                    // For each row, the block whose range covers its FIndex supplies the value at
                    // the row's offset: block (100, 3) gives row 102 values[2]. A row no block
                    // covers keeps its old NowVal.
                    foreach (DataRow drParam in dataTable.Rows)
                    {
                        int funcode = Convert.ToInt32(drParam["FIndex"].ToString());
                        int dot = Convert.ToInt32(drParam["Dot"].ToString());
                        foreach (ModbusBase.ParaObj paragrp in modbus.paraHandleTask.paraList)
                        {
                            if ((funcode >= paragrp.funcode) && (funcode < paragrp.funcode + paragrp.len))
                            {
                                int compenum = int.Parse(drParam["CIndex"].ToString());
                                if (compenum > 0)
                                {
                                    int enumvalue = paragrp.values[funcode - paragrp.funcode];
                                    // With exactly one matching enum row the name is shown;
                                    // otherwise the raw number is.
                                    DataTable dataEnum = SQLiteHelper.GetTable(dbPath, "IOEnumValue", string.Format("CIndex = {0} and EnumValue = {1}", compenum, enumvalue));
                                    if (dataEnum.Rows.Count == 1)
                                    {
                                        if (Helper.LanguageHelper.lang == "en-US")
                                        {
                                            drParam["NowVal"] = dataEnum.Rows[0]["EnumNameEn"];
                                        }
                                        else
                                        {
                                            drParam["NowVal"] = dataEnum.Rows[0]["EnumName"];
                                        }
                                    }
                                    else
                                    {
                                        drParam["NowVal"] = enumvalue;
                                    }
                                }
                                else
                                {
                                    int value = paragrp.values[funcode - paragrp.funcode];
                                    //判断是否是有符号数
                                    if ((int.Parse(drParam["Rank"].ToString()) & 8) != 0)
                                    {
                                        // When (Rank & 8) is nonzero the register is read as a
                                        // signed 16-bit value: 65535 becomes -1.
                                        value = (Int16)value;
                                    }
                                    // Scales by 10 to the power of Dot: 125 with Dot 1 shows 12.5,
                                    // and -1 with Dot 2 shows -0.01.
                                    drParam["NowVal"] = value / Math.Pow(10, dot);
                                }
                            }
                        }
                    }
                }
                // Saves the new values through the adapter, then repaints.
                SQLiteHelper.UpdateTable(dataTable, ref da);
                dgvPara.Refresh();
            }
        }

        /// <summary>
        /// 参数表更新，立即执行读取参数任务
        /// </summary>
        private void dgvPara_DataSourceChanged(object sender, EventArgs e)
        {
            // Raised when Load binds the grid; a read starts only if the device is connected.
            if (modbus.ConnectState)
                StartUploadParaList();
        }
        #endregion

        #region dgvpara事件
        private void dgvPara_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        private void dgvPara_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column index 4 is Def; formatting that cell recolors the SetVal and NowVal cells of
            // the same row, so their colors follow each repaint of the row.
            if (e.ColumnIndex == 4)
            {
                DataGridViewRow row = (sender as DataGridView).Rows[e.RowIndex];
                // Each value is cut at the first ':', and "---" in SetVal means no pending value,
                // counted as zero and not compared.
                string strSetVal = row.Cells["SetVal"].Value.ToString().Split(':')[0];
                string strNowVal = row.Cells["NowVal"].Value.ToString().Split(':')[0];
                string strDefVal = row.Cells["Def"].Value.ToString().Split(':')[0];
                double setValue = 0;
                if (strSetVal != "---")
                    setValue = Convert.ToDouble(strSetVal);
                double nowValue = Convert.ToDouble(strNowVal);
                double defValue = Convert.ToDouble(strDefVal);
                int rank = int.Parse(row.Cells["Rank"].Value.ToString());

                // Rank with low bits 2 is the same test dgvPara_CellClick uses to refuse editing;
                // such SetVal cells are greyed.
                if (((rank & 0x03) == 0x02))
                {
                    row.Cells["SetVal"].Style.BackColor = Color.LightGray;
                }
                else if ((strSetVal != "---") && (setValue != nowValue))
                {
                    // Cyan marks a pending value that differs from the current one, the colour of
                    // light2.
                    row.Cells["SetVal"].Style.BackColor = Color.Cyan;
                }
                else
                {
                    // Odd rows get AliceBlue, matching the grid's alternating row style, so
                    // clearing a highlight keeps the stripes.
                    if ((e.RowIndex % 2) == 1)
                    {
                        row.Cells["SetVal"].Style.BackColor = Color.AliceBlue;
                    }
                    else
                    {
                        row.Cells["SetVal"].Style.BackColor = Color.White;
                    }
                }

                if (nowValue != defValue)
                {
                    // Pink marks a current value that differs from the default, the colour of
                    // light1.
                    row.Cells["NowVal"].Style.BackColor = Color.Pink;
                }
                else
                {
                    if ((e.RowIndex % 2) == 1)
                    {
                        row.Cells["NowVal"].Style.BackColor = Color.AliceBlue;
                    }
                    else
                    {
                        row.Cells["NowVal"].Style.BackColor = Color.White;
                    }
                }
            }
        }

        private void dgvPara_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 6 is SetVal, the only editable column; a click anywhere else hides both
            // editors.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 6))     //第7列且点击单元格有效
            {
                int rank = int.Parse(dgvPara.Rows[e.RowIndex].Cells["Rank"].Value.ToString());

                // Rows failing the Rank test get no editor.
                if ((rank & 0x03) == 0x02)
                {
                    cmbEnum.Visible = false;
                    txtInput.Visible = false;
                }
                else
                {
                    int compenum = int.Parse(dgvPara.Rows[e.RowIndex].Cells["CIndex"].Value.ToString());

                    if (compenum > 0)
                    {
                        txtInput.Visible = false;

                        // Detached while the list is rebound and preselected, so DataSource and
                        // SelectedIndex changes neither write into the cell nor hide the box.
                        cmbEnum.SelectedIndexChanged -= CmbEnum_SelectedIndexChanged;
                        // Choices are limited to the row's CIndex; this local table shadows the
                        // field.
                        DataTable dataTable = SQLiteHelper.GetTable(dbPath, "IOEnumValue", string.Format("CIndex='{0}'", compenum));
                        cmbEnum.DataSource = dataTable; //列表数据源
                        cmbEnum.ValueMember = "EnumValue";  //值对应
                        if (Helper.LanguageHelper.lang == "en-US")
                        {
                            cmbEnum.DisplayMember = "EnumNameEn";   //列表显示内容对应
                        }
                        else
                        {
                            cmbEnum.DisplayMember = "EnumName";   //列表显示内容对应
                        }
                        // Clears the selection so that only a matching name is preselected; no
                        // match leaves nothing selected.
                        cmbEnum.SelectedIndex = -1;

                        foreach (DataRowView item in cmbEnum.Items)
                        {
                            string str = "";
                            if (Helper.LanguageHelper.lang == "en-US")
                            {
                                str = item["EnumNameEn"].ToString();
                            }
                            else
                            {
                                str = item["EnumName"].ToString();
                            }
                            // The cell's text is compared with each display name in the current
                            // language.
                            if (str == dgvPara.CurrentCell.Value.ToString())
                            {
                                cmbEnum.SelectedItem = item;
                            }
                        }

                        //设置ComboBox在DataGridView的位置和大小   
                        Rectangle rect = dgvPara.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        cmbEnum.Location = rect.Location;
                        cmbEnum.Size = rect.Size;
                        // The list is opened before the handler is reattached, so only the user's
                        // pick writes to the cell.
                        cmbEnum.DroppedDown = true;
                        cmbEnum.SelectedIndexChanged += CmbEnum_SelectedIndexChanged;
                        cmbEnum.Visible = true;
                    }
                    else
                    {
                        cmbEnum.Visible = false;
                        //获取可编辑参数
                        Rectangle rect = dgvPara.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        txtInput.Location = rect.Location;
                        txtInput.Size = rect.Size;
                        // "---" is shown as an empty box.
                        txtInput.Text = dgvPara.CurrentCell.Value.ToString();
                        if (txtInput.Text == "---")
                            txtInput.Text = "";
                        double min = double.Parse(dgvPara.Rows[e.RowIndex].Cells["Min"].Value.ToString());
                        double max = double.Parse(dgvPara.Rows[e.RowIndex].Cells["Max"].Value.ToString());
                        int dot = int.Parse(dgvPara.Rows[e.RowIndex].Cells["Dot"].Value.ToString());
                        // EditObj keeps the edited cell and its limits, so TxtInput_Leave checks
                        // against this row even after the grid's current cell has moved.
                        txtInput.Tag = new EditObj(dgvPara.CurrentCell, min, max, dot);
                        txtInput.Visible = true;

                        txtInput.Focus();
                        keybd_event(Keys.Escape, 0, 0, 0);
                        keybd_event(Keys.Escape, 0, 2, 0);  // KEYEVENTF_KEYUP: the key is released again
                    }
                }
            }
            else
            {
                // Hides both editors on clicks outside SetVal or on headers.
                cmbEnum.Visible = false;
                txtInput.Visible = false;
            }
        }

        private void dgvPara_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvPara_Scroll(object sender, ScrollEventArgs e)
        {
            // Editors are placed at the cell's position at click time, so scrolling closes the
            // list and hides the text box rather than leaving them over the wrong cell.
            cmbEnum.DroppedDown = false;
            txtInput.Visible = false;
        }
        #endregion

        /// <summary>
        /// 参数修改输入框
        /// </summary>
        private class EditObj
        {
            /// <summary>
            /// Holds the edited cell, the inclusive Min and Max range and Dot, the number of
            /// decimal places allowed in the text box.
            /// </summary>
            public EditObj(DataGridViewCell cell, double min, double max, int dot)
            {
                Cell = cell;
                Min = min;
                Max = max;
                Dot = dot;
            }

            public double Min { get; set; }
            public double Max { get; set; }
            public int Dot { get; set; }
            public DataGridViewCell Cell { get; set; }
        }

        #region 文本框事件
        private void TxtInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Logs the key only; filtering happens in TxtInput_KeyPress.
            Log.WriteLine(string.Format("TxtInput_KeyDown:e.keycode:{0},e.keydata:{1},e.keyvalue:{2}", e.KeyCode, e.KeyData, e.KeyValue));
        }

        private void TxtInput_Leave(object sender, EventArgs e)
        {
            Log.WriteLine("TxtInput_Leave");
            // Commits the text box to its cell when it loses focus, then hides it.
            EditObj editObj = txtInput.Tag as EditObj;
            if (string.IsNullOrEmpty(txtInput.Text))
            {
                // Emptying the box withdraws the pending value by restoring the "---" marker.
                editObj.Cell.Value = "---";
            }
            else
            {
                double value;
                if (double.TryParse(txtInput.Text, out value))
                {
                    // The range is inclusive: with Min 0 and Max 100, 100 is stored and 150 is
                    // dropped; unparsable or out-of-range text leaves the cell unchanged.
                    if ((value >= editObj.Min) && (value <= editObj.Max))
                    {
                        editObj.Cell.Value = value;
                    }
                }
            }
            txtInput.Visible = false;
        }

        private void TxtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            Log.WriteLine(string.Format("TxtInput_KeyPress,{0}", e.KeyChar));
            // A second '.' is refused.
            if (e.KeyChar == '.')
            {
                if (txtInput.Text.Contains('.'))
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '-')
            {
                // '-' toggles a leading minus wherever the caret is: "12" becomes "-12" and back
                // to "12"; the key is swallowed and the caret moves to the end.
                if (txtInput.Text.Contains('-'))
                {
                    txtInput.Text = txtInput.Text.Replace("-", "");
                    txtInput.SelectionStart = txtInput.TextLength;
                }
                else
                {
                    txtInput.Text = "-" + txtInput.Text;
                    txtInput.SelectionStart = txtInput.TextLength;
                }
                e.Handled = true;
            }
            else if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
            {
                if (txtInput.Text.Contains("."))
                {
                    // Decimals are counted from the '.' to the end of the text, not from the
                    // caret: with Dot 2, "1.25" has 2 and further digits are refused; with Dot 0
                    // any digit after '.' is refused.
                    int decimalCount = txtInput.TextLength - txtInput.Text.IndexOf(".") - 1;
                    int dot = (txtInput.Tag as EditObj).Dot;

                    if (decimalCount >= dot)
                        e.Handled = true;
                }
            }
            else if ((e.KeyChar == (int)Keys.Back)
                    || (e.KeyChar == (int)Keys.Left)
                    || (e.KeyChar == (int)Keys.Right)
                    || (e.KeyChar == (int)Keys.Up)
                    || (e.KeyChar == (int)Keys.Down))
            {
                // Backspace and the arrow keys pass through unchanged.
                return;
            }
            else if (e.KeyChar == (int)Keys.Enter)
            {
                // Enter is swallowed so no newline goes into the multiline box, and the box is
                // hidden.
                e.Handled = true;
                txtInput.Visible = false;
            }
            else
            {
                // Every other character, letters included, is refused.
                e.Handled = true;
            }
        }
        #endregion

        #region 列表事件
        private void CmbEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection writes nothing; a pick writes its display text into SetVal and
            // repaints.
            if (cmbEnum.SelectedIndex >= 0)
            {
                dgvPara.CurrentCell.Value = cmbEnum.Text;
                dgvPara.Refresh();
            }
            cmbEnum.Visible = false;
        }

        private void CmbEnum_Leave(object sender, EventArgs e)
        {
            // Losing focus hides the list without writing.
            cmbEnum.Visible = false;
        }

        private void CmbEnum_DropDownClosed(object sender, EventArgs e)
        {
            // Closing the list without a pick hides it without writing.
            cmbEnum.Visible = false;
        }
        #endregion

        #region 通信事件
        private void I_WriteReg(int slave, int address, int value)
        {
            // Only the exact slave, register and value that btnReset_Click writes trigger the
            // message and a re-read.
            if ((slave == 2) && (address == 0x2779) && (value == 170))
            {
                MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipResetParamSuccess"));
                StartUploadParaList();
            }
        }

        private void I_ConnectStateChange(object sender, bool online, bool commErr)
        {
            // Coming online asks for a read the next time the grid gets focus; going offline
            // cancels that request.
            if (online)
            {
                updateParaReq = true;
            }
            else
            {
                updateParaReq = false;
            }
        }
        #endregion

        private void SetLanguage(string languageCode)
        {
            // Looks up each tab, header, label, button and menu text by key for the given language
            // code.
            TabText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.TabText");

            FunCode.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.FunCode.HeaderText");
            ParaName.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.ParaName.HeaderText");
            ParaNameEn.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.ParaNameEn.HeaderText");
            Def.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.Def.HeaderText");
            NowVal.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.NowVal.HeaderText");
            SetVal.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.SetVal.HeaderText");
            Dot.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.Dot.HeaderText");
            Min.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.Min.HeaderText");
            Max.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.Max.HeaderText");
            CIndex.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.CIndex.HeaderText");
            FIndex.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.FIndex.HeaderText");
            Rank.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.Rank.HeaderText");

            label3.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.label3.Text");     // 查找
            label1.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.label1.Text");     // 设定值与当前值不同
            label2.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.label2.Text");     // 当前值与默认值不同
            btnImport.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.btnImport.Text");		// 文件输入
            btnExport.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.btnExport.Text");		// 文件输出
            btnReset.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.btnReset.Text");		// 恢复出厂
            btnDownload.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.btnDownload.Text");		// 写入
            btnUpload.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.btnUpload.Text");     //读取
            splitButtonFilter.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.splitButtonFilter.Text");   // 过滤
            设定值与当前值不同ToolStripMenuItem.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.SetNowDiff.Text");
            当前值与默认值不同ToolStripMenuItem.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.NowDefDiff.Text");
            设定值与默认值不同ToolStripMenuItem.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPara.SetDefDiff.Text");

        }
    }
}
