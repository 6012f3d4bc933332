/*
 * Runs an eight-channel oscilloscope view for a drive reached over Modbus, showing captured
 * samples on one waveform graph with cursors, zoom, pan and a scroll bar. The start button copies
 * each channel's chosen code and the sample interval into the Modbus scope task and subscribes to
 * its data event. Each block of raw 16-bit samples is converted to doubles, either joined into
 * 32-bit values or scaled by 1/8192, and appended to the graph. The stop button clears the task
 * and unsubscribes. Captures can be saved to TDMS files and read back, which restores the channel
 * codes and sample interval with the samples.
 */
using log4net;
using NationalInstruments;
using NationalInstruments.Tdms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using StepDriver.Comm;
using StepDriver.Docking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;


namespace StepDriver
{
    public class DockStackerScope : DockDocument
    {

        /// <summary>
        /// Both fields come from the NodeInfo in Tag during Load, so no method that uses them may
        /// run before the form has loaded.
        /// </summary>
        private ProjectPara projectPara;
        private ModbusBase modbus;

        /// <summary>
        /// Channel codes 0 to 64 that can be picked for each trace; the selected index is the code
        /// written to the scope task, and the text is also searched for "L" and "H" to choose how
        /// samples are joined and which Y axis a plot uses.
        /// </summary>
        private static string[] ChannelDefines = new string[]{
                "0: None", //0
                "1: 1-NowPosL", //1
                "2: 1-NowPosH", //2
                "3: 1-SrefL", //3
                "4: 1-SrefH", //4
                "5: 1-Asr.Ref", //5
                "6: 1-Asr.Fbk", //6
                "7: 1-Asr.Out", //7
                "8: 1-Iq.Ref", //8
                "9: 1-Id.Ref", //9
                "10: 1-qVref",//10
                "11: 2-NowPosL",//11
                "12: 2-NowPosH",//12
                "13: 2-ObjPosL",//13
                "14: 2-ObjPosH",//14
                "15: 2-Asr.Ref",//15
                "16: 2-Asr.Fbk",//16
                "17: 2-Asr.Out",//17
                "18: 2-Iq.Ref",//18
                "19: 2-Id.Ref",//19
                "20: 2-Id.Fbk",//20
                "21: 3-Irms",//21
                "22: 3-Vref",//22
                "23: 3-ErrCode",//23
                "24: 3-TargeSpd",//24
                "25: ",//25
                "26: ",//26
                "27: ",//27
                "28: ",//28
                "29: ",//29
                "30: ",//30
                "31: ",//31
                "32: ",//32
                "33: ",//33
                "34: ",//34
                "35: ",//35
                "36: ",//36
                "37: ",//37
                "38: ",//38
                "39",//39
                "40",//40
                "41",//41
                "42",//42
                "43",//43
                "44",//44
                "45",//45
                "46",//46
                "47",//47
                "48",//48
                "49",//49
                "50",//50
                "51",//51
                "52",//52
                "53",//53
                "54",//54
                "55",//55
                "56",//56
                "57",//57
                "58",//58
                "59",//59
                "60",//60
                "61",//61
                "62",//62
                "63",//63
                "64",//64
            };

        /// <summary>
        /// Item for the sample-interval list, bound through DisplayMember "Display" and ValueMember
        /// "Value", where Value is the interval in seconds.
        /// </summary>
        private class ComboItem
        {
            public string Display { get; set; }
            public double Value { get; set; }
            public ComboItem(string display, double value)
            {
                Display = display;
                Value = value;
            }
        }

        private ToolStrip toolStrip1;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbNormal;
        private ToolStripButton tsbPanXY;
        private ToolStripButton tsbPanX;
        private ToolStripButton tsbPanY;
        private ToolStripButton tsbZoomXY;
        private ToolStripButton tsbZoomX;
        private ToolStripButton tsbZoomY;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbReset;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbCursor;
        private ToolStripButton tsbCursorLink;
        private ToolStripSeparator toolStripSeparator3;
        private WaveformPlot waveformPlot1;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private WaveformPlot waveformPlot2;
        private WaveformPlot waveformPlot3;
        private WaveformPlot waveformPlot4;
        private WaveformPlot waveformPlot5;
        private WaveformGraph waveformGraph1;
        private XYCursor xyCursor1;
        private XYCursor xyCursor2;
        private WaveformPlot waveformPlot6;
        private WaveformPlot waveformPlot7;
        private WaveformPlot waveformPlot8;
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel2;
        private Light light1;
        private Panel panel3;
        private Light light2;
        private Panel panel4;
        private Light light3;
        private Panel panel5;
        private Light light4;
        private Panel panel6;
        private Light light5;
        private Panel panel7;
        private Light light6;
        private Panel panel8;
        private Light light7;
        private Panel panel9;
        private Light light8;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private ComboBox comboBox5;
        private ComboBox comboBox6;
        private ComboBox comboBox7;
        private ComboBox comboBox8;
        private Panel panel10;
        private Label label1;
        private ComboBox cmbInterval;
        private Label lblCh1;
        private Label lblCh2;
        private Label lblCh3;
        private Label lblCh4;
        private Label lblCh5;
        private Label lblCh6;
        private Label lblCh7;
        private Label lblCh8;
        private Button btnStop;
        private Button btnStart;
        private ToolStripSeparator toolStripSeparator4;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Label lblDeltT;
        private HScrollBar hScrollBar1;
        private YAxis yAxis2;

        /// <summary>
        /// The eight channel selectors in plot order, so element i matches waveformGraph1.Plots[i]
        /// and TDMS channel "ch"+i.
        /// </summary>
        private List<ComboBox> cmbChannels = new List<ComboBox>();
        private void InitCmbChannels()
        {
            cmbChannels.Add(comboBox1);
            cmbChannels.Add(comboBox2);
            cmbChannels.Add(comboBox3);
            cmbChannels.Add(comboBox4);
            cmbChannels.Add(comboBox5);
            cmbChannels.Add(comboBox6);
            cmbChannels.Add(comboBox7);
            cmbChannels.Add(comboBox8);
        }
        /// <summary>
        /// Cursor state stepped by the cursor button: 0 means no cursors, 1 means one cursor, 2
        /// means two cursors with the difference shown.
        /// </summary>
        private int cursorMode = 0;
        /// <summary>
        /// Filled on the first call to UpdateLblChVal, in the same order as the plots.
        /// </summary>
        private List<Label> lblChVals = new List<Label>();
        /// <summary>
        /// Last label-format code applied to the X axis, so XAxis1_RangeChanged only replaces the
        /// format when the code changes.
        /// </summary>
        private int xAxis1Format = 0;
        private IContainer components = null;
        public DockStackerScope()
        {
            // Controls must exist before SetLanguage writes their texts and before InitCmbChannels
            // collects the combo boxes.
            InitializeComponent();
            this.SetLanguage(GlobalStatics.LanguageCode);
            InitCmbChannels();
        }

        /// <summary>
        /// Unchecks the seven interaction-mode buttons so that the handler can then check exactly
        /// one of them.
        /// </summary>
        private void UnselectAllMode()
        {
            tsbNormal.Checked = false;
            tsbPanXY.Checked = false;
            tsbPanX.Checked = false;
            tsbPanY.Checked = false;
            tsbZoomXY.Checked = false;
            tsbZoomX.Checked = false;
            tsbZoomY.Checked = false;
        }

