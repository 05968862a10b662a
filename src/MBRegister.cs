/*
 * Presents a flat array of 16-bit registers as typed device settings. Every property reads or
 * writes fixed slots through the GetRegs/SetRegs helpers. A float spans two consecutive slots, and
 * its bytes pass through Modbus.memrevercy on the way in and out. Four point tables of up to ten
 * DOT_INFO rows, and a block of nine fraction/value pairs, sit at fixed register offsets. Choosing
 * an R type copies one of the built-in pair tables into that block. All properties read reg
 * directly, except the dot_param getters, which return the array last assigned to them.
 */
using System;
using System.Windows.Forms;
using ModbusRTU;

namespace BridgeToolBox
{
    public class MBRegister
    {
        /// <summary>
        /// Register image shared by every accessor. Its slot indices are register numbers, so slot
        /// n starts at byte n*2.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ushort[] reg = new ushort[1102];

        /// <summary>
        /// Row 0 holds nine fractions from 0 to 1 in steps of 0.125, and row 1 holds the matching
        /// values. The four tables share row 0 and differ only in row 1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public float[,] PAR_LOG_90_TABLE = { { 0, 0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1 }, { 0, 10, 16, 27, 40, 54, 68, 77, 90 } };
        [System.Xml.Serialization.XmlIgnore]
        public float[,] PAR_LOG_350_TABLE = { { 0, 0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1 }, { 350, 237, 185, 147, 117, 90.4f, 65, 40.1f, 0 } };
        [System.Xml.Serialization.XmlIgnore]
        public float[,] PAR_LOG_800_TABLE = { { 0, 0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1 }, { 800, 619, 519, 446, 388, 337, 288, 240, 170 } };
        [System.Xml.Serialization.XmlIgnore]
        public float[,] PAR_LOG_CUSTOM_TABLE = { { 0, 0.125f, 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1 }, { 800, 619, 519, 446, 388, 337, 288, 240, 170 } };

        public DOT_INFO[] CustomRSave;

        public ushort R_Type
        {
            get { return this.GetRegsSHORT(1); }
            set { this.SetRegsSHORT(value, 1); }
        }
        public Boolean Is_90_R_Type
        {
            get { return (this.R_Type == 0); }
            // Setting this to false does nothing. Setting it to true writes fraction i at
            // addr_log_param + 2i and value i at addr_log_param + 18 + 2i. With addr_log_param =
            // 184 and i = 3, the fraction goes to slot 190 and the value to slot 208. The last
            // float lands in slots 218–219, just below size_reg.
            set { if (value) { this.R_Type = 0; for (int i = 0; i < 9; i++) { this.SetRegsFLOAT(PAR_LOG_90_TABLE[0, i], this.addr_log_param + i * 2); this.SetRegsFLOAT(PAR_LOG_90_TABLE[1, i], this.addr_log_param + (i * 2) + 18); } } }
        }
        public Boolean Is_350_R_Type
        {
            get { return (this.R_Type == 1); }
            set { if (value) { this.R_Type = 1; for (int i = 0; i < 9; i++) { this.SetRegsFLOAT(PAR_LOG_350_TABLE[0, i], this.addr_log_param + i * 2); this.SetRegsFLOAT(PAR_LOG_350_TABLE[1, i], this.addr_log_param + (i * 2) + 18); } } }
        }
        public Boolean Is_850_R_Type
        {
            get { return (this.R_Type == 2); }
            set { if (value) { this.R_Type = 2; for (int i = 0; i < 9; i++) { this.SetRegsFLOAT(PAR_LOG_800_TABLE[0, i], this.addr_log_param + i * 2); this.SetRegsFLOAT(PAR_LOG_800_TABLE[1, i], this.addr_log_param + (i * 2) + 18); } } }
        }
        public Boolean Is_Custom_R_Type
        {
            get { return (this.R_Type == 3); }
            set { if (value) { this.R_Type = 3; for (int i = 0; i < 9; i++) { this.SetRegsFLOAT(PAR_LOG_CUSTOM_TABLE[0, i], this.addr_log_param + i * 2); this.SetRegsFLOAT(PAR_LOG_CUSTOM_TABLE[1, i], this.addr_log_param + (i * 2) + 18); } } }
        }
        public Boolean Fl_logometr
        {
            // Only the value 1 reads as true. The setter writes exactly 1 or 0.
            get { return (this.GetRegsSHORT(2) == 1); }
            set { if (value) { this.SetRegsSHORT(1, 2); } else { this.SetRegsSHORT(0, 2); } }
        }
        public ushort Configured
        {
            get { return this.GetRegsSHORT(3); }
            set { this.SetRegsSHORT(value, 3); }
        }
        public float Reserv
        {
            // The register holds a fraction and the property shows it as a percent, so a stored
            // 0.25 reads as 25.
            get { return this.GetRegsFLOAT(6) * 100; }
            set { this.SetRegsFLOAT(value / 100, 6); }
        }
        public float VolumePercent
        {
            get { return this.GetRegsFLOAT(addr_VolumePercent) * 100; }
            set { this.SetRegsFLOAT(value / 100, addr_VolumePercent); }
        }
        public String VolumePercentText
        {
            get
            {
                // Shows the stored fraction as a percent with two decimals, so a stored 0.4567
                // gives "45.67%".
                return "Суммарный объем - " + (this.GetRegsFLOAT(addr_VolumePercent) * 100).ToString("f2") + "%";
            }
        }
        public float U_max
        {
            get { return this.GetRegsFLOAT(8); }
            set { this.SetRegsFLOAT(value, 8); }
        }
        public int N_int
        {
            get { return this.GetRegsSHORT(10); }
            set { this.SetRegsSHORT((ushort)value, 10); }
        }
        public String N
        {
            // Reading has a side effect. Any stored value outside 1–4 is overwritten with 2 in reg
            // before "2" is returned.
            get { if (this.GetRegsSHORT(10) == 1) return "1"; if (this.GetRegsSHORT(10) == 2) return "2"; if (this.GetRegsSHORT(10) == 3) return "3"; if (this.GetRegsSHORT(10) == 4) return "4"; SetRegsSHORT(2, 10); return "2"; }
            // Strings other than "1" to "4" are ignored and leave the register unchanged.
            set { if (value == "1") this.SetRegsSHORT(1, 10); if (value == "2") this.SetRegsSHORT(2, 10); if (value == "3") this.SetRegsSHORT(3, 10); if (value == "4") this.SetRegsSHORT(4, 10); }
        }
        public uint addr_mem_dotparam1 = 0x3B00;
        public int addr_VolumePercent = 4;
        public int addr_dot_param1 = 14;
        public int addr_dot_param2 = 57;
        public int addr_dot_param3 = 100;
        public int addr_dot_param4 = 143;
        public int addr_log_param = 184;
        public int size_reg = 220;
        public ushort fl_freq
        {
            get { return this.GetRegsSHORT(11); }
            set { this.SetRegsSHORT(value, 11); }
        }
        public Boolean Is_Frequensy
        {
            // This and Is_Interface test the same slot. A value other than 0 or 1 makes both
            // false, and assigning false to either does nothing.
            get { return (this.GetRegsSHORT(11) == 0); }
            set { if (value) { this.SetRegsSHORT(0, 11); } }
        }
        public Boolean Is_Interface
        {
            get { return (this.fl_freq == 1); }
            set { if (value) { this.SetRegsSHORT(1, 11); } }
        }

