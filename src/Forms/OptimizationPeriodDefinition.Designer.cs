namespace PriraRix.Forms
{
    partial class OptimizationPeriodDefinition
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.NumberOfPeriods = new System.Windows.Forms.NumericUpDown();
            this.IsConsecutive = new System.Windows.Forms.CheckBox();
            this.PeriodsView = new System.Windows.Forms.DataGridView();
            this.Period = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeriodLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodsView)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of periods";
            // 
            // NumberOfPeriods
            // 
            this.NumberOfPeriods.Location = new System.Drawing.Point(148, 15);
            this.NumberOfPeriods.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.NumberOfPeriods.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.NumberOfPeriods.Name = "NumberOfPeriods";
            this.NumberOfPeriods.Size = new System.Drawing.Size(67, 22);
            this.NumberOfPeriods.TabIndex = 1;
            this.NumberOfPeriods.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // IsConsecutive
            // 
            this.IsConsecutive.AutoSize = true;
            this.IsConsecutive.Checked = true;
            this.IsConsecutive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IsConsecutive.Location = new System.Drawing.Point(253, 17);
            this.IsConsecutive.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IsConsecutive.Name = "IsConsecutive";
            this.IsConsecutive.Size = new System.Drawing.Size(155, 21);
            this.IsConsecutive.TabIndex = 2;
            this.IsConsecutive.Text = "Consecutive periods";
            this.IsConsecutive.UseVisualStyleBackColor = true;
            this.IsConsecutive.CheckedChanged += new System.EventHandler(this.IsConsecutive_CheckedChanged);
            // 
            // PeriodsView
            // 
            this.PeriodsView.AllowUserToAddRows = false;
            this.PeriodsView.AllowUserToDeleteRows = false;
            this.PeriodsView.AllowUserToResizeColumns = false;
            this.PeriodsView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PeriodsView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.PeriodsView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PeriodsView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.PeriodsView.ColumnHeadersHeight = 45;
            this.PeriodsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.PeriodsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Period,
            this.StartDate,
            this.StartTime,
            this.PeriodLength});
            this.PeriodsView.Location = new System.Drawing.Point(16, 59);
            this.PeriodsView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PeriodsView.Name = "PeriodsView";
            this.PeriodsView.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PeriodsView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.PeriodsView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.PeriodsView.Size = new System.Drawing.Size(561, 229);
            this.PeriodsView.TabIndex = 3;
            this.PeriodsView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.PeriodsView_CellEnter);
            this.PeriodsView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.PeriodsView_CellLeave);
            this.PeriodsView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.PeriodsView_EditingControlShowing);
            // 
            // Period
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            this.Period.DefaultCellStyle = dataGridViewCellStyle4;
            this.Period.HeaderText = "Period";
            this.Period.Name = "Period";
            this.Period.ReadOnly = true;
            this.Period.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartDate
            // 
            this.StartDate.HeaderText = "Start Date";
            this.StartDate.Name = "StartDate";
            this.StartDate.ReadOnly = true;
            this.StartDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartTime
            // 
            this.StartTime.HeaderText = "Start Time";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            this.StartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PeriodLength
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.PeriodLength.DefaultCellStyle = dataGridViewCellStyle5;
            this.PeriodLength.HeaderText = "Period Length";
            this.PeriodLength.Name = "PeriodLength";
            this.PeriodLength.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PeriodLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.Location = new System.Drawing.Point(224, 303);
            this.OK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(100, 28);
            this.OK.TabIndex = 4;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // OptimizationPeriodDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 335);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.PeriodsView);
            this.Controls.Add(this.IsConsecutive);
            this.Controls.Add(this.NumberOfPeriods);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptimizationPeriodDefinition";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Optimization Period Definition";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptimizationPeriodDefinition_FormClosed);
            this.Load += new System.EventHandler(this.OptimizationPeriodDefinition_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodsView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NumberOfPeriods;
        private System.Windows.Forms.CheckBox IsConsecutive;
        private System.Windows.Forms.DataGridView PeriodsView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Period;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeriodLength;
        private System.Windows.Forms.Button OK;
    }
}
