/*
 * Tests both Modbus link classes, TCP and RTU over a pseudo-terminal, against the DriveSim
 * process. It covers connecting, register and coil access, the paged configuration read, scope
 * sampling, RTU framing and failing links. Each link event becomes a text line in one blocking
 * queue, and Next waits for the next line with a given prefix, so a test reads as requests
 * followed by expected event texts. xUnit builds a fresh instance per test, and Dispose closes
 * that test's link and stops its processes.
 */
using StepDriver;
using StepDriver.Comm;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The drive links (ModbusClient over TCP port 502, ModbusRtu over a socat pty pair) against the
    /// drive stand-in stubs/DriveSim. The serial side needs stubs/ptyshim preloaded into the test
    /// host (Tests.csproj does that through its run settings).
    /// </summary>
    [Collection("Drive")]
    public class ModbusTests : IDisposable
    {
        /// <summary>Runs posted events at once on the posting thread.</summary>
        private class InlineContext : SynchronizationContext
        {
            /// <summary>
            /// Running the callback inline delivers link events on the thread that raises them,
            /// with no message loop to pump.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                d(state);
            }
        }

        /// <summary>
        /// DriveSim on 127.0.0.1:502 and on the far side of a fresh pty pair whose near side is Tty.
        /// </summary>
        private sealed class DriveStandIn : IDisposable
        {
            /// <summary>
            /// A random 8-character suffix keeps this instance's pty path apart from any other. The
            /// drive's end is the same path with -sim appended.
            /// </summary>
            public readonly string Tty = "/tmp/ttyDRIVE-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            private readonly Process socat, sim;

            public DriveStandIn(string options = "", bool answer = true)
            {
                // socat joins two ptys and links them at Tty and Tty-sim, so bytes written on one
                // side are read on the other.
                socat = Start("socat", $"pty,raw,echo=0,link={Tty} pty,raw,echo=0,link={Tty}-sim");
                // Waits up to 5 s (50 × 100 ms) for the -sim link to appear. If it never does, the
                // constructor goes on and the later connect fails.
                for (int i = 0; i < 50 && !File.Exists(Tty + "-sim"); i++)
                {
                    Thread.Sleep(100);
                }
                // With answer false only the ptys exist, so nothing answers on the serial side and
                // sim stays null.
                if (answer)
                {
                    sim = Start("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DriveSim.exe")}\" --tcp 127.0.0.1:502 --serial {Tty}-sim {options}");
                    string line;
                    // Reads standard output until a line contains ready. A null line means output
                    // ended first, so the error output goes into the failure message.
                    while ((line = sim.StandardOutput.ReadLine()) != null && !line.Contains("ready"))
                    {
                    }
                    if (line == null)
                    {
                        Assert.Fail("DriveSim did not start: " + sim.StandardError.ReadToEnd());
                    }
                }
            }

            private static Process Start(string file, string args)
            {
                return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            }

            public void Stop()
            {
                // Kills only the drive process and leaves socat running, so the pty stays in place
                // while the link loses its peer.
                sim.Kill();
                sim.WaitForExit();
            }

            public void Dispose()
            {
                // sim is null when nothing answers, and either process may already have ended, so
                // only those still running are killed.
                foreach (Process p in new[] { sim, socat }.Where(p => p != null && !p.HasExited))
                {
                    p.Kill();
                    p.WaitForExit();
                }
            }
        }

        private DriveStandIn drive;
        private ModbusBase link;
        private readonly BlockingCollection<string> events = new BlockingCollection<string>();

        private ModbusBase NewLink(string kind)
        {
            SynchronizationContext old = SynchronizationContext.Current;
            // The link is built while InlineContext is current, and the previous context is put
            // back right after. Any context the link takes at construction therefore posts events
            // inline.
            SynchronizationContext.SetSynchronizationContext(new InlineContext());
            link = kind == "tcp" ? new ModbusClient() : (ModbusBase)new ModbusRtu();
            SynchronizationContext.SetSynchronizationContext(old);
            link.ConnectStateChange += (s, online, commErr) => events.Add($"state {online} {commErr}");
            link.ReadReg += (slave, code, address, regs) => events.Add($"read {slave} {code} {address}: {string.Join(",", regs)}");
            link.WriteReg += (slave, address, value) => events.Add($"write {slave} {address} {value}");
            link.ProgressComplete += task => events.Add("complete");
            return link;
        }

        private void Open(string kind, string options = "")
        {
            drive = new DriveStandIn(options);
            NewLink(kind);
            // The assertion message names the preload the serial side needs, the usual reason a
            // serial connect fails here.
            Assert.True(kind == "tcp" ? link.Connect("127.0.0.1") : link.Connect(drive.Tty, 115200, 1), "no link (serial: ptyshim preloaded?)");
            // A successful connect must first raise online with no communication error.
            Assert.Equal("state True False", Next("state"));
        }

        /// <summary>The next event starting with prefix (others are passed over), null after timeout ms.</summary>
        private string Next(string prefix, int timeout = 5000)
        {
            string e;
            // Events without the prefix are taken and dropped, so a later Next cannot see them. A
            // timeout returns null, which then fails the caller's Assert.Equal.
            while (events.TryTake(out e, timeout))
            {
                if (e.StartsWith(prefix))
                {
                    return e;
                }
            }
            return null;
        }

        public void Dispose()
        {
            link?.Close();
            drive?.Dispose();
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void ConnectsReadsTheHeartbeatRegisterAndCloses(string kind)
        {
            Open(kind);
            Assert.True(link.ConnectState);
            // The overload without a slave reads slave 1. 0x2B80 is 11136, and function code 4 is
            // the Modbus read of input registers.
            link.StartReadState(0x2B80, 1);
            Assert.Equal("read 1 4 11136: 0", Next("read"));
            link.Close();
            Assert.Equal("state False False", Next("state"));
        }

        [Fact]
        public void AStateReadTheDriveRefusesIsDroppedAndTheNextIsRead()
        {
            Open("tcp");
            // More registers than a Modbus read may ask for: the stand-in answers with an exception.
            link.StartReadState(1, 0x2B80, 200);
            // Had the refused read raised a read event, Next would return it first. The expected
            // text is the second request's, so the first read was dropped and the link kept
            // working.
            link.StartReadState(1, 0x2B80, 1);
            Assert.Equal("read 1 4 11136: 0", Next("read"));
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void WritesAndReadsBackRegistersAndCoilsOfTheSlaveNamed(string kind)
        {
            Open(kind);
            link.StartWriteReg(2, 9100, 1);
            Assert.Equal("write 2 9100 1", Next("write"));
            // A coil written true is reported as 65280 (0xFF00), the Modbus value for ON.
            link.StartWriteBit(2, 3, true);
            Assert.Equal("write 2 3 65280", Next("write"));
            // StartReadPara uses function 3, holding registers; StartReadState uses function 4,
            // input registers.
            link.StartReadPara(2, 9100, 1);
            Assert.Equal("read 2 3 9100: 1", Next("read"));
            link.StartReadState(2, 10000, 2);
            Assert.Equal("read 2 4 10000: 8,0", Next("read"));
            // Slave 1 still reads 0 at 9100, so the write above reached only slave 2.
            link.StartReadPara(1, 9100, 1);
            Assert.Equal("read 1 3 9100: 0", Next("read"));
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void ReadsFaultsParametersAndEnumsPageByPageInBothLanguages(string kind)
        {
            Open(kind);
            // Setting start launches the configuration read. It takes many requests, hence the 30
            // s wait for complete.
            link.paraCfgHandleTask.start = true;
            Assert.Equal("complete", Next("complete", 30000));
            ModbusBase.ParaCfgHandleTask cfg = link.paraCfgHandleTask;
            Assert.True(cfg.result);
            // Faults come in pages of 5 (8 = 5 + 3), the code being the position.
            Assert.Equal(Enumerable.Range(0, 8), cfg.FaultCfg.Select(f => f.code));
            Assert.Equal(("位置超差", "Position error"), (cfg.FaultCfg[6].name, cfg.FaultCfg[6].nameEn));
            Assert.Equal(31, cfg.ParaCfg.Count);
            ModbusBase.ParaModel current = cfg.ParaCfg.Single(p => p.funCode == "P20.01");
            // One tuple checks name, English name, address, min, default, max, dot, unit and
            // cIndex together.
            Assert.Equal(("额定电流", "Rated current", 2001, 1, 30, 80, 1, "A", 0), (current.name, current.nameEn, current.address, current.min, current.def, current.max, current.dot, current.unit, current.cIndex));
            // Rank 8: signed values.
            Assert.Equal(-30000, cfg.ParaCfg.Single(p => p.address == 4012).def);
            // Every table a parameter names, the highest (7) too; table 4 has 16 items (pages of 15).
            Assert.Equal(Enumerable.Range(1, 7), cfg.ParaEnumCfg.Select(e => e.cIndex).Distinct());
            // Table 4 holds values 0 to 15, so its sixteenth item can only come from a second
            // page.
            ModbusBase.ParaEnumModel last = cfg.ParaEnumCfg.Where(e => e.cIndex == 4).Last();
            Assert.Equal((15, "15:51200步/转", "15:51200/rev"), (last.value, last.name, last.nameEn));
            Assert.Equal("4:115200", cfg.ParaEnumCfg.Last().nameEn);
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void ADriveWithoutTheExtendedPagesIsReadInTheOldLayout(string kind)
        {
            // With --old, DriveSim answers only the original configuration layout, and the link
            // must still read it, leaving the default at 0.
            Open(kind, "--old");
            link.paraCfgHandleTask.start = true;
            Assert.Equal("complete", Next("complete", 30000));
            Assert.True(link.paraCfgHandleTask.result);
            ModbusBase.ParaModel current = link.paraCfgHandleTask.ParaCfg.Single(p => p.funCode == "P20.01");
            // The old record has no default.
            Assert.Equal(("Rated current", 1, 0, 80), (current.nameEn, current.min, current.def, current.max));
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void ScopeSamplesArriveScaledPerChannel(string kind)
        {
            Open(kind);
            link.scopeTask.channelNum = 2;
            link.scopeTask.interval = 10;
            link.scopeTask.channelDef[0] = 5;
            link.scopeTask.channelDef[1] = 6;
            // The scope settings are filled in before enable. GetScopeData is polled because it
            // returns null until samples are there.
            link.scopeTask.enable = true;
            double[,] data = null;
            for (int i = 0; i < 50 && (data = link.GetScopeData()) == null; i++)
            {
                Thread.Sleep(100);
            }
            link.scopeTask.enable = false;
            // The array is channels by samples, 2 × 50.
            Assert.Equal((2, 50), (data.GetLength(0), data.GetLength(1)));
            // The stand-in's sine has amplitude 1 on channel 1 and 2 on channel 2 (raw / 2048).
            double[] peak = new[] { 0, 1 }.Select(c => Enumerable.Range(0, 50).Max(i => Math.Abs(data[c, i]))).ToArray();
            // Ranges rather than exact peaks allow for samples that miss the top of the sine.
            Assert.InRange(peak[0], 0.9, 1.0);
            Assert.InRange(peak[1], 1.8, 2.0);
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void StackScopeRaisesEightChannelsOfLittleEndianSamples(string kind)
        {
            Open(kind);
            short[,] data = null;
            ManualResetEvent got = new ManualResetEvent(false);
            link.ReadStackScope += (channels, samples, d) => { data = d; got.Set(); };
            link.scopeTask.channelDef = new[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            link.scopeTask.channelNum = 8;
            link.scopeTask.interval = 10;
            // type 1 selects the stack scope, delivered through the ReadStackScope event; the
            // handler keeps the data and signals the wait.
            link.scopeTask.type = 1;
            link.scopeTask.enable = true;
            Assert.True(got.WaitOne(5000));
            link.scopeTask.enable = false;
            Assert.Equal((8, 50), (data.GetLength(0), data.GetLength(1)));
            // Amplitude 1000 per channel number.
            Assert.InRange(Enumerable.Range(0, 50).Max(i => Math.Abs((int)data[7, i])), 7200, 8000);
        }

        [Fact]
        public void RtuFramesEndInTheModbusCrcLowByteFirst()
        {
            // The frame is slave 1, function 3, start address 0x0000 and count 0x000A, followed by
            // the two CRC bytes.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, new ModbusRtu().PackReadHoldReg(0, 10));
        }

        [Fact]
        public void ConnectFailsSoonWhenNothingAnswers()
        {
            // The listener accepts TCP connections on port 502 but never answers, so the connect
            // must give up by itself.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 502);
            silent.Start();
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                Assert.False(((ModbusClient)NewLink("tcp")).Connect("127.0.0.1", 500, 200));
                // A pty with nothing behind it does the same for the serial link.
                drive = new DriveStandIn(answer: false);
                Assert.False(NewLink("rtu").Connect(drive.Tty, 115200, 1));
            }
            finally
            {
                silent.Stop();
            }
            // Both failures together must take under 3 s, and a failed connect raises no event at
            // all.
            Assert.InRange(watch.ElapsedMilliseconds, 0, 3000);
            Assert.Empty(events);
        }

        [Theory]
        [InlineData("tcp")]
        [InlineData("rtu")]
        public void StoppingTheStandInBringsTheLinkDownWithACommunicationError(string kind)
        {
            Open(kind);
            drive.Stop();
            // The drive going away must bring the link down with the communication-error flag set
            // within 10 s.
            Assert.Equal("state False True", Next("state", 10000));
            Assert.False(link.ConnectState);
        }
    }
}
