using System;
using System.IO.Ports;

namespace ModbusRTU
{
    /// <summary>
    /// Modbus RTU master on a serial port (9600 8N1, slave address 1). Register data is copied as
    /// it is: the caller's array already holds each register in wire order (high byte first).
    /// </summary>
    public class Modbus
    {
        private const byte slave_addr = 1;
        private SerialPort port;

        /// <summary>
        /// Reverses the first count bytes of data in place: wire order to host order and back.
        /// </summary>
        public static void memrevercy(byte[] data, int count)
        {
            Array.Reverse(data, 0, count);
        }

        public void Open(string portName)
        {
            this.port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
            this.port.ReadTimeout = 1000;
            this.port.Open();
        }

        public void Close()
        {
            if (this.port != null) this.port.Close();
        }

        /// <summary>
        /// Function 03, at most 125 registers a request. Register n lands in regs[n].
        /// </summary>
        public void ReadRegisters(ushort start, ushort count, ushort[] regs)
        {
            while (count > 0)
            {
                ushort n = Math.Min(count, (ushort)125);
                byte[] reply = this.Request(new byte[] { 0x03, (byte)(start >> 8), (byte)start, (byte)(n >> 8), (byte)n }, 5 + n * 2);
                Buffer.BlockCopy(reply, 3, regs, start * 2, n * 2);
                start += n;
                count -= n;
            }
        }

        /// <summary>
        /// Function 16, at most 123 registers a request, taken from regs[start] on.
        /// </summary>
        public void WriteRegisters(ushort start, ushort count, ushort[] regs)
        {
            while (count > 0)
            {
                ushort n = Math.Min(count, (ushort)123);
                byte[] pdu = new byte[6 + n * 2];
                pdu[0] = 0x10;
                pdu[1] = (byte)(start >> 8);
                pdu[2] = (byte)start;
                pdu[4] = (byte)n;
                pdu[5] = (byte)(n * 2);
                Buffer.BlockCopy(regs, start * 2, pdu, 6, n * 2);
                this.Request(pdu, 8);
                start += n;
                count -= n;
            }
        }

        /// <summary>
        /// Sends the request to the slave and returns its whole reply of replyLength bytes.
        /// </summary>
        private byte[] Request(byte[] pdu, int replyLength)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = slave_addr;
            Buffer.BlockCopy(pdu, 0, frame, 1, pdu.Length);
            AddCrc(frame);
            this.port.DiscardInBuffer();
            this.port.Write(frame, 0, frame.Length);

            byte[] reply = new byte[replyLength];
            this.ReadExactly(reply, 0, 2);
            // An exception reply is address, function | 0x80, code and CRC.
            if ((reply[1] & 0x80) != 0) replyLength = 5;
            this.ReadExactly(reply, 2, replyLength - 2);
            if (Crc16(reply, replyLength - 2) != (reply[replyLength - 2] | (reply[replyLength - 1] << 8)))
                throw new Exception("Ошибка CRC в ответе устройства");
            if ((reply[1] & 0x80) != 0)
                throw new Exception("Устройство ответило ошибкой " + reply[2].ToString("X2"));
            return reply;
        }

        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            try
            {
                while (count > 0)
                {
                    int n = this.port.Read(buffer, offset, count);
                    offset += n;
                    count -= n;
                }
            }
            catch (TimeoutException)
            {
                throw new Exception("Устройство не отвечает");
            }
        }

        /// <summary>
        /// Modbus CRC16: polynomial 0xA001, initial value 0xFFFF.
        /// </summary>
        public static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) != 0) crc = (ushort)((crc >> 1) ^ 0xA001);
                    else crc >>= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// Writes the CRC of all but the last two bytes into those two bytes, low byte first.
        /// </summary>
        public static void AddCrc(byte[] frame)
        {
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }
    }
}
