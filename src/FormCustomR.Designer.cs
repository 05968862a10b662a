namespace BridgeToolBox
{
    partial class FormCustomR
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonCustomR_Test = new System.Windows.Forms.Button();
            this.labelCustomR_V = new System.Windows.Forms.Label();
            this.buttonCustomR_Ok = new System.Windows.Forms.Button();
            this.comboBoxCustomR_V = new System.Windows.Forms.ComboBox();
            this.textBoxCustomR_R = new System.Windows.Forms.TextBox();
            this.buttonAddPointCustomR = new System.Windows.Forms.Button();
            this.labelCustomR_R = new System.Windows.Forms.Label();
            this.buttonCustomR_Cansel = new System.Windows.Forms.Button();
            this.rowNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vRowDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lRowDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dOTINFOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dOTINFOBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNumberDataGridViewTextBoxColumn,
            this.vRowDataGridViewTextBoxColumn,
            this.lRowDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.dOTINFOBindingSource;
            this.dataGridView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dataGridView1.Location = new System.Drawing.Point(2, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(303, 235);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // buttonCustomR_Test
            // 
            this.buttonCustomR_Test.Enabled = false;
            this.buttonCustomR_Test.Location = new System.Drawing.Point(387, 70);
            this.buttonCustomR_Test.Name = "buttonCustomR_Test";
            this.buttonCustomR_Test.Size = new System.Drawing.Size(181, 83);
            this.buttonCustomR_Test.TabIndex = 1;
            this.buttonCustomR_Test.Text = "Тест";
            this.buttonCustomR_Test.UseVisualStyleBackColor = true;
            this.buttonCustomR_Test.Click += new System.EventHandler(this.buttonCustomR_Test_Click);
            // 
            // labelCustomR_V
            // 
            this.labelCustomR_V.AutoSize = true;
            this.labelCustomR_V.Location = new System.Drawing.Point(355, 25);
            this.labelCustomR_V.Name = "labelCustomR_V";
            this.labelCustomR_V.Size = new System.Drawing.Size(136, 13);
            this.labelCustomR_V.TabIndex = 2;
            this.labelCustomR_V.Text = "Процент заполнения, % - ";
            // 
            // buttonCustomR_Ok
            // 
            this.buttonCustomR_Ok.Location = new System.Drawing.Point(387, 208);
            this.buttonCustomR_Ok.Name = "buttonCustomR_Ok";
            this.buttonCustomR_Ok.Size = new System.Drawing.Size(181, 47);
            this.buttonCustomR_Ok.TabIndex = 3;
            this.buttonCustomR_Ok.Text = "OK";
            this.buttonCustomR_Ok.UseVisualStyleBackColor = true;
            this.buttonCustomR_Ok.Click += new System.EventHandler(this.buttonCustomR_Ok_Click);
            // 
            // comboBoxCustomR_V
            // 
            this.comboBoxCustomR_V.FormattingEnabled = true;
            this.comboBoxCustomR_V.Items.AddRange(new object[] {
            "0",
            "1/8",
            "1/4",
            "3/8",
            "1/2",
            "5/8",
            "3/4",
            "7/8",
            "1"});
            this.comboBoxCustomR_V.Location = new System.Drawing.Point(2, 322);
            this.comboBoxCustomR_V.Name = "comboBoxCustomR_V";
            this.comboBoxCustomR_V.Size = new System.Drawing.Size(121, 21);
            this.comboBoxCustomR_V.TabIndex = 4;
            // 
            // textBoxCustomR_R
            // 
            this.textBoxCustomR_R.Location = new System.Drawing.Point(165, 322);
            this.textBoxCustomR_R.Name = "textBoxCustomR_R";
            this.textBoxCustomR_R.Size = new System.Drawing.Size(140, 20);
            this.textBoxCustomR_R.TabIndex = 5;
            // 
            // buttonAddPointCustomR
            // 
            this.buttonAddPointCustomR.Location = new System.Drawing.Point(75, 367);
            this.buttonAddPointCustomR.Name = "buttonAddPointCustomR";
            this.buttonAddPointCustomR.Size = new System.Drawing.Size(137, 23);
            this.buttonAddPointCustomR.TabIndex = 6;
            this.buttonAddPointCustomR.Text = "Добавить точку";
            this.buttonAddPointCustomR.UseVisualStyleBackColor = true;
            this.buttonAddPointCustomR.Click += new System.EventHandler(this.buttonAddPointCustomR_Click);
            // 
            // labelCustomR_R
            // 
            this.labelCustomR_R.AutoSize = true;
            this.labelCustomR_R.Location = new System.Drawing.Point(356, 46);
            this.labelCustomR_R.Name = "labelCustomR_R";
            this.labelCustomR_R.Size = new System.Drawing.Size(116, 13);
            this.labelCustomR_R.TabIndex = 7;
            this.labelCustomR_R.Text = "Сопротивление, Ом - ";
            // 
            // buttonCustomR_Cansel
            // 
            this.buttonCustomR_Cansel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCustomR_Cansel.Location = new System.Drawing.Point(387, 306);
            this.buttonCustomR_Cansel.Name = "buttonCustomR_Cansel";
            this.buttonCustomR_Cansel.Size = new System.Drawing.Size(181, 23);
            this.buttonCustomR_Cansel.TabIndex = 8;
            this.buttonCustomR_Cansel.Text = "Отмена";
            this.buttonCustomR_Cansel.UseVisualStyleBackColor = true;
            this.buttonCustomR_Cansel.Click += new System.EventHandler(this.buttonCustomR_Cansel_Click);
            // 
            // rowNumberDataGridViewTextBoxColumn
            // 
            this.rowNumberDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.rowNumberDataGridViewTextBoxColumn.DataPropertyName = "Row_Number";
            this.rowNumberDataGridViewTextBoxColumn.HeaderText = "№";
            this.rowNumberDataGridViewTextBoxColumn.Name = "rowNumberDataGridViewTextBoxColumn";
            this.rowNumberDataGridViewTextBoxColumn.ReadOnly = true;
            this.rowNumberDataGridViewTextBoxColumn.Width = 43;
            // 
            // vRowDataGridViewTextBoxColumn
            // 
            this.vRowDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.vRowDataGridViewTextBoxColumn.DataPropertyName = "V_Row";
            this.vRowDataGridViewTextBoxColumn.HeaderText = "% бака";
            this.vRowDataGridViewTextBoxColumn.Name = "vRowDataGridViewTextBoxColumn";
            this.vRowDataGridViewTextBoxColumn.Width = 67;
            // 
            // lRowDataGridViewTextBoxColumn
            // 
            this.lRowDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.lRowDataGridViewTextBoxColumn.DataPropertyName = "L_Row";
            this.lRowDataGridViewTextBoxColumn.HeaderText = "Сопротивление, Ом";
            this.lRowDataGridViewTextBoxColumn.Name = "lRowDataGridViewTextBoxColumn";
            // 
            // dOTINFOBindingSource
            // 
            this.dOTINFOBindingSource.DataSource = typeof(DOT_INFO);
            // 
            // FormCustomR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 402);
            this.Controls.Add(this.buttonCustomR_Cansel);
            this.Controls.Add(this.labelCustomR_R);
            this.Controls.Add(this.buttonAddPointCustomR);
            this.Controls.Add(this.textBoxCustomR_R);
            this.Controls.Add(this.comboBoxCustomR_V);
            this.Controls.Add(this.buttonCustomR_Ok);
            this.Controls.Add(this.labelCustomR_V);
            this.Controls.Add(this.buttonCustomR_Test);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCustomR";
            this.Text = "Задания таблицы управления логометром";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCustomR_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dOTINFOBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource dOTINFOBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowNumberDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn vRowDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lRowDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button buttonCustomR_Test;
        private System.Windows.Forms.Label labelCustomR_V;
        private System.Windows.Forms.Button buttonCustomR_Ok;
        private System.Windows.Forms.ComboBox comboBoxCustomR_V;
        private System.Windows.Forms.TextBox textBoxCustomR_R;
        private System.Windows.Forms.Button buttonAddPointCustomR;
        private System.Windows.Forms.Label labelCustomR_R;
        private System.Windows.Forms.Button buttonCustomR_Cansel;
    }
}
