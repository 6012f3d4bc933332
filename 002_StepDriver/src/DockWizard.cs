/*
 * Shows a fixed set of drive parameters on five wizard pages, grouped by category, and a sixth
 * page that lists the ones that differ from their defaults. On Load it reads the node from Tag,
 * rebuilds the parameter items from WizardParaList for the device type, collects every item into
 * listParaItems and starts a block read through modbusBase.paraHandleTask.
 * ModbusClient_ProgressComplete handles the results of both reads and writes, so it is subscribed
 * to ProgressComplete before each task is started and unsubscribes itself when called. A single
 * edited item is written at once, while Save and Finish write every entry of listParaChanged as
 * one task. listParaChanged is rebuilt only when the summary page initializes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using StepDriver.Comm;
using StepDriver.UserContorl;

namespace StepDriver
{
    public partial class DockWizard : Docking.DockDocument
    {
        public ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stays empty until Load builds the real path, and BindingControls passes it to every new
        /// item, so Load must set it first.
        /// </summary>
        private string dbPath = "";
        /// <summary>
        /// One dialog instance is reused for every upload, including those started again after a
        /// reconnect.
        /// </summary>
        DialogProgress dialogProgress = new DialogProgress();
        private ProjectPara projectPara;

        /// <summary>
        /// Key: device type
        /// Value:[category,[function code,...]]
        /// </summary>
        private Dictionary<string, Dictionary<string, List<int>>> WizardParaList = new Dictionary<string, Dictionary<string, List<int>>>()
        {

            {"INPRIME",new Dictionary<string, List<int>>()
                {
                    {"Control",new List<int>(){1000,1002,1003,1200}},
                    {"Motor", new List<int>(){2000, 2001, 2002, 2003, 2004, 2005, 2006, 2007}},
                    {"CloseLoop",new List<int>(){2201,2202,3000,3001,6303}},
                    {"Brake",new List<int>(){7145,1105,1106,1102,3100}},
                    {"Other",new List<int>(){3101,4002,4003,4010,4011,4012,4013,7000,7131}},
                }
            },

        };

        /// <summary>
        /// Static, so handlers are shared by all instances; it is raised with a null sender after a
        /// successful write once the user answers OK.
        /// </summary>
        public static event EventHandler OpenAutoTuneEvent;
        StepDriver.Comm.ModbusBase modbusBase;
        /// <summary>
        /// Every ucParaItem found under the form after BindingControls, in control-tree order; used
        /// for reads, for the summary table and to keep items with the same code in step.
        /// </summary>
        List<ucParaItem> listParaItems;
        /// <summary>
        /// Filled only by ParaChangeAdd when the summary page initializes; Save and Finish write
        /// only these items.
        /// </summary>
        List<ucParaItem> listParaChanged;
        DialogResult downParaConfirm;
        public DockWizard()
        {
            InitializeComponent();
            listParaItems = new List<ucParaItem>();
            listParaChanged = new List<ucParaItem>();
            // For Russian, every control first gets a 9-point font, then SetAllControlsFont raises
            // group boxes and the step bar to 12 points and buttons to 10.5; label32 is set to 12
            // afterwards.
            if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
            {
                SetAllControlsFont(this, new Font("Times New Roman", 9, FontStyle.Regular));
                label32.Font = new Font("Times New Roman", 12, FontStyle.Regular);
            }
            // Assigned after InitializeComponent, so these sizes replace those applied from the
            // resources.
            groupBox1.Size = new Size(1200, 550);
            flowLayoutPanel1.Size = new Size(1000, 450);

            groupBox2.Size = new Size(1200, 550);
            flowLayoutPanel2.Size = new Size(1000, 450);

            groupBox3.Size = new Size(1200, 500);
            flowLayoutPanel3.Size = new Size(1000, 350);

            groupBox4.Size = new Size(1200, 500);
            flowLayoutPanel4.Size = new Size(1000, 350);

            groupBox5.Size = new Size(1200, 550);
            flowLayoutPanel5.Size = new Size(1000, 450);

            SetLanguage(GlobalStatics.LanguageCode);
            if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
            {
                // The six labels must keep the page order, because a click on step i opens
                // Pages[i] and the selected page's number sets StepIndex.
                this.ucStep1.Steps = new string[6] { "Параметры \n управления", "Параметры \n электродвигателя", "Параметры \n замкнутого \n контура", "Параметры \n торможения", "Другие \n параметры", "Измененные \n параметры" };
                ucStep1.AutoSize = true;
            }
        }

        /// <summary>
        /// The device type of the node in Tag must be a key of WizardParaList; the dictionary
        /// indexer throws KeyNotFoundException otherwise, and each of the five category keys must
        /// exist.
        /// </summary>
        void BindingControls()
        {
            var wizardList = WizardParaList[(Tag as NodeInfo).DeviceInfo.Type];

            // Clearing drops the items placed by the designer, so the parameters shown come only
            // from WizardParaList, in the order listed there.
            flowLayoutPanel1.Controls.Clear();
            foreach (var funcCode in wizardList["Control"])
            {
                // A fresh item is built for each function code against dbPath, so this must run
                // after dbPath is set.
                flowLayoutPanel1.Controls.Add(new ucParaItem(dbPath, funcCode, false, true));
            }

            flowLayoutPanel2.Controls.Clear();
            foreach (var funcCode in wizardList["Motor"])
            {
                flowLayoutPanel2.Controls.Add(new ucParaItem(dbPath, funcCode, false, true));
            }

            flowLayoutPanel3.Controls.Clear();
            foreach (var funcCode in wizardList["CloseLoop"])
            {
                flowLayoutPanel3.Controls.Add(new ucParaItem(dbPath, funcCode, false, true));
            }

            flowLayoutPanel4.Controls.Clear();
            foreach (var funcCode in wizardList["Brake"])
            {
                flowLayoutPanel4.Controls.Add(new ucParaItem(dbPath, funcCode, false, true));
            }

            flowLayoutPanel5.Controls.Clear();
            foreach (var funcCode in wizardList["Other"])
            {
                flowLayoutPanel5.Controls.Add(new ucParaItem(dbPath, funcCode, false, true));
            }
        }
        /// <summary>
        /// The order matters: dbPath before BindingControls, AddParaObj after it so the list holds
        /// the new items, then the read. For example, a project path of C:\p\a.prj and a device
        /// named D1 give C:\p\Devices\D1\database.db.
        /// </summary>
        private void DockSetting_Load(object sender, EventArgs e)
        {
            projectPara = (Tag as NodeInfo).ProjectPara;
            modbusBase = (Tag as NodeInfo).ModbusBase;
            dbPath = Path.Combine(Path.GetDirectoryName(projectPara.Path), "Devices", (Tag as NodeInfo).DeviceInfo.Name, "database.db");

            BindingControls();
            AddParaObj(this, listParaItems);
            // Returns without reading when the drive is offline; the connection handler starts the
            // read later.
            StartUploadParaList();
            modbusBase.ConnectStateChange += ModbusBase_ConnectStateChange;
        }

        /// <summary>
        /// Each transition to online starts a full read again; the commErr flag is not used.
        /// </summary>
        private void ModbusBase_ConnectStateChange(object sender, bool online, bool commErr)
        {
                //判断是否重新上线
                if (online)
                {
                    StartUploadParaList();
                }
        }

        private void DockSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A closed page no longer reads the drive when it comes back online.
            modbusBase.ConnectStateChange -= ModbusBase_ConnectStateChange;
        }

        /// <summary>
        /// Removing the handler first means each started task produces one callback here. When the
        /// task result is false nothing is updated and no message is shown.
        /// </summary>
        private void ModbusClient_ProgressComplete(object task)
        {
            modbusBase.ProgressComplete -= ModbusClient_ProgressComplete;
            if (modbusBase.paraHandleTask.result)
            {
                if (modbusBase.paraHandleTask.isWritePara)
                {
                    //判断参数下载成功
                    foreach (var item in listParaChanged)
                    {
                        // After a successful write the shown value takes the value that was sent.
                        item.NowVal = item.SetVal;
                    }
                    // The text and caption are looked up in the current language.
                    downParaConfirm = MessageBox.Show(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.DownloadParamSuccess"), ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.DockWizard"));
                    if (downParaConfirm == DialogResult.OK)
                    {
                        OpenAutoTuneEvent?.Invoke(null, EventArgs.Empty);
                    }

                }
                else
                {
                    // For each item, the code looks for the block on the matching slave (2 for IO
                    // items, 1 otherwise) whose range funcode..funcode+len-1 holds its index. For
                    // example, block 4002 with len 12 gives item 4011 the value values[9]. Setting
                    // both NowVal and SetVal leaves the item with no pending edit.
                    foreach (var uci in listParaItems)
                    {
                        foreach (var para in modbusBase.paraHandleTask.paraList)
                        {
                            if ((uci.IsIOPara && para.slaveId == 2) ||
                                (!uci.IsIOPara && para.slaveId == 1))
                            {
                                if (uci.FIndex >= para.funcode &&
                                    uci.FIndex <= (para.funcode + para.len - 1))
                                {
                                    int value = para.values[uci.FIndex - para.funcode];
                                    uci.NowVal = value;
                                    uci.SetVal = value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth first and descends only into controls that are not
        /// parameter items. The -= before += keeps one subscription per item. The list is appended
        /// to, not cleared.
        /// </summary>
        void AddParaObj(Control panel, List<ucParaItem> list)
        {
            foreach (Control control in panel.Controls)
            {
                if (control is ucParaItem)
                {
                    ucParaItem ctrl = control as ucParaItem;
                    ctrl.ValueChanged -= ParaItem_ValueChanged;
                    ctrl.ValueChanged += ParaItem_ValueChanged;
                    list.Add(ctrl);
                }
                else
                {
                    if (control.HasChildren)
                    {
                        AddParaObj(control, list);
                    }
                }
            }
        }

        /// <summary>
        /// When offline, the handler shows a message and returns before NowVal is touched, so the
        /// item keeps its unsent SetVal.
        /// </summary>
        private void ParaItem_ValueChanged(object sender, EventArgs e)
        {
                if (!modbusBase.ConnectState)
                {
                    MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.TipDeviceNotConnect"));
                    return;
                }
                var item = sender as ucParaItem;
                //给伺服写参数
                log.Info("ParaItem_ValueChange:" + item.FIndex.ToString() + ":" + item.NowVal.ToString() + "=>" + item.SetVal.ToString());
                // NowVal is updated before the write is sent, not after it is confirmed.
                item.NowVal = item.SetVal;
                foreach (var uci in listParaItems)
                {
                    // Copies the new value to any other item that shows the same function code.
                    if (uci.FIndex == item.FIndex && uci != item)
                    {
                        uci.NowVal = item.NowVal;
                        uci.SetVal = item.SetVal;
                    }
                }
                // The parameter is written to slave 2 for IO items and to slave 1 otherwise,
                // followed by a second write of 0x55 to register 10105 on the same slave, in that
                // order.
                modbusBase.StartWriteReg(item.IsIOPara ? (byte)2 : (byte)1, (ushort)item.FIndex, item.SetVal);
                modbusBase.StartWriteReg(item.IsIOPara ? (byte)2 : (byte)1, (ushort)10105, 0x55);


        }

        private void ucStep1_MouseDown(object sender, MouseEventArgs e)
        {
            // Tests the click against the cached rectangle of each step; the index of the first
            // hit selects the page with the same index in Pages.
            for (int i = 0; i < ucStep1.LstCacheRect.Count; i++)
            {
                if (ucStep1.LstCacheRect[i].Contains(e.Location))
                {
                    wizardPageContainer1.NextPage(wizardPageContainer1.Pages[i], false);
                    break;
                }
            }
        }

        private void wizardPage1_Initialize(object sender, AeroWizard.WizardPageInitEventArgs e)
        {

        }

        #region 下载伺服参数
        /// <summary>
        /// 控制器读取伺服参数
        /// 上传PC参数库/设备索引以主站读取的参数为准
        /// </summary>
        private void StartUploadParaList()
        {
            // Unlike the write path, this returns silently when offline.
            if (!modbusBase.ConnectState)
            {
                return;
            }
                List<ModbusBase.ParaObj> paraList = new List<ModbusBase.ParaObj>();
                // -1 marks that no block has been opened yet. If listParaItems is empty the loop
                // does not run, and the final add still adds one block with funcode -1 and len 0.
                int blockStart = -1;
                int len = 0;
                int fIndex = 0;
                bool startIO = false;
                
                // Items are read in FIndex order and merged into one block per hundred (FIndex /
                // 100). A block spans from its first to its last index, gaps included. For
                // example, 2000..2007 becomes funcode 2000, len 8, and 4002, 4003, 4010..4013
                // becomes funcode 4002, len 12. IO parameter items come after the others and are
                // read from slave 2, the others from slave 1.
                foreach (var uci in listParaItems.OrderBy(item => item.IsIOPara).ThenBy(item => item.FIndex))
                {
                    // For the Brake codes, sorted as 1102, 1105, 1106, 3100, 7145, this gives
                    // blocks (1102, len 5), (3100, len 1) and (7145, len 1).
                    fIndex = uci.FIndex;
                    if (blockStart == -1)
                    {
                        blockStart = fIndex;
                        startIO = uci.IsIOPara;
                    }
                    //同一页的参数将要被合并
                    if (((fIndex / 100) == (blockStart / 100)) && uci.IsIOPara == startIO)
                    {
                        //更新目标地址最后一位
                        len = fIndex - blockStart + 1;
                    }
                    else
                    {
                        //应该在end还没更新之前添加上一页的数据
                        paraList.Add(new ModbusBase.ParaObj()
                        {
                            slaveId = startIO ? 2 : 1,
                            funcode = blockStart,//参数起始索引
                            len = len//参数长度
                        });
                        //更新start
                        blockStart = fIndex;
                        // A change of slave also closes the block, even inside the same hundred.
                        startIO = uci.IsIOPara;
                        // The new block holds only the current index so far.
                        len = 1;
                    }
                }
                //最后一组参数
                paraList.Add(new ModbusBase.ParaObj()
                {
                    slaveId = startIO ? 2 : 1,
                    funcode = blockStart,//参数起始索引
                    len = len//参数长度
                });
                // The handler is subscribed before the task is started so that its completion is
                // caught; start is set last, after the list and the mode.
                modbusBase.ProgressComplete += ModbusClient_ProgressComplete;
                modbusBase.paraHandleTask.paraList = paraList;
                modbusBase.paraHandleTask.isWritePara = false;
                modbusBase.paraHandleTask.start = true;

                // The dialog receives modbusBase through Tag and is set up with the number of
                // blocks. ShowDialog is modal, so this method, and Load when it called it, waits
                // until the dialog closes.
                dialogProgress.Tag = modbusBase;
                dialogProgress.Init(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.UploadParam"), paraList.Count, 100);
                dialogProgress.ShowDialog();
        }

        /// <summary>
        /// 控制器写入伺服内
        /// PC参数库-》伺服
        /// </summary>
        private void StartDnloadParaList()
        {
            // Unlike the read, an offline drive gets a message here.
            if (!modbusBase.ConnectState)
            {
                MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.TipDeviceNotConnect"));
                return;
            }

            List<ModbusBase.ParaObj> paraList = new List<ModbusBase.ParaObj>();
            foreach (var item in listParaChanged)
            {
                // Only the first row of each item's table is used, and only the text before the
                // first ':' of SetVal. For example, "3:x" gives "3". Values shown as "---" or that
                // are not numeric are skipped without a message.
                var para = item.DataTable.Rows[0];
                string valText = para["SetVal"].ToString().Split(':')[0];
                if (valText != "---")
                {
                    double value;
                    if (double.TryParse(valText, out value))
                    {
                        // Dot and FIndex come from the row text; int.Parse throws if either is not
                        // an integer.
                        int dot = int.Parse(para["Dot"].ToString());
                        int funcCode = int.Parse(para["FIndex"].ToString());
                        // The value is scaled to an integer by 10^Dot in decimal arithmetic, and
                        // the cast truncates toward zero. For example, "12.5" with Dot 1 gives 125,
                        // "1.15" with Dot 2 gives 115, and "-1.25" with Dot 1 gives -12.
                        int removeDot = (int)((decimal)value * (decimal)Math.Pow(10, dot));
                        // The code written is the one stored in the row, not item.FIndex.
                        paraList.Add(new ModbusBase.ParaObj() { slaveId = item.IsIOPara ? 2 : 1, funcode = funcCode, value = removeDot });
                    }
                }
            }
            // The same completion handler is used; with isWritePara set it takes the write branch.
            // No progress dialog is shown for writes.
            modbusBase.ProgressComplete += ModbusClient_ProgressComplete;
            modbusBase.paraHandleTask.paraList = paraList;
            modbusBase.paraHandleTask.isWritePara = true;
            modbusBase.paraHandleTask.start = true;
        }
        #endregion

        private void wizardPageContainer1_SelectedPageChanged(object sender, EventArgs e)
        {
            var pageName = wizardPageContainer1.SelectedPage.Name;
            // Takes the last character of the page name as a one-based number, so "wizardPage6"
            // gives step 5. This only works for pages whose names end in one digit.
            int selectedIndex = int.Parse(pageName.Substring(pageName.Length - 1)) - 1;
            this.ucStep1.StepIndex = selectedIndex;
        }

        private void wizardPage6_Initialize(object sender, AeroWizard.WizardPageInitEventArgs e)
        {

            // Copies the column layout of the first item's table, so listParaItems must not be
            // empty; Clear keeps the columns and drops the rows.
            var result = listParaItems[0].DataTable.Copy();
            result.Clear();
            foreach (var uci in listParaItems)
            {
                var row = result.NewRow();
                row.ItemArray = uci.DataTable.Rows[0].ItemArray;
                result.Rows.Add(row);
            }
            // Keeps six columns and removes duplicate rows across them.
            result = result.DefaultView.ToTable(true, new string[] { "FunCode", "ParaName", "ParaNameEn", "ParaNameRu", "Def", "NowVal" });
            result.DefaultView.Sort = "FunCode";
            bindingSource1.DataSource = result;
            // The filter hides rows whose NowVal text starts with the Def text, so NowVal "0:x"
            // with Def "0" is not shown.
            bindingSource1.Filter = "NowVal not like Def+'%'";
            dgvParaChanged.DataSource = bindingSource1;
            // The grid filter and this list each run their own comparison.
            ParaChangeAdd(listParaChanged);

            if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
            {
                // Columns keep the designer order FunCode, ParaName, ParaNameEn, ParaNameRu, Def,
                // NowVal, so only the Russian name stays visible.
                dgvParaChanged.Columns[1].Visible = false;
                dgvParaChanged.Columns[2].Visible = false;
                dgvParaChanged.Columns[3].Visible = true;
            }
        }

        /// <summary>
        /// Clears the list, then adds each item whose NowVal text before the first ':' is not equal
        /// to its Def text. For example, "5:x" against "5" counts as unchanged.
        /// </summary>
        void ParaChangeAdd(List<ucParaItem> list)
        {
            list.Clear();
            foreach (var uci in listParaItems)
            {
                string nowVal = uci.DataTable.Rows[0]["NowVal"].ToString().Split(':')[0];
                string defVal = uci.DataTable.Rows[0]["Def"].ToString();
                if (nowVal != defVal)
                {
                    list.Add(uci);
                }
            }
        }


        private void wizardPage6_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if(listParaChanged.Count>0)
            {
                if(MessageBox.Show(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.TipAbortWithoutSave"),ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, @"WindowsMessage.Tips"),MessageBoxButtons.YesNo)==DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }

        }

        private void btnSavePara_Click(object sender, EventArgs e)
        {
            // Nothing is written when the list is empty, which includes the case where the summary
            // page has not initialized.
            if (listParaChanged.Count > 0)
            {
                StartDnloadParaList();
            }
        }

        private void wizardPageContainer1_Finished(object sender, EventArgs e)
        {
            // Close runs right after the write task is started, without waiting for its
            // completion.
            if (listParaChanged.Count > 0)
            {
                StartDnloadParaList();
            }
            this.Close();
        }
        /// <summary>
        /// 根据选择的语言改变界面文字
        /// </summary>
        /// <param name="languageCode"></param>
        void SetLanguage(string languageCode)
        {
            // The Back and Next texts are set on the container and also on the two buttons.
            this.wizardPageContainer1.BackButtonText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.btnBack.Text");
            this.wizardPageContainer1.CancelButtonText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.CancelButtonText");
            this.wizardPageContainer1.FinishButtonText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.FinishButtonText");
            this.wizardPageContainer1.NextButtonText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.btnNext.Text");
            this.btnBack.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.btnBack.Text");
            this.btnNext.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.btnNext.Text");

            this.groupBox1.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.groupBox1.Text");
            this.groupBox2.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.groupBox2.Text");
            this.groupBox3.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.groupBox3.Text");
            this.groupBox4.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.groupBox4.Text");
            this.groupBox5.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.groupBox5.Text");

            this.label32.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.label32.Text");
            this.btnSavePara.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.btnSavePara.Text");
            this.Column1.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.Column1.HeaderText");
            this.Column2.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.Column2.HeaderText");
            this.Column3.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.Column3.HeaderText");
            this.Column4.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.Column4.HeaderText");
            this.Column5.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.Column5.HeaderText");
            this.Column6.HeaderText = ResourceManagerWrapper.Instance.Get(languageCode, "DockWizard.Column6.HeaderText");
        }

        /// <summary>
        /// Each control gets the font, then its children do, recursively.
        /// </summary>
        private void SetAllControlsFont(Control control,Font font)
        {
            control.Font = font;
            foreach (Control ctrl in control.Controls)
            {

                SetAllControlsFont(ctrl, font);
                // The type checks are exact, so subclasses do not match. These overrides run after
                // a control's children have been set, so controls inside a group box keep the base
                // font.
                if(ctrl.GetType()==typeof(GroupBox)|| ctrl.GetType() == typeof(HZH_Controls.Controls.UCStep))
                {
                    ctrl.Font = new Font("Times New Roman", 12, FontStyle.Regular);
                }
                else if (ctrl.GetType() == typeof(Button))
                {
                    ctrl.Font = new Font("Times New Roman", (float)10.5, FontStyle.Regular);
                }
            }
        }
    }
}
