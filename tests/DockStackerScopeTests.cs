/*
 * Tests the scope page of an S200C device hosted in MainForm. OpenScope creates and loads a
 * project, opens the DockStackerScope tree node the way a double-click does, and takes the page
 * from the dock panel. Private handlers and fields are reached through reflection. The first test
 * records from the drive process and reopens a saved TDMS file. The other two feed samples
 * straight into the read handler or check which Y axis each plot uses, with no drive running.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using StepDriver;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    [Collection("Drive")]
    public class DockStackerScopeTests
    {
        /// <summary>Opens an S200C project in the main window and its scope page as a double-click does.</summary>
        private static DockStackerScope OpenScope(MainForm form)
        {
            UiHelper.InstallDrivers();
            string dir = Path.Combine(UiHelper.NewTempDir(), "Line1");
            ProjectHelper.CreateProject(dir, new ProjectPara(null, "TCP", "127.0.0.1", "115200"),
                new[] { new DeviceInfo("Axis1", "S200C", "1", "1.0") }.ToList());
            form.Show();
            Assert.True(form.LoadProject(Path.Combine(dir, "Line1.stproj")));
            // OpenPage is given the node keyed "DockStackerScope" under the first node's first
            // child.
            form.OpenPage(ProjectTests.Find<TreeView>(form).Nodes[0].Nodes[0].Nodes["DockStackerScope"]);
            // Events are pumped so the page is docked before it is taken as the panel's first
            // content.
            Application.DoEvents();
            return (DockStackerScope)ProjectTests.Find<DockPanel>(form).Contents[0];
        }

        private static object Call(DockStackerScope page, string method, params object[] args)
        {
            // Exceptions thrown by the private method arrive wrapped in a
            // TargetInvocationException.
            return typeof(DockStackerScope).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args);
        }

        private static T Field<T>(DockStackerScope page, string name)
        {
            return (T)typeof(DockStackerScope).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        [Fact]
        public void StartRecordsTheDriveAndASavedRecordingOpensAgain()
        {
            Process sim = UiHelper.StartDrive();
            try
            {
                using (MainForm form = new MainForm())
                {
                    DockStackerScope page = OpenScope(form);
                    NodeInfo info = (NodeInfo)page.Tag;
                    // The page's own link is connected, so the start handler records through it.
                    Assert.True(info.ModbusBase.Connect("127.0.0.1"));
                    Call(page, "btnStart_Click", null, EventArgs.Empty);
                    WaveformGraph graph = Field<WaveformGraph>(page, "waveformGraph1");
                    // Recording runs until plot 7 holds 100 points, waiting at most 200 × 20 ms,
                    // about four seconds.
                    for (int i = 0; i < 200 && graph.Plots[7].HistoryCount < 100; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        Application.DoEvents();
                    }
                    Call(page, "btnStop_Click", null, EventArgs.Empty);
                    info.ModbusBase.Close();
                    // Stopping must clear the scope task's enable flag.
                    Assert.False(info.ModbusBase.scopeTask.enable);
                    double[] nowPos = ((XYPlot)graph.Plots[0]).GetYData();
                    // The stand-in's NowPosH swings to +-2000, so the joined position leaves the 16-bit range.
                    Assert.Contains(nowPos, y => Math.Abs(y) > 65536);

                    string file = Path.Combine(Path.GetDirectoryName(info.ProjectPara.Path), "run.tdms");
                    Call(page, "SaveAsTdmsFile", file);
                    // The graph is cleared and both combo boxes are moved away from their recorded
                    // settings. The values seen after opening must therefore come from the file.
                    graph.ClearData();
                    Field<ComboBox>(page, "comboBox1").SelectedIndex = 0;
                    Field<ComboBox>(page, "cmbInterval").SelectedIndex = 9;
                    Call(page, "OpenPlotTdmsFile", file);
                    Assert.Equal(nowPos, ((XYPlot)graph.Plots[0]).GetYData());
                    // The recording used index 1 in comboBox1 and index 2 in cmbInterval; opening
                    // the file must bring back both settings and plot 0's axis.
                    Assert.Equal(1, Field<ComboBox>(page, "comboBox1").SelectedIndex);
                    Assert.Equal(2, Field<ComboBox>(page, "cmbInterval").SelectedIndex);
                    Assert.Same(Field<YAxis>(page, "yAxis2"), graph.Plots[0].YAxis);
                }
            }
            finally
            {
                sim.Kill();
                sim.WaitForExit();
            }
        }

        [Fact]
        public void ALowWordChannelIsJoinedWithTheHighWordInTheNextSlot()
        {
            using (MainForm form = new MainForm())
            {
                DockStackerScope page = OpenScope(form);
                ((NodeInfo)page.Tag).ModbusBase.scopeTask.channelDef = new[] { 1, 2, 3, 5, 13, 0, 0, 0 };
                // Samples: low 0xFFFF with high 0, then low 0 with high -1; channel 5 is 16-bit fixed point.
                // SrefL (3) is followed by channel 5 and ObjPosL (13) by no channel: neither has a high word.
                Call(page, "ModbusClient_ReadStackScope", 5, 2, new short[,] { { -1, 0 }, { 0, -1 }, { -1, 5 }, { 4096, -8192 }, { 7, -1 } });
                WaveformGraph graph = Field<WaveformGraph>(page, "waveformGraph1");
                Assert.Equal(new double[] { 65535, -65536 }, ((XYPlot)graph.Plots[0]).GetYData());
                Assert.Equal(new double[] { 0, 0 }, ((XYPlot)graph.Plots[1]).GetYData());
                Assert.Equal(new double[] { 65535, 5 }, ((XYPlot)graph.Plots[2]).GetYData());
                Assert.Equal(new double[] { 0.5, -1 }, ((XYPlot)graph.Plots[3]).GetYData());
                Assert.Equal(new double[] { 7, 65535 }, ((XYPlot)graph.Plots[4]).GetYData());
            }
        }

        [Fact]
        public void OnlyLowWordChannelsGoToTheSecondYAxis()
        {
            using (MainForm form = new MainForm())
            {
                DockStackerScope page = OpenScope(form);
                // The numbers are the SelectedIndex values for comboBox1 to comboBox8.
                int[] choice = { 11, 12, 13, 14, 23, 0, 24, 3 };
                for (int i = 0; i < 8; i++)
                {
                    Field<ComboBox>(page, "comboBox" + (i + 1)).SelectedIndex = choice[i];
                }
                Call(page, "SetPlotYAxis");
                YAxis y1 = Field<YAxis>(page, "yAxis1"), y2 = Field<YAxis>(page, "yAxis2");
                // Plots whose choice is 11, 13 or 3 go to yAxis2; those with 12, 14, 23, 0 or 24
                // stay on yAxis1.
                Assert.Equal(new[] { y2, y1, y2, y1, y1, y1, y1, y2 }, Field<WaveformGraph>(page, "waveformGraph1").Plots.Select(p => p.YAxis));
            }
        }
    }
}