        public ushort addr_SumRate = 0;

        public float L1
        {
            // Each L value is the float stored just below its point table. With addr_dot_param1 =
            // 14, L1 lives in slots 12–13.
            get { return this.GetRegsFLOAT(this.addr_dot_param1 - 2); }
            set { this.SetRegsFLOAT(value, this.addr_dot_param1 - 2); }
        }
        public float L2
        {
            get { return this.GetRegsFLOAT(this.addr_dot_param2 - 2); }
            set { this.SetRegsFLOAT(value, this.addr_dot_param2 - 2); }
        }
        public float L3
        {
            get { return this.GetRegsFLOAT(this.addr_dot_param3 - 2); }
            set { this.SetRegsFLOAT(value, this.addr_dot_param3 - 2); }
        }
        public float L4
        {
            get { return this.GetRegsFLOAT(this.addr_dot_param4 - 2); }
            set { this.SetRegsFLOAT(value, this.addr_dot_param4 - 2); }
        }
        /// <summary>
        /// The table at addr holds L values at addr + 2i (slots addr to addr+19) and V values at
        /// addr + 20 + 2i (addr+20 to addr+39). The row count is at addr+40. For table 1 that is
        /// slots 14–33, 34–53 and count 54. The next table's L value then starts at 55. A count of
        /// 0 gives an empty array. Reading from slots builds new DOT_INFO objects each call.
        /// </summary>
        public DOT_INFO[] GetDotParam(int addr)
        {
            int size = this.GetRegsSHORT(addr + 40);

            // A count over 10 would read past the table into the next one, so it is clamped.
            if (size > 10) size = 10;

            DOT_INFO[] o = new DOT_INFO[size];

            for (int i = 0; i < size; i++)
            {
                o[i] = new DOT_INFO();
                o[i].L_Row = this.GetRegsFLOAT(addr + (i * 2));
                o[i].V_Row = this.GetRegsFLOAT(addr + (i * 2) + 20);
            }
            return o;
        }

        private DOT_INFO[] l_dot_param1;
        private DOT_INFO[] l_dot_param2;
        private DOT_INFO[] l_dot_param3;
        private DOT_INFO[] l_dot_param4;

        private void SetDotParam(int addr, DOT_INFO[] dot)
        {
            ushort size = (ushort)dot.GetLength(0);
            // The count is capped at the 10 rows the table holds. A null array throws here.
            if (size > 10) size = 10;
            this.SetRegsSHORT(size, addr + 40);

            // Only the first size rows are written. Slots for any older rows beyond the new count
            // keep their previous contents.
            for (int i = 0; i < size; i++)
            {
                this.SetRegsFLOAT(dot[i].L_Row, addr + (i * 2));
                this.SetRegsFLOAT(dot[i].V_Row, addr + (i * 2) + 20);
            }
        }

