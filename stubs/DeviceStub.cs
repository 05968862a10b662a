// Stand-in for the bridge device, which is not on these machines: a Modbus RTU slave at
// address 1 with 1102 holding registers, all zero at start. It reads requests on standard
// input and answers on standard output; socat puts it behind a pseudo-terminal.
using System;
using System.IO;
using ModbusRTU;

static class DeviceStub
{
    const int SlaveAddress = 1;
    static readonly ushort[] registers = new ushort[1102];
    static readonly Stream input = Console.OpenStandardInput();
    static readonly Stream output = Console.OpenStandardOutput();

    static void Main()
    {
        while (true)
        {
            // Frames are split by lengths fixed by the function code, unlike Modbus RTU, which
            // ends a frame at a silence of 3.5 characters, so one lost byte shifts every later
            // frame.
            byte[] head = Read(2);
            if (head == null) return;
            // Every request but 16 (and so 03 and the ones answered with exception 01) is 8 bytes.
            byte[] rest = Read(head[1] == 0x10 ? 5 : 6);
            if (rest == null) return;
            if (head[1] == 0x10)
            {
                byte[] data = Read(rest[4] + 2);
                if (data == null) return;
                rest = Concat(rest, data);
            }
            byte[] frame = Concat(head, rest);
            if (frame[0] != SlaveAddress || Modbus.Crc16(frame, frame.Length - 2) != (frame[frame.Length - 2] | frame[frame.Length - 1] << 8))
                continue;
            Answer(frame);
        }
    }

    static void Answer(byte[] frame)
    {
        byte function = frame[1];
        int start = frame[2] << 8 | frame[3];
        int count = frame[4] << 8 | frame[5];
        if (function != 0x03 && function != 0x10)
        {
            Refuse(function, 0x01);
            return;
        }
        if (count < 1 || count > (function == 0x03 ? 125 : 123))
        {
            Refuse(function, 0x03);
            return;
        }
        if (start + count > registers.Length)
        {
            Refuse(function, 0x02);
            return;
        }
        if (function == 0x03)
        {
            byte[] reply = new byte[5 + count * 2];
            reply[0] = SlaveAddress;
            reply[1] = function;
            reply[2] = (byte)(count * 2);
            for (int i = 0; i < count; i++)
            {
                reply[3 + i * 2] = (byte)(registers[start + i] >> 8);
                reply[4 + i * 2] = (byte)registers[start + i];
            }
            Send(reply);
            return;
        }
        // The byte count in rest[4] is not checked against count * 2, where a Modbus slave answers
        // a mismatch with exception 03.
        string values = "";
        for (int i = 0; i < count; i++)
        {
            registers[start + i] = (ushort)(frame[7 + i * 2] << 8 | frame[8 + i * 2]);
            values += " " + registers[start + i].ToString("X4");
        }
        Console.Error.WriteLine("write " + start + ", " + count + " registers:" + values);
        byte[] ack = new byte[8];
        Array.Copy(frame, ack, 6);
        Send(ack);
    }

    static void Refuse(byte function, byte code)
    {
        Send(new byte[] { SlaveAddress, (byte)(function | 0x80), code, 0, 0 });
    }

    static void Send(byte[] reply)
    {
        Modbus.AddCrc(reply);
        output.Write(reply, 0, reply.Length);
        output.Flush();
    }

    static byte[] Read(int count)
    {
        byte[] buffer = new byte[count];
        for (int got = 0; got < count; )
        {
            int n = input.Read(buffer, got, count - got);
            if (n <= 0) return null;
            got += n;
        }
        return buffer;
    }

    static byte[] Concat(byte[] a, byte[] b)
    {
        byte[] c = new byte[a.Length + b.Length];
        a.CopyTo(c, 0);
        b.CopyTo(c, a.Length);
        return c;
    }
}
