using System;
using ModbusRTU;

/// <summary>
/// The device stand-in's pseudo-terminal, whose path the test script puts in BRIDGE_PORT.
/// </summary>
static class Device
{
    public static readonly string Port = Environment.GetEnvironmentVariable("BRIDGE_PORT");

    public static ushort[] Read()
    {
        var regs = new ushort[1102];
        Use(m => m.ReadRegisters(0, 220, regs));
        return regs;
    }

    public static void Use(Action<Modbus> action)
    {
        var m = new Modbus();
        m.Open(Port);
        try { action(m); }
        finally { m.Close(); }
    }
}
