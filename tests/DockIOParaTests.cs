/*
 * Tests the IO parameter page by reaching into its private fields and handlers through reflection.
 * Open creates a project with one EP6_Pos device and hands the page a NodeInfo carrying a link
 * made by the caller. With a plain ModbusBase and ConnectState forced to true, tests inspect the
 * paraHandleTask that Upload or Download queues without any drive present. With a ModbusClient
 * connected to the drive process, values make a full round trip. Modal dialogs are handled by
 * UiHelper.CloseDialogs or by Answer, a timer that acts on each modal form while an action runs.
 * Sharing the xUnit collection "Drive" keeps these tests from running in parallel with the other
 * drive tests.
 */
using StepDriver;
using StepDriver.Comm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The IO parameter page on an EP6_Pos device (the IOParam rows of Drivers/EP6_Pos/database.sql).
    /// </summary>
    [Collection("Drive")]
    public class DockIOParaTests
    {
        /// <summary>
        /// Opens the page on a new project's EP6_Pos device; the link is made under the WinForms
        /// context, so the page's dialogs run its posted events.
        /// </summary>
        private static DockIOPara Open(Func<ModbusBase> newLink)
        {
            // The context is set before newLink runs and is not restored afterwards, so it stays
            // current on the test thread for the rest of the test.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            UiHelper.InstallDrivers();
            string dir = Path.Combine(UiHelper.NewTempDir(), "Line1");
            ProjectPara para = new ProjectPara(Path.Combine(dir, "Line1.stproj"), "TCP", "127.0.0.1", "115200");
            DeviceInfo device = new DeviceInfo("Axis1", "EP6_Pos", "1", "1.0");
            ProjectHelper.CreateProject(dir, para, new List<DeviceInfo> { device });
            // Tag is assigned before Show because the page finds its project, device and link
            // through Tag, and opening while online already reads from the drive.
            DockIOPara page = new DockIOPara { Tag = new NodeInfo(para, device, newLink()) };
            page.Show();
            return page;
        }

        private static T Field<T>(object o, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with a
            // NullReferenceException rather than a clear message.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static DataRow Row(DockIOPara page, string funCode)
        {
            // The DataTable filter is an exact match on FunCode. Indexing [0] throws if no row has
            // that code.
            return Field<DataTable>(page, "dataTable").Select("FunCode = '" + funCode + "'")[0];
        }

        private static string Val(DockIOPara page, string funCode, string column)
        {
            return Row(page, funCode)[column].ToString();
        }

        private static void Click(DockIOPara page, string button)
        {
            Field<Button>(page, button).PerformClick();
        }

        private static string T(string key)
        {
            // Expected texts are looked up in the current language, so assertions hold whichever
            // language GlobalStatics selects.
            return ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, key);
        }

        [Fact]
        public void WrittenValuesAreReadBackFromTheDriveScaledSignedAndNamed()
        {
            // The drive process is killed in the finally block even when an assertion fails.
            Process sim = UiHelper.StartDrive();
            try
            {
                // Opening while online reads at once, behind the progress dialog.
                DockIOPara page = Open(() => { ModbusClient link = new ModbusClient(); Assert.True(link.Connect("127.0.0.1")); return link; });
                ModbusBase modbus = ((NodeInfo)page.Tag).ModbusBase;
                // result reports the outcome of the read done while opening, before any value is
                // compared.
                Assert.True(modbus.paraHandleTask.result);
                Assert.Equal("1:伺服使能", Val(page, "P05.00", "NowVal"));

                // The set covers an enum entry written as "number:name", a plain integer, a
                // one-decimal value and a negative value for both the signed P10.00 and the
                // unsigned P10.01.
                var set = new Dictionary<string, string> { ["P05.00"] = "3:正向超程", ["P05.01"] = "7", ["P05.02"] = "12.5", ["P10.00"] = "-1.5", ["P10.01"] = "-1.5" };
                foreach (var item in set)
                {
                    Row(page, item.Key)["SetVal"] = item.Value;
                }
                Click(page, "btnDownload");
                Assert.True(modbus.paraHandleTask.result);
                foreach (var item in set)
                {
                    // After a successful download each SetVal goes back to "---" and NowVal holds
                    // the written text. NowVal is then overwritten with "0", so only the following
                    // Upload can bring the values back.
                    Assert.Equal(("---", item.Value), (Val(page, item.Key, "SetVal"), Val(page, item.Key, "NowVal")));
                    Row(page, item.Key)["NowVal"] = "0";
                }

                Click(page, "btnUpload");
                // Dot 1 and 2; P10.00 is signed (Rank 8), P10.01 not; 7 has no name in the enum table.
                Assert.Equal(new[] { "3:正向超程", "7", "12.5", "-1.5", "653.86" }, set.Keys.Select(k => Val(page, k, "NowVal")));
                // The page is closed before the link it uses.
                page.Close();
                modbus.Close();
            }
            finally
            {
                sim.Kill();
                sim.WaitForExit();
            }
        }

        [Fact]
        public void ReadsGoToSlave2InBlocksOfAtMostEightThatStayInOneHundred()
        {
            // A plain ModbusBase has no drive behind it. Setting ConnectState below only lets
            // Upload queue its reads so they can be inspected.
            DockIOPara page = Open(() => new ModbusBase());
            DataTable table = Field<DataTable>(page, "dataTable");
            // The table is padded to 11 rows so the indexes can run from 98 to 108 across the 100
            // boundary.
            while (table.Rows.Count < 11)
            {
                table.Rows.Add(table.NewRow());
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                table.Rows[i]["FIndex"] = 98 + i;    // 98, 99, 100 ... 108
            }
            ModbusBase modbus = ((NodeInfo)page.Tag).ModbusBase;
            modbus.ConnectState = true;
            // CloseDialogs closes whatever dialog Upload leaves open, since nothing ever answers
            // the queued reads.
            UiHelper.CloseDialogs(() => Click(page, "btnUpload"));
            // The blocks are 98 to 99 (cut at 100), 100 to 107 (at most eight) and 108 alone, all
            // addressed to slave 2.
            Assert.Equal(new[] { (2, 98, 2), (2, 100, 8), (2, 108, 1) }, modbus.paraHandleTask.paraList.Select(p => (p.slaveId, p.funcode, p.len)));
        }

        [Fact]
        public void WritesSendPendingValuesTimesTenToTheDotCutTowardZero()
        {
            DockIOPara page = Open(() => new ModbusBase());
            ((NodeInfo)page.Tag).ModbusBase.ConnectState = true;
            // The enum text sends its number, 3. "abc" is expected to send nothing, since P05.01
            // (501) is missing from the list.
            Row(page, "P05.00")["SetVal"] = "3:正向超程";
            Row(page, "P05.01")["SetVal"] = "abc";
            // At one decimal, 12.59 gives 125.9, which is cut to 125. At two decimals, -1.559
            // gives -155.9, which becomes -155 and not -156, and 1.15 gives 115.
            Row(page, "P05.02")["SetVal"] = "12.59";
            Row(page, "P10.00")["SetVal"] = "-1.559";
            Row(page, "P10.01")["SetVal"] = "1.15";
            ModbusBase modbus = ((NodeInfo)page.Tag).ModbusBase;
            UiHelper.CloseDialogs(() => Click(page, "btnDownload"));
            // isWritePara marks the queued task as a write rather than a read.
            Assert.True(modbus.paraHandleTask.isWritePara);
            Assert.Equal(new[] { (500, 3), (502, 125), (1000, -155), (1001, 115) }, modbus.paraHandleTask.paraList.Select(p => (p.funcode, p.value)));
        }

        [Fact]
        public void ImportTakesTheCheckedGroupsOfAnExportFileAndRefusesOtherFormats()
        {
            DockIOPara page = Open(() => new ModbusBase());
            string file = Path.Combine(UiHelper.NewTempDir(), "para.csv");
            // The dialog's FileName is set before every click so that each import reads the file
            // written just before it.
            OpenFileDialog dialog = Field<OpenFileDialog>(page, "openFileDialog1");
            List<string> texts = new List<string>();
            Action import = () =>
            {
                dialog.FileName = file;
                texts.AddRange(Answer(() => Click(page, "btnImport"), form =>
                {
                    // Only the group selection dialog gets boxes checked. Every form then has its
                    // accept button pressed if it has one, and Answer closes forms that are still
                    // open.
                    if (form is DialogSelectPara)
                    {
                        CheckedListBox groups = ProjectTests.Find<CheckedListBox>(form);
                        groups.SetItemChecked(0, true);     // P05
                        groups.SetItemChecked(2, true);     // P10
                    }
                    (form.AcceptButton as Button)?.PerformClick();
                }));
            };

            // P06 is not checked, a comma in a name breaks its line, P05.09 is no parameter, and a
            // value equal to the current one is counted but not set.
            File.WriteAllLines(file, new[] { "功能码,参数名称,参数值", "P05.02,DI1,3.5", "P06.01,DO1,1", "P10.00,AI1,offset,2", "P05.09,x,1", "P10.01,AI1,1" });
            import();
            // P05.02 takes 3.5. P06.01 stays "---" because its group is unchecked, and so does
            // P10.00, whose line is broken by the comma. P10.01 also stays "---" because its value
            // equals the current one.
            Assert.Equal(new[] { "3.5", "---", "---", "---" }, new[] { "P05.02", "P06.01", "P10.00", "P10.01" }.Select(k => Val(page, k, "SetVal")));
            // The arguments 2 and 1 correspond to the two counted lines, P05.02 and P10.01, and to
            // the one value actually set.
            Assert.Equal(string.Format(T("WindowsMessage.TipImportParamFormat"), 2, 1), texts.Last());

            // A semicolon-separated line with no header is expected to produce the format error
            // message and not an import.
            File.WriteAllLines(file, new[] { "P05.02;3.5" });
            import();
            Assert.Equal(T("WindowsMessage.TipParamFormatErr"), texts.Last());
        }

        [Fact]
        public void ExportWritesTheTableIntoTheProjectsParamFolder()
        {
            DockIOPara page = Open(() => new ModbusBase());
            // An Explorer.exe on the PATH that keeps its argument.
            string bin = UiHelper.NewTempDir();
            // The shell script is named Explorer.exe so that starting "Explorer.exe" finds it on
            // PATH. It writes its first argument to the file "<script path>.args".
            File.WriteAllText(Path.Combine(bin, "Explorer.exe"), "#!/bin/sh\nprintf '%s' \"$1\" > \"$0.args\"\n");
            // The script must be executable before the page can start it.
            Process.Start("chmod", "+x " + Path.Combine(bin, "Explorer.exe")).WaitForExit();
            // Prepending with ":" is the Unix PATH separator, which puts this folder ahead of any
            // other Explorer.exe.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            // The save dialog takes its proposed name, and the folder is opened.
            List<string> texts = Answer(() => Click(page, "btnExport"), form => (form.AcceptButton as Button)?.PerformClick());
            Assert.Equal(new[] { T("WindowsMessage.TipExportSuccessAndOpen") }, texts);
            // The export is expected in a Param folder beside the project file.
            string folder = Path.Combine(Path.GetDirectoryName(((NodeInfo)page.Tag).ProjectPara.Path), "Param");
            string file = Field<SaveFileDialog>(page, "saveFileDialog1").FileName;
            Assert.Equal(folder, Path.GetDirectoryName(file));
            Assert.Equal("功能码,参数名称,参数值", File.ReadAllLines(file)[0]);
            string args = Path.Combine(bin, "Explorer.exe.args");
            // The script runs as a separate process, so the test polls for its output for up to
            // 100 × 20 ms, about two seconds.
            for (int i = 0; i < 100 && !File.Exists(args); i++)
            {
                Thread.Sleep(20);
            }
            // The page passes "/select," followed by the exported file's full path.
            Assert.Equal("/select," + file, File.ReadAllText(args));
        }

        /// <summary>
        /// Runs the action while a timer lets answer act on each modal dialog (a message box's text
        /// is kept), then closes it if still open; returns the texts.
        /// </summary>
        private static List<string> Answer(Action action, Action<Form> answer)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal forms are handled. The list is copied first because closing a
                    // form removes it from OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Only forms that have a private msgbox_text field give a text; on other
                        // forms GetField returns null and the ?. skips GetValue.
                        string text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
                        if (text != null)
                        {
                            texts.Add(text);
                        }
                        answer(form);
                        // Forms that the answer already closed are not closed a second time.
                        if (form.Visible)
                        {
                            form.Close();
                        }
                    }
                };
                // A WinForms timer ticks through the message loop, which a modal dialog opened by
                // the action keeps running. This lets the handler reach dialogs while the action
                // is still blocked on them. The timer is disposed once the action returns.
                timer.Start();
                action();
            }
            return texts;
        }

        [Fact]
        public void SearchTakesWildcardsAndQuotesAsPlainText()
        {
            DockIOPara page = Open(() => new ModbusBase());
            // Both names contain the digit 5 and a quote, and only the first has a literal percent
            // sign.
            Row(page, "P05.02")["ParaName"] = "滤波5%'A";
            Row(page, "P05.03")["ParaName"] = "滤波50'A";
            Field<ComboBox>(page, "cmbSearch").Text = "5%'";
            // The handler is called directly with a null sender, since only the combo's Text is
            // read by the search.
            typeof(DockIOPara).GetMethod("cmbSearch_SelectedIndexChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
            BindingSource shown = Field<BindingSource>(page, "bindingSource1");
            // If % acted as a wildcard, "5%'" would also match the second name's "50'". Only the
            // row whose name contains the literal text is expected to remain.
            Assert.Equal(new[] { "P05.02" }, shown.Cast<DataRowView>().Select(r => r["FunCode"]));
        }
    }
}
