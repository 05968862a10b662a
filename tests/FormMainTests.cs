using System;
using System.Linq;
using System.Windows.Forms;
using BridgeToolBox;
using Xunit;
using static FormCustomRTests;

public class FormMainTests
{
    static FormMain Connected()
    {
        var fm = new FormMain();
        fm.Show();
        Find<ComboBox>(fm, "comboBoxPort").Text = Device.Port;
        Find<Button>(fm, "buttonConnect").PerformClick();
        return fm;
    }

    /// <summary>
    /// Nine points at levels 0, 12.5 … 100, with resistance falling by 10 from the given value, so
    /// Table(700) ends with level 100 at 620.
    /// </summary>
    static DOT_INFO[] Table(float resistance)
    {
        return Enumerable.Range(0, 9).Select(i => new DOT_INFO { V_Row = i * 12.5f, L_Row = resistance - i * 10 }).ToArray();
    }

    /// <summary>
    /// Clicks the custom-table button and runs inside on the dialog it opens, then closes it.
    /// </summary>
    static void WithDialog(FormMain fm, Action<FormCustomR> inside)
    {
        Exception failed = null;
        // PerformClick below returns only once the modal dialog closes. The work therefore runs
        // from a Windows Forms timer that the dialog's message loop delivers, and the timer is
        // stopped at once so it fires a single time.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            var dialog = Application.OpenForms.OfType<FormCustomR>().Single();
            // A failed assertion is kept in failed rather than escaping the Tick handler. That way
            // the dialog still closes and the failure is rethrown on the test's own stack after
            // ShowDialog returns.
            try { inside(dialog); }
            catch (Exception ex) { failed = ex; }
            dialog.Close();
        };
        timer.Start();
        Find<Button>(fm, "buttonCustomR").PerformClick();
        if (failed != null) throw failed;
    }

    [Fact]
    public void ConnectingReadsTheDeviceRegisters()
    {
        var values = new ushort[1102];
        // Register values travel in wire order, so the test expects 0x0102 written to register 3
        // to read back as 0x0201 through Configured. Register 219 is the last of the 220 registers
        // that Device.Read compares.
        values[3] = 0x0102;
        values[219] = 0xBEEF;
        Device.Use(m => { m.WriteRegisters(3, 1, values); m.WriteRegisters(219, 1, values); });

        using (var fm = Connected())
        {
            Assert.Equal(0x0201, fm.mbReg.Configured);
            Assert.Equal(Device.Read(), fm.mbReg.reg);
            Assert.True(Find<Button>(fm, "buttonCustomR").Enabled);
        }
    }

    [Fact]
    public void OkSendsTheNinePointsAndTheDialogReopensWithThem()
    {
        using (var fm = Connected())
        {
            WithDialog(fm, dialog =>
            {
                for (int i = 0; i < 9; i++)
                {
                    // Levels are added from index 8 down to 0 with resistances 300 to 380. After
                    // sorting, level 0 holds 380 and each higher level 10 less, as the loop below
                    // expects.
                    Find<ComboBox>(dialog, "comboBoxCustomR_V").SelectedIndex = 8 - i;
                    Find<TextBox>(dialog, "textBoxCustomR_R").Text = (300 + i * 10).ToString();
                    Find<Button>(dialog, "buttonAddPointCustomR").PerformClick();
                }
                Find<Button>(dialog, "buttonCustomR_Ok").PerformClick();
            });

            var device = new MBRegister { reg = Device.Read() };
            Assert.Equal(3, device.R_Type);
            for (int i = 0; i < 9; i++)
            {
                // The level row holds V_Row / 100 (12.5 gives 0.125) as floats two registers
                // apart. The resistance row starts 18 registers later, after nine floats.
                Assert.Equal(i * 0.125f, device.GetRegsFLOAT(device.addr_log_param + i * 2));
                Assert.Equal(380 - i * 10, device.GetRegsFLOAT(device.addr_log_param + i * 2 + 18));
            }

            WithDialog(fm, dialog =>
            {
                var rows = ((BindingSource)Find<DataGridView>(dialog, "dataGridView1").DataSource).Cast<DOT_INFO>();
                Assert.Equal(Enumerable.Range(0, 9).Select(i => 380f - i * 10), rows.Select(d => d.L_Row));
            });

            // SetCustomRTable refuses a table that lacks exactly nine points before sending
            // anything, so the device keeps the table written above.
            Assert.False(fm.SetCustomRTable(Table(500).Take(8).ToArray(), true));
            Assert.Equal(device.reg, Device.Read());
        }
    }

    [Fact]
    public void TrialReachesTheDeviceAndLeavesTheMainWindowAsItWas()
    {
        using (var fm = Connected())
        {
            var before = (ushort[])fm.mbReg.reg.Clone();
            Assert.True(fm.SetCustomRTable(Table(700), false));

            var device = new MBRegister { reg = Device.Read() };
            Assert.Equal(3, device.R_Type);
            // Point 8's resistance sits 16 registers into the second row: 700 - 8 * 10 = 620.
            Assert.Equal(620, device.GetRegsFLOAT(device.addr_log_param + 16 + 18));
            Assert.Equal(before, fm.mbReg.reg);
            Assert.Null(fm.mbReg.CustomRSave);
        }
    }
}
