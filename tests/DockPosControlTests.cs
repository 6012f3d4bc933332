using HslCommunication.Controls;
using StepDriver;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The position control page over ModbusClient against the drive stand-in (stubs/DriveSim on
    /// 127.0.0.1:502), whose IO board (slave 2) answers codes 3 and 4 from the same registers.
    /// </summary>
    [Collection("Drive")]
    public class DockPosControlTests : IDisposable
    {
        private readonly Process sim;
        private ModbusClient link;
        private DockPosControl page;

        public DockPosControlTests()
        {
            sim = UiHelper.StartDrive();
        }

        public void Dispose()
        {
            page?.Dispose();
            link?.Close();
            sim.Kill();
            sim.WaitForExit();
        }

        /// <summary>Sends one request to slave 2 of the stand-in on its own connection; returns the words read.</summary>
        private static int[] Board(byte fn, int address, int value)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", 502))
            {
                // The request is a Modbus TCP frame with transaction 1, protocol 0, length 6 and
                // unit 2, followed by the function code, a two-byte address and a two-byte value.
                // For function 6 the value is the word written; for function 3 it is the number of
                // registers to read.
                byte[] f = { 0, 1, 0, 0, 0, 6, 2, fn, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
                client.GetStream().Write(f, 0, f.Length);
                byte[] r = new byte[64];
                int n = client.GetStream().Read(r, 0, r.Length);
                // Data words start after the 7-byte header, the function byte and the byte count,
                // at offset 9. Reading 4 registers returns 17 bytes, and (17 - 9) / 2 gives 4
                // words. Callers using function 6 ignore the result.
                return Enumerable.Range(0, (n - 9) / 2).Select(i => r[9 + 2 * i] << 8 | r[10 + 2 * i]).ToArray();
            }
        }

        private void Open()
        {
            page = new DockPosControl();
            // The link is created under a WinForms context so its events are posted to the UI
            // thread. The test's own context is restored right after, once the link has been
            // built.
            SynchronizationContext test = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            link = new ModbusClient();
            SynchronizationContext.SetSynchronizationContext(test);
            Assert.True(link.Connect("127.0.0.1"));
            // The NodeInfo carries only the link; no project or device is given.
            page.Tag = new NodeInfo(null, null, link);
            page.Show();
        }

        private T Get<T>(string name) where T : Control
        {
            // The search covers all nested controls, and [0] throws if no control has that name.
            return (T)page.Controls.Find(name, true)[0];
        }

        private static void Until(Func<bool> done)
        {
            // Polls for up to 500 × 10 ms, about five seconds, running posted callbacks with
            // DoEvents between checks. The final assert fails if the condition never held.
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private static void Mouse(Control lamp, string what)
        {
            // OnMouseDown and OnMouseUp are protected, so they are called through reflection to
            // press and release at (5, 5) without a real mouse.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lamp, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        [Fact]
        public void ShowsTargetsOutputsStateAndLiveValuesOfTheBoard()
        {
            // Outputs 0, 1, 8 and 10 on: read as inputs, error 5 with inputs 0 and 1.
            Board(6, 10000, 0x0503);
            Board(6, 10001, 1);
            // The high word 1 and the low word 34464 join to 65536 + 34464 = 100000, both as the
            // live position and as the first target.
            Board(6, 10002, 34464);
            // 0xFFFF shows as 65535 in the second target, but as -1 as the live speed.
            Board(6, 10003, 0xFFFF);
            Board(6, 9100, 1);
            // This value becomes the progress bar's Max, independent of the position it shows.
            Board(6, 1411, 50000);
            Open();
            Until(() => Get<NumericUpDown>("numCurrPosition").Value == 100000);
            Assert.Equal(100000, Get<NumericUpDown>("numericUpDown1").Value);
            Assert.Equal(65535, Get<NumericUpDown>("numericUpDown2").Value);
            Assert.Equal(Color.LimeGreen, Get<UserLantern>("userLantern10").LanternBackground);
            Assert.Equal(Color.LightGray, Get<UserLantern>("userLantern9").LanternBackground);
            Assert.True(Get<GroupBox>("grpControl").Enabled);
            Assert.Equal(5, Get<NumericUpDown>("numErrcode").Value);
            Assert.Equal(Color.LimeGreen, Get<UserLantern>("lightState1").LanternBackground);
            Assert.Equal(Color.LightGray, Get<UserLantern>("lightState2").LanternBackground);
            Assert.Equal(-1, Get<NumericUpDown>("numCurrSpeed").Value);
            UserVerticalProgress bar = Get<UserVerticalProgress>("vPrgPosition");
            Assert.Equal((50000, 100000), (bar.Max, bar.Value));

            // A value changed on the board shows at the next state read.
            Board(6, 10002, 34465);
            Until(() => Get<NumericUpDown>("numCurrPosition").Value == 100001);
        }

        [Fact]
        public void ActivateAndDeactivateWriteTheWorkStateAndSwitchTheControls()
        {
            Open();
            GroupBox controls = Get<GroupBox>("grpControl");
            // Nothing has written the work-state register yet, so the controls are expected to be
            // disabled at first.
            Until(() => !controls.Enabled);
            Get<Button>("btnActive").PerformClick();
            Until(() => controls.Enabled);
            // A read of one register at 9100 must return what btnActive wrote.
            Assert.Equal(1, Board(3, 9100, 1)[0]);
            Get<Button>("btnDeactive").PerformClick();
            Until(() => !controls.Enabled);
            Assert.Equal(0, Board(3, 9100, 1)[0]);
        }

        [Fact]
        public void OutputLampsToggleTheirCoilAndLamp4ClearsOnRelease()
        {
            // The work state is preset to 1 so the page opens already active.
            Board(6, 9100, 1);
            Open();
            // Activated: the load's reads have landed.
            Until(() => !Get<Button>("btnActive").Enabled);
            UserLantern lamp3 = Get<UserLantern>("userLantern3"), lamp4 = Get<UserLantern>("userLantern4");
            // Pressing and releasing lamp 3 sets bit 3 (0x08). Holding lamp 4 down adds bit 4
            // (0x10), giving 0x18.
            Mouse(lamp3, "Down");
            Mouse(lamp3, "Up");
            Mouse(lamp4, "Down");
            Until(() => Board(3, 10000, 1)[0] == 0x18);
            // Releasing lamp 4 clears its bit again, leaving 0x08. Pressing lamp 3 a second time
            // toggles bit 3 off, leaving 0.
            Mouse(lamp4, "Up");
            Assert.Equal(Color.LightGray, lamp4.LanternBackground);
            Until(() => Board(3, 10000, 1)[0] == 0x08);
            Mouse(lamp3, "Down");
            Until(() => Board(3, 10000, 1)[0] == 0);
        }

        [Fact]
        public void ATargetIsWrittenToItsRegisterTheFirstAsHighAndLowWord()
        {
            Board(6, 9100, 1);
            Open();
            // Activated: the load's reads have landed.
            Until(() => !Get<Button>("btnActive").Enabled);
            // -2 as a 32-bit value is 0xFFFFFFFE, written as high word 0xFFFF at 10001 and low
            // word 0xFFFE at 10002. The third target goes to 10004 while 10003 stays 0.
            Get<NumericUpDown>("numericUpDown1").Value = -2;
            Get<NumericUpDown>("numericUpDown3").Value = 300;
            Until(() => Board(3, 10001, 4).SequenceEqual(new[] { 0xFFFF, 0xFFFE, 0, 300 }));
            // Read back as the live position, the two words give the signed value again.
            Until(() => Get<NumericUpDown>("numCurrPosition").Value == -2);
        }

        [Fact]
        public void ATargetOutOfRangeLeavesTheTargetsWritable()
        {
            Board(6, 9100, 1);
            Open();
            Until(() => !Get<Button>("btnActive").Enabled);
            // 0x7FFF:0xFFFF is past the first target's ±100000000.
            MethodInfo read = typeof(DockPosControl).GetMethod("I_ReadReg", BindingFlags.NonPublic | BindingFlags.Instance);
            // The joined words 0x7FFF and 0xFFFF make 2147483647. Setting that on the target
            // control throws, and reflection wraps the exception in a TargetInvocationException.
            Assert.Throws<TargetInvocationException>(() => read.Invoke(page, new object[] { 2, 3, 10000, new ushort[] { 0, 0x7FFF, 0xFFFF, 1, 2, 3, 4, 5 } }));
            // After the failed read, a change to the third target must still reach register 10004.
            Get<NumericUpDown>("numericUpDown3").Value = 300;
            Until(() => Board(3, 10004, 1)[0] == 300);
        }

        [Fact]
        public void AClosedPanelNoLongerFollowsTheWorkState()
        {
            Open();
            Button active = Get<Button>("btnActive");
            // With the work state at 0 the activate button is enabled. The test waits for that
            // before closing the page.
            Until(() => active.Enabled);
            bool written = false;
            // The WriteReg event tells the test when the direct write to 9100 has completed.
            link.WriteReg += (slave, address, value) => written |= address == 9100;
            page.Close();
            link.StartWriteReg(2, 9100, 1);
            Until(() => written);
            // An open page would disable btnActive after this write; the closed one must leave it
            // enabled.
            Assert.True(active.Enabled);
        }

        [Theory]
        [InlineData(32767, 32767)]
        [InlineData(32768, -32768)]
        public void SpeedIsSignedFromItsTopBit(int raw, int shown)
        {
            // Values with the top bit set are shown minus 65536, so 32768 becomes -32768, while
            // 32767 is shown as it is.
            Board(6, 10003, raw);
            Open();
            Until(() => Get<NumericUpDown>("numCurrSpeed").Value == shown);
        }
    }
}