        public DOT_INFO[] dot_param1
        {
            get { return this.l_dot_param1; }
            // Stores the reference and writes it to the registers. The getter later returns this
            // same array even if reg has been reloaded since, so GetDotParam is what reflects the
            // current registers.
            set { this.l_dot_param1 = value; this.SetDotParam(addr_dot_param1, value); }
        }
        public ushort N1
        {
            get { return this.GetRegsSHORT(addr_dot_param1 + 40); }
            // Writing a count here changes how many rows GetDotParam returns, but does not touch
            // the cached dot_param1 array.
            set { this.SetRegsSHORT(value, addr_dot_param1 + 40); }
        }
        public DOT_INFO[] dot_param2
        {
            get { return this.l_dot_param2; }
            set { this.l_dot_param2 = value; this.SetDotParam(addr_dot_param2, value); }
        }
        public ushort N2
        {
            get { return this.GetRegsSHORT(addr_dot_param2 + 40); }
            set { this.SetRegsSHORT(value, addr_dot_param2 + 40); }
        }
        public DOT_INFO[] dot_param3
        {
            get { return this.l_dot_param3; }
            set { this.l_dot_param3 = value; this.SetDotParam(addr_dot_param3, value); }
        }
        public ushort N3
        {
            get { return this.GetRegsSHORT(addr_dot_param3 + 40); }
            set { this.SetRegsSHORT(value, addr_dot_param3 + 40); }
        }
        public DOT_INFO[] dot_param4
        {
            get { return this.l_dot_param4; }
            set { this.l_dot_param4 = value; this.SetDotParam(addr_dot_param4, value); }
        }
        public ushort N4
        {
            get { return this.GetRegsSHORT(addr_dot_param4 + 40); }
            set { this.SetRegsSHORT(value, addr_dot_param4 + 40); }
        }

        /// <summary>
        /// Copies four bytes starting at slot index, passes them through Modbus.memrevercy, then
        /// reinterprets them as a float. index and index+1 are both consumed, so index must be at
        /// most reg.Length - 2.
        /// </summary>
        public float GetRegsFLOAT(int index)
        {
            float[] t = new float[1];
            byte[] t0 = new byte[4];
            Buffer.BlockCopy(this.reg, index * 2, t0, 0, 4);
            Modbus.memrevercy(t0, 4);
            Buffer.BlockCopy(t0, 0, t, 0, 4);
            return t[0];
        }
        /// <summary>
        /// The mirror of GetRegsFLOAT: the float's bytes go through memrevercy before they are
        /// stored, so a set followed by a get at the same index uses the same byte order both ways.
        /// </summary>
        public void SetRegsFLOAT(float data, int index)
        {
            float[] t = new float[1];
            byte[] t0 = new byte[4];
            t[0] = data;
            Buffer.BlockCopy(t, 0, t0, 0, 4);
            Modbus.memrevercy(t0, 4);
            Buffer.BlockCopy(t0, 0, this.reg, index * 2, 4);
        }
        /// <summary>
        /// Same path as GetRegsFLOAT, but for one slot of two bytes.
        /// </summary>
        public ushort GetRegsSHORT(int index)
        {
            ushort[] t = new ushort[1];
            byte[] t0 = new byte[2];
            Buffer.BlockCopy(this.reg, index * 2, t0, 0, 2);
            Modbus.memrevercy(t0, 2);
            Buffer.BlockCopy(t0, 0, t, 0, 2);
            return t[0];
        }
        public void SetRegsSHORT(ushort data, int index)
        {
            ushort[] t = new ushort[1];
            byte[] t0 = new byte[2];
            t[0] = data;
            Buffer.BlockCopy(t, 0, t0, 0, 2);
            Modbus.memrevercy(t0, 2);
            Buffer.BlockCopy(t0, 0, this.reg, index * 2, 2);
        }

        public ulong GetRegsLONG(int index)
        {
            ulong[] t = new ulong[1];
            byte[] t0 = new byte[4];
            Buffer.BlockCopy(this.reg, index * 2, t0, 0, 4);
            Modbus.memrevercy(t0, 4);
            Buffer.BlockCopy(t0, 0, t, 0, 4);
            return t[0];
        }
        public void SetRegsLONG(ulong data, int index)
        {
            ulong[] t = new ulong[1];
            byte[] t0 = new byte[4];
            t[0] = data;
            Buffer.BlockCopy(t, 0, t0, 0, 4);
            Modbus.memrevercy(t0, 4);
            Buffer.BlockCopy(t0, 0, this.reg, index * 2, 4);
        }
    }


    /// <summary>
    /// One row of a point table. MBRegister fills only L_Row and V_Row, from the float pairs at
    /// addr + 2i and addr + 20 + 2i.
    /// </summary>
    public class DOT_INFO
    {
        private float LtableRow;
        private float VtableRow;
        private int number_row;
        public int Row_Number
        {
            get { return this.number_row; }
            set { this.number_row = value; }
        }

        public float L_Row { get { return this.LtableRow; } set { this.LtableRow = value; } }
        public float V_Row { get { return this.VtableRow; } set { this.VtableRow = value; } }
    }
}
