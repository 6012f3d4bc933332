/*
 * Runs the device context-menu commands of the main window against the simulated drive for one
 * EP6_Pos device. After each command it checks the tree icons and the device's SQLite database.
 */
using StepDriver;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device commands of the main window against the drive stand-in: connect, read the
    /// parameter configuration into the device database, disconnect.
    /// </summary>
    [Collection("Drive")]
    public class MainFormLinkTests
    {
        private static void Pump(Func<bool> done)
        {
            // Waits at most 250 × 20 ms, about 5 s, and returns without failing; the assertions
            // after each call decide.
            for (int i = 0; i < 250 && !done(); i++)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        [Fact]
        public void DeviceCommandsConnectReadTheConfigurationAndDisconnect()
        {
            UiHelper.InstallDrivers();
            string dir = Path.Combine(UiHelper.NewTempDir(), "Line1");
            ProjectHelper.CreateProject(dir, new ProjectPara(null, "TCP", "127.0.0.1", "115200"),
                new System.Collections.Generic.List<DeviceInfo> { new DeviceInfo("Axis1", "EP6_Pos", "1", "1.0") });
            // Each device's database.db lies under Devices and the device name, inside the project
            // folder.
            string db = Path.Combine(dir, "Devices", "Axis1", "database.db");
            Process sim = UiHelper.StartDrive();
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Assert.True(form.LoadProject(Path.Combine(dir, "Line1.stproj")));
                    TreeView tree = ProjectTests.Find<TreeView>(form);
                    TreeNode device = tree.Nodes[0].Nodes[0];
                    // The context menu acts on the selected node, so the device is selected first.
                    // Commands 0, 1 and 2 are used here as connect, disconnect and read
                    // configuration.
                    tree.SelectedNode = device;
                    ToolStripItemCollection commands = tree.ContextMenuStrip.Items;

                    commands[0].PerformClick();
                    Pump(() => device.ImageKey == "device_online.ico");
                    // Connecting marks the device's child nodes online too, not only the device
                    // node.
                    Assert.Equal("device_online.ico", device.Nodes[0].ImageKey);

                    // Reading the configuration ends with exactly one dialog, closed by
                    // CloseDialogs. The database then holds 8 fault rows, a parameter named
                    // Control mode, and enum rows.
                    Assert.Single(UiHelper.CloseDialogs(() => commands[2].PerformClick()));
                    Assert.Equal(8, SQLiteHelper.GetTable(db, "Fault").Rows.Count);
                    Assert.Contains(SQLiteHelper.GetTable(db, "Param").Rows.Cast<System.Data.DataRow>(), r => r["ParaNameEn"].ToString() == "Control mode");
                    Assert.NotEmpty(SQLiteHelper.GetTable(db, "EnumValue").Rows);

                    commands[1].PerformClick();
                    Pump(() => device.ImageKey == "device_offline.ico");
                    Assert.Equal("device_offline.ico", device.ImageKey);

                    // Reading needs a link.
                    Assert.Single(UiHelper.CloseDialogs(() => commands[2].PerformClick()));
                }
            }
            finally
            {
                sim.Kill();
                sim.WaitForExit();
            }
        }
    }
}
