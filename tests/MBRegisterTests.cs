using BridgeToolBox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MBRegisterTests
{
    [Fact]
    public void PresetWritesRTypeAndBothTableRows()
    {
        var r = new MBRegister();
        r.Is_350_R_Type = false;
        Assert.Equal(new ushort[1102], r.reg);

        r.Is_350_R_Type = true;
        Assert.Equal(1, r.R_Type);
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(r.PAR_LOG_350_TABLE[0, i], r.GetRegsFLOAT(r.addr_log_param + i * 2));
            Assert.Equal(r.PAR_LOG_350_TABLE[1, i], r.GetRegsFLOAT(r.addr_log_param + i * 2 + 18));
        }
    }

    [Fact]
    public void NReplacesAStoredCountOutsideOneToFourAndIgnoresOtherStrings()
    {
        var r = new MBRegister();
        r.N_int = 7;
        Assert.Equal("2", r.N);
        Assert.Equal(2, r.N_int);

        r.N = "3";
        r.N = "5";
        Assert.Equal("3", r.N);
    }

    [Fact]
    public void TankTableRoundTripCapsTheCountAtTen()
    {
        var r = new MBRegister();
        var rows = new DOT_INFO[12];
        for (int i = 0; i < rows.Length; i++) rows[i] = new DOT_INFO { L_Row = i * 10, V_Row = i * 5 };
        r.dot_param1 = rows;

        Assert.Equal(10, r.N1);
        DOT_INFO[] back = r.GetDotParam(r.addr_dot_param1);
        Assert.Equal(10, back.Length);
        Assert.Equal(90, back[9].L_Row);
        Assert.Equal(45, back[9].V_Row);

        r.N1 = 0;
        Assert.Empty(r.GetDotParam(r.addr_dot_param1));
    }

    [Fact]
    public void RegistersHoldWireOrder()
    {
        var r = new MBRegister();
        r.Reserv = 25;
        Assert.Equal(25, r.Reserv);
        // Reserv 25 is stored as the float 0.25 at register 6.
        Assert.Equal(0.25f, r.GetRegsFLOAT(6));
        r.VolumePercent = 25;
        Assert.Equal(25, r.VolumePercent);

        r.SetRegsFLOAT(1.0f, 8);
        r.SetRegsSHORT(0x1234, 10);
        var bytes = new byte[8];
        // Registers 8 to 10 are bytes 16 to 21. 1.0f appears as 3F 80 00 00, high byte first, and
        // the last two of the eight bytes stay zero because only six are copied.
        System.Buffer.BlockCopy(r.reg, 16, bytes, 0, 6);
        Assert.Equal(new byte[] { 0x3F, 0x80, 0x00, 0x00, 0x12, 0x34, 0, 0 }, bytes);
        Assert.Equal(1.0f, r.U_max);
        Assert.Equal(0x1234, r.N_int);
    }
}
