using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

// WinForms under Mono: one UI test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Test helpers for the WinForms code: closing modal message boxes, and the install folder
    /// (Application.StartupPath is the test host's folder here).
    /// </summary>
    public static class UiHelper
    {
        /// <summary>
        /// Runs the action while a WinForms timer closes every modal dialog it opens (the progress
        /// dialog, which closes itself at the end of its task, only if asked); returns the texts
        /// those dialogs showed.
        /// </summary>
        public static List<string> CloseDialogs(Action action, bool progressToo = false)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && (progressToo || !(f is StepDriver.DialogProgress))).ToList())
                    {
                        var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        texts.Add((field?.GetValue(form) as string) ?? form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// Puts the driver databases that the build made beside StepDriver.exe into the folder the
        /// program takes as its own.
        /// </summary>
        public static void InstallDrivers()
        {
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "bin", "Drivers");
            foreach (string file in Directory.GetFiles(built, "database.db", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Application.StartupPath, "Drivers", Path.GetFileName(Path.GetDirectoryName(file)));
                Directory.CreateDirectory(target);
                File.Copy(file, Path.Combine(target, "database.db"), true);
            }
        }

        /// <summary>
        /// Starts the drive stand-in on 127.0.0.1:502 and waits until it answers.
        /// </summary>
        public static System.Diagnostics.Process StartDrive()
        {
            System.Diagnostics.Process sim = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DriveSim.exe") + "\" --tcp 127.0.0.1:502")
                { UseShellExecute = false, RedirectStandardOutput = true });
            while (!(sim.StandardOutput.ReadLine() ?? "ready").Contains("ready"))
            {
            }
            return sim;
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "stepdriver-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
