/*
 * Builds and maintains a results sheet for multiple periods. The header shows each period's length
 * and number from column F onward, and E3 picks the current period. Each data row holds a block, a
 * port, a legend and a display unit in columns A to D. Column E of each row shows that row's value
 * for the current period, and the period values follow from F. Refresh fills the period values
 * from the database's optimisation results, converted to each row's display unit.
 * SheetSelectionChange and SheetChange share _oldValue, so a unit edit in column D can convert the
 * row from the previous unit to the new one.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    internal class MPResultsSheet : AUSheet, ISheet
    {
        /// <summary>
        /// The first cell's value from the last selection or handled change. OnUnitsChange reads it
        /// as the unit being replaced.
        /// </summary>
        private object _oldValue;

        public MPResultsSheet() : base("MP Results", 4)
        {
        }

        protected override void FormatHeader()
        {
            if (Sheet == null) return;

            Excel.Range titleCell = Sheet.Range["A1"];
            titleCell.Value = "Multi Period Results";
            titleCell.Font.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            titleCell.Font.Size = 19;

            titleCell.Interior.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            titleCell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            // The title spans A1 to D1; E1 labels the current-period selector.
            Sheet.Range["A1"].Resize[1, 4].Merge();


            // A to C are merged over rows 2 and 3 below, which keeps only row 2's text.
            Sheet.Range["A2"].Resize[1, 3].Value2 = new string[] { "Block Name", "Port Name", "Legend" };
            // Row 2 carries period lengths and row 3 period numbers, so D2 and D3 label those two
            // rows.
            Sheet.Range["D3"].Value = "Units";

            Sheet.Range["D2"].Value = "Period Length(hr)";
            Sheet.Range["E1"].Value = "Current Period";

            // Populate Periods

            DatabaseManager dm = AUActiveWorkbook.ActiveDatabaseManager;
            int periods = dm.GetNumPeriods();

            // One column per period starting at F; with 3 periods, F2:H2 get the lengths and F3:H3
            // get 1, 2, 3.
            Sheet.Range["F2"].Resize[1, periods].Value2 = Enumerable.Range(1, periods).Select(i => dm.GetPeriodLength(i)).ToArray();
            Sheet.Range["F3"].Resize[1, periods].Value2 = Enumerable.Range(1, periods).ToArray();

            // The coloured block covers A to column 5+periods; with 3 periods that is A2:H3.
            Excel.Range attention = Sheet.Range["A2"].Resize[2, 5 + periods];
            attention.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
            attention.Font.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            attention.Font.Size = 13;
            attention.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            attention.VerticalAlignment = XlVAlign.xlVAlignCenter;

            Sheet.Range["A2"].Resize[2, 1].Merge();
            Sheet.Range["B2"].Resize[2, 1].Merge();
            Sheet.Range["C2"].Resize[2, 1].Merge();

            ExcelUtility.AddDropDownList(Sheet.Range["E3"], Enumerable.Range(1, periods).Select(x => x.ToString()).ToArray(), true);


            Sheet.Range["E3"].Value = 1;
            Sheet.Range["E3"].Interior.Color = System.Drawing.Color.LightYellow;
            Sheet.Range["E3"].Font.Color = System.Drawing.Color.Black;

            // E2 shows the selected period's length: with E3 = 2, OFFSET(F2, 0, 1) reads G2.
            Sheet.Range["E2"].Value = @"=OFFSET(F2, 0, $E$3-1)";

            Excel.Range border = Sheet.Range["A2"].Resize[2, 5 + periods];
            border.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            border.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            border.BorderAround2(Weight: Excel.XlBorderWeight.xlThin, ColorIndex: Excel.XlColorIndex.xlColorIndexAutomatic);
            Sheet.UsedRange.Columns.AutoFit();
        }


        internal override void Refresh()
        {
            // Rows before StartRow are header, so a sheet with no data rows is left as it is.
            if (Sheet == null) return; 
            if (this.LastRow < StartRow) return;// Nothing to update !

            Globals.ThisAddIn.Application.StatusBar = "Updating MP Results...";
            DatabaseManager dm = AUActiveWorkbook.ActiveDatabaseManager;
            int periods = dm.GetNumPeriods();

            var optResults = dm.InterfaceDataContext.OptResults;
            // Excel returns a 1-based array. Because A1 always holds the title, array indices
            // match sheet row and column numbers.
            object[,] values = Sheet.UsedRange.Value2;
            for (int iRowNumber = StartRow; iRowNumber <= values.GetLength(0); iRowNumber++)
            {
                // Column D holds the unit the row is displayed in. Rows whose block or port cell
                // is not text are skipped.
                var unit = values[iRowNumber, 4]?.ToString();
                if (!(values[iRowNumber, 1] is string blockName))continue;
                if (!(values[iRowNumber, 2] is string portName)) continue; 

                for (int iPeriod = 1; iPeriod <= periods; iPeriod++)
                {
                    // Takes the first result for this block, port and period, and leaves the cell
                    // untouched when none exists.
                    PriraRix.LinqToSQL.Interface.OptResult pValue = optResults.Where(x => x.BlockName == blockName && x.PortName == portName && x.TimePeriod == iPeriod).FirstOrDefault();
                    if (pValue!=null)
                        Sheet.Cells[iRowNumber, 5 + iPeriod].Value = dm.Convert(unit, GetInternalUnit(portName), pValue.Flow.Value);
                }
            }
             
            Sheet.UsedRange.Columns.AutoFit();
        }

        /// <summary>
        /// Caches the current value of the active cell. This value is used in the SheetChange function for use cases like Units Change.
        /// </summary>
        /// <param name="Target"></param>
        public void SheetSelectionChange(Excel.Range Target)
        {
            _oldValue = Target.Cells[1, 1].Value;
        }

        /// <summary>
        /// Update the Legend when units are changed.
        /// </summary>
        /// <param name="Target"></param>
        public void SheetChange(Excel.Range Target)
        {
            bool eventsStatus = Globals.ThisAddIn.Application.EnableEvents;
            // Events are switched off so the writes below do not raise SheetChange again; the
            // earlier state is restored at the end, also when a change fails.
            Globals.ThisAddIn.Application.EnableEvents = false;

            try
            {
                // Only single-cell edits trigger unit conversion or a period switch. Larger edits
                // still refresh the cache below.
                if (Target.Rows.Count == 1 && Target.Columns.Count == 1)
                {
                    var cell = Target;
                    var row = cell.Row;
                    var col = cell.Column;

                    switch (col)
                    {
                        // A unit was picked in column D.
                        case 4:
                            {
                                OnUnitsChange(Target);
                                break;
                            }
                        case 5:
                            // E3 is the period selector. Its value is cast to int and passed on to
                            // update the flowsheet.
                            if (row==3)
                            {
                                Globals.ThisAddIn.AddInUtilities.UpdateFlowsheet((int)Target.Value);
                            }

                            break;
                    }
                }

                // Cache the value of the selected cell. 
                _oldValue = Target.Cells[1, 1].Value;
            }
            finally
            {
                Globals.ThisAddIn.Application.EnableEvents = eventsStatus;
            }
        }
        /// <summary>
        /// Rescales every filled period cell in the edited row from the cached previous unit to the
        /// newly chosen one. The target unit goes first, the same argument order Refresh uses. This
        /// only works if _oldValue still holds this cell's previous value.
        /// </summary>
        private void OnUnitsChange(Excel.Range Target)
        {
            // Case 1: User changes the type of unit of the same dimension. 
            var oldValue = (_oldValue ?? string.Empty).ToString().Trim();
            var changedValue = (Target.Value ?? string.Empty).ToString().Trim();
            int row = Target.Row;

            DatabaseManager dm = AUActiveWorkbook.ActiveDatabaseManager;
           var  periods = dm.GetNumPeriods();
            for (int period = 1; period <= periods; period++)
            {
                // Starts at F; column E is a formula that follows the converted values.
                var value = Sheet.Cells[row, 5 + period].Value;
                if (value != null)
                {
                    Sheet.Cells[row, 5 + period].Value = dm.Convert(changedValue, oldValue, value);
                }
            }
        }


        /// <summary>
        /// Picks the unit by case-sensitive substring tests, where the first matching group wins.
        /// For example, "FuelSteam" gives tonnes/hr because the Steam test runs before the Fuel
        /// test. Any name containing "PR" gives MW(e).
        /// </summary>
        private String GetInternalUnit(string portName)
        {
            // The actual type of units to be persisted in the database.
            string unit = string.Empty;

            if (portName.Contains("Steam") || portName.Contains("Air") || portName.Contains("Water") || portName.Contains("Extr1") || portName.Contains("Inlet") || portName.Contains("Ind1") || portName.Contains("Stm") || portName.Contains("BFW") || portName.Contains("Blowdown") || portName.Contains("Fluegases"))
            {
                unit = "tonnes/hr";
            }
            else if (portName.Contains("Fuel"))
            {
                unit = "GJ/hr";
            }
            else if (portName.Contains("Power") || portName.Contains("PR"))
            {
                unit = "MW(e)";
            }
            else if (portName.Contains("Temp") || portName.Contains("Tair"))
            {
                unit = "°C";
            }
            else
            {
                unit = "none";
            }
            return unit;

        }

        /// <summary>
        /// Adds a row for a block and port unless one already exists, with its legend, internal
        /// unit, current-period formula and unit dropdown.
        /// </summary>
        internal void AddVariable(string blockName, string portName)
        {
            object[,] values = Sheet.UsedRange.Value2;
            string legend = $"{blockName}.{portName}";
            if (portName == "OnOff")
            {
                // The OnOff port gets an availability legend instead of block.port.
                legend = $"{blockName} Availability";
            }
            string unit = GetInternalUnit(portName);

            // Finds the last filled row in column A by searching up from the bottom of the sheet.
            int lastRow = Sheet.Cells[Sheet.Rows.Count, 1].End(Excel.XlDirection.xlUp).Row;

            DatabaseManager dm = AUActiveWorkbook.ActiveDatabaseManager;

            if (lastRow < StartRow)
            {
                Sheet.Cells[StartRow, 1].Resize[1, 4].Value = new string[] { blockName, portName, legend, unit };
                Sheet.Cells[StartRow, 5].Value = $"=OFFSET(F{StartRow}, 0, $E$3-1)";
                // The dropdown offers the units that the database lists for the internal unit.
                ExcelUtility.AddDropDownList(Sheet.Cells[StartRow, 4], dm.GetUnitsList(unit));
            }
            else
            {
                int iRowNumber;
                // A match breaks out early. With no match the loop exits with iRowNumber at
                // lastRow + 1, which the check below treats as "append here".
                for (iRowNumber = StartRow; iRowNumber <= lastRow; iRowNumber++)
                {

                    if (values[iRowNumber, 1] is string tag &&
                        values[iRowNumber, 2] is string data)
                    {
                        if (tag == blockName && data == portName)
                        { break; }
                    }
                }

                if (iRowNumber == lastRow + 1)
                {
                    Sheet.Cells[iRowNumber, 1].Resize[1, 4].Value = new string[] { blockName, portName, legend, unit };
                    // Column E of the new row reads its own value for the period chosen in E3.
                    Sheet.Cells[iRowNumber, 5].Value = $"=OFFSET(F{iRowNumber}, 0, $E$3-1)";
                    ExcelUtility.AddDropDownList(Sheet.Cells[iRowNumber, 4], dm.GetUnitsList(unit));
                }
            }
        }

        internal void PopulateSheet()
        {
            // Trims surplus period columns and rebuilds the header, without filling values.
            SyncPeriods();
        }
        // Synchronize the number of Periods in the database with the number of columns.
        private void SyncPeriods()
        {
            int periods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
            for (int column = Sheet.UsedRange.Column + Sheet.UsedRange.Columns.Count - 1; column > 5 + periods; column--)
            {
                Sheet.Columns[column].Delete();
            }
            // The header is redrawn for the current period count, which also adds columns when
            // there are more periods.
            FormatHeader();
        }
    }
}
