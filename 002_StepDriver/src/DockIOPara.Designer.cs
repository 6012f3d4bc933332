namespace StepDriver
{
    partial class DockIOPara
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockIOPara));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.dgvPara = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FunCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParaNameEn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Def = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NowVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbSearch = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.splitButtonFilter = new wyDay.Controls.SplitButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.设定值与当前值不同ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.当前值与默认值不同ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设定值与默认值不同ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.light2 = new Light();
            this.light1 = new Light();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPara)).BeginInit();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.dgvPara);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 20;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes")))});
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // dgvPara
            // 
            resources.ApplyResources(this.dgvPara, "dgvPara");
            this.dgvPara.AllowUserToAddRows = false;
            this.dgvPara.AllowUserToDeleteRows = false;
            this.dgvPara.AllowUserToResizeColumns = false;
            this.dgvPara.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvPara.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.FunCode,
            this.ParaName,
            this.ParaNameEn,
            this.Def,
            this.NowVal,
            this.SetVal,
            this.Dot,
            this.Min,
            this.Max,
            this.CIndex,
            this.FIndex,
            this.Rank});
            this.dgvPara.MultiSelect = false;
            this.dgvPara.Name = "dgvPara";
            this.dgvPara.ReadOnly = true;
            this.dgvPara.RowHeadersVisible = false;
            this.dgvPara.RowTemplate.Height = 24;
            this.dgvPara.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPara.DataSourceChanged += new System.EventHandler(this.dgvPara_DataSourceChanged);
            this.dgvPara.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPara_CellClick);
            this.dgvPara.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPara_CellEnter);
            this.dgvPara.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPara_CellFormatting);
            this.dgvPara.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvPara_RowPrePaint);
            this.dgvPara.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvPara_Scroll);
            this.dgvPara.Enter += new System.EventHandler(this.dgvPara_Enter);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ID";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FunCode
            // 
            this.FunCode.DataPropertyName = "FunCode";
            resources.ApplyResources(this.FunCode, "FunCode");
            this.FunCode.Name = "FunCode";
            this.FunCode.ReadOnly = true;
            this.FunCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ParaName
            // 
            this.ParaName.DataPropertyName = "ParaName";
            resources.ApplyResources(this.ParaName, "ParaName");
            this.ParaName.Name = "ParaName";
            this.ParaName.ReadOnly = true;
            this.ParaName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ParaNameEn
            // 
            this.ParaNameEn.DataPropertyName = "ParaNameEn";
            resources.ApplyResources(this.ParaNameEn, "ParaNameEn");
            this.ParaNameEn.Name = "ParaNameEn";
            this.ParaNameEn.ReadOnly = true;
            this.ParaNameEn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Def
            // 
            this.Def.DataPropertyName = "Def";
            resources.ApplyResources(this.Def, "Def");
            this.Def.Name = "Def";
            this.Def.ReadOnly = true;
            this.Def.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NowVal
            // 
            this.NowVal.DataPropertyName = "NowVal";
            resources.ApplyResources(this.NowVal, "NowVal");
            this.NowVal.Name = "NowVal";
            this.NowVal.ReadOnly = true;
            this.NowVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SetVal
            // 
            this.SetVal.DataPropertyName = "SetVal";
            resources.ApplyResources(this.SetVal, "SetVal");
            this.SetVal.Name = "SetVal";
            this.SetVal.ReadOnly = true;
            this.SetVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Dot
            // 
            this.Dot.DataPropertyName = "Dot";
            resources.ApplyResources(this.Dot, "Dot");
            this.Dot.Name = "Dot";
            this.Dot.ReadOnly = true;
            this.Dot.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Min
            // 
            this.Min.DataPropertyName = "Min";
            resources.ApplyResources(this.Min, "Min");
            this.Min.Name = "Min";
            this.Min.ReadOnly = true;
            this.Min.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Max
            // 
            this.Max.DataPropertyName = "Max";
            resources.ApplyResources(this.Max, "Max");
            this.Max.Name = "Max";
            this.Max.ReadOnly = true;
            this.Max.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CIndex
            // 
            this.CIndex.DataPropertyName = "CIndex";
            resources.ApplyResources(this.CIndex, "CIndex");
            this.CIndex.Name = "CIndex";
            this.CIndex.ReadOnly = true;
            this.CIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FIndex
            // 
            this.FIndex.DataPropertyName = "FIndex";
            resources.ApplyResources(this.FIndex, "FIndex");
            this.FIndex.Name = "FIndex";
            this.FIndex.ReadOnly = true;
            this.FIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Rank
            // 
            this.Rank.DataPropertyName = "Rank";
            resources.ApplyResources(this.Rank, "Rank");
            this.Rank.Name = "Rank";
            this.Rank.ReadOnly = true;
            this.Rank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.cmbSearch);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.splitButtonFilter);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.btnExport);
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Controls.Add(this.btnReset);
            this.panel2.Controls.Add(this.btnDownload);
            this.panel2.Controls.Add(this.btnUpload);
            this.panel2.Name = "panel2";
            // 
            // cmbSearch
            // 
            resources.ApplyResources(this.cmbSearch, "cmbSearch");
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.DropDown += new System.EventHandler(this.cmbSearch_DropDown);
            this.cmbSearch.SelectedIndexChanged += new System.EventHandler(this.cmbSearch_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // splitButtonFilter
            // 
            resources.ApplyResources(this.splitButtonFilter, "splitButtonFilter");
            this.splitButtonFilter.BackColor = System.Drawing.SystemColors.Control;
            this.splitButtonFilter.ContextMenuStrip = this.contextMenuStrip1;
            this.splitButtonFilter.Name = "splitButtonFilter";
            this.splitButtonFilter.SplitMenuStrip = this.contextMenuStrip1;
            this.splitButtonFilter.UseVisualStyleBackColor = true;
            this.splitButtonFilter.Click += new System.EventHandler(this.splitButton1_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设定值与当前值不同ToolStripMenuItem,
            this.当前值与默认值不同ToolStripMenuItem,
            this.设定值与默认值不同ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // 设定值与当前值不同ToolStripMenuItem
            // 
            resources.ApplyResources(this.设定值与当前值不同ToolStripMenuItem, "设定值与当前值不同ToolStripMenuItem");
            this.设定值与当前值不同ToolStripMenuItem.Name = "设定值与当前值不同ToolStripMenuItem";
            // 
            // 当前值与默认值不同ToolStripMenuItem
            // 
            resources.ApplyResources(this.当前值与默认值不同ToolStripMenuItem, "当前值与默认值不同ToolStripMenuItem");
            this.当前值与默认值不同ToolStripMenuItem.Name = "当前值与默认值不同ToolStripMenuItem";
            // 
            // 设定值与默认值不同ToolStripMenuItem
            // 
            resources.ApplyResources(this.设定值与默认值不同ToolStripMenuItem, "设定值与默认值不同ToolStripMenuItem");
            this.设定值与默认值不同ToolStripMenuItem.Name = "设定值与默认值不同ToolStripMenuItem";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.light2);
            this.panel1.Controls.Add(this.light1);
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // light2
            // 
            resources.ApplyResources(this.light2, "light2");
            this.light2.BackColor = System.Drawing.Color.Cyan;
            this.light2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light2.ColorFalse = System.Drawing.Color.DarkGray;
            this.light2.ColorTrue = System.Drawing.Color.Cyan;
            this.light2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light2.Name = "light2";
            this.light2.ReadOnly = true;
            this.light2.Value = true;
            // 
            // light1
            // 
            resources.ApplyResources(this.light1, "light1");
            this.light1.BackColor = System.Drawing.Color.Pink;
            this.light1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light1.ColorFalse = System.Drawing.Color.DarkGray;
            this.light1.ColorTrue = System.Drawing.Color.Pink;
            this.light1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light1.Name = "light1";
            this.light1.ReadOnly = true;
            this.light1.Value = true;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnUpload
            // 
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "csv";
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // DockIOPara
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Name = "DockIOPara";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DockPara_FormClosing);
            this.Load += new System.EventHandler(this.DockPara_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPara)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView dgvPara;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Light light2;
        private Light light1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private wyDay.Controls.SplitButton splitButtonFilter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 设定值与当前值不同ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 当前值与默认值不同ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设定值与默认值不同ToolStripMenuItem;
        private System.Windows.Forms.ComboBox cmbSearch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn FunCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParaNameEn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Def;
        private System.Windows.Forms.DataGridViewTextBoxColumn NowVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn SetVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dot;
        private System.Windows.Forms.DataGridViewTextBoxColumn Min;
        private System.Windows.Forms.DataGridViewTextBoxColumn Max;
        private System.Windows.Forms.DataGridViewTextBoxColumn CIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn FIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rank;
    }
}
