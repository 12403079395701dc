namespace PriraRix.Controls
{
    partial class VariableSelector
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.BlockList = new System.Windows.Forms.ListBox();
            this.VariableList = new System.Windows.Forms.ListBox();
            this.SelectedVariableList = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.BlockHeader = new System.Windows.Forms.Label();
            this.BlockFilter = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.VariablesHeader = new System.Windows.Forms.Label();
            this.VariableFilter = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.SelectedVariablesHeader = new System.Windows.Forms.Label();
            this.SelectedVariableFilter = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.AddAll = new System.Windows.Forms.Button();
            this.AddSelected = new System.Windows.Forms.Button();
            this.RemoveSelected = new System.Windows.Forms.Button();
            this.RemoveAll = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.BlockList, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.VariableList, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.SelectedVariableList, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(671, 719);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // BlockList
            // 
            this.BlockList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BlockList.FormattingEnabled = true;
            this.BlockList.HorizontalScrollbar = true;
            this.BlockList.ItemHeight = 16;
            this.BlockList.Location = new System.Drawing.Point(4, 41);
            this.BlockList.Margin = new System.Windows.Forms.Padding(4);
            this.BlockList.Name = "BlockList";
            this.BlockList.Size = new System.Drawing.Size(172, 674);
            this.BlockList.Sorted = true;
            this.BlockList.TabIndex = 1;
            this.BlockList.SelectedIndexChanged += new System.EventHandler(this.BlockList_SelectedIndexChanged);
            // 
            // VariableList
            // 
            this.VariableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariableList.FormattingEnabled = true;
            this.VariableList.HorizontalScrollbar = true;
            this.VariableList.ItemHeight = 16;
            this.VariableList.Location = new System.Drawing.Point(184, 41);
            this.VariableList.Margin = new System.Windows.Forms.Padding(4);
            this.VariableList.Name = "VariableList";
            this.VariableList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.VariableList.Size = new System.Drawing.Size(172, 674);
            this.VariableList.Sorted = true;
            this.VariableList.TabIndex = 2;
            this.VariableList.SelectedIndexChanged += new System.EventHandler(this.VariableList_SelectedIndexChanged);
            this.VariableList.DoubleClick += new System.EventHandler(this.VariableList_DoubleClick);
            // 
            // SelectedVariableList
            // 
            this.SelectedVariableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedVariableList.FormattingEnabled = true;
            this.SelectedVariableList.HorizontalScrollbar = true;
            this.SelectedVariableList.ItemHeight = 16;
            this.SelectedVariableList.Location = new System.Drawing.Point(434, 41);
            this.SelectedVariableList.Margin = new System.Windows.Forms.Padding(4);
            this.SelectedVariableList.Name = "SelectedVariableList";
            this.SelectedVariableList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SelectedVariableList.Size = new System.Drawing.Size(233, 674);
            this.SelectedVariableList.Sorted = true;
            this.SelectedVariableList.TabIndex = 4;
            this.SelectedVariableList.SelectedIndexChanged += new System.EventHandler(this.SelectedVariableList_SelectedIndexChanged);
            this.SelectedVariableList.DoubleClick += new System.EventHandler(this.SelectedVariableList_DoubleClick);
            this.SelectedVariableList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedVariableList_KeyDown);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.BlockHeader, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.BlockFilter, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(172, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // BlockHeader
            // 
            this.BlockHeader.AutoSize = true;
            this.BlockHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BlockHeader.Location = new System.Drawing.Point(4, 0);
            this.BlockHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BlockHeader.Name = "BlockHeader";
            this.BlockHeader.Size = new System.Drawing.Size(91, 29);
            this.BlockHeader.TabIndex = 0;
            this.BlockHeader.Text = "Block/Stream";
            this.BlockHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BlockFilter
            // 
            this.BlockFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BlockFilter.Location = new System.Drawing.Point(103, 4);
            this.BlockFilter.Margin = new System.Windows.Forms.Padding(4);
            this.BlockFilter.Name = "BlockFilter";
            this.BlockFilter.Size = new System.Drawing.Size(65, 22);
            this.BlockFilter.TabIndex = 1;
            this.BlockFilter.Text = "*";
            this.BlockFilter.TextChanged += new System.EventHandler(this.BlockFilter_TextChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.VariablesHeader, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.VariableFilter, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(184, 4);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(172, 29);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // VariablesHeader
            // 
            this.VariablesHeader.AutoSize = true;
            this.VariablesHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariablesHeader.Location = new System.Drawing.Point(4, 0);
            this.VariablesHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.VariablesHeader.Name = "VariablesHeader";
            this.VariablesHeader.Size = new System.Drawing.Size(67, 29);
            this.VariablesHeader.TabIndex = 0;
            this.VariablesHeader.Text = "Variables";
            this.VariablesHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VariableFilter
            // 
            this.VariableFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariableFilter.Location = new System.Drawing.Point(79, 4);
            this.VariableFilter.Margin = new System.Windows.Forms.Padding(4);
            this.VariableFilter.Name = "VariableFilter";
            this.VariableFilter.Size = new System.Drawing.Size(89, 22);
            this.VariableFilter.TabIndex = 1;
            this.VariableFilter.Text = "*";
            this.VariableFilter.TextChanged += new System.EventHandler(this.VariableFilter_TextChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.SelectedVariablesHeader, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.SelectedVariableFilter, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(434, 4);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(233, 29);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // SelectedVariablesHeader
            // 
            this.SelectedVariablesHeader.AutoSize = true;
            this.SelectedVariablesHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedVariablesHeader.Location = new System.Drawing.Point(4, 0);
            this.SelectedVariablesHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SelectedVariablesHeader.Name = "SelectedVariablesHeader";
            this.SelectedVariablesHeader.Size = new System.Drawing.Size(124, 29);
            this.SelectedVariablesHeader.TabIndex = 0;
            this.SelectedVariablesHeader.Text = "Selected variables";
            this.SelectedVariablesHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectedVariableFilter
            // 
            this.SelectedVariableFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedVariableFilter.Location = new System.Drawing.Point(136, 4);
            this.SelectedVariableFilter.Margin = new System.Windows.Forms.Padding(4);
            this.SelectedVariableFilter.Name = "SelectedVariableFilter";
            this.SelectedVariableFilter.Size = new System.Drawing.Size(93, 22);
            this.SelectedVariableFilter.TabIndex = 1;
            this.SelectedVariableFilter.Text = "*";
            this.SelectedVariableFilter.TextChanged += new System.EventHandler(this.SelectedVariableFilter_TextChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.AddAll, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.AddSelected, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.RemoveSelected, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.RemoveAll, 0, 7);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(364, 41);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 9;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(62, 674);
            this.tableLayoutPanel5.TabIndex = 3;
            // 
            // AddAll
            // 
            this.AddAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddAll.Location = new System.Drawing.Point(2, 261);
            this.AddAll.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.AddAll.Name = "AddAll";
            this.AddAll.Size = new System.Drawing.Size(58, 29);
            this.AddAll.TabIndex = 0;
            this.AddAll.Text = ">>";
            this.AddAll.UseVisualStyleBackColor = true;
            this.AddAll.Click += new System.EventHandler(this.AddAll_Click);
            // 
            // AddSelected
            // 
            this.AddSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddSelected.Location = new System.Drawing.Point(2, 302);
            this.AddSelected.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.AddSelected.Name = "AddSelected";
            this.AddSelected.Size = new System.Drawing.Size(58, 29);
            this.AddSelected.TabIndex = 1;
            this.AddSelected.Text = ">";
            this.AddSelected.UseVisualStyleBackColor = true;
            this.AddSelected.Click += new System.EventHandler(this.AddSelected_Click);
            // 
            // RemoveSelected
            // 
            this.RemoveSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RemoveSelected.Location = new System.Drawing.Point(2, 343);
            this.RemoveSelected.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.RemoveSelected.Name = "RemoveSelected";
            this.RemoveSelected.Size = new System.Drawing.Size(58, 29);
            this.RemoveSelected.TabIndex = 2;
            this.RemoveSelected.Text = "<";
            this.RemoveSelected.UseVisualStyleBackColor = true;
            this.RemoveSelected.Click += new System.EventHandler(this.RemoveSelected_Click);
            // 
            // RemoveAll
            // 
            this.RemoveAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RemoveAll.Location = new System.Drawing.Point(2, 384);
            this.RemoveAll.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.RemoveAll.Name = "RemoveAll";
            this.RemoveAll.Size = new System.Drawing.Size(58, 29);
            this.RemoveAll.TabIndex = 3;
            this.RemoveAll.Text = "<<";
            this.RemoveAll.UseVisualStyleBackColor = true;
            this.RemoveAll.Click += new System.EventHandler(this.RemoveAll_Click);
            // 
            // VariableSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VariableSelector";
            this.Size = new System.Drawing.Size(671, 719);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox BlockList;
        private System.Windows.Forms.ListBox VariableList;
        private System.Windows.Forms.ListBox SelectedVariableList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label BlockHeader;
        private System.Windows.Forms.TextBox BlockFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label VariablesHeader;
        private System.Windows.Forms.TextBox VariableFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label SelectedVariablesHeader;
        private System.Windows.Forms.TextBox SelectedVariableFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Button AddAll;
        private System.Windows.Forms.Button AddSelected;
        private System.Windows.Forms.Button RemoveSelected;
        private System.Windows.Forms.Button RemoveAll;
    }
}