        /// <summary>
        /// Writes the plotted Y data of all eight plots to a new TDMS file, replacing any file
        /// already at that path.
        /// </summary>
        private void SaveAsTdmsFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using TdmsFile tdmsFile = new TdmsFile(filePath, new TdmsFileOptions());
            TdmsChannelGroup group0 = new TdmsChannelGroup("AnalogWaveform");
            tdmsFile.AddChannelGroup(group0);
            TdmsChannel[] chs = new TdmsChannel[8];
            AnalogWaveform<double>[] values = new AnalogWaveform<double>[8];

            // Each channel stores the samples of plot i with a regular timing of xAxisIncrease
            // seconds and the index of its channel selector, so OpenPlotTdmsFile can rebuild both
            // the traces and the selections.
            for(int i=0;i<8;i++)
            {
                //创建8个channel
                chs[i] = new TdmsChannel("ch"+i, TdmsDataType.Double);
                group0.AddChannel(chs[i]);

                //将 WaveformGraph数据转换为 AnalogWaveform格式
                values[i] = AnalogWaveform<double>.FromArray1D(((XYPlot)waveformGraph1.Plots[i]).GetYData());
                values[i].Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(xAxisIncrease));
                //储存通道定义
                chs[i].AddProperty("ChannelDefine", TdmsPropertyDataType.Int32, cmbChannels[i].SelectedIndex);

            }
            //组加入数据
            group0.AppendAnalogWaveforms<double>(chs, values);
            //保存采样间隔
            group0.AddProperty("SampleInterval", TdmsPropertyDataType.Int32, cmbInterval.SelectedIndex);
            tdmsFile.Save();
        }


        /// <summary>
        /// Reads a file written by SaveAsTdmsFile: it expects a group named "AnalogWaveform" with
        /// at least eight channels, each carrying a "ChannelDefine" property, and a group property
        /// "SampleInterval".
        /// </summary>
        private void OpenPlotTdmsFile(string filePath)
        {
            using TdmsFile tdmsFile = new TdmsFile(filePath, new TdmsFileOptions(TdmsFileFormat.Version20, TdmsFileAccess.Read));
            TdmsChannelGroup group0 = tdmsFile.GetChannelGroup("AnalogWaveform");
            AnalogWaveformPlotOptions plotOptions= new AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode.Time, AnalogWaveformPlotScaleMode.Raw);
            AnalogWaveform<double>[] waveforms = group0.GetAnalogWaveforms<double>();
            // The first waveform's timing sets xAxisIncrease, which the cursor readout later uses
            // to turn an X position into a sample index.
            double sampleInterval = waveforms[0].Timing.SampleInterval.TotalSeconds;
            xAxisIncrease = sampleInterval;
            cmbInterval.SelectedIndex = group0.GetProperty("SampleInterval").GetValue<int>();
            TdmsChannelCollection chs = group0.GetChannels();
            for (int i = 0; i < 8; i++)
            {
                cmbChannels[i].SelectedIndex = chs[i].GetProperty("ChannelDefine").GetValue<int>();
            }
            // Axis binding depends on the restored channel codes, so it has to happen after the
            // selectors are set and before plotting.
            SetPlotYAxis();
            waveformGraph1.PlotWaveforms<double>(waveforms, plotOptions);
        }

        /// <summary>
        /// Handles every toolbar button by its Name. It is also called directly with tsbNormal to
        /// return the graph to pointer mode.
        /// </summary>
        public void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "tsbOpen":
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        OpenPlotTdmsFile(openFileDialog1.FileName);
                    }
                    break;
                case "tsbSave":
                    // Captures go into a "Scope" folder next to the project file, which is created
                    // when it is missing; the suggested file name is the current time as
                    // yyyyMMddHHmmss.
                    if (!Directory.Exists(Path.GetDirectoryName(projectPara.Path) + "\\Scope"))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(projectPara.Path) + "\\Scope");
                    }
                    saveFileDialog1.InitialDirectory = Path.GetDirectoryName(projectPara.Path) + "\\Scope";
                    saveFileDialog1.FileName = DateTime.Now.ToString("yyyyMMddHHmmss");
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        SaveAsTdmsFile(saveFileDialog1.FileName);
                        MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipExportSuccessAndOpen"),
                            ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.Tips"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                //模式切换
                case "tsbNormal":
                    UnselectAllMode();
                    tsbNormal.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.None;
                    break;
                case "tsbPanXY":
                    UnselectAllMode();
                    tsbPanXY.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
                    break;
                case "tsbPanX":
                    UnselectAllMode();
                    tsbPanX.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.PanX;
                    break;
                case "tsbPanY":
                    UnselectAllMode();
                    tsbPanY.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.PanY;
                    break;
                case "tsbZoomXY":
                    UnselectAllMode();
                    tsbZoomXY.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
                    break;
                case "tsbZoomX":
                    UnselectAllMode();
                    tsbZoomX.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.ZoomX;
                    break;
                case "tsbZoomY":
                    UnselectAllMode();
                    tsbZoomY.Checked = true;
                    waveformGraph1.InteractionModeDefault = GraphDefaultInteractionMode.ZoomY;
                    break;
                case "tsbUndo":
                    waveformGraph1.UndoZoomPan();
                    break;
                case "tsbReset":
                    waveformGraph1.ResetZoomPan();
                    break;
                // Each click moves one step through the cycle 0 → 1 → 2 → 0. Entering mode 1
                // places cursor 1 at 40% and cursor 2 at 60% of the current axis ranges but shows
                // only cursor 1. Mode 2 re-places and shows cursor 2, and mode 0 hides both
                // cursors and the readout labels.
                case "tsbCursor"://三态选择
                    switch (cursorMode)
                    {
                        case 0:
                            cursorMode = 1;
                            tsbCursor.Checked = true;
                            xyCursor1.XPosition = xAxis1.Range.Minimum + xAxis1.Range.Interval * 0.4;
                            xyCursor1.YPosition = yAxis1.Range.Minimum + yAxis1.Range.Interval * 0.4;
                            xyCursor2.XPosition = xAxis1.Range.Minimum + xAxis1.Range.Interval * 0.6;
                            xyCursor2.YPosition = yAxis1.Range.Minimum + yAxis1.Range.Interval * 0.6;
                            xyCursor1.Visible = true;
                            xyCursor2.Visible = false;
                            ShowChannelValPanel();
                            UpdateLblChVal();
                            break;
                        case 1:
                            cursorMode = 2;
                            tsbCursor.Checked = true;
                            xyCursor2.XPosition = xAxis1.Range.Minimum + xAxis1.Range.Interval * 0.6;
                            xyCursor2.YPosition = yAxis1.Range.Minimum + yAxis1.Range.Interval * 0.6;
                            xyCursor1.Visible = true;
                            xyCursor2.Visible = true;
                            ShowChannelValPanel();
                            UpdateLblChVal();
                            break;
                        case 2:
                            cursorMode = 0;
                            tsbCursor.Checked = false;
                            xyCursor1.Visible = false;
                            xyCursor2.Visible = false;
                            HideChannelValPanel();
                            break;
                        default:
                            break;
                    }
                    // After any cursor change the graph goes back to pointer mode, so dragging a
                    // cursor is not taken as a pan or zoom.
                    toolStrip1_ItemClicked(null, new ToolStripItemClickedEventArgs(tsbNormal));
                    break;
                case "tsbCursorLink":
                    break;
            }
        }

        /// <summary>
        /// 在至少设置一个光标后才显示通道光标值,启用左侧8个通道面板
        /// </summary>
        private void ShowChannelValPanel()
        {
            //在显示通道值时，关闭布局，防止通道值的显示隐藏重排文件
            flowLayoutPanel1.SuspendLayout();
            lblCh1.Visible = true;
            lblCh2.Visible = true;
            lblCh3.Visible = true;
            lblCh4.Visible = true;
            lblCh5.Visible = true;
            lblCh6.Visible = true;
            lblCh7.Visible = true;
            lblCh8.Visible = true;
            if (cursorMode == 2)
            {
                lblDeltT.Visible = true;
            }
            else
            {
                lblDeltT.Visible = false;
            }
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
        }
        /// <summary>
        /// Unlike ShowChannelValPanel, this hides the labels one by one without suspending the flow
        /// layout.
        /// </summary>
        private void HideChannelValPanel()
        {
            lblCh1.Visible = false;
            lblCh2.Visible = false;
            lblCh3.Visible = false;
            lblCh4.Visible = false;
            lblCh5.Visible = false;
            lblCh6.Visible = false;
            lblCh7.Visible = false;
            lblCh8.Visible = false;
            lblDeltT.Visible = false;
        }
        private void DockScope_DockStateChanged(object sender, EventArgs e)
        {
            switch (this.DockState)
            {
                case WeifenLuo.WinFormsUI.Docking.DockState.Document://初始化
                break;
                case WeifenLuo.WinFormsUI.Docking.DockState.Hidden://隐藏
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Fetches the project settings and Modbus link from the NodeInfo in Tag, fills the channel
        /// and interval lists, picks default selections and hooks the graph, cursor and axis
        /// events.
        /// </summary>
        private void DockScope_Load(object sender, EventArgs e)
        {
            projectPara = (Tag as NodeInfo).ProjectPara;
            modbus = (Tag as NodeInfo).ModbusBase;
            // Each combo gets its own list copy; combos bound to the same list object in the same
            // binding context would share one current position and change selection together.
            comboBox1.DataSource = new List<string>(ChannelDefines);
            comboBox2.DataSource = new List<string>(ChannelDefines);
            comboBox3.DataSource = new List<string>(ChannelDefines);
            comboBox4.DataSource = new List<string>(ChannelDefines);
            comboBox5.DataSource = new List<string>(ChannelDefines);
            comboBox6.DataSource = new List<string>(ChannelDefines);
            comboBox7.DataSource = new List<string>(ChannelDefines);
            comboBox8.DataSource = new List<string>(ChannelDefines);

            // Default codes 1, 2, 3, 4, 5, 6, 8 and 10 for channels 1 to 8.
            comboBox1.SelectedIndex = 1;
            comboBox2.SelectedIndex = 2;
            comboBox3.SelectedIndex = 3;
            comboBox4.SelectedIndex = 4;
            comboBox5.SelectedIndex = 5;
            comboBox6.SelectedIndex = 6;
            comboBox7.SelectedIndex = 8;
            comboBox8.SelectedIndex = 10;

            // The list order must match SetXAxisIncrease: list index k becomes task interval k+1,
            // so index 2 (5ms) becomes interval 3, which is 0.005 s.
            List<ComboItem> intervalList = new List<ComboItem>
            {
                new ComboItem("1ms",0.001),
                new ComboItem("2ms",0.002),
                new ComboItem("5ms",0.005),
                new ComboItem("10ms",0.010),
                new ComboItem("25ms",0.025),
                new ComboItem("50ms",0.050),
                new ComboItem("100ms",0.100),
                new ComboItem("250ms",0.250),
                new ComboItem("500ms",0.500),
                new ComboItem("1s",1.000)
            };
            cmbInterval.DataSource = intervalList;
            cmbInterval.DisplayMember = "Display";
            cmbInterval.ValueMember = "Value";
            cmbInterval.SelectedIndex = 2;//默认5ms
            // These handlers are attached here rather than in the designer code, so they only take
            // effect after Load.
            waveformGraph1.PlotAreaMouseWheel += WaveformGraph1_PlotAreaMouseWheel;
            xyCursor1.AfterMove += XyCursor1_AfterMove;
            xyCursor2.AfterMove += XyCursor2_AfterMove;
            xAxis1.RangeChanged += XAxis1_RangeChanged;
        }
        /// <summary>
        /// 显示右侧读取的通道光标值
        /// </summary>
        private void UpdateLblChVal()
        {
            if (lblChVals.Count == 0)
            {
                lblChVals.Add(lblCh1);
                lblChVals.Add(lblCh2);
                lblChVals.Add(lblCh3);
                lblChVals.Add(lblCh4);
                lblChVals.Add(lblCh5);
                lblChVals.Add(lblCh6);
                lblChVals.Add(lblCh7);
                lblChVals.Add(lblCh8);
            }
            // Both cursors are pinned to the bottom of yAxis1; only their X positions are used for
            // the readout.
            xyCursor1.YPosition = yAxis1.Range.Minimum;
            xyCursor2.YPosition = yAxis1.Range.Minimum;
            for (int i = 0; i < 8; i++)
            {
                // A plot with no data shows "0" and clears the Δt text.
                if (waveformGraph1.Plots[i].HistoryCount > 0)
                {
                    double firstX = 0, firstY = 0;
                    double lastX = 0, lastY = 0;
                    //归正光标位置
                    ((XYPlot)waveformGraph1.Plots[i]).GetDataPoint(0, out firstX, out firstY);
                    ((XYPlot)waveformGraph1.Plots[i]).GetDataPoint(waveformGraph1.Plots[i].HistoryCount - 1, out lastX, out lastY);//越界问题
                    // Clamps each cursor into the X span of this plot's data, from the first point
                    // to the last, before the index is computed.
                    if (xyCursor1.XPosition > lastX) xyCursor1.XPosition = lastX;
                    if (xyCursor2.XPosition > lastX) xyCursor2.XPosition = lastX;
                    if (xyCursor1.XPosition < firstX) xyCursor1.XPosition = firstX;
                    if (xyCursor2.XPosition < firstX) xyCursor2.XPosition = firstX;
                    // Index = (cursor X − first X) / seconds per sample, truncated; for example X
                    // 0.0123 with first X 0 and 0.005 s per sample gives (int)2.46 = 2.
                    int index1 = (int)((xyCursor1.XPosition - firstX) / xAxisIncrease);
                    int index2 = (int)((xyCursor2.XPosition - firstX) / xAxisIncrease);
                    ((XYPlot)waveformGraph1.Plots[i]).GetDataPoint(index1, out firstX, out firstY);
                    ((XYPlot)waveformGraph1.Plots[i]).GetDataPoint(index2, out lastX, out lastY);
                    // Mode 1 shows cursor 1's value with three decimals; mode 2 shows both values
                    // and their difference, for example "1.000|1.500|Δ0.500".
                    if (cursorMode == 1)
                    {
                        lblChVals[i].Text = string.Format("{0:F3}", firstY);
                        lblDeltT.Text = "";
                    }
                    else if (cursorMode == 2)
                    {
                        lblChVals[i].Text = string.Format("{0:F3}|{1:F3}|Δ{2:F3}", firstY, lastY, lastY - firstY);
                        // Δt is cursor 2's X minus cursor 1's X, and f is 1/|Δt|, so cursors 0.02
                        // s apart give f = 50.000.
                        double deltT = lastX - firstX;
                        double deltf = 1 / Math.Abs(deltT);
                        lblDeltT.Text = string.Format("Δt:{0:F3}|f:{1:F3}", deltT, deltf);

                    }
                }
                else
                {
                    lblChVals[i].Text = "0";
                    lblDeltT.Text = "";
                }
            }
        }


        private void XyCursor2_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            UpdateLblChVal();
        }

        private void XyCursor1_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            UpdateLblChVal();
        }

        /// <summary>
        /// Zooms the X axis about the mouse position and keeps the Y range unchanged.
        /// </summary>
        private void WaveformGraph1_PlotAreaMouseWheel(object sender, MouseEventArgs e)
        {
            // Maps the mouse pixel to an X value: with a range of 0 to 10, a plot area 500 px wide
            // starting at 50 px, and the mouse at 300 px, pointerX = 0 + 10/500 × 250 = 5.
            double pointerX = xAxis1.Range.Minimum + xAxis1.Range.Interval / waveformGraph1.PlotAreaBounds.Width * (e.X - waveformGraph1.PlotAreaBounds.Left);
            double zoomFactor = 1;
            if (e.Delta > 0)
            {
                // Wheel forward shrinks both sides by 0.8, and backward grows them by 1.25; with
                // pointerX 5 and a range of 0 to 10, forward gives 1 to 9. Zooming in stops once
                // the visible span is under 0.01 s.
                zoomFactor = 0.8;
                if (this.xAxis1.Range.Interval < 0.01) return;//放大限值
            }
            else
            {
                zoomFactor = 1.25;
            }
            double leftMin = pointerX - (pointerX - xAxis1.Range.Minimum) * zoomFactor;
            double rightMax = pointerX + (xAxis1.Range.Maximum - pointerX) * zoomFactor;
            double yMax = yAxis1.Range.Maximum;
            double yMin = yAxis1.Range.Minimum;
            waveformGraph1.ZoomXY(waveformPlot8, leftMin, yMin, rightMax - leftMin, yMax - yMin);
        }

        /// <summary>
        /// Shared by all eight lights; the number in the light's name picks the plot, so "light3"
        /// toggles Plots[2] to match the light's value.
        /// </summary>
        private void light1_ValueClick(object sender, EventArgs e)
        {
            Light li = sender as Light;
            int index = Convert.ToInt32(li.Name.Replace("light", "")) - 1;
            waveformGraph1.Plots[index].Visible = li.Value;
        }

        /// <summary>
        /// Copies the eight selector indexes into the task as channel codes and sets channelNum,
        /// type and enable; enable is written last.
        /// </summary>
        private void StartScopeTask()
        {
            modbus.scopeTask.channelDef[0] = comboBox1.SelectedIndex;
            modbus.scopeTask.channelDef[1] = comboBox2.SelectedIndex;
            modbus.scopeTask.channelDef[2] = comboBox3.SelectedIndex;
            modbus.scopeTask.channelDef[3] = comboBox4.SelectedIndex;
            modbus.scopeTask.channelDef[4] = comboBox5.SelectedIndex;
            modbus.scopeTask.channelDef[5] = comboBox6.SelectedIndex;
            modbus.scopeTask.channelDef[6] = comboBox7.SelectedIndex;
            modbus.scopeTask.channelDef[7] = comboBox8.SelectedIndex;
            modbus.scopeTask.channelNum = 8;
            modbus.scopeTask.type = 1;
            modbus.scopeTask.enable = true;
        }

        /// <summary>
        /// Sets channelNum to 0, blocks the calling thread for 200 ms, then clears enable, keeping
        /// that order and pause between the two writes.
        /// </summary>
        private void StopScopeTask()
        {
            modbus.scopeTask.channelNum = 0;
            System.Threading.Thread.Sleep(200);
            modbus.scopeTask.enable = false;
        }


        /// <summary>
        /// Updates the X label format and the scroll bar whenever the visible X range changes.
        /// </summary>
        private void XAxis1_RangeChanged(object sender, EventArgs e)
        {
            // Format code: +1 when the range reaches 60 s or more, so minutes are shown; +2 when
            // the span is 12 s or less, so milliseconds are shown. For example, a range of 50 to
            // 62 gives 1 + 2 = 3, which is the "m s fff ms" format.
            int xAxis1Fmt = 0;
            if (this.xAxis1.Range.Maximum >= 60)
                xAxis1Fmt = xAxis1Fmt + 1; //超过60s
            if (this.xAxis1.Range.Interval <= 12)
                xAxis1Fmt = xAxis1Fmt + 2;//多少个轴点已经确定好了 预设值
            if (xAxis1Fmt != xAxis1Format)//数据格式需要更新
            {
                switch (xAxis1Fmt)
                {
                    case 0: this.xAxis1.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, @"s\s"); break;
                    case 1: this.xAxis1.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, @"m\ms\s"); break;
                    case 2: this.xAxis1.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, @"s\sfff\m\s"); break;
                    case 3: this.xAxis1.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, @"m\ms\sfff\m\s"); break;
                }
                xAxis1Format = xAxis1Fmt;
            }
            // The scroll bar works in milliseconds over plot 1's data span. Data from 0 to 20.5 s
            // viewed from 5 to 10 gives Minimum 0, Maximum 20500, Value 5000, LargeChange 5000 and
            // SmallChange 500, and the bar is shown because 5000 < 20500.
            if (this.waveformPlot1.HistoryCount > 0)
            {
                double start, end;
                this.waveformPlot1.GetDataPoint(0, out start, out double y1);
                this.waveformPlot1.GetDataPoint(this.waveformPlot1.HistoryCount - 1, out end, out double y2);
                this.hScrollBar1.Minimum = (int)Math.Round(start * 1000);
                this.hScrollBar1.Maximum = (int)Math.Round(end * 1000);
                // Clamps the view start into the data span so the scroll value stays between
                // Minimum and Maximum.
                double nowStart = Math.Max(this.xAxis1.Range.Minimum, start);
                nowStart = Math.Min(nowStart, end);
                this.hScrollBar1.Value = (int)Math.Round(nowStart * 1000);
                this.hScrollBar1.LargeChange = (int)Math.Round(this.xAxis1.Range.Interval * 1000);
                this.hScrollBar1.SmallChange = this.hScrollBar1.LargeChange / 10;
                if (this.hScrollBar1.LargeChange < this.hScrollBar1.Maximum - this.hScrollBar1.Minimum)
                {
                    this.hScrollBar1.Visible = true;
                }
                else
                {
                    this.hScrollBar1.Visible = false;
                }
            }
            else
            {
                this.hScrollBar1.Visible = false;
            }
        }

        /// <summary>
        /// Maps the task interval code 1 to 10 to seconds per sample; any other code falls back to
        /// 0.005 s.
        /// </summary>
        private void SetXAxisIncrease(int interval)
        {
            switch (interval)
            {
                case 1: xAxisIncrease = 0.001; break;
                case 2: xAxisIncrease = 0.002; break;
                case 3: xAxisIncrease = 0.005; break;
                case 4: xAxisIncrease = 0.010; break;
                case 5: xAxisIncrease = 0.025; break;
                case 6: xAxisIncrease = 0.050; break;
                case 7: xAxisIncrease = 0.100; break;
                case 8: xAxisIncrease = 0.250; break;
                case 9: xAxisIncrease = 0.500; break;
                case 10: xAxisIncrease = 1.000; break;
                default: xAxisIncrease = 0.005; break;
            }

        }

        /// <summary>
        /// Plots whose channel name contains "L" (codes 1, 3, 11, 13) go on yAxis2, which the
        /// designer hides, and all others go on yAxis1.
        /// </summary>
        private void SetPlotYAxis()
        {
            int[] def = new int[8];
            def[0] = comboBox1.SelectedIndex;
            def[1] = comboBox2.SelectedIndex;
            def[2] = comboBox3.SelectedIndex;
            def[3] = comboBox4.SelectedIndex;
            def[4] = comboBox5.SelectedIndex;
            def[5] = comboBox6.SelectedIndex;
            def[6] = comboBox7.SelectedIndex;
            def[7] = comboBox8.SelectedIndex;
            for (int i = 0; i < 8; i++)
            {
                if (ChannelDefines[def[i]].Contains("L"))//绑定Y轴2
                {
                    ((XYPlot)waveformGraph1.Plots[i]).YAxis = yAxis2;
                }
                else
                {
                    ((XYPlot)waveformGraph1.Plots[i]).YAxis = yAxis1;
                }
            }
        }
        /// <summary>
        /// Seconds between samples, used as the X step when appending data, as the TDMS timing and
        /// by the cursor index math.
        /// </summary>
        private double xAxisIncrease = 0.005;//预设默认值
        /// <summary>
        /// Starting needs a live connection, otherwise it only shows a message. It clears the
        /// graph, switches the X axis to strip-chart scrolling and disables the channel panel so
        /// selections cannot change while the task is running.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            //启动示波器
            if (!modbus.ConnectState)
            {
                MessageBox.Show(this, ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.TipDeviceNotConnect"));
            }
            else
            {
                waveformGraph1.ClearData();
                xAxis1.Mode = AxisMode.StripChart;
                flowLayoutPanel1.Enabled = false;
                // The task interval is the combo index plus one, the same code that
                // SetXAxisIncrease turns into seconds.
                modbus.scopeTask.interval = cmbInterval.SelectedIndex + 1;
                this.SetXAxisIncrease(modbus.scopeTask.interval );
                StartScopeTask();
                SetPlotYAxis();
                btnStart.Enabled = false;
                btnStop.Enabled = true;
                // Subscribed last, after the axes are bound; btnStop_Click removes this same
                // handler.
                modbus.ReadStackScope += ModbusClient_ReadStackScope;
            }
        }
        /// <summary>
        /// 这是个耗时任务，并不需要等待返回
        /// </summary>
        /// <param name="channelNum"></param>
        /// <param name="sampleNum"></param>
        /// <param name="data"></param>
        private void ModbusClient_ReadStackScope(int channelNum, int sampleNum, short[,] data)
        {
            // Returns without plotting once the graph has been disposed, for example when a data
            // block arrives after the window is closed.
            if (waveformGraph1 == null|| this.waveformGraph1.IsDisposed) return;
            // Builds a channelNum × sampleNum array in rows, one row per channel, matching
            // DataOrientation.DataInRows below.
            double[,] data_convert = new double[channelNum, sampleNum];
            for (int i = 0; i < channelNum; i++)
            {
                // Channels with "L" are joined into 32-bit values, channels with "H" are plotted
                // as zeros because their word is used by the "L" channel before them, and all
                // other channels are scaled by 1/8192, so a raw 4096 becomes 0.5.
                if (ChannelDefines[modbus.scopeTask.channelDef[i]].Contains("L"))
                {
                    // Its "H" partner (the next code) in the following slot gives the high word;
                    // without it the high word is 0.
                    bool hasHigh = i + 1 < channelNum && modbus.scopeTask.channelDef[i + 1] == modbus.scopeTask.channelDef[i] + 1;
                    for (int j = 0; j < sampleNum; j++)
                    {
                        // A channel whose name holds "L" is the low word of a 32-bit value and
                        // takes its high word from the next row when its "H" partner sits in the
                        // following channel slot. The ushort cast keeps the low word from
                        // sign-extending: low -1 (0xFFFF) with high 0 gives 65535, while high -1
                        // with low 0 gives -65536.
                        data_convert[i, j] = ((hasHigh ? data[(i + 1), j] : 0) << 16) | (ushort)(data[(i), j]);//给出的有符号的U32直接进行了赋值计算
                    }
                }
                else if (ChannelDefines[modbus.scopeTask.channelDef[i]].Contains("H"))
                {
                    for (int j = 0; j < sampleNum; j++)
                    {
                        data_convert[i, j] = 0.0;
                    }
                }
                else
                {
                    for (int j = 0; j < sampleNum; j++)
                    {
                        data_convert[i, j] = (data[i, j] / 8192.0);
                    }
                }
            }
            // An empty block appends nothing; each appended sample advances X by xAxisIncrease.
            if (sampleNum > 0 && waveformGraph1.IsDisposed == false)
            {
                waveformGraph1.PlotYAppendMultiple(data_convert, DataOrientation.DataInRows, xAxisIncrease);
            }
        }

        /// <summary>
        /// Undoes btnStart_Click: fixes the X axis so it can be zoomed and panned, re-enables the
        /// channel panel, stops the task, swaps the enabled buttons and unsubscribes from the data
        /// event.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            xAxis1.Mode = AxisMode.Fixed;
            flowLayoutPanel1.Enabled = true;
            StopScopeTask();
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            modbus.ReadStackScope -= ModbusClient_ReadStackScope;
        }

        /// <summary>
        /// Converts the scroll value from milliseconds back to seconds and keeps the current span
        /// width, so 5000 with a 5 s span shows 5 to 10 s.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            double start = e.NewValue / 1000.0;
            double end = start + xAxis1.Range.Interval;
            this.xAxis1.Range = new NationalInstruments.UI.Range(start, end);
        }

        private void comboBox8_SelectedIndexChanged(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Loads localized texts by resource key. Each toolbar button uses one key for both Text
        /// and ToolTipText, and because the buttons display only images, the text appears as the
        /// tooltip.
        /// </summary>
        private void SetLanguage(string languageCode)
        {
            tsbOpen.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbOpen.Text");
            tsbOpen.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbOpen.Text");

            tsbSave.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbSave.Text");
            tsbSave.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbSave.Text");
            tsbNormal.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbNormal.Text");
            tsbNormal.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbNormal.Text");

            tsbPanXY.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbPanXY.Text");
            tsbPanXY.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbPanXY.Text");

            tsbPanX.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbPanX.Text");
            tsbPanX.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbPanX.Text");
            tsbPanY.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbPanY.Text");
            tsbPanY.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbPanY.Text");

            tsbZoomXY.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbZoomXY.Text");
            tsbZoomXY.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbZoomXY.Text");

            tsbZoomX.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbZoomX.Text");
            tsbZoomX.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbZoomX.Text");
            tsbZoomY.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbZoomY.Text");
            tsbZoomY.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbZoomY.Text");

            tsbUndo.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbUndo.Text");
            tsbUndo.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbUndo.Text");

            tsbReset.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbReset.Text");
            tsbReset.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbReset.Text");

            tsbCursor.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbCursor.Text");
            tsbCursor.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbCursor.Text");

            tsbCursorLink.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbCursorLink.Text");
            tsbCursorLink.ToolTipText = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.tsbCursorLink.Text");

            btnStart.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.btnStart.Text");
            btnStop.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.btnStop.Text");
            label1.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockScop.label1.Text");
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container when it exists, then lets the base dock
            // form dispose the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockStackerScope));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNormal = new System.Windows.Forms.ToolStripButton();
            this.tsbPanXY = new System.Windows.Forms.ToolStripButton();
            this.tsbPanX = new System.Windows.Forms.ToolStripButton();
            this.tsbPanY = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomXY = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomX = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomY = new System.Windows.Forms.ToolStripButton();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCursor = new System.Windows.Forms.ToolStripButton();
            this.tsbCursorLink = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.waveformGraph1 = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot2 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot3 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot4 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot5 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot6 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot7 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot8 = new NationalInstruments.UI.WaveformPlot();
            this.yAxis2 = new NationalInstruments.UI.YAxis();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.light1 = new StepDriver.Light();
            this.lblCh1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.light2 = new StepDriver.Light();
            this.lblCh2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.light3 = new StepDriver.Light();
            this.lblCh3 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.light4 = new StepDriver.Light();
            this.lblCh4 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.light5 = new StepDriver.Light();
            this.lblCh5 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.light6 = new StepDriver.Light();
            this.lblCh6 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.light7 = new StepDriver.Light();
            this.lblCh7 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.light8 = new StepDriver.Light();
            this.lblCh8 = new System.Windows.Forms.Label();
            this.lblDeltT = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel10.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsbNormal,
            this.tsbPanXY,
            this.tsbPanX,
            this.tsbPanY,
            this.tsbZoomXY,
            this.tsbZoomX,
            this.tsbZoomY,
            this.tsbUndo,
            this.tsbReset,
            this.toolStripSeparator2,
            this.tsbCursor,
            this.tsbCursorLink,
            this.toolStripSeparator3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(1067, 27);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip2";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(29, 24);
            this.tsbOpen.Text = "打开波形文件";
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(29, 28);
            this.tsbSave.Text = "保存波形文件";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbNormal
            // 
            this.tsbNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNormal.Image = ((System.Drawing.Image)(resources.GetObject("tsbNormal.Image")));
            this.tsbNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNormal.Name = "tsbNormal";
            this.tsbNormal.Size = new System.Drawing.Size(29, 28);
            this.tsbNormal.Text = "指针";
            // 
            // tsbPanXY
            // 
            this.tsbPanXY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPanXY.Image = ((System.Drawing.Image)(resources.GetObject("tsbPanXY.Image")));
            this.tsbPanXY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPanXY.Name = "tsbPanXY";
            this.tsbPanXY.Size = new System.Drawing.Size(29, 28);
            this.tsbPanXY.Text = "任意平移";
            // 
            // tsbPanX
            // 
            this.tsbPanX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPanX.Image = ((System.Drawing.Image)(resources.GetObject("tsbPanX.Image")));
            this.tsbPanX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPanX.Name = "tsbPanX";
            this.tsbPanX.Size = new System.Drawing.Size(29, 28);
            this.tsbPanX.Text = "左右平移";
            // 
            // tsbPanY
            // 
            this.tsbPanY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPanY.Image = ((System.Drawing.Image)(resources.GetObject("tsbPanY.Image")));
            this.tsbPanY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPanY.Name = "tsbPanY";
            this.tsbPanY.Size = new System.Drawing.Size(29, 28);
            this.tsbPanY.Text = "上下平移";
            // 
            // tsbZoomXY
            // 
            this.tsbZoomXY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomXY.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomXY.Image")));
            this.tsbZoomXY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomXY.Name = "tsbZoomXY";
            this.tsbZoomXY.Size = new System.Drawing.Size(29, 28);
            this.tsbZoomXY.Text = "XY放大";
            // 
            // tsbZoomX
            // 
            this.tsbZoomX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomX.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomX.Image")));
            this.tsbZoomX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomX.Name = "tsbZoomX";
            this.tsbZoomX.Size = new System.Drawing.Size(29, 28);
            this.tsbZoomX.Text = "X轴放大";
            // 
            // tsbZoomY
            // 
            this.tsbZoomY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomY.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomY.Image")));
            this.tsbZoomY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomY.Name = "tsbZoomY";
            this.tsbZoomY.Size = new System.Drawing.Size(29, 28);
            this.tsbZoomY.Text = "Y轴放大";
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(29, 28);
            this.tsbUndo.Text = "撤消";
            // 
            // tsbReset
            // 
            this.tsbReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbReset.Image")));
            this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Size = new System.Drawing.Size(29, 28);
            this.tsbReset.Text = "复位视图";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbCursor
            // 
            this.tsbCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCursor.Image = ((System.Drawing.Image)(resources.GetObject("tsbCursor.Image")));
            this.tsbCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCursor.Name = "tsbCursor";
            this.tsbCursor.Size = new System.Drawing.Size(29, 28);
            this.tsbCursor.Text = "光标";
            // 
            // tsbCursorLink
            // 
            this.tsbCursorLink.CheckOnClick = true;
            this.tsbCursorLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCursorLink.Image = ((System.Drawing.Image)(resources.GetObject("tsbCursorLink.Image")));
            this.tsbCursorLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCursorLink.Name = "tsbCursorLink";
            this.tsbCursorLink.Size = new System.Drawing.Size(29, 28);
            this.tsbCursorLink.Text = "锁定光标";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // waveformGraph1
            // 
            this.waveformGraph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1,
            this.xyCursor2});
            this.waveformGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waveformGraph1.Location = new System.Drawing.Point(0, 27);
            this.waveformGraph1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.waveformGraph1.Name = "waveformGraph1";
            this.waveformGraph1.PlotAreaColor = System.Drawing.Color.LightYellow;
            this.waveformGraph1.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1,
            this.waveformPlot2,
            this.waveformPlot3,
            this.waveformPlot4,
            this.waveformPlot5,
            this.waveformPlot6,
            this.waveformPlot7,
            this.waveformPlot8});
            this.waveformGraph1.SelectionColor = System.Drawing.Color.DimGray;
            this.waveformGraph1.Size = new System.Drawing.Size(875, 715);
            this.waveformGraph1.TabIndex = 6;
            this.waveformGraph1.UseColorGenerator = true;
            this.waveformGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.waveformGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1,
            this.yAxis2});
            this.waveformGraph1.ZoomAnimation = false;
            // 
            // xyCursor1
            // 
            this.xyCursor1.Color = System.Drawing.Color.Black;
            this.xyCursor1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Never;
            this.xyCursor1.LabelDisplay = NationalInstruments.UI.XYCursorLabelDisplay.Interpolated;
            this.xyCursor1.LabelVisible = true;
            this.xyCursor1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.xyCursor1.Plot = this.waveformPlot2;
            this.xyCursor1.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.SnapToDataIndex;
            this.xyCursor1.Visible = false;
            // 
            // waveformPlot2
            // 
            this.waveformPlot2.HistoryCapacity = 100000;
            this.waveformPlot2.PointColor = System.Drawing.Color.Red;
            this.waveformPlot2.XAxis = this.xAxis1;
            this.waveformPlot2.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.EndLabelsAlwaysVisible = false;
            this.xAxis1.MajorDivisions.GridColor = System.Drawing.Color.Gray;
            this.xAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.xAxis1.MajorDivisions.GridVisible = true;
            this.xAxis1.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, "s\\s");
            this.xAxis1.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.xAxis1.MinorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.xAxis1.MinorDivisions.GridVisible = true;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.MajorDivisions.GridColor = System.Drawing.Color.Gray;
            this.yAxis1.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.yAxis1.MajorDivisions.GridVisible = true;
            this.yAxis1.MinorDivisions.GridColor = System.Drawing.Color.LightGray;
            this.yAxis1.MinorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            this.yAxis1.MinorDivisions.GridVisible = true;
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleLoose;
            // 
            // xyCursor2
            // 
            this.xyCursor2.Color = System.Drawing.Color.Black;
            this.xyCursor2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.Never;
            this.xyCursor2.LabelDisplay = NationalInstruments.UI.XYCursorLabelDisplay.Interpolated;
            this.xyCursor2.LabelVisible = true;
            this.xyCursor2.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.xyCursor2.Plot = this.waveformPlot2;
            this.xyCursor2.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor2.SnapMode = NationalInstruments.UI.CursorSnapMode.SnapToDataIndex;
            this.xyCursor2.Visible = false;
            // 
            // waveformPlot1
            // 
            this.waveformPlot1.HistoryCapacity = 100000;
            this.waveformPlot1.LineColor = System.Drawing.Color.Green;
            this.waveformPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot1.PointColor = System.Drawing.Color.Green;
            this.waveformPlot1.XAxis = this.xAxis1;
            this.waveformPlot1.YAxis = this.yAxis1;
            // 
            // waveformPlot3
            // 
            this.waveformPlot3.HistoryCapacity = 100000;
            this.waveformPlot3.PointColor = System.Drawing.Color.Blue;
            this.waveformPlot3.XAxis = this.xAxis1;
            this.waveformPlot3.YAxis = this.yAxis1;
            // 
            // waveformPlot4
            // 
            this.waveformPlot4.HistoryCapacity = 100000;
            this.waveformPlot4.LineColor = System.Drawing.Color.Brown;
            this.waveformPlot4.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot4.PointColor = System.Drawing.Color.Brown;
            this.waveformPlot4.XAxis = this.xAxis1;
            this.waveformPlot4.YAxis = this.yAxis1;
            // 
            // waveformPlot5
            // 
            this.waveformPlot5.HistoryCapacity = 100000;
            this.waveformPlot5.LineColor = System.Drawing.Color.Cyan;
            this.waveformPlot5.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot5.PointColor = System.Drawing.Color.Cyan;
            this.waveformPlot5.XAxis = this.xAxis1;
            this.waveformPlot5.YAxis = this.yAxis1;
            // 
            // waveformPlot6
            // 
            this.waveformPlot6.HistoryCapacity = 100000;
            this.waveformPlot6.LineColor = System.Drawing.Color.Fuchsia;
            this.waveformPlot6.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot6.PointColor = System.Drawing.Color.Fuchsia;
            this.waveformPlot6.XAxis = this.xAxis1;
            this.waveformPlot6.YAxis = this.yAxis1;
            // 
            // waveformPlot7
            // 
            this.waveformPlot7.HistoryCapacity = 100000;
            this.waveformPlot7.LineColor = System.Drawing.Color.Orange;
            this.waveformPlot7.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot7.PointColor = System.Drawing.Color.Orange;
            this.waveformPlot7.XAxis = this.xAxis1;
            this.waveformPlot7.YAxis = this.yAxis1;
            // 
            // waveformPlot8
            // 
            this.waveformPlot8.HistoryCapacity = 100000;
            this.waveformPlot8.LineColor = System.Drawing.Color.DimGray;
            this.waveformPlot8.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot8.PointColor = System.Drawing.Color.DimGray;
            this.waveformPlot8.XAxis = this.xAxis1;
            this.waveformPlot8.YAxis = this.yAxis1;
            // 
            // yAxis2
            // 
            this.yAxis2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.panel10);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(875, 27);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(192, 736);
            this.panel1.TabIndex = 7;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Enabled = false;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new System.Drawing.Point(14, 664);
            this.btnStop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(162, 57);
            this.btnStop.TabIndex = 6;
            this.btnStop.Text = "停止采集";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.Location = new System.Drawing.Point(14, 601);
            this.btnStart.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(162, 57);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "开始采集";
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // panel10
            // 
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel10.Controls.Add(this.label1);
            this.panel10.Controls.Add(this.cmbInterval);
            this.panel10.Location = new System.Drawing.Point(8, 548);
            this.panel10.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(178, 32);
            this.panel10.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "采样间隔";
            // 
            // cmbInterval
            // 
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Location = new System.Drawing.Point(82, 3);
            this.cmbInterval.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(86, 23);
            this.cmbInterval.TabIndex = 4;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.lblCh1);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Controls.Add(this.lblCh2);
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.lblCh3);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Controls.Add(this.lblCh4);
            this.flowLayoutPanel1.Controls.Add(this.panel6);
            this.flowLayoutPanel1.Controls.Add(this.lblCh5);
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Controls.Add(this.lblCh6);
            this.flowLayoutPanel1.Controls.Add(this.panel8);
            this.flowLayoutPanel1.Controls.Add(this.lblCh7);
            this.flowLayoutPanel1.Controls.Add(this.panel9);
            this.flowLayoutPanel1.Controls.Add(this.lblCh8);
            this.flowLayoutPanel1.Controls.Add(this.lblDeltT);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(192, 533);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.light1);
            this.panel2.Location = new System.Drawing.Point(4, 3);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(187, 33);
            this.panel2.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(39, 2);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(143, 23);
            this.comboBox1.TabIndex = 4;
            // 
            // light1
            // 
            this.light1.BackColor = System.Drawing.Color.Green;
            this.light1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light1.ColorFalse = System.Drawing.Color.DarkGray;
            this.light1.ColorTrue = System.Drawing.Color.Green;
            this.light1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light1.Location = new System.Drawing.Point(4, 2);
            this.light1.Margin = new System.Windows.Forms.Padding(5);
            this.light1.Name = "light1";
            this.light1.ReadOnly = false;
            this.light1.Size = new System.Drawing.Size(26, 24);
            this.light1.TabIndex = 0;
            this.light1.Value = true;
            this.light1.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh1
            // 
            this.lblCh1.Location = new System.Drawing.Point(4, 39);
            this.lblCh1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh1.Name = "lblCh1";
            this.lblCh1.Size = new System.Drawing.Size(184, 18);
            this.lblCh1.TabIndex = 1;
            this.lblCh1.Text = "1";
            this.lblCh1.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBox2);
            this.panel3.Controls.Add(this.light2);
            this.panel3.Location = new System.Drawing.Point(4, 60);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(187, 33);
            this.panel3.TabIndex = 0;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(39, 2);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(143, 23);
            this.comboBox2.TabIndex = 4;
            // 
            // light2
            // 
            this.light2.BackColor = System.Drawing.Color.Red;
            this.light2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light2.ColorFalse = System.Drawing.Color.DarkGray;
            this.light2.ColorTrue = System.Drawing.Color.Red;
            this.light2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light2.Location = new System.Drawing.Point(4, 2);
            this.light2.Margin = new System.Windows.Forms.Padding(5);
            this.light2.Name = "light2";
            this.light2.ReadOnly = false;
            this.light2.Size = new System.Drawing.Size(26, 24);
            this.light2.TabIndex = 0;
            this.light2.Value = true;
            this.light2.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh2
            // 
            this.lblCh2.Location = new System.Drawing.Point(4, 96);
            this.lblCh2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh2.Name = "lblCh2";
            this.lblCh2.Size = new System.Drawing.Size(184, 18);
            this.lblCh2.TabIndex = 1;
            this.lblCh2.Text = "2";
            this.lblCh2.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.comboBox3);
            this.panel4.Controls.Add(this.light3);
            this.panel4.Location = new System.Drawing.Point(4, 117);
            this.panel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(187, 33);
            this.panel4.TabIndex = 0;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(39, 2);
            this.comboBox3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(143, 23);
            this.comboBox3.TabIndex = 4;
            // 
            // light3
            // 
            this.light3.BackColor = System.Drawing.Color.Blue;
            this.light3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light3.ColorFalse = System.Drawing.Color.DarkGray;
            this.light3.ColorTrue = System.Drawing.Color.Blue;
            this.light3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light3.Location = new System.Drawing.Point(4, 2);
            this.light3.Margin = new System.Windows.Forms.Padding(5);
            this.light3.Name = "light3";
            this.light3.ReadOnly = false;
            this.light3.Size = new System.Drawing.Size(26, 24);
            this.light3.TabIndex = 0;
            this.light3.Value = true;
            this.light3.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh3
            // 
            this.lblCh3.Location = new System.Drawing.Point(4, 153);
            this.lblCh3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh3.Name = "lblCh3";
            this.lblCh3.Size = new System.Drawing.Size(184, 18);
            this.lblCh3.TabIndex = 1;
            this.lblCh3.Text = "3";
            this.lblCh3.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.comboBox4);
            this.panel5.Controls.Add(this.light4);
            this.panel5.Location = new System.Drawing.Point(4, 174);
            this.panel5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(187, 33);
            this.panel5.TabIndex = 0;
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(39, 2);
            this.comboBox4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(143, 23);
            this.comboBox4.TabIndex = 4;
            // 
            // light4
            // 
            this.light4.BackColor = System.Drawing.Color.Brown;
            this.light4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light4.ColorFalse = System.Drawing.Color.DarkGray;
            this.light4.ColorTrue = System.Drawing.Color.Brown;
            this.light4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light4.Location = new System.Drawing.Point(4, 2);
            this.light4.Margin = new System.Windows.Forms.Padding(5);
            this.light4.Name = "light4";
            this.light4.ReadOnly = false;
            this.light4.Size = new System.Drawing.Size(26, 24);
            this.light4.TabIndex = 0;
            this.light4.Value = true;
            this.light4.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh4
            // 
            this.lblCh4.Location = new System.Drawing.Point(4, 210);
            this.lblCh4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh4.Name = "lblCh4";
            this.lblCh4.Size = new System.Drawing.Size(184, 18);
            this.lblCh4.TabIndex = 1;
            this.lblCh4.Text = "4";
            this.lblCh4.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.comboBox5);
            this.panel6.Controls.Add(this.light5);
            this.panel6.Location = new System.Drawing.Point(4, 231);
            this.panel6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(187, 33);
            this.panel6.TabIndex = 0;
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(39, 2);
            this.comboBox5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(143, 23);
            this.comboBox5.TabIndex = 4;
            // 
            // light5
            // 
            this.light5.BackColor = System.Drawing.Color.Cyan;
            this.light5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light5.ColorFalse = System.Drawing.Color.DarkGray;
            this.light5.ColorTrue = System.Drawing.Color.Cyan;
            this.light5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light5.Location = new System.Drawing.Point(4, 2);
            this.light5.Margin = new System.Windows.Forms.Padding(5);
            this.light5.Name = "light5";
            this.light5.ReadOnly = false;
            this.light5.Size = new System.Drawing.Size(26, 24);
            this.light5.TabIndex = 0;
            this.light5.Value = true;
            this.light5.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh5
            // 
            this.lblCh5.Location = new System.Drawing.Point(4, 267);
            this.lblCh5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh5.Name = "lblCh5";
            this.lblCh5.Size = new System.Drawing.Size(184, 18);
            this.lblCh5.TabIndex = 1;
            this.lblCh5.Text = "5";
            this.lblCh5.Visible = false;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.comboBox6);
            this.panel7.Controls.Add(this.light6);
            this.panel7.Location = new System.Drawing.Point(4, 288);
            this.panel7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(187, 33);
            this.panel7.TabIndex = 0;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(39, 2);
            this.comboBox6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(143, 23);
            this.comboBox6.TabIndex = 4;
            // 
            // light6
            // 
            this.light6.BackColor = System.Drawing.Color.Magenta;
            this.light6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light6.ColorFalse = System.Drawing.Color.DarkGray;
            this.light6.ColorTrue = System.Drawing.Color.Magenta;
            this.light6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light6.Location = new System.Drawing.Point(4, 2);
            this.light6.Margin = new System.Windows.Forms.Padding(5);
            this.light6.Name = "light6";
            this.light6.ReadOnly = false;
            this.light6.Size = new System.Drawing.Size(26, 24);
            this.light6.TabIndex = 0;
            this.light6.Value = true;
            this.light6.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh6
            // 
            this.lblCh6.Location = new System.Drawing.Point(4, 324);
            this.lblCh6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh6.Name = "lblCh6";
            this.lblCh6.Size = new System.Drawing.Size(184, 18);
            this.lblCh6.TabIndex = 1;
            this.lblCh6.Text = "6";
            this.lblCh6.Visible = false;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.comboBox7);
            this.panel8.Controls.Add(this.light7);
            this.panel8.Location = new System.Drawing.Point(4, 345);
            this.panel8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(187, 33);
            this.panel8.TabIndex = 0;
            // 
            // comboBox7
            // 
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new System.Drawing.Point(39, 2);
            this.comboBox7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(143, 23);
            this.comboBox7.TabIndex = 4;
            // 
            // light7
            // 
            this.light7.BackColor = System.Drawing.Color.Orange;
            this.light7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light7.ColorFalse = System.Drawing.Color.DarkGray;
            this.light7.ColorTrue = System.Drawing.Color.Orange;
            this.light7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light7.Location = new System.Drawing.Point(4, 2);
            this.light7.Margin = new System.Windows.Forms.Padding(5);
            this.light7.Name = "light7";
            this.light7.ReadOnly = false;
            this.light7.Size = new System.Drawing.Size(26, 24);
            this.light7.TabIndex = 0;
            this.light7.Value = true;
            this.light7.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh7
            // 
            this.lblCh7.Location = new System.Drawing.Point(4, 381);
            this.lblCh7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh7.Name = "lblCh7";
            this.lblCh7.Size = new System.Drawing.Size(184, 18);
            this.lblCh7.TabIndex = 1;
            this.lblCh7.Text = "7";
            this.lblCh7.Visible = false;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.comboBox8);
            this.panel9.Controls.Add(this.light8);
            this.panel9.Location = new System.Drawing.Point(4, 402);
            this.panel9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(187, 33);
            this.panel9.TabIndex = 0;
            // 
            // comboBox8
            // 
            this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Location = new System.Drawing.Point(39, 2);
            this.comboBox8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(143, 23);
            this.comboBox8.TabIndex = 4;
            // 
            // light8
            // 
            this.light8.BackColor = System.Drawing.Color.DimGray;
            this.light8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.light8.ColorFalse = System.Drawing.Color.DarkGray;
            this.light8.ColorTrue = System.Drawing.Color.DimGray;
            this.light8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.light8.Location = new System.Drawing.Point(4, 2);
            this.light8.Margin = new System.Windows.Forms.Padding(5);
            this.light8.Name = "light8";
            this.light8.ReadOnly = false;
            this.light8.Size = new System.Drawing.Size(26, 24);
            this.light8.TabIndex = 0;
            this.light8.Value = true;
            this.light8.ValueClick += new StepDriver.Light.ValueClickedEventHandler(this.light1_ValueClick);
            // 
            // lblCh8
            // 
            this.lblCh8.Location = new System.Drawing.Point(4, 438);
            this.lblCh8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCh8.Name = "lblCh8";
            this.lblCh8.Size = new System.Drawing.Size(184, 18);
            this.lblCh8.TabIndex = 1;
            this.lblCh8.Text = "8";
            this.lblCh8.Visible = false;
            // 
            // lblDeltT
            // 
            this.lblDeltT.Location = new System.Drawing.Point(4, 481);
            this.lblDeltT.Margin = new System.Windows.Forms.Padding(4, 25, 4, 0);
            this.lblDeltT.Name = "lblDeltT";
            this.lblDeltT.Size = new System.Drawing.Size(184, 18);
            this.lblDeltT.TabIndex = 2;
            this.lblDeltT.Text = "delta";
            this.lblDeltT.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "tdms";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "TDMS波形文件|*.tdms";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "tdms";
            this.saveFileDialog1.Filter = "TDMS波形文件|*.tdms";
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 742);
            this.hScrollBar1.Maximum = 50;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(875, 21);
            this.hScrollBar1.TabIndex = 8;
            this.hScrollBar1.Value = 50;
            this.hScrollBar1.Visible = false;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // DockStackerScope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 763);
            this.Controls.Add(this.waveformGraph1);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.HideOnClose = true;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "DockStackerScope";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.TabText = "示波器";
            this.DockStateChanged += new System.EventHandler(this.DockScope_DockStateChanged);
            this.Load += new System.EventHandler(this.DockScope_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
