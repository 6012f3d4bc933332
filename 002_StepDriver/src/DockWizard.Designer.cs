namespace StepDriver
{
    partial class DockWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockWizard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ucStep1 = new HZH_Controls.Controls.UCStep();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.wizardPageContainer1 = new AeroWizard.WizardPageContainer();
            this.wizardPage6 = new AeroWizard.WizardPage();
            this.dgvParaChanged = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label32 = new System.Windows.Forms.Label();
            this.btnSavePara = new System.Windows.Forms.Button();
            this.wizardPage1 = new AeroWizard.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucParaItem1 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem2 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem3 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem4 = new StepDriver.UserContorl.ucParaItem();
            this.wizardPage2 = new AeroWizard.WizardPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucParaItem5 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem6 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem7 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem8 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem9 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem10 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem11 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem12 = new StepDriver.UserContorl.ucParaItem();
            this.wizardPage4 = new AeroWizard.WizardPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucParaItem18 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem19 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem20 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem21 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem22 = new StepDriver.UserContorl.ucParaItem();
            this.wizardPage5 = new AeroWizard.WizardPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucParaItem23 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem24 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem25 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem26 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem27 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem28 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem29 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem30 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem31 = new StepDriver.UserContorl.ucParaItem();
            this.wizardPage3 = new AeroWizard.WizardPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucParaItem13 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem14 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem15 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem16 = new StepDriver.UserContorl.ucParaItem();
            this.ucParaItem17 = new StepDriver.UserContorl.ucParaItem();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardPageContainer1)).BeginInit();
            this.wizardPageContainer1.SuspendLayout();
            this.wizardPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParaChanged)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // ucStep1
            // 
            this.ucStep1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucStep1, "ucStep1");
            this.ucStep1.ImgCompleted = null;
            this.ucStep1.LineWidth = 2;
            this.ucStep1.LstCacheRect = ((System.Collections.Generic.List<System.Drawing.Rectangle>)(resources.GetObject("ucStep1.LstCacheRect")));
            this.ucStep1.Name = "ucStep1";
            this.ucStep1.StepBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.ucStep1.StepFontColor = System.Drawing.Color.White;
            this.ucStep1.StepForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ucStep1.StepIndex = 0;
            this.ucStep1.Steps = new string[] {
        "Control",
        "Motor",
        "CloseLoop",
        "Brake",
        "Other",
        "Summarize"};
            this.ucStep1.StepWidth = 35;
            this.ucStep1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucStep1_MouseDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnBack);
            this.panel4.Controls.Add(this.btnNext);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.TabStop = false;
            this.btnBack.Tag = AeroWizard.WizardCommandButtonState.Enabled;
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Tag = AeroWizard.WizardCommandButtonState.Disabled;
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ucStep1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // wizardPageContainer1
            // 
            this.wizardPageContainer1.BackButton = this.btnBack;
            resources.ApplyResources(this.wizardPageContainer1, "wizardPageContainer1");
            this.wizardPageContainer1.CancelButton = null;
            this.wizardPageContainer1.Controls.Add(this.wizardPage6);
            this.wizardPageContainer1.Controls.Add(this.wizardPage1);
            this.wizardPageContainer1.Controls.Add(this.wizardPage2);
            this.wizardPageContainer1.Controls.Add(this.wizardPage4);
            this.wizardPageContainer1.Controls.Add(this.wizardPage5);
            this.wizardPageContainer1.Controls.Add(this.wizardPage3);
            this.wizardPageContainer1.Name = "wizardPageContainer1";
            this.wizardPageContainer1.NextButton = this.btnNext;
            this.wizardPageContainer1.Pages.Add(this.wizardPage1);
            this.wizardPageContainer1.Pages.Add(this.wizardPage2);
            this.wizardPageContainer1.Pages.Add(this.wizardPage3);
            this.wizardPageContainer1.Pages.Add(this.wizardPage4);
            this.wizardPageContainer1.Pages.Add(this.wizardPage5);
            this.wizardPageContainer1.Pages.Add(this.wizardPage6);
            this.wizardPageContainer1.Finished += new System.EventHandler(this.wizardPageContainer1_Finished);
            this.wizardPageContainer1.SelectedPageChanged += new System.EventHandler(this.wizardPageContainer1_SelectedPageChanged);
            // 
            // wizardPage6
            // 
            this.wizardPage6.Controls.Add(this.dgvParaChanged);
            this.wizardPage6.Controls.Add(this.label32);
            this.wizardPage6.Controls.Add(this.btnSavePara);
            this.wizardPage6.IsFinishPage = true;
            this.wizardPage6.Name = "wizardPage6";
            resources.ApplyResources(this.wizardPage6, "wizardPage6");
            this.wizardPage6.Initialize += new System.EventHandler<AeroWizard.WizardPageInitEventArgs>(this.wizardPage6_Initialize);
            // 
            // dgvParaChanged
            // 
            this.dgvParaChanged.AllowUserToAddRows = false;
            this.dgvParaChanged.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParaChanged.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParaChanged.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParaChanged.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column5,
            this.Column6,
            this.Column3,
            this.Column4});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParaChanged.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvParaChanged, "dgvParaChanged");
            this.dgvParaChanged.Name = "dgvParaChanged";
            this.dgvParaChanged.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParaChanged.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgvParaChanged.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvParaChanged.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvParaChanged.RowTemplate.Height = 30;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "FunCode";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "ParaName";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "ParaNameEn";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "ParaNameRu";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Def";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "NowVal";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // btnSavePara
            // 
            resources.ApplyResources(this.btnSavePara, "btnSavePara");
            this.btnSavePara.Name = "btnSavePara";
            this.btnSavePara.UseVisualStyleBackColor = true;
            this.btnSavePara.Click += new System.EventHandler(this.btnSavePara_Click);
            // 
            // wizardPage1
            // 
            this.wizardPage1.AllowBack = false;
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.Name = "wizardPage1";
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Initialize += new System.EventHandler<AeroWizard.WizardPageInitEventArgs>(this.wizardPage1_Initialize);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.ucParaItem1);
            this.flowLayoutPanel1.Controls.Add(this.ucParaItem2);
            this.flowLayoutPanel1.Controls.Add(this.ucParaItem3);
            this.flowLayoutPanel1.Controls.Add(this.ucParaItem4);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ucParaItem1
            // 
            this.ucParaItem1.EnableRefVal = false;
            this.ucParaItem1.FIndex = 1000;
            resources.ApplyResources(this.ucParaItem1, "ucParaItem1");
            this.ucParaItem1.IsIOPara = false;
            this.ucParaItem1.Name = "ucParaItem1";
            this.ucParaItem1.NowVal = 0;
            this.ucParaItem1.ReadOnly = false;
            this.ucParaItem1.RefVal = 0;
            this.ucParaItem1.SetVal = 0;
            this.ucParaItem1.ShowFunCode = true;
            // 
            // ucParaItem2
            // 
            this.ucParaItem2.EnableRefVal = false;
            this.ucParaItem2.FIndex = 1002;
            resources.ApplyResources(this.ucParaItem2, "ucParaItem2");
            this.ucParaItem2.IsIOPara = false;
            this.ucParaItem2.Name = "ucParaItem2";
            this.ucParaItem2.NowVal = 0;
            this.ucParaItem2.ReadOnly = false;
            this.ucParaItem2.RefVal = 0;
            this.ucParaItem2.SetVal = 0;
            this.ucParaItem2.ShowFunCode = true;
            // 
            // ucParaItem3
            // 
            this.ucParaItem3.EnableRefVal = false;
            this.ucParaItem3.FIndex = 1003;
            resources.ApplyResources(this.ucParaItem3, "ucParaItem3");
            this.ucParaItem3.IsIOPara = false;
            this.ucParaItem3.Name = "ucParaItem3";
            this.ucParaItem3.NowVal = 0;
            this.ucParaItem3.ReadOnly = false;
            this.ucParaItem3.RefVal = 0;
            this.ucParaItem3.SetVal = 0;
            this.ucParaItem3.ShowFunCode = true;
            // 
            // ucParaItem4
            // 
            this.ucParaItem4.EnableRefVal = false;
            this.ucParaItem4.FIndex = 1200;
            resources.ApplyResources(this.ucParaItem4, "ucParaItem4");
            this.ucParaItem4.IsIOPara = false;
            this.ucParaItem4.Name = "ucParaItem4";
            this.ucParaItem4.NowVal = 0;
            this.ucParaItem4.ReadOnly = false;
            this.ucParaItem4.RefVal = 0;
            this.ucParaItem4.SetVal = 0;
            this.ucParaItem4.ShowFunCode = true;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.groupBox2);
            this.wizardPage2.Name = "wizardPage2";
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem5);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem6);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem7);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem8);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem9);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem10);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem11);
            this.flowLayoutPanel2.Controls.Add(this.ucParaItem12);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // ucParaItem5
            // 
            this.ucParaItem5.EnableRefVal = false;
            this.ucParaItem5.FIndex = 2000;
            resources.ApplyResources(this.ucParaItem5, "ucParaItem5");
            this.ucParaItem5.IsIOPara = false;
            this.ucParaItem5.Name = "ucParaItem5";
            this.ucParaItem5.NowVal = 0;
            this.ucParaItem5.ReadOnly = false;
            this.ucParaItem5.RefVal = 0;
            this.ucParaItem5.SetVal = 0;
            this.ucParaItem5.ShowFunCode = true;
            // 
            // ucParaItem6
            // 
            this.ucParaItem6.EnableRefVal = false;
            this.ucParaItem6.FIndex = 2001;
            resources.ApplyResources(this.ucParaItem6, "ucParaItem6");
            this.ucParaItem6.IsIOPara = false;
            this.ucParaItem6.Name = "ucParaItem6";
            this.ucParaItem6.NowVal = 0;
            this.ucParaItem6.ReadOnly = false;
            this.ucParaItem6.RefVal = 0;
            this.ucParaItem6.SetVal = 0;
            this.ucParaItem6.ShowFunCode = true;
            // 
            // ucParaItem7
            // 
            this.ucParaItem7.EnableRefVal = false;
            this.ucParaItem7.FIndex = 2002;
            resources.ApplyResources(this.ucParaItem7, "ucParaItem7");
            this.ucParaItem7.IsIOPara = false;
            this.ucParaItem7.Name = "ucParaItem7";
            this.ucParaItem7.NowVal = 0;
            this.ucParaItem7.ReadOnly = false;
            this.ucParaItem7.RefVal = 0;
            this.ucParaItem7.SetVal = 0;
            this.ucParaItem7.ShowFunCode = true;
            // 
            // ucParaItem8
            // 
            this.ucParaItem8.EnableRefVal = false;
            this.ucParaItem8.FIndex = 2003;
            resources.ApplyResources(this.ucParaItem8, "ucParaItem8");
            this.ucParaItem8.IsIOPara = false;
            this.ucParaItem8.Name = "ucParaItem8";
            this.ucParaItem8.NowVal = 0;
            this.ucParaItem8.ReadOnly = false;
            this.ucParaItem8.RefVal = 0;
            this.ucParaItem8.SetVal = 0;
            this.ucParaItem8.ShowFunCode = true;
            // 
            // ucParaItem9
            // 
            this.ucParaItem9.EnableRefVal = false;
            this.ucParaItem9.FIndex = 2004;
            resources.ApplyResources(this.ucParaItem9, "ucParaItem9");
            this.ucParaItem9.IsIOPara = false;
            this.ucParaItem9.Name = "ucParaItem9";
            this.ucParaItem9.NowVal = 0;
            this.ucParaItem9.ReadOnly = false;
            this.ucParaItem9.RefVal = 0;
            this.ucParaItem9.SetVal = 0;
            this.ucParaItem9.ShowFunCode = true;
            // 
            // ucParaItem10
            // 
            this.ucParaItem10.EnableRefVal = false;
            this.ucParaItem10.FIndex = 2005;
            resources.ApplyResources(this.ucParaItem10, "ucParaItem10");
            this.ucParaItem10.IsIOPara = false;
            this.ucParaItem10.Name = "ucParaItem10";
            this.ucParaItem10.NowVal = 0;
            this.ucParaItem10.ReadOnly = false;
            this.ucParaItem10.RefVal = 0;
            this.ucParaItem10.SetVal = 0;
            this.ucParaItem10.ShowFunCode = true;
            // 
            // ucParaItem11
            // 
            this.ucParaItem11.EnableRefVal = false;
            this.ucParaItem11.FIndex = 2006;
            resources.ApplyResources(this.ucParaItem11, "ucParaItem11");
            this.ucParaItem11.IsIOPara = false;
            this.ucParaItem11.Name = "ucParaItem11";
            this.ucParaItem11.NowVal = 0;
            this.ucParaItem11.ReadOnly = false;
            this.ucParaItem11.RefVal = 0;
            this.ucParaItem11.SetVal = 0;
            this.ucParaItem11.ShowFunCode = true;
            // 
            // ucParaItem12
            // 
            this.ucParaItem12.EnableRefVal = false;
            this.ucParaItem12.FIndex = 2007;
            resources.ApplyResources(this.ucParaItem12, "ucParaItem12");
            this.ucParaItem12.IsIOPara = false;
            this.ucParaItem12.Name = "ucParaItem12";
            this.ucParaItem12.NowVal = 0;
            this.ucParaItem12.ReadOnly = false;
            this.ucParaItem12.RefVal = 0;
            this.ucParaItem12.SetVal = 0;
            this.ucParaItem12.ShowFunCode = true;
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.groupBox4);
            this.wizardPage4.Name = "wizardPage4";
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.flowLayoutPanel4);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "4";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.ucParaItem18);
            this.flowLayoutPanel4.Controls.Add(this.ucParaItem19);
            this.flowLayoutPanel4.Controls.Add(this.ucParaItem20);
            this.flowLayoutPanel4.Controls.Add(this.ucParaItem21);
            this.flowLayoutPanel4.Controls.Add(this.ucParaItem22);
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // ucParaItem18
            // 
            this.ucParaItem18.EnableRefVal = false;
            this.ucParaItem18.FIndex = 7145;
            resources.ApplyResources(this.ucParaItem18, "ucParaItem18");
            this.ucParaItem18.IsIOPara = false;
            this.ucParaItem18.Name = "ucParaItem18";
            this.ucParaItem18.NowVal = 0;
            this.ucParaItem18.ReadOnly = false;
            this.ucParaItem18.RefVal = 0;
            this.ucParaItem18.SetVal = 0;
            this.ucParaItem18.ShowFunCode = true;
            // 
            // ucParaItem19
            // 
            this.ucParaItem19.EnableRefVal = false;
            this.ucParaItem19.FIndex = 1105;
            resources.ApplyResources(this.ucParaItem19, "ucParaItem19");
            this.ucParaItem19.IsIOPara = false;
            this.ucParaItem19.Name = "ucParaItem19";
            this.ucParaItem19.NowVal = 0;
            this.ucParaItem19.ReadOnly = false;
            this.ucParaItem19.RefVal = 0;
            this.ucParaItem19.SetVal = 0;
            this.ucParaItem19.ShowFunCode = true;
            // 
            // ucParaItem20
            // 
            this.ucParaItem20.EnableRefVal = false;
            this.ucParaItem20.FIndex = 1106;
            resources.ApplyResources(this.ucParaItem20, "ucParaItem20");
            this.ucParaItem20.IsIOPara = false;
            this.ucParaItem20.Name = "ucParaItem20";
            this.ucParaItem20.NowVal = 0;
            this.ucParaItem20.ReadOnly = false;
            this.ucParaItem20.RefVal = 0;
            this.ucParaItem20.SetVal = 0;
            this.ucParaItem20.ShowFunCode = true;
            // 
            // ucParaItem21
            // 
            this.ucParaItem21.EnableRefVal = false;
            this.ucParaItem21.FIndex = 1102;
            resources.ApplyResources(this.ucParaItem21, "ucParaItem21");
            this.ucParaItem21.IsIOPara = false;
            this.ucParaItem21.Name = "ucParaItem21";
            this.ucParaItem21.NowVal = 0;
            this.ucParaItem21.ReadOnly = false;
            this.ucParaItem21.RefVal = 0;
            this.ucParaItem21.SetVal = 0;
            this.ucParaItem21.ShowFunCode = true;
            // 
            // ucParaItem22
            // 
            this.ucParaItem22.EnableRefVal = false;
            this.ucParaItem22.FIndex = 3100;
            resources.ApplyResources(this.ucParaItem22, "ucParaItem22");
            this.ucParaItem22.IsIOPara = false;
            this.ucParaItem22.Name = "ucParaItem22";
            this.ucParaItem22.NowVal = 0;
            this.ucParaItem22.ReadOnly = false;
            this.ucParaItem22.RefVal = 0;
            this.ucParaItem22.SetVal = 0;
            this.ucParaItem22.ShowFunCode = true;
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.groupBox5);
            this.wizardPage5.Name = "wizardPage5";
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.flowLayoutPanel5);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem23);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem24);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem25);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem26);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem27);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem28);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem29);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem30);
            this.flowLayoutPanel5.Controls.Add(this.ucParaItem31);
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // ucParaItem23
            // 
            this.ucParaItem23.EnableRefVal = false;
            this.ucParaItem23.FIndex = 3101;
            resources.ApplyResources(this.ucParaItem23, "ucParaItem23");
            this.ucParaItem23.IsIOPara = false;
            this.ucParaItem23.Name = "ucParaItem23";
            this.ucParaItem23.NowVal = 0;
            this.ucParaItem23.ReadOnly = false;
            this.ucParaItem23.RefVal = 0;
            this.ucParaItem23.SetVal = 0;
            this.ucParaItem23.ShowFunCode = true;
            // 
            // ucParaItem24
            // 
            this.ucParaItem24.EnableRefVal = false;
            this.ucParaItem24.FIndex = 4002;
            resources.ApplyResources(this.ucParaItem24, "ucParaItem24");
            this.ucParaItem24.IsIOPara = false;
            this.ucParaItem24.Name = "ucParaItem24";
            this.ucParaItem24.NowVal = 0;
            this.ucParaItem24.ReadOnly = false;
            this.ucParaItem24.RefVal = 0;
            this.ucParaItem24.SetVal = 0;
            this.ucParaItem24.ShowFunCode = true;
            // 
            // ucParaItem25
            // 
            this.ucParaItem25.EnableRefVal = false;
            this.ucParaItem25.FIndex = 4003;
            resources.ApplyResources(this.ucParaItem25, "ucParaItem25");
            this.ucParaItem25.IsIOPara = false;
            this.ucParaItem25.Name = "ucParaItem25";
            this.ucParaItem25.NowVal = 0;
            this.ucParaItem25.ReadOnly = false;
            this.ucParaItem25.RefVal = 0;
            this.ucParaItem25.SetVal = 0;
            this.ucParaItem25.ShowFunCode = true;
            // 
            // ucParaItem26
            // 
            this.ucParaItem26.EnableRefVal = false;
            this.ucParaItem26.FIndex = 4010;
            resources.ApplyResources(this.ucParaItem26, "ucParaItem26");
            this.ucParaItem26.IsIOPara = false;
            this.ucParaItem26.Name = "ucParaItem26";
            this.ucParaItem26.NowVal = 0;
            this.ucParaItem26.ReadOnly = false;
            this.ucParaItem26.RefVal = 0;
            this.ucParaItem26.SetVal = 0;
            this.ucParaItem26.ShowFunCode = true;
            // 
            // ucParaItem27
            // 
            this.ucParaItem27.EnableRefVal = false;
            this.ucParaItem27.FIndex = 4011;
            resources.ApplyResources(this.ucParaItem27, "ucParaItem27");
            this.ucParaItem27.IsIOPara = false;
            this.ucParaItem27.Name = "ucParaItem27";
            this.ucParaItem27.NowVal = 0;
            this.ucParaItem27.ReadOnly = false;
            this.ucParaItem27.RefVal = 0;
            this.ucParaItem27.SetVal = 0;
            this.ucParaItem27.ShowFunCode = true;
            // 
            // ucParaItem28
            // 
            this.ucParaItem28.EnableRefVal = false;
            this.ucParaItem28.FIndex = 4012;
            resources.ApplyResources(this.ucParaItem28, "ucParaItem28");
            this.ucParaItem28.IsIOPara = false;
            this.ucParaItem28.Name = "ucParaItem28";
            this.ucParaItem28.NowVal = 0;
            this.ucParaItem28.ReadOnly = false;
            this.ucParaItem28.RefVal = 0;
            this.ucParaItem28.SetVal = 0;
            this.ucParaItem28.ShowFunCode = true;
            // 
            // ucParaItem29
            // 
            this.ucParaItem29.EnableRefVal = false;
            this.ucParaItem29.FIndex = 4013;
            resources.ApplyResources(this.ucParaItem29, "ucParaItem29");
            this.ucParaItem29.IsIOPara = false;
            this.ucParaItem29.Name = "ucParaItem29";
            this.ucParaItem29.NowVal = 0;
            this.ucParaItem29.ReadOnly = false;
            this.ucParaItem29.RefVal = 0;
            this.ucParaItem29.SetVal = 0;
            this.ucParaItem29.ShowFunCode = true;
            // 
            // ucParaItem30
            // 
            this.ucParaItem30.EnableRefVal = false;
            this.ucParaItem30.FIndex = 7000;
            resources.ApplyResources(this.ucParaItem30, "ucParaItem30");
            this.ucParaItem30.IsIOPara = false;
            this.ucParaItem30.Name = "ucParaItem30";
            this.ucParaItem30.NowVal = 0;
            this.ucParaItem30.ReadOnly = false;
            this.ucParaItem30.RefVal = 0;
            this.ucParaItem30.SetVal = 0;
            this.ucParaItem30.ShowFunCode = true;
            // 
            // ucParaItem31
            // 
            this.ucParaItem31.EnableRefVal = false;
            this.ucParaItem31.FIndex = 7131;
            resources.ApplyResources(this.ucParaItem31, "ucParaItem31");
            this.ucParaItem31.IsIOPara = false;
            this.ucParaItem31.Name = "ucParaItem31";
            this.ucParaItem31.NowVal = 0;
            this.ucParaItem31.ReadOnly = false;
            this.ucParaItem31.RefVal = 0;
            this.ucParaItem31.SetVal = 0;
            this.ucParaItem31.ShowFunCode = true;
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.groupBox3);
            this.wizardPage3.Name = "wizardPage3";
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.ucParaItem13);
            this.flowLayoutPanel3.Controls.Add(this.ucParaItem14);
            this.flowLayoutPanel3.Controls.Add(this.ucParaItem15);
            this.flowLayoutPanel3.Controls.Add(this.ucParaItem16);
            this.flowLayoutPanel3.Controls.Add(this.ucParaItem17);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // ucParaItem13
            // 
            this.ucParaItem13.EnableRefVal = false;
            this.ucParaItem13.FIndex = 2201;
            resources.ApplyResources(this.ucParaItem13, "ucParaItem13");
            this.ucParaItem13.IsIOPara = false;
            this.ucParaItem13.Name = "ucParaItem13";
            this.ucParaItem13.NowVal = 0;
            this.ucParaItem13.ReadOnly = false;
            this.ucParaItem13.RefVal = 0;
            this.ucParaItem13.SetVal = 0;
            this.ucParaItem13.ShowFunCode = true;
            // 
            // ucParaItem14
            // 
            this.ucParaItem14.EnableRefVal = false;
            this.ucParaItem14.FIndex = 2202;
            resources.ApplyResources(this.ucParaItem14, "ucParaItem14");
            this.ucParaItem14.IsIOPara = false;
            this.ucParaItem14.Name = "ucParaItem14";
            this.ucParaItem14.NowVal = 0;
            this.ucParaItem14.ReadOnly = false;
            this.ucParaItem14.RefVal = 0;
            this.ucParaItem14.SetVal = 0;
            this.ucParaItem14.ShowFunCode = true;
            // 
            // ucParaItem15
            // 
            this.ucParaItem15.EnableRefVal = false;
            this.ucParaItem15.FIndex = 3000;
            resources.ApplyResources(this.ucParaItem15, "ucParaItem15");
            this.ucParaItem15.IsIOPara = false;
            this.ucParaItem15.Name = "ucParaItem15";
            this.ucParaItem15.NowVal = 0;
            this.ucParaItem15.ReadOnly = false;
            this.ucParaItem15.RefVal = 0;
            this.ucParaItem15.SetVal = 0;
            this.ucParaItem15.ShowFunCode = true;
            // 
            // ucParaItem16
            // 
            this.ucParaItem16.EnableRefVal = false;
            this.ucParaItem16.FIndex = 3001;
            resources.ApplyResources(this.ucParaItem16, "ucParaItem16");
            this.ucParaItem16.IsIOPara = false;
            this.ucParaItem16.Name = "ucParaItem16";
            this.ucParaItem16.NowVal = 0;
            this.ucParaItem16.ReadOnly = false;
            this.ucParaItem16.RefVal = 0;
            this.ucParaItem16.SetVal = 0;
            this.ucParaItem16.ShowFunCode = true;
            // 
            // ucParaItem17
            // 
            this.ucParaItem17.EnableRefVal = false;
            this.ucParaItem17.FIndex = 6303;
            resources.ApplyResources(this.ucParaItem17, "ucParaItem17");
            this.ucParaItem17.IsIOPara = false;
            this.ucParaItem17.Name = "ucParaItem17";
            this.ucParaItem17.NowVal = 0;
            this.ucParaItem17.ReadOnly = false;
            this.ucParaItem17.RefVal = 0;
            this.ucParaItem17.SetVal = 0;
            this.ucParaItem17.ShowFunCode = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // DockWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.wizardPageContainer1);
            this.Controls.Add(this.panel3);
            this.Name = "DockWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DockSetting_FormClosing);
            this.Load += new System.EventHandler(this.DockSetting_Load);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardPageContainer1)).EndInit();
            this.wizardPageContainer1.ResumeLayout(false);
            this.wizardPage6.ResumeLayout(false);
            this.wizardPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParaChanged)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HZH_Controls.Controls.UCStep ucStep1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private AeroWizard.WizardPageContainer wizardPageContainer1;
        private AeroWizard.WizardPage wizardPage1;
        private AeroWizard.WizardPage wizardPage6;
        private AeroWizard.WizardPage wizardPage5;
        private AeroWizard.WizardPage wizardPage4;
        private AeroWizard.WizardPage wizardPage3;
        private AeroWizard.WizardPage wizardPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnSavePara;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private StepDriver.UserContorl.ucParaItem ucParaItem1;
        private StepDriver.UserContorl.ucParaItem ucParaItem2;
        private StepDriver.UserContorl.ucParaItem ucParaItem3;
        private StepDriver.UserContorl.ucParaItem ucParaItem4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private StepDriver.UserContorl.ucParaItem ucParaItem5;
        private StepDriver.UserContorl.ucParaItem ucParaItem6;
        private StepDriver.UserContorl.ucParaItem ucParaItem7;
        private StepDriver.UserContorl.ucParaItem ucParaItem8;
        private StepDriver.UserContorl.ucParaItem ucParaItem9;
        private StepDriver.UserContorl.ucParaItem ucParaItem10;
        private StepDriver.UserContorl.ucParaItem ucParaItem11;
        private StepDriver.UserContorl.ucParaItem ucParaItem12;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private StepDriver.UserContorl.ucParaItem ucParaItem13;
        private StepDriver.UserContorl.ucParaItem ucParaItem14;
        private StepDriver.UserContorl.ucParaItem ucParaItem15;
        private StepDriver.UserContorl.ucParaItem ucParaItem16;
        private StepDriver.UserContorl.ucParaItem ucParaItem17;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private StepDriver.UserContorl.ucParaItem ucParaItem23;
        private StepDriver.UserContorl.ucParaItem ucParaItem24;
        private StepDriver.UserContorl.ucParaItem ucParaItem25;
        private StepDriver.UserContorl.ucParaItem ucParaItem26;
        private StepDriver.UserContorl.ucParaItem ucParaItem27;
        private StepDriver.UserContorl.ucParaItem ucParaItem28;
        private StepDriver.UserContorl.ucParaItem ucParaItem29;
        private StepDriver.UserContorl.ucParaItem ucParaItem30;
        private StepDriver.UserContorl.ucParaItem ucParaItem31;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private StepDriver.UserContorl.ucParaItem ucParaItem18;
        private StepDriver.UserContorl.ucParaItem ucParaItem19;
        private StepDriver.UserContorl.ucParaItem ucParaItem20;
        private StepDriver.UserContorl.ucParaItem ucParaItem21;
        private StepDriver.UserContorl.ucParaItem ucParaItem22;
        private System.Windows.Forms.DataGridView dgvParaChanged;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    }
}
