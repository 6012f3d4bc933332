/*
 * Tests the parameter wizard page of an INPRIME device through its main window. OpenWizard builds
 * a temporary project and runs the caller's connect step on the device's ModbusBase, then opens
 * the wizard from its tree node. Field and Call reach DockWizard's private fields and handlers by
 * reflection. Pump runs the message loop until a condition holds, so asynchronous reads, writes
 * and dialogs can finish inside a test. One test talks to the DriveSim process; the others only
 * set ConnectState and check the read and download tasks the wizard prepares.
 */
using StepDriver;
using StepDriver.Comm;
using StepDriver.UserContorl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Puts the class in the "Drive" xUnit collection, so it never runs in parallel with the other
    /// classes there, which also start or reach the simulated drive.
    /// </summary>
    [Collection("Drive")]
    public class DockWizardTests
    {
        /// <summary>
        /// Opens an INPRIME project in the shown main window; connect runs before the wizard opens
        /// (as the device command does), then the wizard opens as a double-click on its node does.
        /// </summary>
        private static DockWizard OpenWizard(MainForm form, Action<ModbusBase> connect)
        {
            // Each call builds a fresh temporary folder, so tests never share a project. The
            // single device Axis1, at address 1, is the first child of the project node, which is
            // why the tree path below is Nodes[0].Nodes[0].
            UiHelper.InstallDrivers();
            string dir = Path.Combine(UiHelper.NewTempDir(), "Line1");
            ProjectHelper.CreateProject(dir, new ProjectPara(null, "TCP", "127.0.0.1", "115200"),
                new List<DeviceInfo> { new DeviceInfo("Axis1", "INPRIME", "1", "1.0") });
            form.Show();
            Assert.True(form.LoadProject(Path.Combine(dir, "Line1.stproj")));
            TreeNode device = ProjectTests.Find<TreeView>(form).Nodes[0].Nodes[0];
            // The caller's connect step runs on the device's own ModbusBase before the page
            // exists, so the wizard opens with the link state already set.
            connect(((NodeInfo)device.Tag).ModbusBase);
            // DoEvents lets messages queued while connecting be handled before the page is opened.
            Application.DoEvents();
            form.OpenPage(device.Nodes["DockWizard"]);
            Application.DoEvents();
            // The wizard must be the only docked content for Contents[0] to be it; any other page
            // there would break this cast.
            return (DockWizard)ProjectTests.Find<DockPanel>(form).Contents[0];
        }

        private static T Field<T>(DockWizard page, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field ends in a
            // NullReferenceException rather than a clear message.
            return (T)typeof(DockWizard).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        private static void Call(DockWizard page, string method, params object[] args)
        {
            // Exceptions thrown inside the invoked handler reach the test wrapped in a
            // TargetInvocationException.
            typeof(DockWizard).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, args);
        }

        private static ucParaItem Item(DockWizard page, int findex)
        {
            // Single fails both when no item has that FIndex and when two items do.
            return Field<List<ucParaItem>>(page, "listParaItems").Single(i => i.FIndex == findex);
        }

        private static void Pump(Func<bool> done, int tries = 250)
        {
            // The condition is checked before every wait, so a condition that already holds
            // returns at once. If it never holds, the loop ends after tries × 20 ms (5 s by
            // default) without failing, and the caller's assertion reports the problem.
            for (int i = 0; i < tries && !done(); i++)
            {
                Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        private static string T(string key)
        {
            // Looks messages up in the current language, so assertions on dialog text hold
            // whatever language the program runs in.
            return ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, key);
        }

        [Fact]
        public void WizardReadsTheDriveWritesAChangeAndSavesTheChangedList()
        {
            // The simulated drive is a separate process. The finally block kills it and waits for
            // it to exit even when an assertion fails.
            Process sim = UiHelper.StartDrive();
            try
            {
                using (MainForm form = new MainForm())
                {
                    // The upload runs behind DialogProgress, which closes itself when it ends.
                    DockWizard page = OpenWizard(form, m => Assert.True(m.Connect("127.0.0.1")));
                    ModbusBase modbus = ((NodeInfo)page.Tag).ModbusBase;
                    // The five wizard pages hold 4, 8, 5, 5 and 9 parameter items, 31 in all.
                    Assert.Equal(new[] { 4, 8, 5, 5, 9 }, Enumerable.Range(1, 5).Select(i => Field<FlowLayoutPanel>(page, "flowLayoutPanel" + i).Controls.Count));
                    ucParaItem current = Item(page, 2001);
                    Assert.Equal("P20.01 额定电流(A)", current.Controls[0].Controls.OfType<Label>().Single().Text);
                    // NowVal holds the register value, while the label shows the code P20.01 with
                    // its name and unit.
                    Assert.Equal(30, current.NowVal);

                    // An edit is written with the save command after it: the stand-in then holds it.
                    List<int> written = new List<int>();
                    // Only the written addresses are recorded. The handler stays attached for the
                    // rest of the test, so written is cleared before each later check.
                    modbus.WriteReg += (slave, address, value) => written.Add(address);
                    // Setting the cell triggers the writes: register 2001 first, then 10105, two
                    // writes in that order.
                    current.DataTable.Rows[0]["SetVal"] = "4.5";
                    Pump(() => written.Count == 2);
                    Assert.Equal(new[] { 2001, 10105 }, written);
                    // NowVal is zeroed so the Pump condition can tell when the re-read value has
                    // arrived.
                    current.NowVal = 0;
                    UiHelper.CloseDialogs(() => { Call(page, "StartUploadParaList"); Pump(() => current.NowVal != 0); });
                    // 4.5 comes back from the drive as 45, the register value with one decimal
                    // place.
                    Assert.Equal(45, current.NowVal);

                    // Showing the page of the read items writes nothing, though 4.5 is not the
                    // database's value.
                    written.Clear();
                    Field<AeroWizard.WizardPageContainer>(page, "wizardPageContainer1").NextPage();
                    // Only 50 tries (about 1 s) are waited here, since the expected outcome is
                    // that nothing happens.
                    Pump(() => written.Count > 0, 50);
                    Assert.Empty(written);

                    // A click on the last step opens the summary, which lists the edit; Save downloads it.
                    HZH_Controls.Controls.UCStep step = Field<HZH_Controls.Controls.UCStep>(page, "ucStep1");
                    // Refresh repaints the step control before its cached step rectangles are
                    // read.
                    step.Refresh();
                    Rectangle last = step.LstCacheRect[5];
                    // The click lands 5 pixels inside the last step rectangle, index 5, as a real
                    // left click would.
                    Call(page, "ucStep1_MouseDown", step, new MouseEventArgs(MouseButtons.Left, 1, last.X + 5, last.Y + 5, 0));
                    Assert.Equal(5, step.StepIndex);
                    BindingSource changed = Field<BindingSource>(page, "bindingSource1");
                    // In the summary, NowVal holds the shown text "4.5", not the register value.
                    Assert.Contains(changed.Cast<DataRowView>(), r => r["FunCode"].Equals("P20.01") && r["NowVal"].Equals("4.5"));
                    bool done = false;
                    // done is set by the progress-complete event, so Pump can wait for the
                    // download to end.
                    modbus.ProgressComplete += task => done = true;
                    List<string> texts = UiHelper.CloseDialogs(() => { Call(page, "btnSavePara_Click", null, EventArgs.Empty); Pump(() => done); });
                    // CloseDialogs returns the texts of the dialogs it closed, so the success
                    // message must be among them.
                    Assert.True(modbus.paraHandleTask.result);
                    Assert.Contains(T("WindowsMessage.DownloadParamSuccess"), texts);

                    // Offline, an edit only shows the not-connected message.
                    modbus.Close();
                    written.Clear();
                    texts = UiHelper.CloseDialogs(() => current.DataTable.Rows[0]["SetVal"] = "5");
                    Assert.Equal(new[] { T("WindowsMessage.TipDeviceNotConnect") }, texts);
                    Assert.Empty(written);
                }
            }
            finally
            {
                sim.Kill();
                sim.WaitForExit();
            }
        }

        [Fact]
        public void UploadReadsOneBlockPerHundredFromTheFirstToTheLastCode()
        {
            using (MainForm form = new MainForm())
            {
                // Online without a link: the read task is set up and its progress dialog closed.
                ModbusBase modbus = null;
                DockWizard page = null;
                // ConnectState is set by hand with no real link, so the wizard builds its read
                // task while no request reaches a drive. CloseDialogs closes the progress dialog
                // it opens.
                UiHelper.CloseDialogs(() => page = OpenWizard(form, m => { modbus = m; m.ConnectState = true; }), true);
                // No block crosses a hundred. Each block starts at the first present code of its
                // hundred and spans to the last, e.g. 2000+8 covers 2000 to 2007 and 7131+15
                // covers 7131 to 7145.
                Assert.Equal(new[] { "1000+4", "1102+5", "1200+1", "2000+8", "2201+2", "3000+2", "3100+2", "4002+12", "6303+1", "7000+1", "7131+15" },
                    modbus.paraHandleTask.paraList.Select(p => p.funcode + "+" + p.len));
                Assert.All(modbus.paraHandleTask.paraList, p => Assert.Equal(1, p.slaveId));

                // An IO parameter item is read from the IO board (slave 2), in a block of its own.
                Item(page, 2001).IsIOPara = true;
                // The upload is started again with 2001 marked as an IO item. Its read then goes
                // to slave 2 as a one-register block, while slave 1 still reads 2000+8 across it.
                UiHelper.CloseDialogs(() => Call(page, "StartUploadParaList"), true);
                Assert.Equal("2001+1", modbus.paraHandleTask.paraList.Where(p => p.slaveId == 2).Select(p => p.funcode + "+" + p.len).Single());
                Assert.Contains(modbus.paraHandleTask.paraList, p => p.slaveId == 1 && p.funcode == 2000 && p.len == 8);
                // An edit of it is downloaded to the IO board too.
                Item(page, 2001).DataTable.Rows[0]["SetVal"] = "4.5";
                // wizardPage6_Initialize is called as showing the summary step would, so the
                // change list exists when Save runs; the download then holds only 2001, addressed
                // to slave 2.
                Call(page, "wizardPage6_Initialize", null, null);
                Call(page, "btnSavePara_Click", null, EventArgs.Empty);
                Assert.Equal(2, modbus.paraHandleTask.paraList.Single().slaveId);
            }
        }

        [Fact]
        public void ATypedDecimalGivesItsExactRegisterValue()
        {
            using (MainForm form = new MainForm())
            {
                // ConnectState is set only after the page is open, so edits are accepted as
                // online.
                DockWizard page = OpenWizard(form, m => { });
                ((NodeInfo)page.Tag).ModbusBase.ConnectState = true;
                ucParaItem resistance = Item(page, 2002);
                // The item has two decimals, so 1.15 must give register value 115 exactly, and the
                // NowVal cell then shows the typed text too.
                resistance.DataTable.Rows[0]["SetVal"] = "1.15";
                Assert.Equal(115, resistance.SetVal);
                Assert.Equal("1.15", resistance.DataTable.Rows[0]["NowVal"]);

                Call(page, "wizardPage6_Initialize", null, null);
                Call(page, "btnSavePara_Click", null, EventArgs.Empty);
                // Only the one edited item is downloaded, with its register value 115.
                ModbusBase.ParaObj download = ((NodeInfo)page.Tag).ModbusBase.paraHandleTask.paraList.Single();
                Assert.Equal(2002, download.funcode);
                Assert.Equal(115, download.value);

                // A value read from the drive shows as 0.29 and stays 29.
                resistance.NowVal = 29;
                Assert.Equal(29, resistance.NowVal);

                // A value with a choice shows as that choice's name.
                ucParaItem steps = Item(page, 1200);
                // Item 1200 has a choice table, so value 6 shows in both cells as that choice's
                // name, prefixed by its value.
                steps.NowVal = 6;
                steps.SetVal = 6;
                Assert.Equal(("6:3200步/转", "6:3200步/转"), (steps.DataTable.Rows[0]["NowVal"], steps.DataTable.Rows[0]["SetVal"]));
            }
        }

        [Fact]
        public void AClosedWizardReadsNothingWhenTheDriveComesBackOnline()
        {
            using (MainForm form = new MainForm())
            {
                ModbusBase modbus = null;
                DockWizard page = null;
                // The wizard opens online, which starts a read task. Clearing the start flag after
                // closing the page means any later true flag must come from a new read.
                UiHelper.CloseDialogs(() => page = OpenWizard(form, m => { modbus = m; m.ConnectState = true; }), true);
                page.Close();
                modbus.paraHandleTask.start = false;
                UiHelper.CloseDialogs(() =>
                {
                    // OnConnectStateChange is raised by reflection with online true and no
                    // communication error, as when the drive comes back.
                    typeof(ModbusBase).GetMethod("OnConnectStateChange", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(modbus, new object[] { true, false });
                    // The condition is always false, so the loop waits the full 10 tries, about
                    // 200 ms, for any handler to react.
                    Pump(() => false, 10);
                }, true);
                Assert.False(modbus.paraHandleTask.start);
            }
        }
    }
}
