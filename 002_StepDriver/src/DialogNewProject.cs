/*
 * Builds the new-project dialog in code. The device grid's Type column offers the names of the
 * folders under Drivers beside the program. OK runs Accept, which rebuilds Devices from the grid
 * and checks the entries. Only when the checks pass does it set ProjectDir, ProjectPara and
 * DialogResult.OK, which closes the modal dialog. The caller reads the three properties after
 * ShowDialog returns OK.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace StepDriver
{
    /// <summary>
    /// Asks for what ProjectHelper.CreateProject needs: the project folder, the link (TCP, or a
    /// serial port and baud rate) and the devices.
    /// </summary>
    public class DialogNewProject : Form
    {
        private readonly TextBox txtDir = new TextBox();
        private readonly ComboBox cmbType = new ComboBox();
        private readonly TextBox txtPort = new TextBox();
        private readonly ComboBox cmbBaud = new ComboBox();
        private readonly DataGridView dgvDevices = new DataGridView();

        /// <summary>
        /// Both stay null until Accept passes its checks, so they are only meaningful after an OK
        /// result.
        /// </summary>
        public string ProjectDir { get; private set; }
        public ProjectPara ProjectPara { get; private set; }
        /// <summary>
        /// Cleared and refilled from the grid on every OK click, before the checks run.
        /// </summary>
        public List<DeviceInfo> Devices { get; } = new List<DeviceInfo>();

        public DialogNewProject()
        {
            Text = T("DialogNewProject.Text");
            ClientSize = new System.Drawing.Size(560, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // AddRow rows sit 30 px apart (tops 10, 40, 70, 100), each with its caption at x 10
            // and its control at x 120.
            AddRow(T("DialogNewProject.Folder"), txtDir, 10);
            // AddRow gave the box a width of 160; it is widened here so it ends at x 450, just
            // before the browse button at 460.
            txtDir.Width = 330;
            Button btnBrowse = new Button { Text = "...", Left = 460, Top = 10, Width = 40 };
            btnBrowse.Click += (s, e) =>
            {
                // The using block disposes the folder dialog whether or not a folder was picked.
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        txtDir.Text = dialog.SelectedPath;
                    }
                }
            };
            Controls.Add(btnBrowse);
            AddRow(T("DialogNewProject.LinkType"), cmbType, 40);
            // The combo boxes keep the default DropDown style, so the Text that Accept passes on
            // can be typed text rather than a listed item.
            cmbType.Items.AddRange(new object[] { "TCP", "RTU" });
            cmbType.SelectedIndex = 0;
            // For TCP this box holds the address; for RTU it holds the serial port name. MainForm
            // passes it to Connect either way.
            AddRow(T("DialogNewProject.Port"), txtPort, 70);
            txtPort.Text = "127.0.0.1";
            AddRow(T("DialogNewProject.Baud"), cmbBaud, 100);
            cmbBaud.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            // Index 4 is "115200".
            cmbBaud.SelectedIndex = 4;

            dgvDevices.SetBounds(10, 135, 540, 215);
            // The column name, not the header, is the key that Cell reads.
            dgvDevices.Columns.Add("Name", T("DialogNewProject.colName"));
            DataGridViewComboBoxColumn colType = new DataGridViewComboBoxColumn { Name = "Type", HeaderText = T("DialogNewProject.colType") };
            // The types whose driver database ships beside the program.
            foreach (string dir in Directory.GetDirectories(Path.Combine(Application.StartupPath, "Drivers")))
            {
                // GetFileName on a folder path returns its last segment, so a folder ...\Drivers\X
                // offers X. Directory.GetDirectories throws DirectoryNotFoundException when
                // Drivers is missing, so the dialog cannot be built in that case.
                colType.Items.Add(Path.GetFileName(dir));
            }
            dgvDevices.Columns.Add(colType);
            dgvDevices.Columns.Add("Address", T("DialogNewProject.colAddress"));
            dgvDevices.Columns.Add("Version", T("DialogNewProject.colVersion"));
            Controls.Add(dgvDevices);

            // OK has no DialogResult, so a click only runs Accept; the dialog closes only when
            // Accept sets DialogResult itself.
            Button btnOK = new Button { Text = T("DialogNewProject.OK"), Left = 370, Top = 362, Width = 85 };
            btnOK.Click += (s, e) => Accept();
            // Cancel closes the dialog through its DialogResult without running Accept, leaving
            // ProjectDir and ProjectPara unset.
            Button btnCancel = new Button { Text = T("DialogNewProject.Cancel"), Left = 465, Top = 362, Width = 85, DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // With these set, Enter runs Accept and Esc cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private static string T(string key)
        {
            // Looks up the text in the language current at each call; the dialog's own texts are
            // fetched only once, in the constructor.
            return ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, key);
        }

        private void AddRow(string caption, Control control, int top)
        {
            // The caption is moved down 3 px to line up with the 24 px tall control.
            Controls.Add(new Label { Text = caption, Left = 10, Top = top + 3, Width = 110 });
            control.SetBounds(120, top, 160, 24);
            Controls.Add(control);
        }

        private void Accept()
        {
            Devices.Clear();
            foreach (DataGridViewRow row in dgvDevices.Rows)
            {
                // The grid's empty new-row placeholder is left out.
                if (!row.IsNewRow)
                {
                    Devices.Add(new DeviceInfo(Cell(row, "Name"), Cell(row, "Type"), Cell(row, "Address"), Cell(row, "Version")));
                }
            }
            // The folder must be non-blank and there must be at least one device, each with a name
            // and a type; address and version may be empty. Cell has already trimmed the values,
            // so a name made only of spaces counts as empty.
            if (txtDir.Text.Trim() == "" || Devices.Count == 0 || Devices.Exists(d => d.Name == "" || d.Type == ""))
            {
                MessageBox.Show(this, T("DialogNewProject.TipIncomplete"), T("WindowsMessage.Tips"));
                return;
            }
            // GetFullPath makes a relative entry absolute against the current directory, e.g.
            // Motor typed while the current directory is C:\P gives C:\P\Motor.
            ProjectDir = Path.GetFullPath(txtDir.Text.Trim());
            ProjectPara = new ProjectPara(null, cmbType.Text, txtPort.Text.Trim(), cmbBaud.Text);
            // Setting DialogResult on a modal form closes it, and ShowDialog then returns OK.
            DialogResult = DialogResult.OK;
        }

        private static string Cell(DataGridViewRow row, string column)
        {
            // A cell that was never edited holds null, which becomes ""; a type cell holds the
            // chosen folder name.
            return (row.Cells[column].Value ?? "").ToString().Trim();
        }
    }
}
