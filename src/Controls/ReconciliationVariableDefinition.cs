/*
 * Feeds the shared variable selector with the open case's blocks and, per block, the variables
 * AUHelper lists, and keeps three radio buttons and the Reconciliation sheet's weight method in
 * step. On Load it takes the active AUHelper, checks the radio whose name matches the sheet's
 * method, and sets the selector's block list and variable loader. Add Variables resolves each
 * selected path, reads its fields and hands all rows to the sheet in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PriraRix.Controls
{
    /// <summary>
    /// Pane of the Reconciliation sheet: picks flowsheet and stream variables, chooses the weight
    /// method of the sheet and adds the variables as rows.
    /// </summary>
    public partial class ReconciliationVariableDefinition : UserControl, IRefresh
    {
        /// <summary>
        /// Set on Load, so RefreshData must not run before Load.
        /// </summary>
        private AUHelper _au;

        public ReconciliationVariableDefinition()
        {
            InitializeComponent();
        }

        public void RefreshData()
        {
            variableSelector1.Blocks = _au.Blocks;
        }

        /// <summary>
        /// Shows the method and makes it the sheet's; the sheet then swaps the weight column.
        /// </summary>
        public void SetWeightMethod(string method)
        {
            foreach (var radio in new[] { Relative, Variance, Confidence })
            {
                // The match ignores case, so "relative" checks Relative, and an unknown method
                // leaves all three unchecked. Checking a radio also raises
                // WeightMethod_CheckedChanged, which writes the sheet's method again from the
                // radio's name.
                radio.Checked = radio.Name.Equals(method, StringComparison.InvariantCultureIgnoreCase);
            }
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.WeightMethod = method;
        }

        private void ReconciliationVariableDefinition_Load(object sender, EventArgs e)
        {
            _au = AUActiveWorkbook.ActiveAUHelper;
            var method = AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.WeightMethod;
            foreach (var radio in new[] { Relative, Variance, Confidence })
            {
                radio.Checked = radio.Name.Equals(method, StringComparison.InvariantCultureIgnoreCase);
            }
            variableSelector1.Blocks = _au.Blocks;
            // An empty path gives no variables, and a null list from LoadReconVariables becomes an
            // empty array.
            variableSelector1.LoadVariables = path => string.IsNullOrEmpty(path) ? new string[0] : _au.LoadReconVariables(path) ?? new string[0];
        }

        private void WeightMethod_CheckedChanged(object sender, EventArgs e)
        {
            var radio = (RadioButton)sender;
            // Unchecking the previous radio raises the event too, so only the radio turned on may
            // write.
            if (radio.Checked)
            {
                AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.WeightMethod = radio.Name;
            }
        }

        private void AddVariables_Click(object sender, EventArgs e)
        {
            var models = new List<ReconciliationModel>();
            foreach (var path in variableSelector1.SelectedVariablePaths)
            {
                var variable = _au.Resolve(path);
                if (variable == null)
                {
                    continue;
                }
                var (model, variableName) = ((string, string))_au.GetModelAndVariableName(variable);
                string units = null;
                string spec = string.Empty;
                try
                {
                    // Units and Spec may fail to read; the row is still added, with null units and
                    // an empty spec.
                    units = variable.Units;
                    spec = variable.Spec;
                }
                catch (Exception)
                {
                }
                // Read once: converted to double for Value and kept as read for Estimate.
                object value = variable.Value;
                models.Add(new ReconciliationModel
                {
                    ModelName = model,
                    VariableName = variableName,
                    Description = variable.Description,
                    Value = Convert.ToDouble(value),
                    Units = units,
                    Estimate = value,
                    Lower = variable.Lower,
                    Upper = variable.Upper,
                    Spec = spec
                });
            }
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.AddVariables(models);
        }
    }
}
