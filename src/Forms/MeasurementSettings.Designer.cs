namespace PriraRix.Forms
{
    partial class MeasurementSettings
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AUODSuffixText = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.AUMISuffixText = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.AUTVSuffixText = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.AUOVSuffixText = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.AURVSuffixText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.AUVVSuffixText = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.AUAVSuffixText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DCSSuffixText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DeviceNameText = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtDefaultBadWeight = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.nudAveragePeriod = new System.Windows.Forms.NumericUpDown();
            this.nudMaxBlankLines = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.TagPrefixText = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.HeatingValueUnitsList = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.HeatFlowUnitsList = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.PowerUnitsList = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.PressureUnitsList = new System.Windows.Forms.ComboBox();
            this.TemperatureUnitsList = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.VolumetricFlowUnitsList = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.MolarFlowUnitsList = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.MassFlowUnitsList = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAveragePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxBlankLines)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AUODSuffixText);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.AUMISuffixText);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.AUTVSuffixText);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.AUOVSuffixText);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.AURVSuffixText);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.AUVVSuffixText);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.AUAVSuffixText);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.DCSSuffixText);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(273, 247);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tag suffix";
            // 
            // AUODSuffixText
            // 
            this.AUODSuffixText.Location = new System.Drawing.Point(165, 209);
            this.AUODSuffixText.Name = "AUODSuffixText";
            this.AUODSuffixText.Size = new System.Drawing.Size(100, 20);
            this.AUODSuffixText.TabIndex = 17;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 213);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 13);
            this.label21.TabIndex = 16;
            this.label21.Text = "Delta output";
            // 
            // AUMISuffixText
            // 
            this.AUMISuffixText.Location = new System.Drawing.Point(165, 101);
            this.AUMISuffixText.Name = "AUMISuffixText";
            this.AUMISuffixText.Size = new System.Drawing.Size(100, 20);
            this.AUMISuffixText.TabIndex = 15;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(68, 13);
            this.label20.TabIndex = 14;
            this.label20.Text = "Manual input";
            // 
            // AUTVSuffixText
            // 
            this.AUTVSuffixText.Location = new System.Drawing.Point(165, 155);
            this.AUTVSuffixText.Name = "AUTVSuffixText";
            this.AUTVSuffixText.Size = new System.Drawing.Size(100, 20);
            this.AUTVSuffixText.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Utilities demand target";
            // 
            // AUOVSuffixText
            // 
            this.AUOVSuffixText.Location = new System.Drawing.Point(165, 182);
            this.AUOVSuffixText.Name = "AUOVSuffixText";
            this.AUOVSuffixText.Size = new System.Drawing.Size(100, 20);
            this.AUOVSuffixText.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 186);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Optimization output";
            // 
            // AURVSuffixText
            // 
            this.AURVSuffixText.Location = new System.Drawing.Point(165, 128);
            this.AURVSuffixText.Name = "AURVSuffixText";
            this.AURVSuffixText.Size = new System.Drawing.Size(100, 20);
            this.AURVSuffixText.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Reconciliation output";
            // 
            // AUVVSuffixText
            // 
            this.AUVVSuffixText.Location = new System.Drawing.Point(165, 74);
            this.AUVVSuffixText.Name = "AUVVSuffixText";
            this.AUVVSuffixText.Size = new System.Drawing.Size(100, 20);
            this.AUVVSuffixText.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Validated model input";
            // 
            // AUAVSuffixText
            // 
            this.AUAVSuffixText.Location = new System.Drawing.Point(165, 47);
            this.AUAVSuffixText.Name = "AUAVSuffixText";
            this.AUAVSuffixText.Size = new System.Drawing.Size(100, 20);
            this.AUAVSuffixText.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Average";
            // 
            // DCSSuffixText
            // 
            this.DCSSuffixText.Location = new System.Drawing.Point(165, 20);
            this.DCSSuffixText.Name = "DCSSuffixText";
            this.DCSSuffixText.Size = new System.Drawing.Size(100, 20);
            this.DCSSuffixText.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "DCS";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DeviceNameText);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Location = new System.Drawing.Point(12, 305);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(273, 50);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "CIM-IO settings";
            // 
            // DeviceNameText
            // 
            this.DeviceNameText.Location = new System.Drawing.Point(165, 23);
            this.DeviceNameText.Name = "DeviceNameText";
            this.DeviceNameText.Size = new System.Drawing.Size(100, 20);
            this.DeviceNameText.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Device name";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(316, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(119, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Average period (minute)";
            // 
            // txtDefaultBadWeight
            // 
            this.txtDefaultBadWeight.Location = new System.Drawing.Point(579, 51);
            this.txtDefaultBadWeight.Name = "txtDefaultBadWeight";
            this.txtDefaultBadWeight.Size = new System.Drawing.Size(64, 20);
            this.txtDefaultBadWeight.TabIndex = 6;
            this.txtDefaultBadWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDefaultBadWeight.TextChanged += new System.EventHandler(this.txtDefaultBadWeight_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(316, 54);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(139, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "Weighting factor for bad tag";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(316, 87);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(199, 13);
            this.label15.TabIndex = 7;
            this.label15.Text = "Max. blank lines allowed in tag dictionary";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudAveragePeriod
            // 
            this.nudAveragePeriod.Location = new System.Drawing.Point(579, 14);
            this.nudAveragePeriod.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudAveragePeriod.Name = "nudAveragePeriod";
            this.nudAveragePeriod.Size = new System.Drawing.Size(64, 20);
            this.nudAveragePeriod.TabIndex = 9;
            this.nudAveragePeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudAveragePeriod.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // nudMaxBlankLines
            // 
            this.nudMaxBlankLines.Location = new System.Drawing.Point(579, 85);
            this.nudMaxBlankLines.Name = "nudMaxBlankLines";
            this.nudMaxBlankLines.Size = new System.Drawing.Size(64, 20);
            this.nudMaxBlankLines.TabIndex = 10;
            this.nudMaxBlankLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxBlankLines.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Tag prefix";
            // 
            // TagPrefixText
            // 
            this.TagPrefixText.Location = new System.Drawing.Point(177, 14);
            this.TagPrefixText.Name = "TagPrefixText";
            this.TagPrefixText.Size = new System.Drawing.Size(100, 20);
            this.TagPrefixText.TabIndex = 12;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.HeatingValueUnitsList);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.HeatFlowUnitsList);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.PowerUnitsList);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.PressureUnitsList);
            this.groupBox3.Controls.Add(this.TemperatureUnitsList);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.VolumetricFlowUnitsList);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.MolarFlowUnitsList);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.MassFlowUnitsList);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(319, 122);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(324, 229);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tag units";
            // 
            // HeatingValueUnitsList
            // 
            this.HeatingValueUnitsList.FormattingEnabled = true;
            this.HeatingValueUnitsList.Location = new System.Drawing.Point(189, 199);
            this.HeatingValueUnitsList.Name = "HeatingValueUnitsList";
            this.HeatingValueUnitsList.Size = new System.Drawing.Size(121, 21);
            this.HeatingValueUnitsList.TabIndex = 16;
            this.HeatingValueUnitsList.TextChanged += new System.EventHandler(this.HeatingValueUnitsList_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 203);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(73, 13);
            this.label19.TabIndex = 15;
            this.label19.Text = "Heating value";
            // 
            // HeatFlowUnitsList
            // 
            this.HeatFlowUnitsList.FormattingEnabled = true;
            this.HeatFlowUnitsList.Location = new System.Drawing.Point(189, 173);
            this.HeatFlowUnitsList.Name = "HeatFlowUnitsList";
            this.HeatFlowUnitsList.Size = new System.Drawing.Size(121, 21);
            this.HeatFlowUnitsList.TabIndex = 14;
            this.HeatFlowUnitsList.TextChanged += new System.EventHandler(this.HeatFlowUnitsList_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 177);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 13);
            this.label18.TabIndex = 13;
            this.label18.Text = "Heat flow";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 125);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Pressure";
            // 
            // PowerUnitsList
            // 
            this.PowerUnitsList.FormattingEnabled = true;
            this.PowerUnitsList.Location = new System.Drawing.Point(189, 147);
            this.PowerUnitsList.Name = "PowerUnitsList";
            this.PowerUnitsList.Size = new System.Drawing.Size(121, 21);
            this.PowerUnitsList.TabIndex = 11;
            this.PowerUnitsList.TextChanged += new System.EventHandler(this.PowerUnitsList_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(18, 151);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(37, 13);
            this.label17.TabIndex = 10;
            this.label17.Text = "Power";
            // 
            // PressureUnitsList
            // 
            this.PressureUnitsList.FormattingEnabled = true;
            this.PressureUnitsList.Location = new System.Drawing.Point(189, 121);
            this.PressureUnitsList.Name = "PressureUnitsList";
            this.PressureUnitsList.Size = new System.Drawing.Size(121, 21);
            this.PressureUnitsList.TabIndex = 9;
            this.PressureUnitsList.TextChanged += new System.EventHandler(this.PressureUnitsList_TextChanged);
            // 
            // TemperatureUnitsList
            // 
            this.TemperatureUnitsList.FormattingEnabled = true;
            this.TemperatureUnitsList.Location = new System.Drawing.Point(189, 95);
            this.TemperatureUnitsList.Name = "TemperatureUnitsList";
            this.TemperatureUnitsList.Size = new System.Drawing.Size(121, 21);
            this.TemperatureUnitsList.TabIndex = 7;
            this.TemperatureUnitsList.TextChanged += new System.EventHandler(this.TemperatureUnitsList_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 99);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Temperature";
            // 
            // VolumetricFlowUnitsList
            // 
            this.VolumetricFlowUnitsList.FormattingEnabled = true;
            this.VolumetricFlowUnitsList.Location = new System.Drawing.Point(189, 69);
            this.VolumetricFlowUnitsList.Name = "VolumetricFlowUnitsList";
            this.VolumetricFlowUnitsList.Size = new System.Drawing.Size(121, 21);
            this.VolumetricFlowUnitsList.TabIndex = 5;
            this.VolumetricFlowUnitsList.TextChanged += new System.EventHandler(this.VolumetricFlowUnitsList_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(18, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Volumetric flow";
            // 
            // MolarFlowUnitsList
            // 
            this.MolarFlowUnitsList.FormattingEnabled = true;
            this.MolarFlowUnitsList.Location = new System.Drawing.Point(189, 43);
            this.MolarFlowUnitsList.Name = "MolarFlowUnitsList";
            this.MolarFlowUnitsList.Size = new System.Drawing.Size(121, 21);
            this.MolarFlowUnitsList.TabIndex = 3;
            this.MolarFlowUnitsList.TextChanged += new System.EventHandler(this.MolarFlowUnitsList_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Molar Flow";
            // 
            // MassFlowUnitsList
            // 
            this.MassFlowUnitsList.FormattingEnabled = true;
            this.MassFlowUnitsList.Location = new System.Drawing.Point(189, 17);
            this.MassFlowUnitsList.Name = "MassFlowUnitsList";
            this.MassFlowUnitsList.Size = new System.Drawing.Size(121, 21);
            this.MassFlowUnitsList.TabIndex = 1;
            this.MassFlowUnitsList.TextChanged += new System.EventHandler(this.MassFlowUnitsList_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Mass flow";
            // 
            // MeasurementSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 366);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.TagPrefixText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudMaxBlankLines);
            this.Controls.Add(this.nudAveragePeriod);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtDefaultBadWeight);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeasurementSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Measurement Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MeasurementSettings_FormClosed);
            this.Load += new System.EventHandler(this.MeasurementSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAveragePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxBlankLines)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox AUTVSuffixText;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox AUOVSuffixText;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox AURVSuffixText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox AUVVSuffixText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox AUAVSuffixText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox DCSSuffixText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox DeviceNameText;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtDefaultBadWeight;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown nudAveragePeriod;
        private System.Windows.Forms.NumericUpDown nudMaxBlankLines;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TagPrefixText;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox MassFlowUnitsList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox PowerUnitsList;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox PressureUnitsList;
        private System.Windows.Forms.ComboBox TemperatureUnitsList;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox VolumetricFlowUnitsList;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox MolarFlowUnitsList;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox HeatingValueUnitsList;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox HeatFlowUnitsList;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox AUMISuffixText;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox AUODSuffixText;
        private System.Windows.Forms.Label label21;
    }
}
