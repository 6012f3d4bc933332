using StepDriver.Comm;
using System;
using System.Windows.Forms;

namespace StepDriver
{
    /// <summary>
    /// Progress of a task of the link in Tag (a ModbusBase): follows ProgressChange while shown and
    /// closes itself on ProgressComplete.
    /// </summary>
    public class DialogProgress : Form
    {
        private readonly Label lblState = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private int count;

        public DialogProgress()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 70);
            lblState.SetBounds(12, 10, 336, 20);
            progressBar.SetBounds(12, 36, 336, 22);
            Controls.Add(lblState);
            Controls.Add(progressBar);
        }

        /// <summary>
        /// count: steps the task reports; the bar runs to count.
        /// </summary>
        public void Init(string text, int count)
        {
            Init(text, count, count);
        }

        /// <summary>
        /// count: steps the task reports; max: the bar's full scale, to which the steps are scaled.
        /// </summary>
        public void Init(string text, int count, int max)
        {
            Text = text;
            lblState.Text = text;
            this.count = Math.Max(count, 1);
            progressBar.Maximum = Math.Max(max, 1);
            progressBar.Value = 0;
        }

        /// <summary>
        /// The pages show one dialog again and again, so it follows the link each time it is shown.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                ModbusBase modbus = (ModbusBase)Tag;
                modbus.ProgressChange += Modbus_ProgressChange;
                modbus.ProgressComplete += Modbus_ProgressComplete;
            }
        }

        private void Modbus_ProgressChange(string state, int progress)
        {
            lblState.Text = Text + "  " + state;
            progressBar.Value = Math.Min(progressBar.Maximum, Math.Max(0, progress * progressBar.Maximum / count));
        }

        private void Modbus_ProgressComplete(object task)
        {
            ModbusBase modbus = (ModbusBase)Tag;
            modbus.ProgressChange -= Modbus_ProgressChange;
            modbus.ProgressComplete -= Modbus_ProgressComplete;
            DialogResult = DialogResult.OK;
        }
    }
}
