using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PriraRix.Controls
{
    /// <summary>
    /// Pane of the Simulation Links sheet: picks block variables of the open case and adds them to
    /// the sheet, inputs to its input table and the others to its output table.
    /// </summary>
    public partial class SimulationVariableDefinition : UserControl, IRefresh
    {
        private AUHelper _au;

        public SimulationVariableDefinition()
        {
            InitializeComponent();
        }

        public void RefreshData()
        {
            variableSelector1.Blocks = _au.Blocks;
        }

        private void SimulationVariableDefinition_Load(object sender, EventArgs e)
        {
            _au = AUActiveWorkbook.ActiveAUHelper;
            variableSelector1.Blocks = _au.Blocks;
            variableSelector1.LoadVariables = LoadVariables;
        }

        /// <summary>
        /// The helpers give null when a block cannot be read; the selector needs a list.
        /// </summary>
        private string[] LoadVariables(string blockName)
        {
            if (string.IsNullOrEmpty(blockName))
            {
                return new string[0];
            }
            return (InputsOnly.Checked ? _au.LoadSimulationInputVariables(blockName) : _au.LoadSimulationVariables(blockName)) ?? new string[0];
        }

        private void InputsOnly_CheckedChanged(object sender, EventArgs e)
        {
            variableSelector1.LoadVariables = null;
            variableSelector1.LoadVariables = LoadVariables;
        }

        private void AddVariables_Click(object sender, EventArgs e)
        {
            var variables = new List<SimulationLinksSheet.SimulationVariable>();
            foreach (var path in variableSelector1.SelectedVariablePaths)
            {
                var variable = _au.Resolve(path);
                if (variable == null)
                {
                    continue;
                }
                var (model, variableName) = ((string, string))_au.GetModelAndVariableName(variable);
                string units = null;
                string physicalQuantity = null;
                bool isInput = false;
                try
                {
                    units = variable.Units;
                    physicalQuantity = variable.PhysicalQuantity;
                    isInput = variable.IsParameter || variable.Spec == "Fixed";
                }
                catch (Exception)
                {
                }
                variables.Add(new SimulationLinksSheet.SimulationVariable
                {
                    IsInput = isInput,
                    FullName = path,
                    ModelName = model,
                    VariableName = variableName,
                    Value = variable.Value,
                    Units = units,
                    UnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAUUnitsList(physicalQuantity)
                });
            }
            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddVariables(variables);
        }
    }
}
