/*
 * Shows one parameter as a row: a label with its name, plus either a numeric box or a drop-down
 * bound to the SetVal column of a one-row table read from SQLite. Reload fetches that row by
 * FIndex from Param or IOParam, copies NowVal into SetVal and calls BindingControls to choose and
 * bind the editor. Edits flow back through the binding into the row, where DataTable_ColumnChanged
 * turns the text into an integer scaled by 10^Dot and raises ValueChanged when SetVal no longer
 * matches NowVal. The NowVal and SetVal properties go the other way, turning a scaled integer into
 * the text shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using log4net;

namespace StepDriver.UserContorl
{
    public class ucParaItem : UserControl
    {
        /// <summary>
        /// Raised by DataTable_ColumnChanged with null event args after each SetVal write whose
        /// text differs from the row's NowVal text.
        /// </summary>
        public EventHandler ValueChanged;
        /// <summary>
        /// While this is null or empty, Reload and the NowVal and SetVal setters do nothing beyond
        /// caching the integer.
        /// </summary>
        public string DbPath;
        private Panel panel2;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private ComboBox comboBox1;
        public log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IContainer components = null;

        public ucParaItem()
        {
            InitializeComponent();
            Reload();
        }
        /// <summary>
        /// DbPath is assigned before FIndex and ReadOnly because their setters call Reload. Those
        /// setters reload only when the value changes, so findex 0 or readOnly false triggers
        /// nothing there; the final Reload covers that case.
        /// </summary>
        public ucParaItem( string dbPath, int findex,  bool readOnly)
        {
            InitializeComponent();
            Size = new Size(800, 39);
            panel2.Size = new Size(780, 39);
            comboBox1.Size = new Size(140, 23);
            numericUpDown1.Size = new Size(140, 23);
            comboBox1.Location = new Point(290, 5);
            numericUpDown1.Location = new Point(290, 5);
            
            DbPath = dbPath;
            FIndex = findex;
            ReadOnly = readOnly;
            Reload();
        }
        /// <summary>
        /// Same as the other constructor with a wider layout. The ShowFunCode setter reloads on
        /// every assignment, so the label gains the function code before the final Reload.
        /// </summary>
        public ucParaItem(string dbPath, int findex, bool readOnly, bool showFunCode)
        {
            InitializeComponent();
            Size = new Size(1000, 39);
            panel2.Size = new Size(980, 39);
            comboBox1.Size = new Size(300, 23);
            numericUpDown1.Size = new Size(300, 23);
            comboBox1.Location = new Point(450, 5);
            numericUpDown1.Location = new Point(450, 5);
            DbPath = dbPath;
            FIndex = findex;
            ReadOnly = readOnly;
            ShowFunCode = showFunCode;
            Reload();
        }

        private void ucParaItem_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the cached integers in step with the row. Only the text before the first ':' is
        /// parsed, and "---" or non-numeric text, such as a choice name written by the drop-down,
        /// leaves the cached value as it was.
        /// </summary>
        private void DataTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "SetVal")
            {
                DataRow row = DataTable.Rows[0];
                string[] arr = row["SetVal"].ToString().Split(':');
                if (arr[0] != "---")
                {
                    double val;
                    if (double.TryParse(arr[0], out val))
                    {
                        int dot = int.Parse(row["Dot"].ToString());
                        // Scales the decimal back to an integer by 10^Dot, e.g. "1.25" with Dot 2
                        // gives 125. Decimal arithmetic keeps "1.15" at exactly 115; the cast
                        // truncates any further digits.
                        _SetVal = (int)((decimal)val * (decimal)Math.Pow(10, dot));
                    }
                }
                // Compares the row's text rather than the integers, so SetVal 1.5 against NowVal
                // 1.25 raises ValueChanged even when the parse above failed.
                if(e.Row["NowVal"].ToString()!= e.Row["SetVal"].ToString()){
                    ValueChanged?.Invoke(this, null);
                }
            }
            if (e.Column.ColumnName == "NowVal")
            {
                DataRow row = DataTable.Rows[0];
                string[] arr = row["NowVal"].ToString().Split(':');
                if (arr[0] != "---")
                {
                    double val;
                    if (double.TryParse(arr[0], out val))
                    {
                        int dot = int.Parse(row["Dot"].ToString());
                        // Same scaling as for SetVal, but NowVal changes raise no event.
                        _NowVal = (int)((decimal)val * (decimal)Math.Pow(10, dot));
                    }
                }
            }
        }

        /// <summary>
        /// Also called by the FIndex, ReadOnly and ShowFunCode setters. IsIOPara has no setter
        /// logic, so after changing it Reload must be called for the other table to be read.
        /// </summary>
        public void Reload()
        {
            // In the designer DbPath is replaced by a fixed database path under the current
            // directory, so the control can show a row there.
            if (LicenseManager.UsageMode==LicenseUsageMode.Designtime)
            {
                DbPath = System.IO.Path.Combine(Environment.CurrentDirectory, @"StepDriver\Drivers\INPRIME\database.db");
            }
            if (string.IsNullOrEmpty(DbPath))
            {
                return;
            }
            // A replaced table keeps its handler otherwise, and Mono's stale bindings still write
            // into it when the control is shown, which raised ValueChanged without an edit.
            if (DataTable != null)
                DataTable.ColumnChanged -= DataTable_ColumnChanged;
            if (IsIOPara)
                DataTable = SQLiteHelper.GetTable(DbPath, "IOParam", string.Format("FIndex={0}", FIndex));
            else
                DataTable = SQLiteHelper.GetTable(DbPath, "Param", string.Format("FIndex={0}", FIndex));

            if (DataTable != null)
            {
                // Rows[0] requires the query to return at least one row. The handler is attached
                // only after this copy, so the copy raises no ValueChanged and leaves _SetVal and
                // _NowVal as they were.
                DataTable.Rows[0]["SetVal"] = DataTable.Rows[0]["NowVal"];
                DataTable.ColumnChanged += DataTable_ColumnChanged;
                BindingControls();
            }
            if (ReadOnly)
            {
                comboBox1.Enabled = false;
                numericUpDown1.Enabled = false;
            }
            else
            {
                comboBox1.Enabled = true;
                numericUpDown1.Enabled = true;
            }
        }
        /// <summary>
        /// Replaced by each Reload. The code reads the columns SetVal, NowVal, Dot, CIndex, Min,
        /// Max, FunCode and the ParaName variants from its first row.
        /// </summary>
        public DataTable DataTable { get; set; }
        private bool _ReadOnly;
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                if (_ReadOnly!=value)
                {
                    _ReadOnly = value;
                    Reload();
                }
            }
        }
        private int _FIndex;
        public int FIndex
        {
            get { return _FIndex; }
            set
            {
                if (_FIndex != value)
                {
                    _FIndex = value;
                    Reload();
                }
            }
        }
        /// <summary>
        /// Holds the value as an integer scaled by 10^Dot. The row's NowVal column holds the text
        /// or number the user sees.
        /// </summary>
        private int _NowVal;
        public int NowVal
        {
            get { return _NowVal; }
            // Writing the row raises ColumnChanged, which re-parses a numeric value into _NowVal.
            // For example, 125 with Dot 2 becomes 1.25 and parses back to 125. A choice name
            // leaves the integer assigned here.
            set
            {
                _NowVal = value;
                if (string.IsNullOrEmpty(DbPath))
                {
                    return;
                }

                // When DbPath is set, DataTable must already hold a row, or this line throws.
                DataRow row = DataTable.Rows[0];
                int dot = Convert.ToInt32(row["Dot"].ToString());
                int cindex = int.Parse(row["CIndex"].ToString());
                if (cindex > 0)
                {
                    int val = value;
                    // Looks up a named choice for this integer. A single match stores its name in
                    // the UI language; otherwise the raw integer is stored.
                    DataTable dt = SQLiteHelper.GetTable(DbPath,IsIOPara?"IOEnumValue": "EnumValue", string.Format("CIndex = {0} and EnumValue = {1}", cindex, val));
                    if (dt.Rows.Count==1)
                    {
                        if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
                        {    //俄语值
                            row["NowVal"] = dt.Rows[0]["EnumNameRu"];
                        }
                        else
                        {
                            row["NowVal"] = dt.Rows[0][Helper.LanguageHelper.lang == "en-US" ? "EnumNameEn" : "EnumName"];
                        }
                    }
                    else
                    {
                        row["NowVal"] = val;
                    }
                }
                else
                {
                    // Math.Pow returns a double, so the division is not integer division: 125 /
                    // 100.0 gives 1.25.
                    double val = value / Math.Pow(10, dot);
                    row["NowVal"] = val;
                }
            }
        }
        private int _SetVal;
        public int SetVal
        {
            get { return _SetVal; }
            // Unlike NowVal, this write goes through the handler's ValueChanged check. For
            // example, 150 with Dot 2 stores 1.5; against a NowVal of 1.25 that raises
            // ValueChanged. BindingControls then rebinds the editor to the new text.
            set
            {
                _SetVal = value;
                if (string.IsNullOrEmpty(DbPath))
                {
                    return ;
                }

                DataRow row = DataTable.Rows[0];
                int dot = Convert.ToInt32(row["Dot"].ToString());
                int cindex = int.Parse(row["CIndex"].ToString());
                if (cindex > 0)
                {
                    int val = value;
                    DataTable dt = SQLiteHelper.GetTable(DbPath, IsIOPara ? "IOEnumValue" : "EnumValue", string.Format("CIndex = {0} and EnumValue = {1}", cindex, val));
                    if (dt.Rows.Count == 1)
                    {
                        if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
                        {    //俄语值
                            row["SetVal"] = dt.Rows[0]["EnumNameRu"];
                        }
                        else
                        {
                            row["SetVal"] = dt.Rows[0][Helper.LanguageHelper.lang == "en-US" ? "EnumNameEn" : "EnumName"];
                        }
                    }
                    else
                    {
                        row["SetVal"] = val;
                    }
                }
                else
                {
                    double val = value / Math.Pow(10, dot);
                    row["SetVal"] = val;
                }
                BindingControls();
            }
        }

        public int RefVal { get; set; }

        public bool EnableRefVal { get; set; }
        public bool IsIOPara { get; set; }
        private bool _ShowFunCode;

        public bool ShowFunCode
        {
            get { return _ShowFunCode; }
            set {
                _ShowFunCode = value;
                Reload();
            }
        }

        /// <summary>
        /// Picks the editor by CIndex: 0, or no matching rows in the enum table, gives the numeric
        /// box, and otherwise the drop-down lists those rows. Without ShowFunCode the label text
        /// starts with a space.
        /// </summary>
        public void BindingControls()
        {
            string funcode = "";
            if (ShowFunCode)
            {
                funcode = string.Format("{0}", DataTable.Rows[0]["FunCode"]);
            }

            if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
            {    //俄语值
                // Other languages take the Chinese or English name in the branch below.
                label1.Text = string.Format("{0} {1}", funcode, DataTable.Rows[0]["ParaNameRu"]);
            }
            else
            {
                label1.Text = string.Format("{0} {1}", funcode, DataTable.Rows[0][Helper.LanguageHelper.lang == "en-US" ? "ParaNameEn" : "ParaName"]);
            }
            int cindex = int.Parse(DataTable.Rows[0]["CIndex"].ToString());
            DataTable dt = SQLiteHelper.GetTable(DbPath, IsIOPara ? "IOEnumValue" : "EnumValue", string.Format("CIndex='{0}'",cindex));
            if (cindex==0|| dt.Rows.Count == 0)
            {
                numericUpDown1.Visible = true;
                comboBox1.Visible = false;

                // Clearing first lets this run on every Reload or SetVal, since WinForms throws
                // when a property is bound twice.
                numericUpDown1.DataBindings.Clear();
                // DecimalPlaces, Minimum and Maximum are bound before Value so the row's value is
                // checked against the row's range. It is not checked against NumericUpDown's
                // default range of 0 to 100, which would throw for values outside it.
                numericUpDown1.DataBindings.Add("DecimalPlaces", DataTable, "Dot");
                numericUpDown1.DataBindings.Add("Minimum", DataTable, "Min");
                numericUpDown1.DataBindings.Add("Maximum", DataTable, "Max");
                // OnPropertyChanged pushes each edit into SetVal at once, which runs
                // DataTable_ColumnChanged.
                numericUpDown1.DataBindings.Add("Value", DataTable, "SetVal", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                numericUpDown1.Visible = false;
                comboBox1.Visible = true;

                comboBox1.DataBindings.Clear();
                // The drop-down lists the CIndex rows by name, and Text is bound below. SetVal
                // therefore receives the displayed choice name, not EnumValue.
                comboBox1.DataSource = dt;
                comboBox1.ValueMember = "EnumValue";
                if (ConfigUtility.ReadConfig(GlobalStatics.KEY_LanguageCode) == "ru-RU")
                {    //俄语值
                    comboBox1.DisplayMember = "EnumNameRu";
                }
                else
                {
                    comboBox1.DisplayMember = Helper.LanguageHelper.lang == "en-US" ? "EnumNameEn" : "EnumName";
                }
                comboBox1.DataBindings.Add("Text", DataTable, "SetVal", true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel, drop-down, numeric box and label, and takes their sizes and positions
        /// from resources. Both parameterised constructors override some of these sizes afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucParaItem));
            panel2 = new Panel();
            comboBox1 = new ComboBox();
            numericUpDown1 = new NumericUpDown();
            label1 = new Label();
            panel2.SuspendLayout();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(comboBox1);
            panel2.Controls.Add(numericUpDown1);
            panel2.Controls.Add(label1);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            resources.ApplyResources(comboBox1, "comboBox1");
            comboBox1.Name = "comboBox1";
            comboBox1.Tag = "2000";
            // Mono's ComboBox raises no TextChanged when the selection changes, so the bound Text is
            // written to SetVal here.
            comboBox1.SelectedIndexChanged += (s, e) => comboBox1.DataBindings["Text"]?.WriteValue();
            // 
            // numericUpDown1
            // 
            numericUpDown1.InterceptArrowKeys = false;
            resources.ApplyResources(numericUpDown1, "numericUpDown1");
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Tag = "2001";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // ucParaItem
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel2);
            Name = "ucParaItem";
            Load += ucParaItem_Load;
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((ISupportInitialize)numericUpDown1).EndInit();
            ResumeLayout(false);
        }
    }
}
