/*
 * Checks project files and the main window's project tree. It covers creating a project with a
 * database per device and loading it into nodes with the pages of each device type. It also covers
 * opening and reusing docked pages, the history list, Save As and a failed load. CreateProject
 * builds each test's project in a new temporary folder, and Find locates controls inside the form.
 */
using StepDriver;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Devices are named Axis1, Axis2 … with addresses 1, 2 … in the order of the types given.
        /// </summary>
        private static string CreateProject(params string[] types)
        {
            UiHelper.InstallDrivers();
            string dir = Path.Combine(UiHelper.NewTempDir(), "Line1");
            ProjectHelper.CreateProject(dir, new ProjectPara(null, "TCP", "127.0.0.1", "115200"),
                types.Select((t, i) => new DeviceInfo("Axis" + (i + 1), t, (i + 1).ToString(), "1.0")).ToList());
            return Path.Combine(dir, "Line1.stproj");
        }

        internal static T Find<T>(Control parent) where T : Control
        {
            // Searches depth-first: each child is tested before its own children, and the first
            // match wins. It returns null when the tree holds none.
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Fact]
        public void NewProjectWritesTheProjectFileAndADatabasePerDevice()
        {
            string path = CreateProject("INPRIME", "EP6_Pos");
            XElement root = XElement.Load(path);
            // The root carries the project name Line1 and one Device element per device, in
            // creation order.
            Assert.Equal("Line1", root.Attribute("Name").Value);
            Assert.Equal(new[] { "Axis1", "Axis2" }, root.Elements("Device").Select(d => d.Attribute("Name").Value));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(path), "Devices", "Axis2", "database.db")));
        }

        [Fact]
        public void OpeningShowsEachDeviceWithThePagesOfItsTypeAndRecordsIt()
        {
            string path = CreateProject("INPRIME", "EP6_Pos", "S200C");
            XElement root = XElement.Load(path);
            // A device of type X1 is added by hand. The program has no pages for that type, so its
            // node must stay empty.
            root.Add(new XElement("Device", new XAttribute("Name", "Other"), new XAttribute("Type", "X1"), new XAttribute("Address", "9"), new XAttribute("Version", "1")));
            root.Save(path);
            using (MainForm form = new MainForm())
            {
                Assert.True(form.LoadProject(path));
                TreeNode project = Find<TreeView>(form).Nodes[0];
                // Node text is the device name with its address in brackets.
                Assert.Equal(new[] { "Axis1[1]", "Axis2[2]", "Axis3[3]", "Other[9]" }, project.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("DockWizard", project.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal(new[] { "DockPosControl", "DockPara", "DockIOPara", "DockScope", "DockAutoTune", "DockStackerWizard" }, project.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Equal(new[] { "DockStackerControl", "DockStackerScope" }, project.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Name));
                Assert.Empty(project.Nodes[3].Nodes);

                // A node whose page class is not in the program opens nothing.
                form.OpenPage(project.Nodes[0].Nodes["DockControl"]);
                Assert.Empty(Find<DockPanel>(form).Contents);

                ListView history = Find<ListView>(form);
                // Loading records the path in the history list; deleting it and reloading the list
                // removes it.
                Assert.Contains(path, history.Items.Cast<ListViewItem>().Select(i => i.Text));
                ProjectHelper.DeleteHistory(path);
                ProjectHelper.LoadHistoryProject(history);
                Assert.DoesNotContain(path, history.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void EachPageInTheProgramOpensFromItsNode()
        {
            string path = CreateProject("INPRIME", "EP6_Pos", "S200C");
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.True(form.LoadProject(path));
                TreeNode project = Find<TreeView>(form).Nodes[0];
                // Any dialogs raised while opening pages are closed by CloseDialogs, so the test
                // does not block.
                UiHelper.CloseDialogs(() =>
                {
                    form.OpenPage(project.Nodes[0].Nodes["DockWizard"]);
                    form.OpenPage(project.Nodes[1].Nodes["DockPosControl"]);
                    form.OpenPage(project.Nodes[1].Nodes["DockIOPara"]);
                    form.OpenPage(project.Nodes[2].Nodes["DockStackerScope"]);
                });
                IDockContent[] pages = Find<DockPanel>(form).Contents.ToArray();
                // The pages appear in Contents in the order they were opened.
                Assert.Equal(new[] { typeof(DockWizard), typeof(DockPosControl), typeof(DockIOPara), typeof(DockStackerScope) }, pages.Select(p => p.GetType()));
                // Each page gets its device's NodeInfo.
                Assert.Equal(new[] { 0, 1, 1, 2 }.Select(i => project.Nodes[i].Tag), pages.Select(p => ((Form)p).Tag));

                // An open page is shown again, not opened twice; a closed one opens anew.
                form.OpenPage(project.Nodes[0].Nodes["DockWizard"]);
                Assert.Equal(pages, Find<DockPanel>(form).Contents);
                Assert.Same(pages[0], pages[0].DockHandler.Pane.ActiveContent);
                ((Form)pages[2]).Close();
                UiHelper.CloseDialogs(() => form.OpenPage(project.Nodes[1].Nodes["DockIOPara"]));
                // Reopening the closed DockIOPara docks a new instance: the count is back to 4,
                // and the closed form is not among them.
                Assert.Equal(4, Find<DockPanel>(form).Contents.Count);
                Assert.DoesNotContain(pages[2], Find<DockPanel>(form).Contents);
            }
        }

        [Fact]
        public void SaveAsWritesTheCopyUnderTheNewName()
        {
            string path = CreateProject("EP6_Pos");
            // Line2 lies beside Line1 in the temporary folder, so this saves a copy into another
            // folder.
            string target = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(path)), "Line2", "Line2.stproj");
            TreeView tree = new TreeView();
            Assert.True(ProjectHelper.LoadProject(path, tree));
            ProjectHelper.SaveAsProject(path, target, tree);
            Assert.Equal("Line2", XElement.Load(target).Attribute("Name").Value);
            // Only the project file is renamed: no Line1.stproj appears in the target, device
            // databases are copied, and the source stays.
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(target), "Line1.stproj")));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(target), "Devices", "Axis1", "database.db")));
            Assert.True(File.Exists(path));

            // In the project's own folder: nothing to copy, and the original stays.
            string beside = Path.Combine(Path.GetDirectoryName(path), "Line3.stproj");
            // Saving into the same folder shows no dialog and writes the file under the new name.
            Assert.Empty(UiHelper.CloseDialogs(() => ProjectHelper.SaveAsProject(path, beside, tree)));
            Assert.Equal("Line3", XElement.Load(beside).Attribute("Name").Value);
            Assert.True(File.Exists(path));
        }

        [Fact]
        public void AProjectMissingAnAttributeShowsTheLoadError()
        {
            string path = CreateProject("EP6_Pos");
            XElement root = XElement.Load(path);
            // Removing one Device attribute is enough to make the load fail.
            root.Element("Device").Attribute("Version").Remove();
            root.Save(path);
            bool loaded = true;
            List<string> shown = UiHelper.CloseDialogs(() => loaded = ProjectHelper.LoadProject(path, new TreeView()));
            Assert.False(loaded);
            // Exactly one dialog, the load error, is shown.
            Assert.Single(shown);
        }
    }
}
