namespace PriraRix.Controls
{
    partial class ProfileDefinition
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
            this.variableSelector1 = new PriraRix.Controls.VariableSelector();
            this.Apply = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.variableSelector1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Apply, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(659, 684);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // variableSelector1
            // 
            this.variableSelector1.BlockHeaderText = "Block name";
            this.variableSelector1.Blocks = null;
            this.variableSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variableSelector1.LoadVariables = null;
            this.variableSelector1.Location = new System.Drawing.Point(5, 5);
            this.variableSelector1.Margin = new System.Windows.Forms.Padding(5);
            this.variableSelector1.Name = "variableSelector1";
            this.variableSelector1.SelectedVariableHeaderText = "Selected profiles";
            this.variableSelector1.SelectedVariableListSorted = false;
            this.variableSelector1.SelectedVariablePaths = new string[0];
            this.variableSelector1.SelectedVariablePathsVisisble = true;
            this.variableSelector1.Size = new System.Drawing.Size(649, 634);
            this.variableSelector1.TabIndex = 0;
            this.variableSelector1.VariablesHeaderText = "Port name";
            // 
            // Apply
            // 
            this.Apply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Apply.Location = new System.Drawing.Point(294, 648);
            this.Apply.Margin = new System.Windows.Forms.Padding(0);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(70, 32);
            this.Apply.TabIndex = 1;
            this.Apply.Text = "Apply";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // ProfileDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ProfileDefinition";
            this.Size = new System.Drawing.Size(659, 684);
            this.Load += new System.EventHandler(this.ProfileDefinition_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private VariableSelector variableSelector1;
        private System.Windows.Forms.Button Apply;
    }
}
