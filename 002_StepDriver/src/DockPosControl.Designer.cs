namespace StepDriver
{
    partial class DockPosControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockPosControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnActive = new System.Windows.Forms.Button();
            this.btnDeactive = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.userLantern0 = new HslCommunication.Controls.UserLantern();
            this.label21 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.userLantern1 = new HslCommunication.Controls.UserLantern();
            this.label9 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.userLantern2 = new HslCommunication.Controls.UserLantern();
            this.label13 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.userLantern3 = new HslCommunication.Controls.UserLantern();
            this.label17 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.userLantern4 = new HslCommunication.Controls.UserLantern();
            this.label18 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.userLantern5 = new HslCommunication.Controls.UserLantern();
            this.label19 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.userLantern6 = new HslCommunication.Controls.UserLantern();
            this.label20 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.userLantern7 = new HslCommunication.Controls.UserLantern();
            this.label22 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.userLantern8 = new HslCommunication.Controls.UserLantern();
            this.label23 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.userLantern9 = new HslCommunication.Controls.UserLantern();
            this.label24 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.userLantern10 = new HslCommunication.Controls.UserLantern();
            this.label25 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.userLantern11 = new HslCommunication.Controls.UserLantern();
            this.label26 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.userLantern12 = new HslCommunication.Controls.UserLantern();
            this.label27 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.userLantern13 = new HslCommunication.Controls.UserLantern();
            this.label29 = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.userLantern14 = new HslCommunication.Controls.UserLantern();
            this.label30 = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.userLantern15 = new HslCommunication.Controls.UserLantern();
            this.label32 = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.panel18 = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.panel19 = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.panel20 = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.panel21 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.panel22 = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.numCurrPosition = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numCurrSpeed = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numCurrTorq = new System.Windows.Forms.NumericUpDown();
            this.numRsv1 = new System.Windows.Forms.NumericUpDown();
            this.numRsv2 = new System.Windows.Forms.NumericUpDown();
            this.numStatus1 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.numErrcode = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.vPrgPosition = new HslCommunication.Controls.UserVerticalProgress();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lightState0 = new HslCommunication.Controls.UserLantern();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lightState2 = new HslCommunication.Controls.UserLantern();
            this.label7 = new System.Windows.Forms.Label();
            this.lightState4 = new HslCommunication.Controls.UserLantern();
            this.lightState6 = new HslCommunication.Controls.UserLantern();
            this.lightState1 = new HslCommunication.Controls.UserLantern();
            this.lightState3 = new HslCommunication.Controls.UserLantern();
            this.lightState5 = new HslCommunication.Controls.UserLantern();
            this.label15 = new System.Windows.Forms.Label();
            this.lightState7 = new HslCommunication.Controls.UserLantern();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.panel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            this.panel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            this.panel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            this.panel22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            this.grpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrTorq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRsv1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRsv2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numErrcode)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnActive
            // 
            resources.ApplyResources(this.btnActive, "btnActive");
            this.btnActive.Name = "btnActive";
            this.btnActive.UseVisualStyleBackColor = true;
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // btnDeactive
            // 
            resources.ApplyResources(this.btnDeactive, "btnDeactive");
            this.btnDeactive.Name = "btnDeactive";
            this.btnDeactive.UseVisualStyleBackColor = true;
            this.btnDeactive.Click += new System.EventHandler(this.btnDeactive_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnDeactive);
            this.groupBox1.Controls.Add(this.btnActive);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Controls.Add(this.panel6);
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Controls.Add(this.panel8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.userLantern0);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Name = "panel1";
            // 
            // userLantern0
            // 
            resources.ApplyResources(this.userLantern0, "userLantern0");
            this.userLantern0.BackColor = System.Drawing.Color.Transparent;
            this.userLantern0.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern0.Name = "userLantern0";
            this.userLantern0.Tag = "0";
            this.userLantern0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.userLantern1);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Name = "panel2";
            // 
            // userLantern1
            // 
            resources.ApplyResources(this.userLantern1, "userLantern1");
            this.userLantern1.BackColor = System.Drawing.Color.Transparent;
            this.userLantern1.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern1.Name = "userLantern1";
            this.userLantern1.Tag = "1";
            this.userLantern1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.userLantern2);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Name = "panel3";
            // 
            // userLantern2
            // 
            resources.ApplyResources(this.userLantern2, "userLantern2");
            this.userLantern2.BackColor = System.Drawing.Color.Transparent;
            this.userLantern2.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern2.Name = "userLantern2";
            this.userLantern2.Tag = "2";
            this.userLantern2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.userLantern3);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Name = "panel4";
            // 
            // userLantern3
            // 
            resources.ApplyResources(this.userLantern3, "userLantern3");
            this.userLantern3.BackColor = System.Drawing.Color.Transparent;
            this.userLantern3.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern3.Name = "userLantern3";
            this.userLantern3.Tag = "3";
            this.userLantern3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.userLantern4);
            this.panel5.Controls.Add(this.label18);
            this.panel5.Name = "panel5";
            // 
            // userLantern4
            // 
            resources.ApplyResources(this.userLantern4, "userLantern4");
            this.userLantern4.BackColor = System.Drawing.Color.Transparent;
            this.userLantern4.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern4.Name = "userLantern4";
            this.userLantern4.Tag = "4";
            this.userLantern4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            this.userLantern4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.userLantern4_MouseUp);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.userLantern5);
            this.panel6.Controls.Add(this.label19);
            this.panel6.Name = "panel6";
            // 
            // userLantern5
            // 
            resources.ApplyResources(this.userLantern5, "userLantern5");
            this.userLantern5.BackColor = System.Drawing.Color.Transparent;
            this.userLantern5.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern5.Name = "userLantern5";
            this.userLantern5.Tag = "5";
            this.userLantern5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.userLantern6);
            this.panel7.Controls.Add(this.label20);
            this.panel7.Name = "panel7";
            // 
            // userLantern6
            // 
            resources.ApplyResources(this.userLantern6, "userLantern6");
            this.userLantern6.BackColor = System.Drawing.Color.Transparent;
            this.userLantern6.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern6.Name = "userLantern6";
            this.userLantern6.Tag = "6";
            this.userLantern6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.userLantern7);
            this.panel8.Controls.Add(this.label22);
            this.panel8.Name = "panel8";
            // 
            // userLantern7
            // 
            resources.ApplyResources(this.userLantern7, "userLantern7");
            this.userLantern7.BackColor = System.Drawing.Color.Transparent;
            this.userLantern7.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern7.Name = "userLantern7";
            this.userLantern7.Tag = "7";
            this.userLantern7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.panel9);
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Controls.Add(this.panel11);
            this.flowLayoutPanel2.Controls.Add(this.panel12);
            this.flowLayoutPanel2.Controls.Add(this.panel13);
            this.flowLayoutPanel2.Controls.Add(this.panel14);
            this.flowLayoutPanel2.Controls.Add(this.panel15);
            this.flowLayoutPanel2.Controls.Add(this.panel16);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.userLantern8);
            this.panel9.Controls.Add(this.label23);
            this.panel9.Name = "panel9";
            // 
            // userLantern8
            // 
            resources.ApplyResources(this.userLantern8, "userLantern8");
            this.userLantern8.BackColor = System.Drawing.Color.Transparent;
            this.userLantern8.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern8.Name = "userLantern8";
            this.userLantern8.Tag = "8";
            this.userLantern8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.userLantern9);
            this.panel10.Controls.Add(this.label24);
            this.panel10.Name = "panel10";
            // 
            // userLantern9
            // 
            resources.ApplyResources(this.userLantern9, "userLantern9");
            this.userLantern9.BackColor = System.Drawing.Color.Transparent;
            this.userLantern9.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern9.Name = "userLantern9";
            this.userLantern9.Tag = "9";
            this.userLantern9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            this.userLantern9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.userLantern9_MouseUp);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Controls.Add(this.userLantern10);
            this.panel11.Controls.Add(this.label25);
            this.panel11.Name = "panel11";
            // 
            // userLantern10
            // 
            resources.ApplyResources(this.userLantern10, "userLantern10");
            this.userLantern10.BackColor = System.Drawing.Color.Transparent;
            this.userLantern10.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern10.Name = "userLantern10";
            this.userLantern10.Tag = "10";
            this.userLantern10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            this.userLantern10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.userLantern10_MouseUp);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // panel12
            // 
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Controls.Add(this.userLantern11);
            this.panel12.Controls.Add(this.label26);
            this.panel12.Name = "panel12";
            // 
            // userLantern11
            // 
            resources.ApplyResources(this.userLantern11, "userLantern11");
            this.userLantern11.BackColor = System.Drawing.Color.Transparent;
            this.userLantern11.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern11.Name = "userLantern11";
            this.userLantern11.Tag = "11";
            this.userLantern11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // panel13
            // 
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Controls.Add(this.userLantern12);
            this.panel13.Controls.Add(this.label27);
            this.panel13.Name = "panel13";
            // 
            // userLantern12
            // 
            resources.ApplyResources(this.userLantern12, "userLantern12");
            this.userLantern12.BackColor = System.Drawing.Color.Transparent;
            this.userLantern12.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern12.Name = "userLantern12";
            this.userLantern12.Tag = "12";
            this.userLantern12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // panel14
            // 
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Controls.Add(this.userLantern13);
            this.panel14.Controls.Add(this.label29);
            this.panel14.Name = "panel14";
            // 
            // userLantern13
            // 
            resources.ApplyResources(this.userLantern13, "userLantern13");
            this.userLantern13.BackColor = System.Drawing.Color.Transparent;
            this.userLantern13.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern13.Name = "userLantern13";
            this.userLantern13.Tag = "13";
            this.userLantern13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // panel15
            // 
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Controls.Add(this.userLantern14);
            this.panel15.Controls.Add(this.label30);
            this.panel15.Name = "panel15";
            // 
            // userLantern14
            // 
            resources.ApplyResources(this.userLantern14, "userLantern14");
            this.userLantern14.BackColor = System.Drawing.Color.Transparent;
            this.userLantern14.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern14.Name = "userLantern14";
            this.userLantern14.Tag = "14";
            this.userLantern14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // panel16
            // 
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Controls.Add(this.userLantern15);
            this.panel16.Controls.Add(this.label32);
            this.panel16.Name = "panel16";
            // 
            // userLantern15
            // 
            resources.ApplyResources(this.userLantern15, "userLantern15");
            this.userLantern15.BackColor = System.Drawing.Color.Transparent;
            this.userLantern15.LanternBackground = System.Drawing.Color.LightGray;
            this.userLantern15.Name = "userLantern15";
            this.userLantern15.Tag = "15";
            this.userLantern15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lightCmd0_MouseDown);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.panel17);
            this.flowLayoutPanel3.Controls.Add(this.panel18);
            this.flowLayoutPanel3.Controls.Add(this.panel19);
            this.flowLayoutPanel3.Controls.Add(this.panel20);
            this.flowLayoutPanel3.Controls.Add(this.panel21);
            this.flowLayoutPanel3.Controls.Add(this.panel22);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // panel17
            // 
            resources.ApplyResources(this.panel17, "panel17");
            this.panel17.Controls.Add(this.label33);
            this.panel17.Controls.Add(this.numericUpDown1);
            this.panel17.Name = "panel17";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Tag = "1";
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numTaskFloor_ValueChanged);
            // 
            // panel18
            // 
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.Controls.Add(this.label34);
            this.panel18.Controls.Add(this.numericUpDown2);
            this.panel18.Name = "panel18";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDown2.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Tag = "3";
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numTaskFloor_ValueChanged);
            // 
            // panel19
            // 
            resources.ApplyResources(this.panel19, "panel19");
            this.panel19.Controls.Add(this.label35);
            this.panel19.Controls.Add(this.numericUpDown3);
            this.panel19.Name = "panel19";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // numericUpDown3
            // 
            resources.ApplyResources(this.numericUpDown3, "numericUpDown3");
            this.numericUpDown3.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDown3.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Tag = "4";
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numTaskFloor_ValueChanged);
            // 
            // panel20
            // 
            resources.ApplyResources(this.panel20, "panel20");
            this.panel20.Controls.Add(this.label36);
            this.panel20.Controls.Add(this.numericUpDown4);
            this.panel20.Name = "panel20";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // numericUpDown4
            // 
            resources.ApplyResources(this.numericUpDown4, "numericUpDown4");
            this.numericUpDown4.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDown4.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Tag = "5";
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numTaskFloor_ValueChanged);
            // 
            // panel21
            // 
            resources.ApplyResources(this.panel21, "panel21");
            this.panel21.Controls.Add(this.label16);
            this.panel21.Controls.Add(this.numericUpDown5);
            this.panel21.Name = "panel21";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // numericUpDown5
            // 
            resources.ApplyResources(this.numericUpDown5, "numericUpDown5");
            this.numericUpDown5.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDown5.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Tag = "6";
            this.numericUpDown5.ValueChanged += new System.EventHandler(this.numTaskFloor_ValueChanged);
            // 
            // panel22
            // 
            resources.ApplyResources(this.panel22, "panel22");
            this.panel22.Controls.Add(this.label28);
            this.panel22.Controls.Add(this.numericUpDown6);
            this.panel22.Name = "panel22";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // numericUpDown6
            // 
            resources.ApplyResources(this.numericUpDown6, "numericUpDown6");
            this.numericUpDown6.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDown6.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Tag = "7";
            this.numericUpDown6.ValueChanged += new System.EventHandler(this.numTaskFloor_ValueChanged);
            // 
            // grpControl
            // 
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Controls.Add(this.flowLayoutPanel3);
            this.grpControl.Controls.Add(this.flowLayoutPanel2);
            this.grpControl.Controls.Add(this.flowLayoutPanel1);
            this.grpControl.Name = "grpControl";
            this.grpControl.TabStop = false;
            // 
            // numCurrPosition
            // 
            resources.ApplyResources(this.numCurrPosition, "numCurrPosition");
            this.numCurrPosition.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numCurrPosition.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numCurrPosition.Name = "numCurrPosition";
            this.numCurrPosition.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numCurrSpeed
            // 
            resources.ApplyResources(this.numCurrSpeed, "numCurrSpeed");
            this.numCurrSpeed.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numCurrSpeed.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numCurrSpeed.Name = "numCurrSpeed";
            this.numCurrSpeed.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numCurrTorq
            // 
            resources.ApplyResources(this.numCurrTorq, "numCurrTorq");
            this.numCurrTorq.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numCurrTorq.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numCurrTorq.Name = "numCurrTorq";
            this.numCurrTorq.ReadOnly = true;
            // 
            // numRsv1
            // 
            resources.ApplyResources(this.numRsv1, "numRsv1");
            this.numRsv1.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numRsv1.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numRsv1.Name = "numRsv1";
            this.numRsv1.ReadOnly = true;
            // 
            // numRsv2
            // 
            resources.ApplyResources(this.numRsv2, "numRsv2");
            this.numRsv2.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numRsv2.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numRsv2.Name = "numRsv2";
            this.numRsv2.ReadOnly = true;
            // 
            // numStatus1
            // 
            resources.ApplyResources(this.numStatus1, "numStatus1");
            this.numStatus1.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numStatus1.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numStatus1.Name = "numStatus1";
            this.numStatus1.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // numErrcode
            // 
            resources.ApplyResources(this.numErrcode, "numErrcode");
            this.numErrcode.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numErrcode.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
            this.numErrcode.Name = "numErrcode";
            this.numErrcode.ReadOnly = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // vPrgPosition
            // 
            resources.ApplyResources(this.vPrgPosition, "vPrgPosition");
            this.vPrgPosition.BackColor = System.Drawing.SystemColors.Control;
            this.vPrgPosition.Max = 100000;
            this.vPrgPosition.Name = "vPrgPosition";
            this.vPrgPosition.Value = 50;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lightState0
            // 
            resources.ApplyResources(this.lightState0, "lightState0");
            this.lightState0.BackColor = System.Drawing.Color.Transparent;
            this.lightState0.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState0.Name = "lightState0";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lightState2
            // 
            resources.ApplyResources(this.lightState2, "lightState2");
            this.lightState2.BackColor = System.Drawing.Color.Transparent;
            this.lightState2.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState2.Name = "lightState2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lightState4
            // 
            resources.ApplyResources(this.lightState4, "lightState4");
            this.lightState4.BackColor = System.Drawing.Color.Transparent;
            this.lightState4.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState4.Name = "lightState4";
            // 
            // lightState6
            // 
            resources.ApplyResources(this.lightState6, "lightState6");
            this.lightState6.BackColor = System.Drawing.Color.Transparent;
            this.lightState6.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState6.Name = "lightState6";
            // 
            // lightState1
            // 
            resources.ApplyResources(this.lightState1, "lightState1");
            this.lightState1.BackColor = System.Drawing.Color.Transparent;
            this.lightState1.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState1.Name = "lightState1";
            // 
            // lightState3
            // 
            resources.ApplyResources(this.lightState3, "lightState3");
            this.lightState3.BackColor = System.Drawing.Color.Transparent;
            this.lightState3.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState3.Name = "lightState3";
            // 
            // lightState5
            // 
            resources.ApplyResources(this.lightState5, "lightState5");
            this.lightState5.BackColor = System.Drawing.Color.Transparent;
            this.lightState5.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState5.Name = "lightState5";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lightState7
            // 
            resources.ApplyResources(this.lightState7, "lightState7");
            this.lightState7.BackColor = System.Drawing.Color.Transparent;
            this.lightState7.LanternBackground = System.Drawing.Color.LightGray;
            this.lightState7.Name = "lightState7";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.lightState7);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.lightState5);
            this.groupBox3.Controls.Add(this.lightState3);
            this.groupBox3.Controls.Add(this.lightState1);
            this.groupBox3.Controls.Add(this.lightState6);
            this.groupBox3.Controls.Add(this.lightState4);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lightState2);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lightState0);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.vPrgPosition);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.numErrcode);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.numStatus1);
            this.groupBox3.Controls.Add(this.numRsv2);
            this.groupBox3.Controls.Add(this.numRsv1);
            this.groupBox3.Controls.Add(this.numCurrTorq);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.numCurrSpeed);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.numCurrPosition);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // DockPosControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoHidePortion = 0.5D;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpControl);
            this.Name = "DockPosControl";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DockPosControl_FormClosing);
            this.Load += new System.EventHandler(this.DockPosControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
            this.grpControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCurrPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrTorq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRsv1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRsv2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numErrcode)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnActive;
        private System.Windows.Forms.Button btnDeactive;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private HslCommunication.Controls.UserLantern userLantern0;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel panel2;
        private HslCommunication.Controls.UserLantern userLantern1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private HslCommunication.Controls.UserLantern userLantern2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel4;
        private HslCommunication.Controls.UserLantern userLantern3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel5;
        private HslCommunication.Controls.UserLantern userLantern4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel6;
        private HslCommunication.Controls.UserLantern userLantern5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel7;
        private HslCommunication.Controls.UserLantern userLantern6;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel8;
        private HslCommunication.Controls.UserLantern userLantern7;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panel9;
        private HslCommunication.Controls.UserLantern userLantern8;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel10;
        private HslCommunication.Controls.UserLantern userLantern9;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel11;
        private HslCommunication.Controls.UserLantern userLantern10;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panel12;
        private HslCommunication.Controls.UserLantern userLantern11;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel panel13;
        private HslCommunication.Controls.UserLantern userLantern12;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel14;
        private HslCommunication.Controls.UserLantern userLantern13;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel panel15;
        private HslCommunication.Controls.UserLantern userLantern14;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Panel panel16;
        private HslCommunication.Controls.UserLantern userLantern15;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numericUpDown5;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numericUpDown6;
        private System.Windows.Forms.GroupBox grpControl;
        private System.Windows.Forms.NumericUpDown numCurrPosition;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numCurrSpeed;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numCurrTorq;
        private System.Windows.Forms.NumericUpDown numRsv1;
        private System.Windows.Forms.NumericUpDown numRsv2;
        private System.Windows.Forms.NumericUpDown numStatus1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.NumericUpDown numErrcode;
        private System.Windows.Forms.Label label14;
        private HslCommunication.Controls.UserVerticalProgress vPrgPosition;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private HslCommunication.Controls.UserLantern lightState0;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private HslCommunication.Controls.UserLantern lightState2;
        private System.Windows.Forms.Label label7;
        private HslCommunication.Controls.UserLantern lightState4;
        private HslCommunication.Controls.UserLantern lightState6;
        private HslCommunication.Controls.UserLantern lightState1;
        private HslCommunication.Controls.UserLantern lightState3;
        private HslCommunication.Controls.UserLantern lightState5;
        private System.Windows.Forms.Label label15;
        private HslCommunication.Controls.UserLantern lightState7;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}
