using System;
using System.IO.Ports;
using System.Windows.Forms;
using ModbusRTU;

namespace BridgeToolBox
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The device's settings, read from it on connect.
        /// </summary>
        public MBRegister mbReg = new MBRegister();
        private Modbus modbus;

        public FormMain()
        {
            InitializeComponent();

            // DropDown style (the default) lets a port path be typed as well as picked.
            this.comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (this.modbus != null) this.modbus.Close();
            this.buttonCustomR.Enabled = false;
            this.modbus = new Modbus();
            try
            {
                this.modbus.Open(this.comboBoxPort.Text);
                this.modbus.ReadRegisters(0, (ushort)this.mbReg.size_reg, this.mbReg.reg);
                this.buttonCustomR.Enabled = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void buttonCustomR_Click(object sender, EventArgs e)
        {
            new FormCustomR(this.mbReg.CustomRSave).ShowDialog(this);
        }

        /// <summary>
        /// Puts the nine points (sorted by fill level) into the custom gauge table and sends it to
        /// the device. save == false is a trial on a new MBRegister: the main window's settings
        /// and CustomRSave stay as they were.
        /// </summary>
        public bool SetCustomRTable(DOT_INFO[] table, bool save)
        {
            if (table.GetLength(0) != 9) return false;

            MBRegister r = save ? this.mbReg : new MBRegister();
            for (int i = 0; i < 9; i++)
            {
                r.PAR_LOG_CUSTOM_TABLE[0, i] = table[i].V_Row / 100;
                r.PAR_LOG_CUSTOM_TABLE[1, i] = table[i].L_Row;
            }
            r.Is_Custom_R_Type = true;
            if (save) r.CustomRSave = table;
            return SendLogTable(r);
        }

        /// <summary>
        /// Asks whether the gauge shows what it should; unless keep, the device then gets the
        /// main window's gauge table back.
        /// </summary>
        public void TestLogometr(string question, bool keep)
        {
            MessageBox.Show(this, question, this.Text, MessageBoxButtons.YesNo);
            if (!keep) SendLogTable(this.mbReg);
        }

        /// <summary>
        /// Sends R_Type (register 1) and the gauge table (addr_log_param .. size_reg - 1).
        /// </summary>
        private bool SendLogTable(MBRegister r)
        {
            try
            {
                this.modbus.WriteRegisters(1, 1, r.reg);
                this.modbus.WriteRegisters((ushort)r.addr_log_param, (ushort)(r.size_reg - r.addr_log_param), r.reg);
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return false;
            }
        }
    }
}
