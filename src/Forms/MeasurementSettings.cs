/*
 * Edits tag naming, device, averaging and unit settings that live in column B of the workbook's
 * settings sheet. The constructor fills the eight unit boxes from the UOM sheet and then loads
 * saved values. The Load event loads them again, and any close of the form writes them back.
 * LoadData and SaveSettings share one fixed row layout, so a row moved in one must be moved in the
 * other. The TextChanged handlers undo input that does not parse or does not match a listed unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PriraRix.Forms
{
    public partial class MeasurementSettings : Form
    {
        /// <summary>
        /// Last accepted text of each unit box. The matching TextChanged handler restores it when
        /// the box's text no longer matches an item. These fields start as null, so a rejected edit
        /// before any valid pick leaves the box empty.
        /// </summary>
        private string _massFlowUnits;
        private string _molarFlowUnits;
        private string _volumetricFlowUnits;
        private string _temperatureUnits;
        private string _pressureUnits;
        private string _powerUnits;
        private string _heatFlowUnits;
        private string _heatingValueUnits;

        /// <summary>
        /// The unit boxes must be filled before LoadData runs, because setting SelectedItem to a
        /// value that is not in Items leaves the box unselected.
        /// </summary>
        public MeasurementSettings()
        {
            InitializeComponent();
            Initialize();
        }

        public string TagPrefix => TagPrefixText.Text;

        public string DCSSuffix => DCSSuffixText.Text;

        public string AUAVSuffix => AUAVSuffixText.Text;

        public string AURVSuffix => AURVSuffixText.Text;

        public string AUOVSuffix => AUOVSuffixText.Text;

        public string AUODSuffix => AUODSuffixText.Text;

        public string AUVVSuffix => AUVVSuffixText.Text;

        public string AUMISuffix => AUMISuffixText.Text;

        public string AUTVSuffix => AUTVSuffixText.Text;

        public string CIMIODevice => DeviceNameText.Text;

        /// <summary>
        /// The control holds whole numbers in 0–1000, so this cast does not lose a fraction.
        /// </summary>
        public int AveragePeriod => (int)nudAveragePeriod.Value;

        public int MaxBlankLines => (int)nudMaxBlankLines.Value;

        /// <summary>
        /// These two suffixes are fixed here. No control shows them, and they are never saved.
        /// </summary>
        public string WGTDSuffix => ".WGTD";

        public string WGTVSuffix => ".WGTV";

        /// <summary>
        /// Builds a new dictionary on every read. A box with no selection, such as one whose
        /// stored unit is not listed, gives null. The keys are the UOM categories, and
        /// "MassEnthalpy" holds the heating value box.
        /// </summary>
        public IDictionary<string, string> TagUnits => new Dictionary<string, string>
        {
            { "MassFlow", MassFlowUnitsList.SelectedItem?.ToString() },
            { "MoleFlow", MolarFlowUnitsList.SelectedItem?.ToString() },
            { "VolumetricFlow", VolumetricFlowUnitsList.SelectedItem?.ToString() },
            { "Temperature", TemperatureUnitsList.SelectedItem?.ToString() },
            { "Pressure", PressureUnitsList.SelectedItem?.ToString() },
            { "Power", PowerUnitsList.SelectedItem?.ToString() },
            { "HeatFlow", HeatFlowUnitsList.SelectedItem?.ToString() },
            { "MassEnthalpy", HeatingValueUnitsList.SelectedItem?.ToString() }
        };

        /// <summary>
        /// Starts at 0.0001, which LoadData uses when row 17 is empty. After that it changes only
        /// through txtDefaultBadWeight_TextChanged, so it always holds the last text that parsed.
        /// </summary>
        public double DefaultBadWeight { get;private set; } = 0.0001;

        private void LoadData()
        {
            // Runs before the sheet is read, so that Sheet and LastRow refer to an existing
            // settings sheet.
            AUActiveWorkbook.ActiveAUSheets.SettingsSheet.AddSheet(true);

            // Value2 of the column returns a 1-based two-dimensional array. So values[r, 1] is
            // cell Br, and the indexes below are sheet rows.
            dynamic values =
                AUActiveWorkbook.ActiveAUSheets.SettingsSheet.Sheet.Range[
                    $"B1:B{AUActiveWorkbook.ActiveAUSheets.SettingsSheet.LastRow}"].Value2;

            // An empty cell comes back as null, so ?? supplies the default for each row. Rows 2,
            // 3, 12, 13, 15, 19 and 20 are not read.
            TagPrefixText.Text = values[1, 1] ?? string.Empty;
            DCSSuffixText.Text = values[4, 1] ?? ".PV";
            AUAVSuffixText.Text = values[5, 1] ?? ".AV";
            AUVVSuffixText.Text = values[6, 1] ?? ".VV";
            AUMISuffixText.Text = values[7, 1] ?? ".MI";
            AURVSuffixText.Text = values[8, 1] ?? ".RV";
            AUTVSuffixText.Text = values[9, 1] ?? ".TV";
            AUOVSuffixText.Text = values[10, 1] ?? ".OV";
            AUODSuffixText.Text = values[11, 1] ?? ".OD";
            DeviceNameText.Text = values[14, 1] ?? "IOIP21";
            // Excel gives numbers as double, hence the decimal cast. The value must lie within the
            // control's range (0–1000 here, 0–100 for blank lines), or setting Value throws.
            nudAveragePeriod.Value = (decimal)(values[16, 1] ?? 60);
            // Setting Text raises txtDefaultBadWeight_TextChanged, which parses it back into
            // DefaultBadWeight. That handler, not this line, updates the property.
            txtDefaultBadWeight.Text = (values[17, 1] ?? DefaultBadWeight).ToString();
            nudMaxBlankLines.Value = (decimal)(values[18, 1] ?? 10);
            // If the stored unit is not in the box's items, the box stays unselected, and TagUnits
            // then gives null for it.
            MassFlowUnitsList.SelectedItem = values[21, 1] ?? "tonne/hr";
            MolarFlowUnitsList.SelectedItem = values[22, 1] ?? "kmol/hr";
            VolumetricFlowUnitsList.SelectedItem = values[23, 1] ?? "cum/hr";
            TemperatureUnitsList.SelectedItem = values[24, 1] ?? "C";
            PressureUnitsList.SelectedItem = values[25, 1] ?? "bar";
            PowerUnitsList.SelectedItem = values[26, 1] ?? "MW";
            HeatFlowUnitsList.SelectedItem = values[27, 1] ?? "GJ/hr";
            HeatingValueUnitsList.SelectedItem = values[28, 1] ?? "GJ/tonne";
        }

        private void Initialize()
        {
            MassFlowUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList("MassFlow"));
            MolarFlowUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList("MoleFlow"));
            VolumetricFlowUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet
                .GetAOLUnitsList("VolumetricFlow"));
            TemperatureUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet
                .GetAOLUnitsList("Temperature"));
            PressureUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList("Pressure"));
            PowerUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList("Power"));
            HeatFlowUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList("HeatFlow"));
            HeatingValueUnitsList.Items.AddRange(AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList("MassEnthalpy"));
            LoadData();
        }

        /// <summary>
        /// Runs after the constructor's load, so the controls show the sheet as it is when the form
        /// is shown.
        /// </summary>
        private void MeasurementSettings_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// A parse failure (for example "abc", or a cleared box) puts back the last good value and
        /// moves the caret to the end. As a result, the box can never stay empty. Parsing and
        /// ToString both use the current culture.
        /// </summary>
        private void txtDefaultBadWeight_TextChanged(object sender, EventArgs e)
        {
            double defaultBadWeight;
            if (double.TryParse(txtDefaultBadWeight.Text, out defaultBadWeight))
            {
                DefaultBadWeight = defaultBadWeight;
            }
            else
            {
                // This assignment raises TextChanged again, and that call succeeds because the
                // restored text came from a parsed double.
                txtDefaultBadWeight.Text = DefaultBadWeight.ToString();
                txtDefaultBadWeight.SelectionStart = txtDefaultBadWeight.Text.Length;
            }
        }

        /// <summary>
        /// Called from FormClosed on every close, whether or not the user changed anything.
        /// </summary>
        internal void SaveSettings()
        {
            AUActiveWorkbook.ActiveAUSheets.SettingsSheet.AddSheet(true);

            // Row order must match the indexes in LoadData. The null rows clear B2, B3, B12, B13,
            // B15, B19 and B20. A null unit clears its cell, so the next load falls back to that
            // unit's default, for example "bar" for pressure.
            AUActiveWorkbook.ActiveAUSheets.SettingsSheet.Sheet.Range["B1:B28"].Value2 = new object[,]
            {
                {TagPrefix},
                {null},
                {null},
                {DCSSuffix},
                {AUAVSuffix},
                {AUVVSuffix},
                {AUMISuffix},
                {AURVSuffix},
                {AUTVSuffix},
                {AUOVSuffix},
                {AUODSuffix},
                {null},
                {null},
                {CIMIODevice},
                {null},
                {AveragePeriod},
                {DefaultBadWeight},
                {MaxBlankLines},
                {null},
                {null},
                {TagUnits["MassFlow"]},
                {TagUnits["MoleFlow"]},
                {TagUnits["VolumetricFlow"]},
                {TagUnits["Temperature"]},
                {TagUnits["Pressure"]},
                {TagUnits["Power"]},
                {TagUnits["HeatFlow"]},
                {TagUnits["MassEnthalpy"]}
            };
        }

        private void MeasurementSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// SelectedIndex is -1 when the typed text matches no item. In that case the last accepted
        /// unit is put back and the caret is moved to its end. The same rule applies in each unit
        /// handler below.
        /// </summary>
        private void MassFlowUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (MassFlowUnitsList.SelectedIndex >= 0)
            {
                _massFlowUnits = MassFlowUnitsList.SelectedItem.ToString();
            }
            else
            {
                // Setting Text raises this handler again. The recursion stops when the restored
                // text selects an item, or when the text stays empty and raises no further change.
                MassFlowUnitsList.Text = _massFlowUnits;
                MassFlowUnitsList.SelectionStart = MassFlowUnitsList.Text.Length;
            }
        }

        private void MolarFlowUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (MolarFlowUnitsList.SelectedIndex >= 0)
            {
                _molarFlowUnits = MolarFlowUnitsList.SelectedItem.ToString();
            }
            else
            {
                MolarFlowUnitsList.Text = _molarFlowUnits;
                MolarFlowUnitsList.SelectionStart = MolarFlowUnitsList.Text.Length;
            }
        }

        private void VolumetricFlowUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (VolumetricFlowUnitsList.SelectedIndex >= 0)
            {
                _volumetricFlowUnits = VolumetricFlowUnitsList.SelectedItem.ToString();
            }
            else
            {
                VolumetricFlowUnitsList.Text = _volumetricFlowUnits;
                VolumetricFlowUnitsList.SelectionStart = VolumetricFlowUnitsList.Text.Length;
            }
        }

        private void TemperatureUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (TemperatureUnitsList.SelectedIndex >= 0)
            {
                _temperatureUnits = TemperatureUnitsList.SelectedItem.ToString();
            }
            else
            {
                TemperatureUnitsList.Text = _temperatureUnits;
                TemperatureUnitsList.SelectionStart = TemperatureUnitsList.Text.Length;
            }
        }

        private void PressureUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (PressureUnitsList.SelectedIndex >= 0)
            {
                _pressureUnits = PressureUnitsList.SelectedItem.ToString();
            }
            else
            {
                PressureUnitsList.Text = _pressureUnits;
                PressureUnitsList.SelectionStart = PressureUnitsList.Text.Length;
            }
        }

        private void PowerUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (PowerUnitsList.SelectedIndex >= 0)
            {
                _powerUnits = PowerUnitsList.SelectedItem.ToString();
            }
            else
            {
                PowerUnitsList.Text = _powerUnits;
                PowerUnitsList.SelectionStart = PowerUnitsList.Text.Length;
            }
        }

        private void HeatFlowUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (HeatFlowUnitsList.SelectedIndex >= 0)
            {
                _heatFlowUnits = HeatFlowUnitsList.SelectedItem.ToString();
            }
            else
            {
                HeatFlowUnitsList.Text = _heatFlowUnits;
                HeatFlowUnitsList.SelectionStart = HeatFlowUnitsList.Text.Length;
            }
        }

        private void HeatingValueUnitsList_TextChanged(object sender, EventArgs e)
        {
            if (HeatingValueUnitsList.SelectedIndex >= 0)
            {
                _heatingValueUnits = HeatingValueUnitsList.SelectedItem.ToString();
            }
            else
            {
                HeatingValueUnitsList.Text = _heatingValueUnits;
                HeatingValueUnitsList.SelectionStart = HeatingValueUnitsList.Text.Length;
            }
        }
    }
}
