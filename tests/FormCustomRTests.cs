/*
 * Drives FormCustomR through its controls, found by name, and checks the points bound to its grid:
 * they are sorted and numbered on load, a point is added or replaced from the combo box and text
 * box, the list is re-sorted after a cell edit, and the labels and test button follow the selected
 * row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BridgeToolBox;
using Xunit;

public class FormCustomRTests
{
    /// <summary>
    /// Searches child controls at every depth and takes the first match, so a missing name makes
    /// the [0] index throw. FormMainTests uses it through using static.
    /// </summary>
    internal static T Find<T>(Form f, string name) where T : Control
    {
        return (T)f.Controls.Find(name, true)[0];
    }

    static string Rows(DataGridView grid)
    {
        // Writes each row as Row_Number:V_Row=L_Row, such as 1:0=2, so one string check covers
        // order, numbering and values.
        return string.Join(" ", ((BindingSource)grid.DataSource).Cast<DOT_INFO>().Select(d => d.Row_Number + ":" + d.V_Row + "=" + d.L_Row));
    }

    [Fact]
    public void GivenPointsComeSortedAndNumbered()
    {
        var given = new[] { new DOT_INFO { V_Row = 50, L_Row = 1 }, new DOT_INFO { V_Row = 0, L_Row = 2 }, new DOT_INFO { V_Row = 25, L_Row = 3 } };
        using (var f = new FormCustomR(given))
        {
            Assert.Equal("1:0=2 2:25=3 3:50=1", Rows(Find<DataGridView>(f, "dataGridView1")));
        }
    }

    [Fact]
    public void AddingInsertsANewLevelInOrderAndReplacesAnExistingOne()
    {
        using (var f = new FormCustomR(null))
        {
            f.Show();
            var grid = Find<DataGridView>(f, "dataGridView1");
            foreach (var point in new[] { "8 100", "2 50", "8 70" })
            {
                // Going by the expected rows, index 8 gives level 100 and index 2 gives 25. The
                // third point reuses level 100, so it replaces that row's resistance with 70
                // instead of adding a row.
                Find<ComboBox>(f, "comboBoxCustomR_V").SelectedIndex = int.Parse(point.Split(' ')[0]);
                Find<TextBox>(f, "textBoxCustomR_R").Text = point.Split(' ')[1];
                Find<Button>(f, "buttonAddPointCustomR").PerformClick();
            }
            Assert.Equal("1:25=50 2:100=70", Rows(grid));
        }
    }

    [Fact]
    public void EditingACellResortsAndSelectingARowShowsIt()
    {
        var given = new[] { new DOT_INFO { V_Row = 0, L_Row = 10 }, new DOT_INFO { V_Row = 50, L_Row = 20 } };
        using (var f = new FormCustomR(given))
        {
            f.Show();
            var grid = Find<DataGridView>(f, "dataGridView1");
            // Cell 1 holds the level. Typing 75 there moves the point with resistance 10 behind
            // level 50 once moving the current cell commits the edit.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "75";
            grid.CurrentCell = grid.Rows[1].Cells[1];
            Application.DoEvents();
            Assert.Equal("1:50=20 2:75=10", Rows(grid));

            grid.ClearSelection();
            Assert.False(Find<Button>(f, "buttonCustomR_Test").Enabled);
            grid.Rows[1].Selected = true;
            Assert.Equal("Процент заполнения, % - 75", Find<Label>(f, "labelCustomR_V").Text);
            Assert.Equal("Сопротивление, Ом - 10", Find<Label>(f, "labelCustomR_R").Text);
            Assert.True(Find<Button>(f, "buttonCustomR_Test").Enabled);
        }
    }
}
