namespace PriraRix.Controls
{
    partial class SimulationVariableDefinition
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.variableSelector1 = new PriraRix.Controls.VariableSelector();
            this.InputsOnly = new System.Windows.Forms.CheckBox();
            this.AddVariables = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.variableSelector1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.InputsOnly, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.AddVariables, 1, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.variableSelector1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // variableSelector1
            // 
            this.variableSelector1.BlockHeaderText = "Block name";
            this.variableSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variableSelector1.Name = "variableSelector1";
            this.variableSelector1.SelectedVariableHeaderText = "Selected variables";
            this.variableSelector1.SelectedVariableListSorted = true;
            this.variableSelector1.SelectedVariablePathsVisisble = true;
            this.variableSelector1.TabIndex = 0;
            this.variableSelector1.VariablesHeaderText = "Variable name";
            // 
            // InputsOnly
            // 
            this.InputsOnly.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.InputsOnly.AutoSize = true;
            this.InputsOnly.Name = "InputsOnly";
            this.InputsOnly.TabIndex = 1;
            this.InputsOnly.Text = "Input variables only";
            this.InputsOnly.UseVisualStyleBackColor = true;
            this.InputsOnly.CheckedChanged += new System.EventHandler(this.InputsOnly_CheckedChanged);
            // 
            // AddVariables
            // 
            this.AddVariables.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.AddVariables.AutoSize = true;
            this.AddVariables.Name = "AddVariables";
            this.AddVariables.Size = new System.Drawing.Size(120, 30);
            this.AddVariables.TabIndex = 2;
            this.AddVariables.Text = "Add Variables";
            this.AddVariables.UseVisualStyleBackColor = true;
            this.AddVariables.Click += new System.EventHandler(this.AddVariables_Click);
            // 
            // SimulationVariableDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SimulationVariableDefinition";
            this.Size = new System.Drawing.Size(700, 684);
            this.Load += new System.EventHandler(this.SimulationVariableDefinition_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private VariableSelector variableSelector1;
        private System.Windows.Forms.CheckBox InputsOnly;
        private System.Windows.Forms.Button AddVariables;
    }
}
