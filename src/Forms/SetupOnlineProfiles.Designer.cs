namespace PriraRix.Forms
{
    partial class SetupOnlineProfiles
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Demand = new System.Windows.Forms.CheckBox();
            this.Availability = new System.Windows.Forms.CheckBox();
            this.Tariff = new System.Windows.Forms.CheckBox();
            this.Setup = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Demand
            // 
            this.Demand.AutoSize = true;
            this.Demand.Checked = true;
            this.Demand.Location = new System.Drawing.Point(16, 14);
            this.Demand.Name = "Demand";
            this.Demand.TabIndex = 0;
            this.Demand.Text = "Demand profiles";
            // 
            // Availability
            // 
            this.Availability.AutoSize = true;
            this.Availability.Checked = true;
            this.Availability.Location = new System.Drawing.Point(16, 40);
            this.Availability.Name = "Availability";
            this.Availability.TabIndex = 1;
            this.Availability.Text = "Availability profiles";
            // 
            // Tariff
            // 
            this.Tariff.AutoSize = true;
            this.Tariff.Checked = true;
            this.Tariff.Location = new System.Drawing.Point(16, 66);
            this.Tariff.Name = "Tariff";
            this.Tariff.TabIndex = 2;
            this.Tariff.Text = "Tariff profiles";
            // 
            // Setup
            // 
            this.Setup.Location = new System.Drawing.Point(96, 100);
            this.Setup.Name = "Setup";
            this.Setup.Size = new System.Drawing.Size(75, 27);
            this.Setup.TabIndex = 3;
            this.Setup.Text = "Setup";
            this.Setup.Click += new System.EventHandler(this.Setup_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(180, 100);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 27);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "Cancel";
            // 
            // SetupOnlineProfiles
            // 
            this.AcceptButton = this.Setup;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(270, 140);
            this.Controls.Add(this.Demand);
            this.Controls.Add(this.Availability);
            this.Controls.Add(this.Tariff);
            this.Controls.Add(this.Setup);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupOnlineProfiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Online Profiles";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox Demand;
        private System.Windows.Forms.CheckBox Availability;
        private System.Windows.Forms.CheckBox Tariff;
        private System.Windows.Forms.Button Setup;
        private System.Windows.Forms.Button Cancel;
    }
}
