/*
 * Runs the real update comparison in a separate process and checks the lists it reports. Each test
 * instance gets its own temporary root with an install folder and a server folder, and the test
 * writes files into both. Compare serves the server folder over HTTP on a free port, writes an app
 * config pointing at it, compiles Probe.exe into the install folder and runs it under mono. It
 * then reduces the probe's stderr to sorted "Added", "Cover" and "Delete" lines, with the base
 * address stripped. Dispose deletes the root with everything the run left behind.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    /// <summary>
    /// VersionComparison against the update-server stand-in. It takes Application.StartupPath as the install
    /// folder, so it runs in a small program (Probe.exe) compiled into a temporary install folder; a timer
    /// there closes the MessageBox that a StepDriver.exe in that folder brings.
    /// </summary>
    public class CheckUpdateTests : IDisposable
    {
        /// <summary>
        /// The 100 ms timer closes whatever forms are open. OpenForms is first copied into an
        /// ArrayList because closing a form while enumerating OpenForms would change the collection
        /// under the loop. Each list is written to stderr, which is the only stream Compare reads.
        /// </summary>
        private const string ProbeSource = @"[assembly: System.Reflection.AssemblyProduct(""Probe"")]
class Probe
{
    static void Main()
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) => { foreach (System.Windows.Forms.Form f in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms)) f.Close(); };
        timer.Start();
        CheckUpdate.GetConfig.StartGetConfig();
        CheckUpdate.VersionComparison.Instance.StartComparison((added, cover, delete) =>
        {
            added.ForEach(d => System.Console.Error.WriteLine(""Added "" + d.SavePath + "" "" + d.DownURL));
            cover.ForEach(d => System.Console.Error.WriteLine(""Cover "" + d.SavePath + "" "" + d.DownURL));
            delete.ForEach(d => System.Console.Error.WriteLine(""Delete "" + d));
        });
    }
}";
        /// <summary>
        /// xUnit builds a new class instance for every test, so the GUID in "N" format (32 hex
        /// digits, no dashes) gives each test a root of its own.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "CheckUpdateTests-" + Guid.NewGuid().ToString("N"));
        private string Install => Path.Combine(root, "install");
        private string Server => Path.Combine(root, "server");

        public CheckUpdateTests()
        {
            // CreateDirectory also creates the missing root, so creating the two subfolders is
            // enough.
            Directory.CreateDirectory(Install);
            Directory.CreateDirectory(Server);
        }

        /// <summary>
        /// The delete is recursive and also removes Probe.exe, its config and anything the
        /// comparison created or kept.
        /// </summary>
        public void Dispose() => Directory.Delete(root, true);

        private static void Write(string folder, string path, string text)
        {
            string file = Path.Combine(folder, path);
            // Intermediate folders are created first so that relative paths such as
            // "Drivers/param.txt" can be written in one call.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        /// <summary>Serves Server, runs the comparison in Install; its lists (no other output), sorted, with "/" and "files" for the base address.</summary>
        private string[] Compare()
        {
            TcpListener listener = UpdateServer.Program.Start(Server, "1.1.0.0", "新版本。", 0);
            string baseUrl = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                // The file is named after the executable, so it becomes Probe.exe's app config.
                // Because ServerFileVersion is baseUrl plus "files", download addresses come out
                // as "files/..." once baseUrl is stripped.
                File.WriteAllText(Path.Combine(Install, "Probe.exe.config"), "<configuration><appSettings>" +
                    $"<add key=\"ServerFileList\" value=\"{baseUrl}FileList.json\" /><add key=\"ServerFileVersion\" value=\"{baseUrl}files\" />" +
                    "</appSettings></configuration>");
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                var parameters = new CompilerParameters(new[] { Path.Combine(bin, "CheckUpdate.exe"), Path.Combine(bin, "Utils.dll"), "System.dll", "System.Windows.Forms.dll" }, Path.Combine(Install, "Probe.exe")) { GenerateExecutable = true };
                // A compile failure shows up as a non-empty Errors collection, and the test fails
                // listing those errors.
                Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(parameters, ProbeSource).Errors);

                var start = new ProcessStartInfo("mono", "Probe.exe") { WorkingDirectory = Install, UseShellExecute = false, RedirectStandardError = true };
                // MONO_PATH lets the probe resolve CheckUpdate.exe and Utils.dll from the test's
                // bin folder without copying them into the install folder.
                start.EnvironmentVariables["MONO_PATH"] = bin;
                using (Process probe = Process.Start(start))
                {
                    // Standard error is read to the end before WaitForExit, so a full pipe buffer
                    // cannot leave both processes waiting on each other.
                    string output = probe.StandardError.ReadToEnd();
                    probe.WaitForExit();
                    return output.Replace(baseUrl, "").Replace('\\', '/').Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .Where(l => l.StartsWith("Added ") || l.StartsWith("Cover ") || l.StartsWith("Delete ")).OrderBy(l => l).ToArray();
                }
            }
            finally
            {
                // The listener is stopped even when compiling or running the probe fails.
                listener.Stop();
            }
        }

        [Fact]
        public void ClassifiesLocalFilesAgainstTheServerList()
        {
            // Files with equal text on both sides (readme.txt and Drivers/param.txt) appear in no
            // list. data.txt differs and is covered, extra.txt exists only on the server and is
            // added, and old.txt exists only locally and is deleted. log4net.dll is only local but
            // is still expected in no list.
            Write(Install, "readme.txt", "same");
            Write(Server, "readme.txt", "same");
            Write(Install, "Drivers/param.txt", "same");
            Write(Server, "Drivers/param.txt", "same");
            Write(Install, "data.txt", "old");
            Write(Server, "data.txt", "new");
            Write(Server, "Plugins/extra.txt", "new");
            Write(Install, "old.txt", "gone");
            Write(Install, "log4net.dll", "not compared");

            Assert.Equal(new[]
            {
                $"Added {Install}/Plugins/extra.txt files/Plugins/extra.txt",
                $"Cover {Install}/data.txt files/data.txt",
                $"Delete {Install}/old.txt",
            }, Compare());
            // The probe only prints the Added entry, yet the Plugins folder for the new file
            // already exists once the comparison has run.
            Assert.True(Directory.Exists(Path.Combine(Install, "Plugins")));
        }

        [Fact]
        public void AnInstallAtTheServersVersionIsLeftAsItIs()
        {
            // No references are needed for this one-line program. Its file version equals the
            // version served, so the comparison is expected to report nothing and to leave the
            // extra local folder Old in place.
            var parameters = new CompilerParameters(new string[0], Path.Combine(Install, "StepDriver.exe")) { GenerateExecutable = true };
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "[assembly: System.Reflection.AssemblyFileVersion(\"1.1.0.0\")] class P { static void Main() { } }").Errors);
            Write(Install, "Old/a.txt", "a");
            Write(Server, "b.txt", "b");

            Assert.Empty(Compare());
            Assert.True(File.Exists(Path.Combine(Install, "Old", "a.txt")));
        }

        [Fact]
        public void WithoutAFileListAddressTheUpdaterSaysItCannotReachTheServer()
        {
            // The test host's settings name no ServerFileList.
            using (var form = new CheckUpdate.OnlineUpdate())
            {
                // The expected array holds exactly one dialog text, the one CloseDialogs collects
                // while the form is shown.
                Assert.Equal(new[] { "无法连接到服务器获取数据" }, UiHelper.CloseDialogs(form.Show));
            }
        }

        /// <summary>
        /// Whether the server file sits in its own folder or at the top level, the local folder
        /// Old, which the server lacks, must be gone. Compare's result is ignored; only this side
        /// effect is checked.
        /// </summary>
        [Theory]
        [InlineData("New/b.txt")]
        [InlineData("b.txt")]
        public void RemovesLocalFoldersTheServerLacks(string serverFile)
        {
            Write(Install, "Old/a.txt", "a");
            Write(Server, serverFile, "b");

            Compare();
            Assert.False(Directory.Exists(Path.Combine(Install, "Old")));
        }
    }
}
