/*
 * Builds an Excel report of optimization results from the data in OptimizationSummary.
 * PopulateSheet clears the sheet and ungroups old rows, then writes two tables one below the
 * other, passing a shared row cursor by ref: an energy cost table per tier and a KPI variable
 * table per exported variable. Each table has fixed label columns followed by one column group per
 * dataset ID up to MaxDatasetID. Flows and KPI values are converted into the tag units when a
 * physical type is set. Delta columns are Excel formulas that compare the reconciled and optimized
 * cells. Each table is bordered and grouped as an outline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Interop.Excel;


namespace PriraRix
{
    internal class OnlineModelResultsSheet : AUSheet
    {
        /// <summary>
        /// Supplies the tiers, KPI variables, MaxDatasetID and Tolerance that both tables read;
        /// each table returns early when its source is null or empty.
        /// </summary>
        internal readonly OptimizationSummary OptimizationSummary = new OptimizationSummary(true);
        #region Constructor
        public OnlineModelResultsSheet()
            : base("Online Model Results", 3)
        {
        }

        #endregion

        #region Create Tables

        /// <summary>
        /// Writes the sheet name as a grey, centred title in A1 merged across A:F; does nothing
        /// while no worksheet is attached.
        /// </summary>
        protected override void FormatHeader()
        {
            if (Sheet == null)
                return;

            // These settings act on the application's active window, so they only reach this sheet
            // while it is the active one.
            Globals.ThisAddIn.Application.ActiveWindow.DisplayGridlines = false;
            Globals.ThisAddIn.Application.ActiveWindow.Zoom = 96;

            // Write Title
            var rngTitle = Sheet.Cells[1, 1];
            rngTitle.Value = Name;
            // Format Title
            Sheet.Range["A1:F1"].Merge();
            rngTitle.Font.Color = Color.FromArgb(192, 192, 192);
            rngTitle.Font.Size = 19;
            rngTitle.HorizontalAlignment = XlHAlign.xlHAlignCenter;
        }

        #region Energy Cost Summary 

        private void CreateEnergyCostSummaryTable(ref int row)
        {
            var tiers = OptimizationSummary.Tiers;
            if (tiers == null || tiers.Count() == 0)
                return;

            // The header is written at StartRow, not at row, so the layout (and MergeCells)
            // assumes the caller starts row at StartRow, as PopulateSheet does.
            var rngHeader = Sheet.Range[string.Format("A{0}", StartRow)];
            rngHeader.Value = "Energy Cost Summary";
            rngHeader.Font.Color = Color.FromArgb(192, 192, 192);
            rngHeader.Font.Size = 17;
            row += 1;

            // Write header labels.
            var tableStartRow = row;
            var rngColumnLabels = Sheet.Range[string.Format("A{0}", row)].Resize[1, 9];
            rngColumnLabels.Value2 = new[] { "Legend", "Contract Type", "Tag Units", "Reconciled\nFlow Tag", "Optimized\nFlow Tag", "Delta\nFlow Tag", "Reconciled\nCost Tag", "Optimized\nCost Tag", "Delta\nCost Tag" };
            rngColumnLabels.Font.Size = 13;
            // Merge Columns
            Sheet.Range[string.Format("A{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("B{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("C{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("D{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("E{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("F{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("G{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("H{0}", row)].Resize[3, 1].Merge();
            Sheet.Range[string.Format("I{0}", row)].Resize[3, 1].Merge();

            // Dataset IDs come from the first tier's Flow keys in ascending order, and every tier
            // must hold each kept ID in Flow, OptFlow, Cost and OptCost, or the indexers throw.
            // For example, keys {3,1,2} with MaxDatasetID 2 give columns for IDs 1 and 2, so
            // existingDatasets is 2.
            var maxID = tiers.First().Flow.Keys.OrderBy(x => x);
            var existingDatasets = maxID.Count(x => x <= OptimizationSummary.MaxDatasetID);
            var colIndex = 6;
            var index = 0;

            foreach (var id in maxID)
            {
                if (id <= OptimizationSummary.MaxDatasetID)
                {
                    // Kept IDs are packed left with no gaps: the first starts at column 10 (J),
                    // the second at 16 (P), and so on.
                    var rngDataSet = Sheet.Cells[row, 10 + colIndex * index];
                    rngDataSet.Value = string.Format("Data Set {0}", id);
                    rngDataSet.Font.Size = 13;
                    rngDataSet.Resize[1, colIndex].Merge();
                    ++index;
                }
            }

            // Second label row: Reconciled, Optimized and Saving, each merged over two columns;
            // the row after it labels every pair Flow then Cost.
            row += 1;
            for (var i = 1; i <= existingDatasets; i++)
            {
                var rngValueNames = Sheet.Cells[row, 10 + colIndex * (i - 1)].Resize[1, colIndex];
                rngValueNames.Value2 = new[] { "Reconciled", null, "Optimized", null, "Saving", null };
                rngValueNames.Font.Size = 13;
                rngValueNames.Resize[1, 2].Merge();
                rngValueNames.Offset[0, 2].Resize[1, 2].Merge();
                rngValueNames.Offset[0, 4].Resize[1, 2].Merge();

                rngValueNames = rngValueNames.Offset[1, 0].Resize[1, colIndex];
                rngValueNames.Value2 = new[] { "Flow", "Cost", "Flow", "Cost", "Flow", "Cost" };
                rngValueNames.Font.Size = 11;
            }

            row += 1;

            // The orange header block runs from column A to column 9 + 6 × datasets, which is
            // column U for two datasets.
            var rngRow = Sheet.Range[Sheet.Cells[tableStartRow, 1], Sheet.Cells[row, 9 + existingDatasets * colIndex]];
            rngRow.Font.Bold = true;
            rngRow.Font.Color = Color.FromArgb(255, 255, 255);
            rngRow.Interior.Color = Color.FromArgb(230, 137, 13);
            rngRow.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            rngRow.VerticalAlignment = XlVAlign.xlVAlignCenter;

            var databaseManager = AUActiveWorkbook.ActiveDatabaseManager;
            var balancePeriod = databaseManager.GetPeriodLength(1);

            // Tier rows start at StartRow + 4, one per tier in enumeration order, which is the
            // same row mapping MergeCells uses.
            foreach (var t in tiers)
            {
                ++row;
                var units = AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.GetInternalUnits(t.ContractType);

                Sheet.Cells[row, 1].Value = t.Legend;
                Sheet.Cells[row, 2].Value = t.ContractType;
                Sheet.Cells[row, 3].Value = t.TagUnits;
                Sheet.Cells[row, 4].Value = t.ReconciledFlowTag;
                Sheet.Cells[row, 5].Value = t.OptimizedFlowTag;
                Sheet.Cells[row, 6].Value = t.DeltaFlowTag;
                Sheet.Cells[row, 7].Value = t.ReconciledCostTag;
                Sheet.Cells[row, 8].Value = t.OptimizedCostTag;
                Sheet.Cells[row, 9].Value = t.DeltaCostTag;

                var setIndex = 0;
                foreach (var id in maxID)
                {
                    // IDs above MaxDatasetID get no columns and are removed from this tier's flow
                    // dictionaries, and setIndex is not advanced, so the column groups stay
                    // aligned with the header.
                    if (id > OptimizationSummary.MaxDatasetID)
                    {
                        t.Flow.Remove(id);
                        t.OptFlow.Remove(id);
                        continue;
                    }

                    var flow = t.Flow[id];
                    var optFlow = t.OptFlow[id];

                    // Only flows are converted into TagUnits. The source unit is the dataset's own
                    // unit when ExistedDatasetUnits has one, otherwise the tier's Units. Costs are
                    // written unconverted.
                    if (!string.IsNullOrEmpty(t.TagPhysicalType))
                    {
                        string srcEng;
                        if (t.ExistedDatasetUnits.TryGetValue(id, out srcEng))
                        {
                            flow = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(t.TagPhysicalType, srcEng, t.TagUnits, flow).Value;
                            optFlow = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(t.TagPhysicalType, srcEng, t.TagUnits, optFlow).Value;
                        }
                        else
                        {
                            flow = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(t.TagPhysicalType, t.Units, t.TagUnits, flow).Value;
                            optFlow = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(t.TagPhysicalType, t.Units, t.TagUnits, optFlow).Value;
                        }
                    }

                    var cost = t.Cost[id];
                    var optCost = t.OptCost[id];

                    Sheet.Cells[row, 10 + setIndex * colIndex].Value = flow;
                    Sheet.Cells[row, 11 + setIndex * colIndex].Value = cost;
                    Sheet.Cells[row, 12 + setIndex * colIndex].Value = optFlow;
                    Sheet.Cells[row, 13 + setIndex * colIndex].Value = optCost;
                    // Savings are reconciled minus optimized: in the first group, column 14 = J −
                    // L (flow) and column 15 = K − M (cost), so a saving is positive when
                    // optimization lowers the value.
                    Sheet.Cells[row, 14 + setIndex * colIndex].FormulaR1C1 = "=RC[-4]-RC[-2]";
                    Sheet.Cells[row, 15 + setIndex * colIndex].FormulaR1C1 = "=RC[-4]-RC[-2]";

                    ++setIndex;
                }
            }

            // Run after all tier rows exist, because it merges the contract cells over rows
            // StartRow + 4 onward.
            MergeCells();
            for (var i = 0; i < existingDatasets; i++)
            {
                // Here row is the last tier row, so the offset moves up to the first tier row.
                // With 3 tiers and the last at row 12, this covers rows 10–12. Offsets 0, 2 and 4
                // are flows and 1, 3 and 5 are costs.
                var datasetRange = ((Range)Sheet.Cells[row, 10 + i * colIndex]).Offset[-tiers.Count() + 1, 0].Resize[tiers.Count(), 1];
                ExcelUtility.SetNumberFormat(datasetRange, "0.00");
                ExcelUtility.SetNumberFormat(datasetRange.Offset[0, 2], "0.00");
                ExcelUtility.SetNumberFormat(datasetRange.Offset[0, 4], "0.00_);[Red](0.00)");
                ExcelUtility.SetNumberFormat(datasetRange.Offset[0, 1], "$#,##0.00;[Red]$(#,##0.00)");
                ExcelUtility.SetNumberFormat(datasetRange.Offset[0, 3], "$#,##0.00;[Red]$(#,##0.00)");
                ExcelUtility.SetNumberFormat(datasetRange.Offset[0, 5], "$#,##0.00;[Red]$(#,##0.00)");
            }
            // Moves to the Total row directly under the tiers, so the SUM formulas below span
            // exactly the tier rows with R[-count] to R[-1].
            ++row;


            // Show total cost summation.
            Sheet.Range[string.Format("A{0}", row)].Value = "Total";
            Sheet.Range[string.Format("A{0}:B{1}", row, row)].Merge();

            Sheet.Range[string.Format("C{0}", row)].Value = "Cost";
            // Of the three merged totals for each dataset, only the saving total (the last cell)
            // gets the currency format in this loop.
            for (var i = 0; i < existingDatasets; i++)
            {
                Sheet.Range[string.Format("D{0}:F{1}", row, row)].Merge();
                var cell = Sheet.Cells[row, 10 + i * colIndex];
                // Each total sums the cell one column to the right across all tier rows above,
                // reading the cost column of the reconciled, optimized and saving pairs; the merge
                // then spreads each total over its pair's two columns.
                cell.FormulaR1C1 = string.Format("=SUM(R[{0}]C[1]:R[-1]C[1])", -tiers.Count());
                cell.Resize[1, 2].Merge();

                cell = cell.Offset[0, 2];
                cell.FormulaR1C1 = string.Format("=SUM(R[{0}]C[1]:R[-1]C[1])", -tiers.Count());
                cell.Resize[1, 2].Merge();

                cell = cell.Offset[0, 2];
                cell.FormulaR1C1 = string.Format("=SUM(R[{0}]C[1]:R[-1]C[1])", -tiers.Count());
                cell.Resize[1, 2].Merge();

                ExcelUtility.SetNumberFormat(cell, "$#,##0.00;[Red]$(#,##0.00)");
            }

            // Borders cover every row from the first label row through the Total row, across the
            // same width as the header block.
            var borderRange = Sheet.Range[string.Format("A{0}", tableStartRow)].Resize[row - tableStartRow + 1, 9 + existingDatasets * colIndex];
            borderRange.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            borderRange.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

            borderRange.BorderAround2(Type.Missing, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic);

            // The table's rows form one outline group so they can be collapsed; PopulateSheet
            // ungroups them before a rebuild.
            borderRange.EntireRow.Group();


            // Leaves the cursor one row below the Total row for the next table.
            row += 1;
        }

        /// <summary>
        /// Walks one row per tier starting at StartRow + 3 and puts a drop-down in column C, using
        /// the units list that the database manager returns for that cell's current value.
        /// </summary>
        private void AddDropDowns()
        {
            var tiers = OptimizationSummary.Tiers;
            var rowIndex = StartRow + 3;
            var databaseManager = AUActiveWorkbook.ActiveDatabaseManager;
            foreach (var tier in tiers)
            {
                ExcelUtility.AddDropDownList(Sheet.Cells[rowIndex, 3], databaseManager.GetUnitsList(Sheet.Cells[rowIndex, 3].Value));
                ++rowIndex;
            }
        }

        /// <summary>
        /// Merges columns B and C over each run of consecutive tiers that share a ContractName;
        /// tier index i sits on row StartRow + 4 + i. For example, names [A, A, B] merge rows
        /// StartRow+4..+5, and the single B row is merged as a one-cell range.
        /// </summary>
        private void MergeCells()
        {
            var tiers = OptimizationSummary.Tiers;
            var runStart = 0;
            var runEnd = 0;

            while (runStart < tiers.Count())
            {
                runEnd = runStart;
                while (runEnd < tiers.Count())
                {
                    if (tiers.ElementAt(runEnd).ContractName != tiers.ElementAt(runStart).ContractName)
                        break;
                    ++runEnd;
                }
                if (runEnd > runStart)
                {
                    // runEnd is exclusive, so the run length runEnd − runStart is the number of
                    // rows merged.
                    Sheet.Range[string.Format("B{0}", runStart + StartRow + 4)].Resize[runEnd - runStart, 1].Merge();
                    Sheet.Range[string.Format("C{0}", runStart + StartRow + 4)].Resize[runEnd - runStart, 1].Merge();
                }
                runStart = runEnd;
            }
        }

        /// <summary>
        /// Adds a three-arrow icon set driven by Tolerance. Values at or above Tolerance get the
        /// third icon, values above −Tolerance but below Tolerance get no icon, and the rest get
        /// the first icon. With Tolerance 0.01, the values 0.5, 0.005 and −0.02 fall into these
        /// three bands in that order.
        /// </summary>
        private void SetArrowFormat(Range range)
        {
            // Clears existing conditions first so repeated calls on the same cell do not stack
            // icon sets.
            range.FormatConditions.Delete();
            IconSetCondition iconSetCondition = range.FormatConditions.AddIconSetCondition();
            iconSetCondition.IconSet = range.Application.ActiveWorkbook.IconSets[XlIconSet.xl3Arrows];
            iconSetCondition.IconCriteria[2].Type = XlConditionValueTypes.xlConditionValueNumber;
            iconSetCondition.IconCriteria[2].Value = -OptimizationSummary.Tolerance;
            iconSetCondition.IconCriteria[2].Operator = (int)XlFormatConditionOperator.xlGreater;
            iconSetCondition.IconCriteria[2].Icon = XlIcon.xlIconNoCellIcon;

            iconSetCondition.IconCriteria[3].Type = XlConditionValueTypes.xlConditionValueNumber;
            iconSetCondition.IconCriteria[3].Value = OptimizationSummary.Tolerance;
            iconSetCondition.IconCriteria[3].Operator = (int)XlFormatConditionOperator.xlGreaterEqual;
        }
        #endregion

        #region KPI Summary

        /// <summary>
        /// Writes the KPI table below the energy table. It has six fixed columns (Block to Delta
        /// Tag) and then three columns per kept dataset from column G: Reconciled, Optimized and
        /// Delta. The cursor is left on the last variable row.
        /// </summary>
        private void CreateKPITable(ref int row)
        {
            var kpiVars = OptimizationSummary.GetExportedKPIVariables();
            if (kpiVars == null || kpiVars.Count() == 0)
                return;

            // Leaves a blank row before the header; the header occupies one row and the labels two
            // merged rows.
            row += 1;

            var rngHeader = Sheet.Range[string.Format("A{0}", row)];
            rngHeader.Value = "Variables";
            rngHeader.Font.Color = Color.FromArgb(192, 192, 192);
            rngHeader.Font.Size = 17;
            row += 1;

            // Write header labels.
            var tableStartRow = row;
            Sheet.Range[string.Format("A{0}", row)].Resize[1, 6].Value2 = new[] { "Block", "Variable", "Tag Units", "Reconciled\nTag", "Optimized\nTag", "Delta\nTag" };
            // Merge Columns
            var maxID = kpiVars.First().Value.Keys.OrderBy(x => x);
            // Dataset IDs are taken from the first variable's Value keys and filtered by
            // MaxDatasetID, just as in the tier table.
            var existingDatasets = maxID.Count(x => x <= OptimizationSummary.MaxDatasetID);
            var colIndex = 3;

            Sheet.Range[string.Format("A{0}", row)].Resize[2, 1].Merge();
            Sheet.Range[string.Format("B{0}", row)].Resize[2, 1].Merge();
            Sheet.Range[string.Format("C{0}", row)].Resize[2, 1].Merge();
            Sheet.Range[string.Format("D{0}", row)].Resize[2, 1].Merge();
            Sheet.Range[string.Format("E{0}", row)].Resize[2, 1].Merge();
            Sheet.Range[string.Format("F{0}", row)].Resize[2, 1].Merge();

            var index = 0;

            foreach (var id in maxID)
            {
                if (id <= OptimizationSummary.MaxDatasetID)
                {
                    // Dataset group k starts at column 7 + 3k, so the second group starts at J.
                    var rngDataSet = Sheet.Cells[row, 7 + colIndex * index];
                    rngDataSet.Value = string.Format("Data Set {0}", id);
                    rngDataSet.Resize[1, colIndex].Merge();
                    ++index;
                }
            }

            row += 1;
            for (var i = 0; i < existingDatasets; i++)
            {
                // Unlike the tier table, each dataset here has a single label row under its "Data
                // Set" heading, so the header block is two rows tall.
                Sheet.Cells[row, 7 + colIndex * i].Resize[1, 3].Value2 = new[] { "Reconciled", "Optimized", "Delta" };
            }

            var rngRow = Sheet.Range[Sheet.Cells[tableStartRow, 1], Sheet.Cells[row, 6 + existingDatasets * colIndex]];
            rngRow.Font.Size = 13;
            rngRow.Font.Bold = true;
            rngRow.Font.Color = Color.FromArgb(255, 255, 255);
            rngRow.Interior.Color = Color.FromArgb(230, 137, 13);
            rngRow.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            rngRow.VerticalAlignment = XlVAlign.xlVAlignCenter;

            foreach (var kpiVar in OptimizationSummary.GetExportedKPIVariables())
            {
                ++row;
                Sheet.Cells[row, 1].Value = kpiVar.BlockName;
                Sheet.Cells[row, 2].Value = kpiVar.VariableName;
                Sheet.Cells[row, 3].Value = kpiVar.TagUnits;
                Sheet.Cells[row, 4].Value = kpiVar.ReconciledTag;
                Sheet.Cells[row, 5].Value = kpiVar.OptimizedTag;
                Sheet.Cells[row, 6].Value = kpiVar.DeltaTag;

                var setIndex = 0;
                foreach (var id in maxID)
                {
                    if (id > OptimizationSummary.MaxDatasetID)
                    {
                        kpiVar.Value.Remove(id);
                        kpiVar.OptValue.Remove(id);
                    }
                    else
                    {
                        // Values are objects and may be text. Both must exist for every kept ID,
                        // or the indexer throws.
                        object value = kpiVar.Value[id];
                        object optValue = kpiVar.OptValue[id];

                        double numericValue;
                        double numericOptValue;
                        try
                        {
                            numericValue = Convert.ToDouble(value);
                            numericOptValue = Convert.ToDouble(optValue);
                            if (!string.IsNullOrEmpty(kpiVar.TagPhysicalType))
                            {
                                string units;
                                if (kpiVar.ExistedDatasetUnits.TryGetValue(id, out units))
                                {
                                    value = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(kpiVar.TagPhysicalType, units, kpiVar.TagUnits, numericValue);
                                    optValue = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(kpiVar.TagPhysicalType, units, kpiVar.TagUnits, numericOptValue);
                                }
                                else
                                {
                                    value = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(
                                        kpiVar.TagPhysicalType, kpiVar.Units, kpiVar.TagUnits, numericValue);
                                    optValue = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(
                                        kpiVar.TagPhysicalType, kpiVar.Units, kpiVar.TagUnits, numericOptValue);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // value keeps its original object unless a unit conversion replaced it, so
                        // numeric text is still written as a string.
                        Sheet.Cells[row, 7 + setIndex * colIndex].Value = value;
                        Sheet.Cells[row, 8 + setIndex * colIndex].Value = optValue;

                        // String values get no delta formula and no arrows, because subtraction
                        // would fail in Excel.
                        if (!(value is string))
                        {
                            // Here delta is optimized minus reconciled (H − G in the first group),
                            // which is the opposite sign to the savings in the tier table.
                            Sheet.Cells[row, 9 + setIndex * colIndex].FormulaR1C1 = "=RC[-1]-RC[-2]";
                            SetArrowFormat(Sheet.Cells[row, 9 + setIndex * colIndex]);
                        }

                        ++setIndex;
                    }

                }
            }

            // Applies three decimals to every dataset cell of the variable rows, counting up from
            // the last written row by the variable count.
            ExcelUtility.SetNumberFormat(Sheet.Range[string.Format("G{0}", row)].Offset[-kpiVars.Count() + 1, 0].Resize[kpiVars.Count(), existingDatasets * colIndex], "0.000");
            var borderRange = Sheet.Range[string.Format("A{0}", tableStartRow)].Resize[row - tableStartRow + 1, 6 + existingDatasets * colIndex];

            borderRange.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            borderRange.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

            borderRange.BorderAround2(Type.Missing, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic);

            borderRange.EntireRow.Group();
        }

        #endregion
        #region Populate
        /// <summary>
        /// Entry point that rebuilds the sheet; it returns without changes when no worksheet is
        /// attached.
        /// </summary>
        internal void PopulateSheet()
        {
            if (Sheet == null)
                return;

            // Screen updating stays off for the whole rebuild and is turned back on only at the
            // end.
            ExcelUtility.DisableUpdate();

            Clear(false);

            // Row StartRow + 1 is the energy table's first label row, so an outline level above 1
            // there shows that an earlier rebuild left grouped rows. These are ungrouped so that
            // regrouping does not add another level.
            if (Sheet.Rows[StartRow + 1].OutlineLevel > 1)
                Sheet.UsedRange.EntireRow.Ungroup();

            var row = StartRow;
            CreateEnergyCostSummaryTable(ref row);

            // Adds a blank row between the energy table and the KPI table, which adds one more
            // blank row of its own before its header.
            row += 1;
            
            CreateKPITable(ref row);

            Sheet.UsedRange.Columns.AutoFit();

            ExcelUtility.EnableUpdate();
        }
        
        #endregion

        #endregion
    }
}
