/*
 * Builds an Excel summary worksheet of optimization results from the OptimizationSummary field,
 * with up to three tables: energy cost per tier, equipment availability per profile, and KPI
 * variables. Each table has before and after columns plus a saving or change column for every data
 * set ID up to MaxDatasetID. PopulateSheet suspends screen updates, clears the sheet, removes old
 * outline grouping, then draws the tables in order, passing one row counter by ref so each table
 * starts below the last. While writing, each table removes iterations above MaxDatasetID from the
 * summary's dictionaries. Flow and availability values go through DatabaseManager.Convert into the
 * internal units that other sheets report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    // Summary sheet of an optimization run
    internal class OptimizationSummarySheet : AUSheet
    {
        // member data
        internal readonly OptimizationSummary OptimizationSummary = new OptimizationSummary(false);

        // construction
        public OptimizationSummarySheet() : base(@"Optimization Summary", 3) { }

        // format the header
        protected override void FormatHeader()
        {
            // With no worksheet there is nothing to format.
            if (Sheet == null)
                return;

            // Gridlines and zoom are set on the application's active window rather than on Sheet,
            // so they apply to whatever window is active.
            Globals.ThisAddIn.Application.ActiveWindow.DisplayGridlines = false;
            Globals.ThisAddIn.Application.ActiveWindow.Zoom = 96;

            // title
            Excel.Range titleCell = Sheet.Cells[1, 1];
            titleCell.Value = Name;
            // The title spans A through F so it stays centred over the first table columns.
            Sheet.Range["A1:F1"].Merge(Type.Missing);
            titleCell.Font.Color = System.Drawing.Color.FromArgb(0xc0, 0xc0, 0xc0);
            titleCell.Font.Size = 19;
            titleCell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
        }

        // Energy cost summary table
        private void CreateEnergyCostSummaryTable(ref int row)
        {
            // check if any data
            IEnumerable<OptimizationSummary.Tier> tiers = OptimizationSummary.Tiers;
            // Returning early leaves row unchanged, so the next section's title lands at StartRow
            // + 1.
            if (tiers == null || tiers.Count() == 0)
                return;

            // title
            Excel.Range titleCell = Sheet.Range[string.Format("A{0}", StartRow)];
            // The title goes at StartRow, which equals row when PopulateSheet makes the call.
            titleCell.Value = @"Energy Cost Summary";
            titleCell.Font.Color = System.Drawing.Color.FromArgb(0xc0, 0xc0, 0xc0);
            titleCell.Font.Size = 17;
            ++row;

            // main table
            int tableStartRow = row;

            // legend
            Excel.Range headerCells = Sheet.Range[string.Format("A{0}", row)].Resize[1, 3];
            // The header takes two rows, from row + 1 to row + 2, so the first tier lands at
            // StartRow + 3. MergeCells relies on that offset.
            headerCells.Value2 = new string[] { "Legend", "Contract Type", "Units" };
            headerCells.Font.Size = 13;

            // Legend, Contract Type and Units each span both header rows, because every iteration
            // block under them has a group label row and a Flow/Cost row.
            Sheet.Range[string.Format("A{0}", row)].Resize[2, 1].Merge(Type.Missing);
            Sheet.Range[string.Format("B{0}", row)].Resize[2, 1].Merge(Type.Missing);
            Sheet.Range[string.Format("C{0}", row)].Resize[2, 1].Merge(Type.Missing);

            // flow value for each iteration; a tier added since the last run has none before it
            IOrderedEnumerable<int> iterations = tiers.SelectMany(x => x.Flow.Keys.Concat(x.OptFlow.Keys)).Distinct().OrderBy(x => x);
            // Iteration IDs are the union of every tier's Flow and OptFlow keys, sorted ascending.
            // Only those up to MaxDatasetID are counted, so all higher IDs fall at the end and add
            // no columns.
            int numIterations = iterations.Count(x => x <= OptimizationSummary.MaxDatasetID);

            const int num = 6;
            Sheet.Range[string.Format("A{0}", row)].Resize[2, 1].Merge(Type.Missing);
            Sheet.Range[string.Format("B{0}", row)].Resize[2, 1].Merge(Type.Missing);
            Sheet.Range[string.Format("C{0}", row)].Resize[2, 1].Merge(Type.Missing);
            for (int i = 1; i <= numIterations; ++i)
            {
                headerCells = Sheet.Cells[row, 4 + num * (i - 1)].Resize[1, num];
                headerCells.Value2 = new string[] { "Before", null, "After", null, "Saving", null };
                headerCells.Font.Size = 13;

                // Before, After and Saving each merge over a pair of columns, and the row below
                // labels each pair Flow and Cost.
                headerCells.Resize[1, 2].Merge(Type.Missing);
                headerCells.Offset[0, 2].Resize[1, 2].Merge(Type.Missing);
                headerCells.Offset[0, 4].Resize[1, 2].Merge(Type.Missing);

                // Moves down to the second header row, which row reaches after the increment
                // below.
                headerCells = headerCells.Offset[1, 0].Resize[1, num];
                headerCells.Value2 = new string[] { "Flow", "Cost", "Flow", "Cost", "Flow", "Cost" };
                headerCells.Font.Size = 11;
            }

            // next row
            ++row;

            // filler
            Excel.Range filler = Sheet.Range[Sheet.Cells[tableStartRow, 1], Sheet.Cells[row, 3 + num * numIterations]];
            // The filler covers both header rows, from the legend columns through the last
            // iteration block.
            filler.Font.Bold = true;
            filler.Font.Color = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            filler.Interior.Color = System.Drawing.Color.FromArgb(0xE6, 0x89, 0x0D);
            filler.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            filler.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            // need model flow units to convert volume
            DatabaseManager dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            dbManager.GetPeriodLength(1);

            // tier rows
            foreach (OptimizationSummary.Tier tier in tiers)
            {
                // next row
                ++row;

                // Flow is converted into the internal units that the energy cost sheet reports for
                // this tier's contract type, with the tier's own Units passed alongside. Cost
                // values are written as stored.
                string modelFlowUnits = AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.GetInternalUnits(tier.ContractType);

                // row header
                Sheet.Cells[row, 1].Value = tier.Legend;
                Sheet.Cells[row, 2].Value = tier.ContractType;
                Sheet.Cells[row, 3].Value = tier.Units;

                // results for each iteration
                int column = 0;
                // Enumerating the sorted keys again while Remove changes the source dictionaries;
                // the deferred OrderBy is re-evaluated per tier, so a dropped key no longer
                // appears once every tier that held it has been written.
                foreach (int iter in iterations)
                {
                    // An iteration above MaxDatasetID is removed from this tier's Flow and OptFlow
                    // and takes no column, so the written blocks stay packed from column D.
                    if (iter > OptimizationSummary.MaxDatasetID)
                    {
                        tier.Flow.Remove(iter);
                        tier.OptFlow.Remove(iter);

                        continue;
                    }

                    // A tier with no value in a data set bought nothing there, and shows 0.
                    // flow
                    tier.Flow.TryGetValue(iter, out double flow);
                    // A missing key leaves flow at 0, and that 0 still passes through Convert.
                    flow = dbManager.Convert(tier.Units, modelFlowUnits, flow);

                    // optimized flow
                    tier.OptFlow.TryGetValue(iter, out double optFlow);
                    optFlow = dbManager.Convert(tier.Units, modelFlowUnits, optFlow);

                    // cost
                    tier.Cost.TryGetValue(iter, out double cost);

                    // optimized cost
                    tier.OptCost.TryGetValue(iter, out double optCost);

                    // energy costs
                    Sheet.Cells[row, 4 + column * num].Value = flow;
                    Sheet.Cells[row, 5 + column * num].Value = cost;
                    Sheet.Cells[row, 6 + column * num].Value = optFlow;
                    Sheet.Cells[row, 7 + column * num].Value = optCost;

                    // Saving is before minus after. Column 8 is flow (col 4) minus optimized flow
                    // (col 6), and column 9 is cost (col 5) minus optimized cost (col 7). For
                    // example, cost 120 before and 90 after gives a saving of 30; a rise turns
                    // negative and shows red in parentheses.
                    Sheet.Cells[row, 8 + column * num].FormulaR1C1 = @"=RC[-4]-RC[-2]";
                    Sheet.Cells[row, 9 + column * num].FormulaR1C1 = @"=RC[-4]-RC[-2]";

                    // column counts only the written iterations, which keeps each tier's values
                    // under the header blocks laid out above.
                    ++column;
                }
            }

            // merge identical cells
            MergeCells();

            // number formats
            for (int i = 0; i < numIterations; ++i)
            {
                // row is the last tier row here, so stepping back Count − 1 rows reaches the
                // first. For example, 3 tiers ending at row 9 format rows 7 to 9 in each
                // iteration's six columns.
                Excel.Range flowCells = Sheet.Cells[row, 4 + num * i].Offset[-tiers.Count() + 1, 0].Resize[tiers.Count(), 1];
                ExcelUtility.SetNumberFormat(flowCells, @"0.00");
                ExcelUtility.SetNumberFormat(flowCells.Offset[0, 2], @"0.00");
                // Flow saving shows negatives in red parentheses; the three cost columns use the
                // same pattern with a dollar sign.
                ExcelUtility.SetNumberFormat(flowCells.Offset[0, 4], @"0.00;[Red](0.00)");
                ExcelUtility.SetNumberFormat(flowCells.Offset[0, 1], @"$#,##0.00;[Red]$(#,##0.00)");
                ExcelUtility.SetNumberFormat(flowCells.Offset[0, 3], @"$#,##0.00;[Red]$(#,##0.00)");
                ExcelUtility.SetNumberFormat(flowCells.Offset[0, 5], @"$#,##0.00;[Red]$(#,##0.00)");
            }

            // another row
            ++row;

            // The totals row sits directly under the last tier. Legend and Contract Type merge
            // into one "Total" label.
            Sheet.Cells[row, 1].Value = "Total";
            Sheet.Range[string.Format("A{0}:B{1}", row, row)].Merge(Type.Missing);
            Sheet.Cells[row, 3].Value = "Cost";
            for (int i = 0; i < numIterations; ++i)
            {
                Excel.Range totalCell = Sheet.Cells[row, 4 + num * i];
                // Each total sums the cell one column to its right over every tier row above. For
                // the first iteration, the merged pair at D totals Cost Before (E), F totals Cost
                // After (G), and H totals Cost Saving (I).
                totalCell.FormulaR1C1 = $"=SUM(R[{-tiers.Count()}]C[1]:R[-1]C[1])";
                totalCell.Resize[1, 2].Merge(Type.Missing);
                totalCell = totalCell.Offset[0, 2];
                totalCell.FormulaR1C1 = $"=SUM(R[{-tiers.Count()}]C[1]:R[-1]C[1])";
                totalCell.Resize[1, 2].Merge(Type.Missing);
                totalCell = totalCell.Offset[0, 2];
                totalCell.FormulaR1C1 = $"=SUM(R[{-tiers.Count()}]C[1]:R[-1]C[1])";
                totalCell.Resize[1, 2].Merge(Type.Missing);
                ExcelUtility.SetNumberFormat(totalCell, @"$#,##0.00;[Red]$(#,##0.00)");
            }

            // group table
            Excel.Range table = Sheet.Range[string.Format("A{0}", tableStartRow)].Resize[row - tableStartRow + 1, 3 + numIterations * num];
            // Borders run from the first header row through the totals row.
            table.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            table.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
            table.BorderAround2(Type.Missing, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);

            // Grouping the table's rows raises their outline level, which PopulateSheet checks on
            // the next run before ungrouping.
            table.EntireRow.Group(Type.Missing, Type.Missing, Type.Missing, Type.Missing);


            // Leaves row one past the totals so the caller's break and the next title come after
            // the table.
            ++row;
        }
        private void AddDropDowns()
        {
            IEnumerable<OptimizationSummary.Tier> tiers = OptimizationSummary.Tiers;

            int currentRow = StartRow + 3;
            DatabaseManager dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            foreach (OptimizationSummary.Tier tier in tiers)
            {
                ExcelUtility.AddDropDownList(Sheet.Cells[currentRow, 3],
                                             dbManager.GetUnitsList(Sheet.Cells[currentRow, 3].Value));
                ++currentRow;
            }
        }
        /// <summary>
        /// Merges the Contract Type and Units cells of consecutive tiers that share a ContractName,
        /// walking the tiers in list order. i marks the first tier of a run, j stops at the first
        /// tier with a different name, and i then jumps to j. For example, names A, A, B merge rows
        /// one and two of columns B and C, then row three on its own.
        /// </summary>
        private void MergeCells()
        {
            IEnumerable<OptimizationSummary.Tier> tiers = OptimizationSummary.Tiers;

            for (int i = 0; i < tiers.Count(); )
            {
                int j;
                for (j = i; j < tiers.Count(); ++j)
                {
                    // The first comparison is a tier against itself, so j always ends past i and
                    // the outer loop always advances.
                    if (tiers.ElementAt(j).ContractName != tiers.ElementAt(i).ContractName)
                        break;
                }

                if (j > i)
                {
                    // Tier k sits at StartRow + 3 + k, the energy table's row layout, so this only
                    // lines up when that table starts at StartRow.
                    Sheet.Range[string.Format("B{0}", i + StartRow + 3)].Resize[j - i, 1].Merge(Type.Missing);
                    Sheet.Range[string.Format("C{0}", i + StartRow + 3)].Resize[j - i, 1].Merge(Type.Missing);
                }

                i = j;
            }
        }

        // Profiles table
        private void CreateEquipmentAvailabilityTable(ref int row)
        {
            // check if any data
            IEnumerable<OptimizationSummary.Profile> profiles = OptimizationSummary.Profiles;
            // With no profiles the section, title included, is skipped and row stays where it was.
            if (profiles == null || profiles.Count() == 0)
                return;

            // title
            Excel.Range titleCell = Sheet.Range[string.Format("A{0}", row)];
            titleCell.Value = @"Equipment Availability";
            titleCell.Font.Color = System.Drawing.Color.FromArgb(0xc0, 0xc0, 0xc0);
            titleCell.Font.Size = 17;
            ++row;

            // save title row
            int tableStartRow = row;

            // key
            Sheet.Range[string.Format("A{0}", row)].Resize[1, 4].Value2 = new string[] { "Legend", "Block Type", "Area", "Units" };

            // export specified iterations only
            IOrderedEnumerable<int> iterations = profiles.First().Value.Keys.OrderBy(x => x);
            // Iterations come from the first profile's Value keys only, and every profile is
            // indexed by those same keys below.
            int numIterations = iterations.Count(x => x <= OptimizationSummary.MaxDatasetID);

            const int num = 3;
            for (int i = 0; i < numIterations; ++i)
            {
                // iteration headings
                Excel.Range headings = Sheet.Cells[row, 5 + num * i];
                // A single header row labels each iteration block: Before at 5 + 3i, After at 6 +
                // 3i and Change at 7 + 3i.
                headings.Resize[1, 3].Value2 = new string[] { "Before", "After", "Change" };
            }

            // header format
            Excel.Range range = Sheet.Range[Sheet.Cells[tableStartRow, 1], Sheet.Cells[row, 4 + num * numIterations]];
            // The header styling matches the energy table's filler, including the bold white text
            // on the same orange fill.
            range.Font.Size = 13;
            range.Font.Bold = true;
            range.Font.Color = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            range.Interior.Color = System.Drawing.Color.FromArgb(0xE6, 0x89, 0x0D);
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            // need model flow units to convert volume
            DatabaseManager dbManager = AUActiveWorkbook.ActiveDatabaseManager;

            // block results
            foreach (OptimizationSummary.Profile profile in profiles)
            {
                ++row;

                // legend
                Sheet.Cells[row, 1].Value = profile.Legend;
                Sheet.Cells[row, 2].Value = profile.BlockType;
                Sheet.Cells[row, 3].Value = profile.Area;
                Sheet.Cells[row, 4].Value = profile.Units;

                int column = 0;
                
                // pressure and capacity for each iteration
                foreach (int iter in iterations)
                {
                    // As in the energy table, IDs above MaxDatasetID are removed from Value and
                    // OptValue and take no column.
                    if (iter > OptimizationSummary.MaxDatasetID)
                    {
                        profile.Value.Remove(iter);
                        profile.OptValue.Remove(iter);

                        continue;
                    }

                    // operating point
                    object value = profile.Value[iter];
                    // Both values are read by the key taken from the first profile.
                    object optValue = profile.OptValue[iter];
                    // When either value is null nothing is written, and column still advances so
                    // later iterations of this row stay under their own headings.
                    if (value != null && optValue != null)
                    {
                        // capacity
                        if (value is string)
                        {
                            // Text values are compared as strings. A difference writes "Switch"
                            // followed by the new value under Change, and equal text leaves Change
                            // blank.
                            if (value.ToString() != optValue.ToString())
                                Sheet.Cells[row, 7 + column * 3].Value = string.Format(@"Switch {0}", optValue);
                        }
                        else
                        {
                            // A value that isn't text is cast to double and converted into the
                            // availability sheet's internal units for this profile's PortName.
                            // Before and After are then written in those units.
                            value = dbManager.Convert(profile.Units, AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnits(profile.PortName), (double)value);
                            optValue = dbManager.Convert(profile.Units, AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnits(profile.PortName), (double)optValue);
                            // Only a difference larger than Tolerance gets the formula and arrows.
                            // With Tolerance 0.001, a move from 5.0 to 5.0004 leaves Change empty.
                            if (Math.Abs((double)value - (double)optValue) > OptimizationSummary.Tolerance)
                            {
                                // Change here is After minus Before, the opposite sign of the
                                // energy table's Saving.
                                Sheet.Cells[row, 7 + column * 3].FormulaR1C1 = @"=RC[-1]-RC[-2]";
                                SetArrowFormat(Sheet.Cells[row, 7 + column * 3]);
                            }
                        }

                        // Before and After are written for every pair where both values are
                        // non-null, whether or not Change was filled.
                        Sheet.Cells[row, 5 + column * 3].Value = value;
                        Sheet.Cells[row, 6 + column * 3].Value = optValue;
                    }
                    ++column;
                }
            }

            // number format for capacity cells
            ExcelUtility.SetNumberFormat(Sheet.Range[string.Format("E{0}", row)].Offset[-profiles.Count() + 1, 0].Resize[profiles.Count(), 3 * num], @"0.000");

            // group table
            Excel.Range table = Sheet.Range[string.Format("A{0}", tableStartRow)].Resize[row - tableStartRow + 1, 4 + numIterations * 3];
            table.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            table.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
            table.BorderAround2(Type.Missing, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);

            table.EntireRow.Group(Type.Missing, Type.Missing, Type.Missing, Type.Missing);


            // next row
            ++row;
        }
        /// <summary>
        /// Gives the cell a three-arrow icon set keyed to Tolerance. A value at or above Tolerance
        /// gets the set's top icon, a value above −Tolerance but below Tolerance gets no icon, and
        /// a value at or below −Tolerance gets the bottom icon. With Tolerance 0.01: 0.5 shows the
        /// up arrow, 0.004 shows nothing and −0.2 shows the down arrow.
        /// </summary>
        private void SetArrowFormat(Excel.Range range)
        {
            // Deleting first keeps repeated calls from stacking icon sets on the same cell.
            range.FormatConditions.Delete();

            Excel.IconSetCondition condition = range.FormatConditions.AddIconSetCondition();
            condition.IconSet = range.Application.ActiveWorkbook.IconSets[Excel.XlIconSet.xl3Arrows];
            // The second criterion's threshold hides the middle icon, so small changes around zero
            // stay unmarked.
            condition.IconCriteria[2].Type = Excel.XlConditionValueTypes.xlConditionValueNumber;
            condition.IconCriteria[2].Value = -OptimizationSummary.Tolerance;
            condition.IconCriteria[2].Operator = (int)Excel.XlFormatConditionOperator.xlGreater;
            condition.IconCriteria[2].Icon = Excel.XlIcon.xlIconNoCellIcon;
            condition.IconCriteria[3].Type = Excel.XlConditionValueTypes.xlConditionValueNumber;
            condition.IconCriteria[3].Value = OptimizationSummary.Tolerance;
            condition.IconCriteria[3].Operator = (int)Excel.XlFormatConditionOperator.xlGreaterEqual;
        }

        // KPI table
        private void CreateKPITable(ref int row)
        {
            // check if any data
            IEnumerable<OptimizationSummary.KPIVariable> kpiVariables = OptimizationSummary.GetExportedKPIVariables();
            // With no exported KPI variables the section is skipped and row is left unchanged.
            if (kpiVariables == null || kpiVariables.Count() == 0)
                return;

            // This extra row gives the KPI title one more blank row above it than the availability
            // title gets.
            ++row;

            // title
            Excel.Range titleCell = Sheet.Range[string.Format("A{0}", row)];
            titleCell.Value = @"KPI";
            titleCell.Font.Color = System.Drawing.Color.FromArgb(0xc0, 0xc0, 0xc0);
            titleCell.Font.Size = 17;
            ++row;

            // save title row
            int tableStartRow = row;

            // key
            Sheet.Range[string.Format("A{0}", row)].Resize[1, 3].Value2 = new string[] { "Block", "Variable", "Units" };

            // export specified iterations only
            IOrderedEnumerable<int> iterations = kpiVariables.First().Value.Keys.OrderBy(x => x);
            // As in the availability table, the iteration list comes from the first variable's
            // Value keys only.
            int numIterations = iterations.Count(x => x <= OptimizationSummary.MaxDatasetID);

            const int num = 3;
            for (int i = 0; i < numIterations; ++i)
            {
                // iteration headings
                Excel.Range headings = Sheet.Cells[row, 4 + num * i];
                // Each KPI iteration block starts at column D: Before at 4 + 3i, After at 5 + 3i
                // and Change at 6 + 3i.
                headings.Resize[1, 3].Value2 = new string[] { "Before", "After", "Change" };
            }

            // header format
            Excel.Range range = Sheet.Range[Sheet.Cells[tableStartRow, 1], Sheet.Cells[row, 3 + num * numIterations]];
            range.Font.Size = 13;
            range.Font.Bold = true;
            range.Font.Color = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xFF);
            range.Interior.Color = System.Drawing.Color.FromArgb(0xE6, 0x89, 0x0D);
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            // KPI results
            foreach (OptimizationSummary.KPIVariable kpiVariable in OptimizationSummary.GetExportedKPIVariables())
            {
                // Rows come from a second call to GetExportedKPIVariables. The number format below
                // is sized from the first call's count, so both calls are expected to give the
                // same variables.
                ++row;

                // legend
                Sheet.Cells[row, 1].Value = kpiVariable.BlockName;
                Sheet.Cells[row, 2].Value = kpiVariable.VariableName;
                Sheet.Cells[row, 3].Value = kpiVariable.Units;

                int column = 0;
                
                // values for each iteration
                foreach (int iter in iterations)
                {
                    // IDs above MaxDatasetID are removed from the variable's dictionaries and take
                    // no column.
                    if (iter > OptimizationSummary.MaxDatasetID)
                    {
                        kpiVariable.Value.Remove(iter);
                        kpiVariable.OptValue.Remove(iter);

                        continue;
                    }

                    // operating point
                    object value = kpiVariable.Value[iter];
                    // KPI values are written as stored, with no unit conversion, unlike the
                    // availability table.
                    object optValue = kpiVariable.OptValue[iter];

                    Sheet.Cells[row, 4 + column * 3].Value = value;
                    Sheet.Cells[row, 5 + column * 3].Value = optValue;
                    // Any value that isn't text always gets Change = After − Before with arrows,
                    // even when the two are equal. Text values leave Change blank.
                    if (!(value is string))
                    {
                        Sheet.Cells[row, 6 + column * 3].FormulaR1C1 = @"=RC[-1]-RC[-2]";
                        SetArrowFormat(Sheet.Cells[row, 6 + column * 3]);
                    }

                    ++column;
                }
            }

            // number format
            ExcelUtility.SetNumberFormat(Sheet.Range[string.Format("D{0}", row)].Offset[-kpiVariables.Count() + 1, 0].Resize[kpiVariables.Count(), 3 * num], @"0.000");

            // group table
            Excel.Range table = Sheet.Range[string.Format("A{0}", tableStartRow)].Resize[row - tableStartRow + 1, 3 + numIterations * 3];
            table.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            table.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
            table.BorderAround2(Type.Missing, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);

            // The KPI table is the last section, so row is not advanced past it.
            table.EntireRow.Group(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }

        // populate sheet with results
        internal void PopulateSheet()
        {
            // With no worksheet nothing is drawn. After this check the sheet is cleared, old
            // grouping is removed, and the three tables are drawn in order, each moving the shared
            // row forward only when it has data.
            if (Sheet == null)
                return;

            // update the summary sheet in one batch
            ExcelUtility.DisableUpdate();

            // clear the sheet fully
            Clear(false);

            // remove earlier grouping
            if (Sheet.Rows[StartRow + 1].OutlineLevel > 1)
                Sheet.UsedRange.EntireRow.Ungroup();

            // skip main title and section title
            int row = StartRow;

            // summary of reference cases
            CreateEnergyCostSummaryTable(ref row);

            // account for a break and next section title
            ++row;

            // equipment availability summary
            CreateEquipmentAvailabilityTable(ref row);

            // account for a break and next section title
            ++row;

            // KPI summary
            CreateKPITable(ref row);

            // format columns
            Sheet.UsedRange.Columns.AutoFit();
            // Autofit runs after all three tables so column widths fit every written value, and
            // updates are re-enabled last so the sheet refreshes once.
            ExcelUtility.EnableUpdate();
        }
    }
}
