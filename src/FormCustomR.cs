/*
 * Lets the user build a table of up to nine points, each pairing a tank fill percentage with a
 * resistance in ohms. The points sit in a grid bound to a list of DOT_INFO that is kept sorted by
 * fill value and numbered from 1. The constructor, an added point and a cell edit all end in
 * SortDutConfig, which rebuilds the list in that order. The Test button hands the owning FormMain
 * a table built only from the selected point and asks it to run a check. OK hands over the whole
 * table and keeps the dialog open if FormMain rejects it. Owner must be a FormMain, since both
 * buttons cast it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BridgeToolBox
{
    public partial class FormCustomR : Form
    {
        /// <summary>
        /// Copies each incoming point into a new DOT_INFO, so edits in the grid change only these
        /// copies and not the objects held in di; a null di gives an empty table.
        /// </summary>
        public FormCustomR(DOT_INFO[] di)
        {
            InitializeComponent();

            // Starts the fill choice at its first item, "0", so SelectedIndex is not -1 when the
            // first point is added.
            comboBoxCustomR_V.SelectedIndex = 0;

            if (di != null)
            {
                for (int i = 0; i < di.GetLength(0); i++)
                {
                    var dd = new DOT_INFO();
                    dd.L_Row = di[i].L_Row;
                    dd.V_Row = di[i].V_Row;
                    dd.Row_Number = di[i].Row_Number;
                    this.dOTINFOBindingSource.Add(dd);
                }

            }

            SortDutConfig(this.dOTINFOBindingSource);
            dOTINFOBindingSource.ResetCurrentItem();
        }

        private void buttonCustomR_Test_Click(object sender, EventArgs e)
        {
            
            FormMain fm = (FormMain)this.Owner;
            if ((dataGridView1.SelectedRows.Count > 0) && (dataGridView1.SelectedRows[0].DataBoundItem != null))
            {
                // Every slot holds the same selected point, so the table has the length of the
                // real one but a single row throughout; for example, with three points and the 25
                // % row selected, FormMain gets three references to that row.
                DOT_INFO[] tt = new DOT_INFO[dOTINFOBindingSource.Count];
                DOT_INFO dd = (DOT_INFO)dataGridView1.SelectedRows[0].DataBoundItem;
                for (int i = 0; i < dOTINFOBindingSource.Count; i++)
                {
                    tt[i] = dd;
                }
                if (!fm.SetCustomRTable(tt, false))
                {
                    MessageBox.Show("Таблица задана не верно");
                }
                else
                    fm.TestLogometr("Стрелка стоит на " + dd.V_Row.ToString() + " % шкалы?", false);

            }
            else
            {
                MessageBox.Show("Нет выбранной точки тестирования");
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Orders the points by V_Row ascending with a swap sort that compares each slot with all
        /// later ones, then clears the source and re-adds them with Row_Number 1 to n; for example,
        /// fill values 50, 0, 25 come back as 0, 25, 50 numbered 1, 2, 3. The same DOT_INFO objects
        /// are re-added, not new ones.
        /// </summary>
        private void SortDutConfig(BindingSource bs)
        {
            DOT_INFO[] tt = new DOT_INFO[bs.Count];
            DOT_INFO ttt;
            int cc = bs.Count;
            bs.CopyTo(tt, 0);
            for (int i = 0; i < cc; i++)
            {
                for (int j = i; j < cc; j++)
                {
                    if (tt[i].V_Row > tt[j].V_Row)
                    {
                        ttt = tt[j];
                        tt[j] = tt[i];
                        tt[i] = ttt;
                    }

                }
            }
            bs.Clear();
            for (int i = 0; i < cc; i++)
            {
                tt[i].Row_Number=i+1;
                bs.Add(tt[i]);
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Editing a cell can change a fill value, so the order and numbering are rebuilt after
            // every edit, once the grid has finished ending it: rebuilt inside the edit, the grid
            // is left without a current cell.
            BeginInvoke((MethodInvoker)delegate
            {
                SortDutConfig(this.dOTINFOBindingSource);
                dOTINFOBindingSource.ResetCurrentItem();
            });
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // The Test button is enabled only while a bound row is selected, the same check its
            // click handler repeats before using the row.
            if ((dataGridView1.SelectedRows.Count > 0) && (dataGridView1.SelectedRows[0].DataBoundItem != null))
            {
                DOT_INFO dd = (DOT_INFO)dataGridView1.SelectedRows[0].DataBoundItem;
                labelCustomR_V.Text = "Процент заполнения, % - " + dd.V_Row.ToString();
                labelCustomR_R.Text = "Сопротивление, Ом - " + dd.L_Row.ToString();
                buttonCustomR_Test.Enabled = true;
            }
            else { 
                labelCustomR_V.Text = "Процент заполнения, % - "; 
                labelCustomR_R.Text = "Сопротивление, Ом - ";
                buttonCustomR_Test.Enabled = false;
            }
        }

        private void buttonCustomR_Ok_Click(object sender, EventArgs e)
        {
            DOT_INFO[] tt = new DOT_INFO[dOTINFOBindingSource.Count];
            dOTINFOBindingSource.CopyTo(tt,0);
            FormMain fm = (FormMain)this.Owner;
            // The OK button carries no DialogResult of its own, so that a rejected table never
            // starts closing the dialog; setting Retry on it makes FormClosing cancel the close.
            if (!fm.SetCustomRTable(tt, true))
            {
                MessageBox.Show("Таблица задана не верно");
                DialogResult = DialogResult.Retry;
            }
            else
                DialogResult = DialogResult.OK;
                

            
        }

        private void FormCustomR_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Retry){
                e.Cancel = true;
            }
            
        }

        private void buttonAddPointCustomR_Click(object sender, EventArgs e)
        {
            DOT_INFO dd = new DOT_INFO();
            // The table holds at most nine points, matching the nine fill choices from 0 to 1 in
            // eighths.
            if (dOTINFOBindingSource.Count >= 9)
            {
                MessageBox.Show(this, "Нельзя добавить больше 9 точек");
                return;

            }

            // The fill percentage is the list index times 12.5, so index 3 ("3/8") gives 37.5 and
            // index 8 ("1") gives 100.
            dd.V_Row = (float)(comboBoxCustomR_V.SelectedIndex * 0.125 * 100);
            try
            {
                // Empty or non-numeric text throws and is reported instead of adding a point; the
                // parse follows the current culture's number format.
                dd.L_Row = (float)Convert.ToDouble(textBoxCustomR_R.Text);
            }
            catch (System.Exception)
            {
                MessageBox.Show(this, "Введите число в поле сопротивления");
                return;
            }


            AddUnique(this.dOTINFOBindingSource, dd);

            
        }
        /// <summary>
        /// A point whose V_Row equals an existing one only replaces that point's resistance, so
        /// this path never adds a second row with the same fill value; the list is already in order
        /// then, so it is only renumbered. Otherwise the new point is appended and the whole list
        /// is sorted again.
        /// </summary>
        private void AddUnique(BindingSource bs, DOT_INFO data)
        {
            DOT_INFO[] tt = new DOT_INFO[bs.Count];
            int cc = bs.Count;
            bs.CopyTo(tt, 0);
            for (int i = 0; i < cc; i++)
            {
                if (data.V_Row == tt[i].V_Row){
                    tt[i].L_Row = data.L_Row;
                    bs.Clear();
                    for (int j = 0; j < cc; j++)
                    {
                        tt[j].Row_Number = j + 1;
                        bs.Add(tt[j]);
                    }
                    bs.ResetCurrentItem();
                    return;
                }
            }

            bs.Add(data);
            SortDutConfig(bs);
            bs.ResetCurrentItem();
        }

        /// <summary>
        /// The button's DialogResult of Cancel already closes the dialog, and FormClosing lets that
        /// through.
        /// </summary>
        private void buttonCustomR_Cansel_Click(object sender, EventArgs e)
        {

        }
    }
}
