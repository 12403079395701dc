/*
 * Builds and maintains the Reconciliation worksheet, which lists model variables against their
 * estimates, weights and the relative gap between them. SetupOnlineReconciliation reads the input
 * tags, resolves each through the active helper and splits them. Tags whose good and bad weights
 * are both zero go to the simulation links sheet through AddVariablesToSimLinks. The rest become
 * rows written by AddVariables, which merges them with existing rows and calls FormatBody. Refresh
 * re-reads model values into existing rows. Changing WeightMethod swaps column G with hidden
 * per-method backup columns N to P, which FormatHeader and FormatBody lay out alongside the
 * visible columns A to M.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using XlColorIndex = Microsoft.Office.Interop.Excel.XlColorIndex;

namespace PriraRix
{
    class ReconciliationSheet : AUSheet
    {
        /// <summary>
        /// Starts as "Relative", which is the value SetupOnlineReconciliation also pushes to the
        /// reconciliation pane.
        /// </summary>
        private string weightMethod = "Relative";
        public string WeightMethod
        {
            get { return weightMethod; }
            // Setting the current value again does nothing, so the weights are not swapped twice.
            set
            {
                if (weightMethod != value)
                {
                    // This runs before the field is assigned, so inside the handler WeightMethod
                    // still returns the old method.
                    OnWeightMethodChanged(value);
                    weightMethod = value;
                }
            }
        }

        public ReconciliationSheet() : base("Reconciliation", 3)
        {

        }

        /// <summary>
        /// Relies on being called before weightMethod changes: WeightMethod gives the old method's
        /// backup column and the argument gives the new one. If the order were reversed, both
        /// columns would be the same and the saved weights would be lost.
        /// </summary>
        private void OnWeightMethodChanged(string method)
        {
            var worksheet = Sheet;
            worksheet.Range["G2"].Value = method;
            // With no data rows, only the header label in G2 changes.
            if (LastRow >= StartRow)
            {
                var currentBackupColumn = GetBackupColumn(WeightMethod);
                var newBackupColumn = GetBackupColumn(method);
                // Saves the weights now shown in G into the old method's backup column. For
                // example, when switching from Relative to Variance, G is copied into P.
                worksheet.Range[$"{currentBackupColumn}{StartRow}:{currentBackupColumn}{LastRow}"].Value2 = worksheet.Range[$"G{StartRow}:G{LastRow}"].Value2;
                // Loads the new method's stored weights into G. In the same example, N is copied
                // into G.
                worksheet.Range[$"G{StartRow}:G{LastRow}"].Value2 = worksheet.Range[$"{newBackupColumn}{StartRow}:{newBackupColumn}{LastRow}"].Value2;
            }
        }

        /// <summary>
        /// Maps a method name, ignoring case, to its hidden backup column: Variance to N,
        /// Confidence to O and Relative to P.
        /// </summary>
        private string GetBackupColumn(string method)
        {
            // Any other name falls through to N, the same column as Variance.
            var column = "N";
            if (method.Equals("Variance", StringComparison.InvariantCultureIgnoreCase))
                column = "N";
            else if (method.Equals("Confidence", StringComparison.InvariantCultureIgnoreCase))
                column = "O";
            else if (method.Equals("Relative", StringComparison.InvariantCultureIgnoreCase))
                column = "P";
            return column;
        }

        protected override void FormatHeader()
        {
            if (Sheet == null)
                return;

            // The title goes in A1 and spans A to M after the merge below. The backup columns N to
            // P stay outside it.
            var cell = Sheet.Cells[1, 1] as Range;
            cell.Value = "Data Reconciliation Spreadsheet";
            cell.Font.Color = Color.FromArgb(192, 192, 192);
            cell.Font.Size = 22;
            cell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            Sheet.Rows[1].RowHeight = 33.75;
            Sheet.Range["A1:P1"].Interior.Color = Color.FromArgb(255, 255, 255);
            Sheet.Range["A1:M1"].Merge();
            Sheet.Rows[2].RowHeight = 33.75;
            // Header captions come from ReconciliationModel. G2 is then overwritten with the
            // active method, so the weight column is labelled by its method.
            Sheet.Range["A2:P2"].Value2 = this.GetVectorHeaders<ReconciliationModel>();
            Sheet.Range["G2"].Value = WeightMethod;
            Sheet.Columns[1].ColumnWidth = 20;
            Sheet.Columns[2].ColumnWidth = 35;
            Sheet.Columns[3].ColumnWidth = 20;
            Sheet.Columns[4].ColumnWidth = 12;
            Sheet.Columns[5].ColumnWidth = 8;
            Sheet.Columns[6].ColumnWidth = 14;
            Sheet.Columns[7].ColumnWidth = 14;
            Sheet.Columns[8].ColumnWidth = 10;
            Sheet.Columns[9].ColumnWidth = 10;
            Sheet.Columns[10].ColumnWidth = 10;
            Sheet.Columns[11].ColumnWidth = 10;
            Sheet.Columns[12].ColumnWidth = 12;
            Sheet.Columns[13].ColumnWidth = 12;
            Sheet.Columns[14].ColumnWidth = 12;
            Sheet.Columns[15].ColumnWidth = 12;
            Sheet.Columns[16].ColumnWidth = 12;

            // Visible columns A to M get the orange header.
            Range campaignRange = Sheet.Range["A2:M2"];
            campaignRange.Font.Bold = true;
            campaignRange.Interior.Color = Color.FromArgb(230, 137, 13);
            campaignRange.Font.Color = Color.FromArgb(255, 255, 255);
            campaignRange.Font.Size = 12;

            // Backup columns N to P get a grey header that sets them apart from the visible ones.
            Range backupRange = Sheet.Range["N2:P2"];
            backupRange.Font.Bold = true;
            backupRange.Interior.Color = Color.FromArgb(100, 100, 100);
            backupRange.Font.Color = Color.FromArgb(255, 255, 255);
            backupRange.Font.Size = 12;
            (Sheet.Range["A2:P2"] as dynamic).Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            (Sheet.Range["A2:P2"] as dynamic).Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            (Sheet.Range["A2:P2"] as dynamic).BorderAround2(Weight: XlBorderWeight.xlThin);
            (Sheet.Range["A2:P2"] as dynamic).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            (Sheet.Range["A2:P2"] as dynamic).VerticalAlignment = XlVAlign.xlVAlignCenter;
        }

        /// <summary>
        /// Can be called repeatedly, for example from AddVariables. It clears the conditional
        /// formats before adding them again, so the rules do not pile up.
        /// </summary>
        internal override void FormatBody()
        {
            // Formats at least down to row 26, so a short or empty table still shows a block. For
            // example, LastRow 10 gives 26 and LastRow 40 gives 40.
            var lastRow = LastRow < StartRow || LastRow < 26 ? 26 : LastRow;
            Sheet.Range[$"A{StartRow}:B{lastRow}"].Interior.Color = Color.FromArgb(255, 255, 255);
            Sheet.Range[$"C{StartRow}:C{lastRow}"].Interior.ColorIndex = 40;
            Sheet.Range[$"D{StartRow}:D{lastRow}"].Interior.Color = Color.FromArgb(255, 255, 255);
            Sheet.Range[$"E{StartRow}:E{lastRow}"].Interior.ColorIndex = 40;
            Sheet.Range[$"F{StartRow}:H{lastRow}"].Interior.Color = Color.FromArgb(255, 255, 255);
            Sheet.Range[$"I{StartRow}:M{lastRow}"].Interior.ColorIndex = 40;
            // Bold is set only for real data rows up to LastRow, not the padding rows down to 26.
            for (var i = StartRow; i <= LastRow; ++i)
            {
                var status = Sheet.Cells[i, 9].Value as string;
                switch (status)
                {
                    case "Fixed":
                        Sheet.Range[$"A{i}:D{i}"].Font.Bold = true;
                        break;
                    default:
                        Sheet.Range[$"A{i}:D{i}"].Font.Bold = false;
                        break;
                }
            }

            // The formula range ends at the last non-empty cell in column B, the variable name
            // column. This can differ from LastRow.
            var finalRow = Sheet.Cells[Sheet.Rows.Count, 2].End(XlDirection.xlUp).Row;
            // L is set to ABS(D−F). M is L divided by |F|, or by |D| when F is 0, and is 0 when
            // both are 0. For example, D=95 and F=100 give L=5 and M=5.00%.
            if (finalRow >= StartRow)
            {
                (Sheet.Range[$"L{StartRow}:L{finalRow}"]).FormulaR1C1 = "=ABS(RC[-8]-RC[-6])";
                (Sheet.Range[$"M{StartRow}:M{finalRow}"]).FormulaR1C1 = "=IF(RC[-7]=0, IF(RC[-9]=0, 0, RC[-1]/ABS(RC[-9])), RC[-1]/ABS(RC[-7]))";
                (Sheet.Range[$"M{StartRow}:M{finalRow}"]).NumberFormat = "0.00%";
                (Sheet.Range[$"M{StartRow}:M{finalRow}"]).FormatConditions.Delete();
                // Gaps below 5% are shaded with palette colour 40, the same shade used for the
                // other calculated columns.
                var condition1 = (Sheet.Range[$"M{StartRow}:M{finalRow}"]).FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                                                                 Operator: XlFormatConditionOperator.xlLess,
                                                                                                 Formula1: 0.05);
                condition1.Interior.ColorIndex = 40;
                condition1.Font.Color = Color.FromArgb(0, 0, 0);
                // Gaps from 5% to 20% turn orange. For example, 12% lands here.
                var condition2 = (Sheet.Range[$"M{StartRow}:M{finalRow}"]).FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                                                                 Operator: XlFormatConditionOperator.xlBetween,
                                                                                                 Formula1: 0.05,
                                                                                                 Formula2: 0.20);
                condition2.Interior.Color = Color.FromArgb(255, 100, 0);
                condition2.Font.Color = Color.FromArgb(0, 0, 0);
                // Gaps above 20% are shown red with bold yellow text.
                var condition3 = (Sheet.Range[$"M{StartRow}:M{finalRow}"]).FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                                                                 Operator: XlFormatConditionOperator.xlGreater,
                                                                                                 Formula1: 0.20);
                condition3.Interior.Color = Color.FromArgb(255, 0, 0);
                condition3.Font.Color = Color.FromArgb(255, 255, 0);
                condition3.Font.Bold = true;
            }

            // Backup columns are greyed down to the same padded last row.
            Sheet.Range[$"N{StartRow}:P{lastRow}"].Interior.Color = Color.FromArgb(210, 210, 210);
            // An orange band one row below the formatted block closes the table.
            Sheet.Range[$"A{lastRow + 1}:P{lastRow + 1}"].Interior.Color = Color.FromArgb(230, 137, 13);
            (Sheet.Range[$"A{StartRow}:P{lastRow}"] as dynamic).Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            (Sheet.Range[$"A{StartRow}:P{lastRow}"] as dynamic).Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            (Sheet.Range[$"A{StartRow}:P{lastRow}"] as dynamic).BorderAround2(Weight: XlBorderWeight.xlThin);
            (Sheet.Range[$"A{lastRow + 1}:P{lastRow + 1}"] as dynamic).BorderAround2(Weight: XlBorderWeight.xlThin);
            // The backup columns are always hidden after formatting. OnWeightMethodChanged still
            // reads and writes them.
            Sheet.Range["N:P"].EntireColumn.Hidden = true;
        }

        /// <summary>
        /// Rebuilds the table from the input tags. The sheet is created on first use and cleared
        /// otherwise, and the pane is reset to Relative.
        /// </summary>
        internal void SetupOnlineReconciliation()
        {
            if (Sheet == null)
                AddSheet();
            else
                Clear();
            (AUActiveWorkbook.ActiveReconciliationPane.Control as Controls.ReconciliationVariableDefinition).SetWeightMethod("Relative");
            // If the input sheet yields no list, the method stops and leaves the cleared sheet
            // empty.
            var inputTags = AUActiveWorkbook.ActiveAUSheets.InputsToModelSheet.ToList<InputTagModel>();
            if (inputTags == null)
                return;
            var helper = AUActiveWorkbook.ActiveAUHelper;
            // Concurrent bags collect results from the parallel loop. Their order is arbitrary,
            // and it is fixed later by sorting by model and variable name.
            var reconVariables = new ConcurrentBag<ReconciliationModel>();
            var simVariables = new ConcurrentBag<SimulationLinksSheet.SimulationVariable>();
            Parallel.ForEach(inputTags, inputTag =>
            {
                if (string.IsNullOrWhiteSpace(inputTag.VariableName))
                {
                    return;
                }
                // When no weight tag is set, the good and bad weights come from their own fields.
                // Otherwise both take WeightValue. A null weight becomes 9999.0. For example,
                // GoodWeight 2 with BadWeight null gives 2 and 9999.
                var goodWeight = (string.IsNullOrWhiteSpace(inputTag.WeightTag) ? inputTag.GoodWeight : inputTag.WeightValue) ?? 9999.0;
                var badWeight = (string.IsNullOrWhiteSpace(inputTag.WeightTag) ? inputTag.BadWeight : inputTag.WeightValue) ?? 9999.0;
                var variable = helper.Resolve(inputTag.VariableName);
                if (variable == null)
                    return;
                var (model, variableName) = ((string, string))helper.GetModelAndVariableName(variable);
                object value = variable.Value;
                string units = null;
                string physicalQuantity = null;
                // Units and physical quantity stay null if reading them throws.
                try
                {
                    units = variable.Units;
                    physicalQuantity = variable.PhysicalQuantity;
                }
                catch (Exception)
                {
                }
                // A tag with both weights zero is not reconciled. It goes to the simulation links
                // list with the tag's own value, and becomes an input there when the variable is a
                // parameter or has a Fixed spec.
                if (goodWeight == 0 && badWeight == 0)
                {
                    var simVariable = new SimulationLinksSheet.SimulationVariable
                    {
                        FullName = inputTag.VariableName,
                        ModelName = model,
                        VariableName = variableName,
                        Value = inputTag.AUValue,
                        Units = units,
                        UnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAUUnitsList(physicalQuantity)
                    };
                    if (variable.IsParameter || (variable.Spec == "Fixed"))
                    {
                        simVariable.IsInput = true;
                    }
                    simVariables.Add(simVariable);
                    return;
                }
                var weight = 0.0;
                // Tags validated as Bad, AboveUL or BelowLL take the bad weight. Every other
                // status takes the good weight.
                if (inputTag.ValidatedStatus == Helper.Description(Status.Bad) ||
                    inputTag.ValidatedStatus == Helper.Description(Status.AboveUL) ||
                    inputTag.ValidatedStatus == Helper.Description(Status.BelowLL))
                    weight = badWeight;
                else
                    weight = goodWeight;
                // Tags with source "ASC" are logged as non-numeric and skipped.
                if (inputTag.CIMIOSource == "ASC")
                {
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogWarning($"Variable({model}.{variableName}) isn't added to reconciliation table because its value({value}) is not a number.");
                    return;
                }
                var spec = string.Empty;
                // Spec stays empty if reading it throws.
                try
                {
                    spec = variable.Spec;
                }
                catch (Exception)
                {
                }
                // The variable's value is converted to double here.
                reconVariables.Add(new ReconciliationModel
                {
                    ModelName = model,
                    VariableName = variableName,
                    Description = variable.Description,
                    Value = Convert.ToDouble(value),
                    Units = units,
                    Estimate = inputTag.AUValue,
                    WeightValue = weight,
                    Lower = variable.Lower,
                    Upper = variable.Upper,
                    Spec = spec
                });
                // A missing estimate is logged as an error, but the row is still added above.
                if (inputTag.AUValue == null)
                {
                    var errorMsg = "Estimate value of " + inputTag.VariableName + " is empty." + Environment.NewLine +
                                   " Please check the value in " + AUActiveWorkbook.ActiveAUSheets.InputsToModelSheet.Name + " worksheet.";
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(errorMsg);
                }
            });
            // Reconciliation rows are written first, then the links sheet is rebuilt from the
            // zero-weight variables.
            AddVariables(reconVariables);
            AddVariablesToSimLinks(simVariables);
        }

        /// <summary>
        /// Adds every other model variable listed on the all-tags sheet to the simulation links,
        /// then rewrites that sheet completely.
        /// </summary>
        void AddVariablesToSimLinks(IEnumerable<SimulationLinksSheet.SimulationVariable> variables)
        {
            var allVariableTagsAndVariables = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ToList<TagAndVariableModel>();
            if (allVariableTagsAndVariables == null)
                allVariableTagsAndVariables = new List<TagAndVariableModel>();
            var simVariables = new ConcurrentBag<SimulationLinksSheet.SimulationVariable>();
            #region Links between Input tags and location variables

            var helper = AUActiveWorkbook.ActiveAUHelper;
            // Candidate paths are the non-blank names not already in the given variables, compared
            // by FullName. Except also removes repeated paths.
            Parallel.ForEach(allVariableTagsAndVariables.Select(x => x.VariableName).Where(x => !string.IsNullOrWhiteSpace(x)).Except(variables.Select(x => x.FullName)), path =>
            {
                var variable = helper.Resolve(path);
                if (variable == null)
                    return;
                // Parameters and Fixed-spec variables are left out of this extra set.
                if (variable.IsParameter || (variable.Spec == "Fixed"))
                    return;
                var (model, varName) = ((string, string))helper.GetModelAndVariableName(variable);
                string units = null;
                string physicalQuantity = null;
                try
                {
                    units = variable.Units;
                    physicalQuantity = variable.PhysicalQuantity;
                }
                catch (Exception)
                {
                }
                // These entries take the live model value and carry no FullName.
                var simVariable = new SimulationLinksSheet.SimulationVariable
                {
                    ModelName = model,
                    VariableName = varName,
                    Value = variable.Value,
                    Units = units,
                    UnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAUUnitsList(physicalQuantity)
                };
                simVariables.Add(simVariable);
            });
            #endregion

            // The links sheet is cleared if it exists and created otherwise, then filled with both
            // sets sorted by model and variable name.
            if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Name))
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Clear();
            else
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddSheet();
            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddVariables(simVariables.Concat(variables)
                                                                                           .OrderBy(x => x.ModelName)
                                                                                           .ThenBy(x => x.VariableName));
        }

        public void Refresh()
        {
            if (Sheet == null)
            {
                return;
            }
            ExcelUtility.ShowAllData(Sheet);
            // Calculation is set to manual while cells are written and back to automatic at the
            // end.
            Globals.ThisAddIn.Application.Calculation = XlCalculation.xlCalculationManual;
            Globals.ThisAddIn.Application.StatusBar = "Updating " + Name + "....";
            // UsedRange only gives an upper limit. The loop stops at the first empty name in
            // column B.
            var finalRow = Sheet.UsedRange.Rows.Count;
            var row = StartRow;
            var isBadEstimate = false;
            for (row = StartRow; row <= finalRow; ++row)
            {
                if (Sheet.Cells[row, 2].Value == null)
                    break;
                var model = Sheet.Cells[row, 1].Value?.ToString() ?? string.Empty;
                var name = Sheet.Cells[row, 2].Value.ToString();
                var isInput = false;
                var inputTag = Sheet.Cells[row, 8].Value as string;
                // Column H equal to "Y", in any case, marks the row as an input for the lookup.
                if (inputTag != null && inputTag.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    isInput = true;
                object value;
                string description, units, spec;
                // A blank model or "Flowsheet" uses the bare name. Otherwise the path is model and
                // name joined by a dot. For example, "Boiler1" and "Steam" give "Boiler1.Steam".
                var path = string.IsNullOrWhiteSpace(model) || model.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase) ? name : string.Join(".", model, name);
                var dataFound = AUActiveWorkbook.ActiveAUHelper.GetReconciliationValue((string)path, isInput, out value, out description, out units, out spec, out dynamic lower, out dynamic upper);
                Sheet.Cells[row, 3].Value = description;
                Sheet.Cells[row, 4].Value = value;
                Sheet.Cells[row, 5].Value = units;
                Sheet.Cells[row, 10].Value = lower;
                Sheet.Cells[row, 11].Value = upper;
                Sheet.Cells[row, 9].Value = spec;
                if (spec == "Fixed")
                {
                    Sheet.Range[$"A{row}:D{row}"].Font.Bold = true;
                }
                else
                {
                    Sheet.Range[$"A{row}:D{row}"].Font.Bold = false;
                }
                // These A1-style formulas match the R1C1 formulas set in FormatBody for L and M.
                Sheet.Cells[row, 12] = $"=Abs(D{row}-F{row})";
                Sheet.Cells[row, 13] = $"=IF(F{row}=0, IF(D{row}=0, 0, L{row}/Abs(D{row})), L{row}/Abs(F{row}))";
                if (!dataFound)
                    isBadEstimate = true;
                // Found rows are painted with palette index 2 and missing ones with 36, in columns
                // A, B, D, F and G.
                var colorIndex = dataFound ? 2 : 36;
                Sheet.Cells[row, 1].Interior.ColorIndex = colorIndex;
                Sheet.Cells[row, 2].Interior.ColorIndex = colorIndex;
                Sheet.Cells[row, 4].Interior.ColorIndex = colorIndex;
                Sheet.Cells[row, 6].Interior.ColorIndex = colorIndex;
                Sheet.Cells[row, 7].Interior.ColorIndex = colorIndex;
            }
            // A single message covers all missing variables after the loop.
            if (isBadEstimate)
            {
                MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file", "Reconciliation spreadsheet");
            }
            Globals.ThisAddIn.Application.Calculation = XlCalculation.xlCalculationAutomatic;
            Globals.ThisAddIn.Application.StatusBar = "Ready";
        }

        /// <summary>
        /// Merges new models with the rows already on the sheet and rewrites the table with updates
        /// disabled, then reformats the body.
        /// </summary>
        internal void AddVariables(IEnumerable<ReconciliationModel> models)
        {
            // A sheet with no readable rows is treated as an empty list.
            var currentModels = this.ToList<ReconciliationModel>() ?? new List<ReconciliationModel>();
            ExcelUtility.DisableUpdate();
            // Only the incoming models are sorted. Existing rows keep their order ahead of them.
            models = models.OrderBy(x => x.ModelName).ThenBy(x => x.VariableName);
            // Union drops entries that ReconciliationModel's equality treats as duplicates of
            // earlier ones.
            this.Update(currentModels.Union(models));
            FormatBody();
            ExcelUtility.EnableUpdate();
        }
    }
}
