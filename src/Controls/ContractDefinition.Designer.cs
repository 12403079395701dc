namespace PriraRix.Controls
{
    partial class ContractDefinition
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
            this.Contracts = new System.Windows.Forms.ComboBox();
            this.ContractProperties = new System.Windows.Forms.PropertyGrid();
            this.Tiers = new System.Windows.Forms.DataGridView();
            this.Apply = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tiers)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.Contracts, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ContractProperties, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.Tiers, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.Apply, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Contracts
            // 
            this.Contracts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Contracts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Contracts.Name = "Contracts";
            this.Contracts.TabIndex = 0;
            this.Contracts.SelectedIndexChanged += new System.EventHandler(this.Contracts_SelectedIndexChanged);
            // 
            // ContractProperties
            // 
            this.ContractProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContractProperties.Name = "ContractProperties";
            this.ContractProperties.TabIndex = 1;
            this.ContractProperties.ToolbarVisible = false;
            // 
            // Tiers
            // 
            this.Tiers.AllowUserToAddRows = false;
            this.Tiers.AllowUserToDeleteRows = false;
            this.Tiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tiers.Name = "Tiers";
            this.Tiers.TabIndex = 2;
            // 
            // Apply
            // 
            this.Apply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(70, 32);
            this.Apply.TabIndex = 3;
            this.Apply.Text = "Apply";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // ContractDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ContractDefinition";
            this.Size = new System.Drawing.Size(380, 684);
            this.Load += new System.EventHandler(this.ContractDefinition_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Tiers)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox Contracts;
        private System.Windows.Forms.PropertyGrid ContractProperties;
        private System.Windows.Forms.DataGridView Tiers;
        private System.Windows.Forms.Button Apply;
    }
}
