using System;
using ModbusRTU;
using Xunit;

public class ModbusTests
{
    [Fact]
    public void WrittenRegistersReadBackAcrossSeveralRequests()
    {
        var written = new ushort[1102];
        // i * 257 + 1 gives both bytes differing values, so a swapped or shifted register shows
        // up.
        for (int i = 0; i < 300; i++) written[500 + i] = (ushort)(i * 257 + 1);
        var read = new ushort[1102];
        Device.Use(m =>
        {
            m.WriteRegisters(500, 300, written);
            m.ReadRegisters(500, 300, read);
        });
        Assert.Equal(written, read);
    }

    [Fact]
    public void ReadPastTheDeviceRegistersThrowsTheExceptionReply()
    {
        var e = Assert.Throws<Exception>(() => Device.Use(m => m.ReadRegisters(1100, 10, new ushort[1200])));
        Assert.Contains("02", e.Message);
    }

    [Fact]
    public void CrcIsTheModbusOne()
    {
        var frame = new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0, 0 };
        Modbus.AddCrc(frame);
        Assert.Equal(new byte[] { 0xC5, 0xCD }, new[] { frame[6], frame[7] });
    }
}
