/*
 * Docked panel that shows and drives Modbus slave 2 of the node handed over through Tag. On load
 * it attaches to the node's read, write and connection events and requests the output and target
 * block at 10000, the work state at 9100 and register 1411. A 300 ms timer then keeps polling the
 * input block at 10000. I_ReadReg routes each reply by address and function code into lanterns,
 * numeric boxes and the vertical progress bar, while clicks and edits go back out as coil and
 * register writes. Register 9100 enables or disables the output group through setPanelActive, and
 * FormClosing must undo every subscription made in Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StepDriver
{
    public partial class DockPosControl : Docking.DockDocument
    {
        /// <summary>
        /// Communication object taken from the node in Load; every read and write of this panel
        /// goes through it, and its events arrive in the handlers below.
        /// </summary>
        StepDriver.Comm.ModbusBase modbus;

        public DockPosControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the texts of controls that only
            // exist once that method has built them.
            SetLanguage(GlobalStatics.LanguageCode);
        }

        private void DockPosControl_Load(object sender, EventArgs e)
        {
            // Precondition: Tag must hold a NodeInfo before the panel loads; otherwise node is
            // null and the next line throws.
            NodeInfo node = Tag as NodeInfo;
            modbus = node.ModbusBase;

            modbus.ReadReg += I_ReadReg;
            modbus.WriteReg += Modbus_WriteReg;
            modbus.ConnectStateChange += I_ConnectStateChange;
            // The first reads start only when already connected; if offline, I_ConnectStateChange
            // issues the same three reads once the link comes up.
            if (modbus.ConnectState)
            {
                // 读轨迹目标和状态
                modbus.StartReadPara(2, 10000, 8);
                // 工作状态
                modbus.StartReadPara(2, 9100, 1);
                modbus.StartReadPara(2, 1411, 8);

            }
            // Polling starts only after the handlers are attached, so replies to timer reads have
            // somewhere to go.
            timer1.Start();
        }

        private void Modbus_WriteReg(int slave, int address, int value)
        {
            // Mirrors a reported write to the work-state register in the buttons before 9100 is
            // read again; nonzero enables the output group, 0 disables it.
            if (address == 9100)
            {
                setPanelActive(value != 0);
            }
        }

        private void DockPosControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Polling stops first, so no tick queues a new read while the handlers are being
            // removed.
            timer1.Stop();

            // Detaching matters because the modbus object belongs to the node, not to this panel;
            // left attached, its events would keep calling into a closed window.
            modbus.ReadReg -= I_ReadReg;
            modbus.WriteReg -= Modbus_WriteReg;
            modbus.ConnectStateChange -= I_ConnectStateChange;
        }
        
        private void I_ConnectStateChange(object sender, bool online, bool commErr)
        {
            // Repeats the start-up reads on each reconnect to refresh the display; going offline
            // does nothing here, and the controls keep their last values.
            if (online)
            {
                // 读轨迹目标和状态
                modbus.StartReadPara(2, 10000, 8);
                // 工作状态
                modbus.StartReadPara(2, 9100, 1);
                modbus.StartReadPara(2, 1411, 8);
            }
        }

        void SetLightColor(HslCommunication.Controls.UserLantern light, int value)
        {
            // Any nonzero value counts as on, so callers can pass a masked bit directly: u &
            // 0x0010 gives 16 and lights the lantern.
            if (value != 0)
            {
                light.LanternBackground = Color.LimeGreen;
            }
            else
            {
                light.LanternBackground = Color.LightGray;
            }
        }
        int s16(int value)
        {
            // Reinterprets a 16-bit register as signed: 65535 becomes -1 and 32768 becomes -32768,
            // while 0 to 32767 pass through unchanged.
            if (value > 32767) value -= 65536;
            return value;
        }
        private void numTaskFloor_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;
            // Tag holds the register offset from 10000: 1 for numericUpDown1, then 3 to 7 for
            // numericUpDown2 to numericUpDown6, matching regs[1] to regs[7] in I_ReadReg.
            int k = int.Parse(num.Tag.ToString());
            if (num == numericUpDown1)
            {
                // The 32-bit target spans two registers, high word first: 100000 writes 1 to 10001
                // and 34464 (0x86A0) to 10002, the order in which I_ReadReg reassembles it.
                modbus.StartWriteReg(2, (ushort)(10000 + k), (int)num.Value >> 16);
                modbus.StartWriteReg(2, (ushort)(10001 + k), (int)num.Value & 0xffff);
            }
            else
            {
                // Other targets are single registers; numericUpDown3, with Tag 4, writes to 10004.
                modbus.StartWriteReg(2, (ushort)(10000 + k), (int)num.Value);
            }
        }
        //设置变板操作能否使用
        private void setPanelActive(bool active)
        {
            // The two buttons are set opposite to each other, so only the action that changes the
            // state can be clicked; grpControl holds the output lanterns and target boxes.
            if (active)
            {
                btnActive.Enabled = false;
                btnDeactive.Enabled = true;
                grpControl.Enabled = true;
            }
            else
            {
                btnActive.Enabled = true;
                btnDeactive.Enabled = false;
                grpControl.Enabled = false;
            }
        }
        private void I_ReadReg(int slave, int code, int address, ushort[] regs)
        {
            // Replies for other slaves are ignored, since every request in this panel goes to
            // slave 2.
            if (slave == 2)
            {
                // Modbus function code 3 is a holding-register read; here regs[0] is the output
                // word and regs[1] to regs[7] are the targets.
                if (address == 10000 && code == 3)
                {
                    // 输出状态
                    ushort u = regs[0];
                    // Bit n of the output word drives userLantern n, the same index that the
                    // lantern's Tag sends as the coil address in lightCmd0_MouseDown.
                    SetLightColor(userLantern0, u & 0x0001);
                    SetLightColor(userLantern1, u & 0x0002);
                    SetLightColor(userLantern2, u & 0x0004);
                    SetLightColor(userLantern3, u & 0x0008);
                    SetLightColor(userLantern4, u & 0x0010);
                    SetLightColor(userLantern5, u & 0x0020);
                    SetLightColor(userLantern6, u & 0x0040);
                    SetLightColor(userLantern7, u & 0x0080);
                    SetLightColor(userLantern8, u & 0x0100);
                    SetLightColor(userLantern9, u & 0x0200);
                    SetLightColor(userLantern10, u & 0x0400);
                    SetLightColor(userLantern11, u & 0x0800);
                    SetLightColor(userLantern12, u & 0x1000);
                    SetLightColor(userLantern13, u & 0x2000);
                    SetLightColor(userLantern14, u & 0x4000);
                    SetLightColor(userLantern15, u & 0x8000);

                    // The handlers are detached while read values are copied in, so setting Value
                    // does not fire numTaskFloor_ValueChanged and write each value straight back
                    // to the device.
                    numericUpDown1.ValueChanged -= numTaskFloor_ValueChanged;
                    numericUpDown2.ValueChanged -= numTaskFloor_ValueChanged;
                    numericUpDown3.ValueChanged -= numTaskFloor_ValueChanged;
                    numericUpDown4.ValueChanged -= numTaskFloor_ValueChanged;
                    numericUpDown5.ValueChanged -= numTaskFloor_ValueChanged;
                    numericUpDown6.ValueChanged -= numTaskFloor_ValueChanged;

                    try
                    {
                        // The 32-bit target is read as regs[1] for the high word and regs[2] for the
                        // low word, e.g. 0x0001 and 0x86A0 give 100000. A value outside the control's
                        // ±100000000 range makes the assignment throw; the handlers are attached
                        // again all the same.
                        numericUpDown1.Value = (regs[1] << 16 | regs[2]);
                        numericUpDown2.Value = (regs[3]);
                        numericUpDown3.Value = (regs[4]);
                        numericUpDown4.Value = (regs[5]);
                        numericUpDown5.Value = (regs[6]);
                        numericUpDown6.Value = (regs[7]);
                    }
                    finally
                    {
                        numericUpDown1.ValueChanged += numTaskFloor_ValueChanged;
                        numericUpDown2.ValueChanged += numTaskFloor_ValueChanged;
                        numericUpDown3.ValueChanged += numTaskFloor_ValueChanged;
                        numericUpDown4.ValueChanged += numTaskFloor_ValueChanged;
                        numericUpDown5.ValueChanged += numTaskFloor_ValueChanged;
                        numericUpDown6.ValueChanged += numTaskFloor_ValueChanged;
                    }

                }
                else if (address == 10000 && code == 4)
                {
                    // 输入状态
                    ushort u = regs[0];
                    // Code 4 is an input-register read, as polled by timer1_Tick. The low byte of
                    // regs[0] feeds the eight input lights, so 0x0305 lights lightState0 and
                    // lightState2.
                    SetLightColor(lightState0, u & 0x0001);
                    SetLightColor(lightState1, u & 0x0002);
                    SetLightColor(lightState2, u & 0x0004);
                    SetLightColor(lightState3, u & 0x0008);
                    SetLightColor(lightState4, u & 0x0010);
                    SetLightColor(lightState5, u & 0x0020);
                    SetLightColor(lightState6, u & 0x0040);
                    SetLightColor(lightState7, u & 0x0080);

                    // The high byte carries the error code; with 0x0305 it shows 3.
                    numErrcode.Value = (u >> 8);

                    // Same high-word-first pairing as the target. Because the shift works on int,
                    // a high word of 0xFFFF yields a negative position: 0xFFFF and 0xFFFE give -2.
                    numCurrPosition.Value = (regs[1] << 16 | regs[2]);
                    // Speed is the only field passed through s16, so only it can show negative
                    // 16-bit values.
                    numCurrSpeed.Value = (s16(regs[3]));
                    numCurrTorq.Value = (regs[4]);
                    numStatus1.Value = (regs[5]);
                    numRsv1.Value = (regs[6]);
                    numRsv2.Value = (regs[7]);
                    // Mirrors the position on the bar, whose scale comes from register 1411.
                    vPrgPosition.Value = (int)numCurrPosition.Value;
                }
                else if (address == 9100)
                {
                    // 工作状态， 1: 变板已上电，可操作； 0: 未上电
                    setPanelActive(regs[0] != 0);
                }
                else if (address == 1411)
                {
                    // Only the first of the eight registers read from 1411 is used, as the bar's
                    // maximum; until it arrives, the designer value of 100000 applies.
                    vPrgPosition.Max = regs[0];
                }
            }
        }


        private void lightCmd0_MouseDown(object sender, MouseEventArgs e)
        {
            HslCommunication.Controls.UserLantern light = sender as HslCommunication.Controls.UserLantern;
            int k = int.Parse(light.Tag.ToString());
            // The lantern's colour is the only record of the output state, so a click toggles it:
            // grey writes true, any other colour writes false. The colour changes at once, before
            // a read confirms it.
            if (light.LanternBackground == Color.LightGray)
            {
                SetLightColor(light, 1);
                modbus.StartWriteBit(2, (ushort)k, true);
            }
            else
            {
                SetLightColor(light, 0);
                modbus.StartWriteBit(2, (ushort)k, false);
            }
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Fires every 300 ms, the interval set in the designer, and reads 8 registers from
            // 10000; the replies are handled in the code 4 branch of I_ReadReg.
            modbus.StartReadState(2, 10000, 8);
        }

        private void userLantern9_MouseUp(object sender, MouseEventArgs e)
        {
            // Together with the MouseDown handler this makes output 9 momentary: it goes on while
            // pressed and is written off on release. Outputs 4 and 10 behave the same way.
            SetLightColor(userLantern9, 0);
            modbus.StartWriteBit(2, 9, false);
        }

        private void userLantern10_MouseUp(object sender, MouseEventArgs e)
        {
            SetLightColor(userLantern10, 0);
            modbus.StartWriteBit(2, 10, false);
        }

        private void btnActive_Click(object sender, EventArgs e)
        {
            // This only requests the change; the buttons switch when the WriteReg event reports
            // 9100 or when 9100 is read again.
            modbus.StartWriteReg(2, 9100, 1);
        }

        private void btnDeactive_Click(object sender, EventArgs e)
        {
            modbus.StartWriteReg(2, 9100, 0);
        }

        private void userLantern4_MouseUp(object sender, MouseEventArgs e)
        {
            SetLightColor(userLantern4, 0);
            modbus.StartWriteBit(2, 4, false);
        }
        private void SetLanguage(string languageCode)
        {
            // Texts come from ResourceManagerWrapper for the given language code and replace those
            // applied from the resource file in InitializeComponent.
            TabText = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.TabText");
            this.groupBox1.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.groupBox1.Text");
            this.btnActive.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.btnActive.Text");
            this.btnDeactive.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.btnDeactive.Text");
            this.grpControl.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.grpControl.Text");
            this.label33.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label33.Text");
            this.label34.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label34.Text");
            this.label35.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label35.Text");
            this.label36.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label36.Text");
            this.label16.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label16.Text");
            this.label28.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label28.Text");
            this.label21.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label21.Text");
            this.label9.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label9.Text");
            this.label13.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label13.Text");
            this.label17.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label17.Text");
            this.label18.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label18.Text");
            this.label19.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label19.Text");
            this.label20.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label20.Text");
            this.label22.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label22.Text");
            this.label23.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label23.Text");
            this.label24.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label24.Text");
            this.label25.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label25.Text");
            this.label26.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label26.Text");
            this.label27.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label27.Text");
            this.label29.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label29.Text");
            this.label30.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label30.Text");
            this.label32.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label32.Text");
            this.groupBox3.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.groupBox3.Text");
            this.label1.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label1.Text");
            this.label2.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label2.Text");
            this.label4.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label4.Text");
            this.label5.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label5.Text");
            this.label6.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label6.Text");
            this.label7.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label7.Text");
            this.label8.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label8.Text");
            this.label15.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label15.Text");
            this.label14.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label14.Text");
            this.label3.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label3.Text");
            this.label10.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label10.Text");
            this.label11.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label11.Text");
            this.label38.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label38.Text");
            this.label31.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label31.Text");
            this.label37.Text = ResourceManagerWrapper.Instance.Get(languageCode, "DockPosControl.label37.Text");
        }
    }
}
