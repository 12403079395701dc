/*
 * Builds and fills an Excel worksheet named "Costs" that lists cost rows taken from the active
 * database manager. FormatHeader writes a title cell and a twelve-column header in row 2, then
 * styles it and sets the window zoom. Refresh clears the old data area and writes one row per data
 * row from GetCostValues, starting at row 3. It then shades and borders the filled block. Both
 * methods return without doing anything when Sheet is null, and the column order in Refresh has to
 * match the header order.
 */
namespace PriraRix
{
    using System;
    using System.Drawing;
    using Excel = Microsoft.Office.Interop.Excel;

    internal class CostsSheet : AUSheet
    {
        public CostsSheet()
            : base("Costs", 1)
        {
        }

        /// <summary>
        /// Format the Costs sheet header
        /// </summary>
        protected override void FormatHeader()
        {
            if (this.Sheet == null) { return; }

            // This sets the zoom of whichever window is active when the header is formatted.
            Globals.ThisAddIn.Application.ActiveWindow.Zoom = 96;

            this.Sheet.Cells[1, 2] = "Tariffs";
            Color shadedBackground = Color.FromArgb(192, 192, 192); // light gray

            // The gray is applied to the title's font, not to its fill.
            this.Sheet.Cells[1, 2].Font.Color = shadedBackground;
            this.Sheet.Cells[1, 2].Font.Size = 19;

            this.Sheet.Cells[1, 2].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

            // column headers
            this.Sheet.Cells[2, 1] = "Contract ID";

            this.Sheet.Cells[2, 2] = "Variable Cost";
            this.Sheet.Cells[2, 3] = "Fixed Cost";

            this.Sheet.Cells[2, 4] = "Minimum Rate";
            this.Sheet.Cells[2, 5] = "Maximum Rate";
            this.Sheet.Cells[2, 6] = "Minimum Use";
            this.Sheet.Cells[2, 7] = "Maximum Use";
            
            this.Sheet.Cells[2, 8] = "Priority";
            this.Sheet.Cells[2, 9] = "Used To Date";

            this.Sheet.Cells[2, 10] = "Forecast";
            this.Sheet.Cells[2, 11] = "Peak Price";
            this.Sheet.Cells[2, 12] = "Peak Value";

            // The range A2:L2 covers all twelve header cells, so the styling below reaches every
            // header and nothing else.
            Excel.Range range = this.Sheet.Range[this.Sheet.Cells[2, 1], this.Sheet.Cells[2, 12]];

            range.Font.Size = 12;
            range.Interior.ColorIndex = 8;
            range.Font.ColorIndex = 32;

            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            range.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            range.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;

            // outer border for header
            range.BorderAround2(Type.Missing, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);

            // Autofit runs last so the widths account for the title, the header font size and the
            // centered text.
            this.Sheet.UsedRange.Columns.AutoFit();
        }

        /// <summary>
        /// Refresh the Costs sheet
        /// </summary>
        internal override void Refresh()
        {
            if (this.Sheet == null) { return; }

            // old readings
            this.Sheet.Range["A3:L100"].Clear();

            Globals.ThisAddIn.Application.StatusBar = "Update Costs...";

            // Writing starts just below header row 2, and iRow ends one past the last row written.
            int iRow = 3;

            // Each cast expects that exact column type, so a DBNull or differently typed value
            // throws InvalidCastException and leaves the sheet partly filled.
            foreach (System.Data.DataRow dr in AUActiveWorkbook.ActiveDatabaseManager.GetCostValues().Rows)
            {
                this.Sheet.Cells[iRow, 1] = (string)dr["TierID"];
                this.Sheet.Cells[iRow, 2] = (double)dr["VariableCost"];
                this.Sheet.Cells[iRow, 3] = (double)dr["FixedCost"];
                this.Sheet.Cells[iRow, 4] = (double)dr["MinRate"];
                this.Sheet.Cells[iRow, 5] = (double)dr["MaxRate"];
                this.Sheet.Cells[iRow, 6] = (double)dr["MinUsage"];
                this.Sheet.Cells[iRow, 7] = (double)dr["MaxUsage"];
                this.Sheet.Cells[iRow, 8] = (int)dr["Priority"];

                this.Sheet.Cells[iRow, 9] = (double)dr["UsedToDate"];
                this.Sheet.Cells[iRow, 10] = (double)dr["Forecast"];

                // For rows where BuyOrSell is 1, the costs written above are overwritten with
                // negated values, so a VariableCost of 0.12 shows as -0.12.
                if ((int)dr["BuyOrSell"] == 1)
                {
                    // sell order
                    this.Sheet.Cells[iRow, 2] = -1 * (double)dr["VariableCost"];
                    this.Sheet.Cells[iRow, 3] = -1 * (double)dr["FixedCost"];
                }

                // Only a DoPeak of exactly 1 fills the peak columns, and column 12 takes the
                // Oldpeak field. Any other value gets a centered "-" placeholder in both columns.
                if ((double)dr["DoPeak"] == 1)
                {
                    this.Sheet.Cells[iRow, 11] = (double)dr["PeakPrice"];

                    this.Sheet.Cells[iRow, 12] = (double)dr["Oldpeak"];
                }
                else
                {
                    this.Sheet.Cells[iRow, 11] = "-";
                    this.Sheet.Cells[iRow, 11].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                    this.Sheet.Cells[iRow, 12] = "-";
                    this.Sheet.Cells[iRow, 12].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                }

                iRow++;
            }

            // With no cost rows iRow stays 3 and there are no data rows to style (A3:L2 would
            // take in the header row).
            if (iRow > 3)
            {
                // With five cost rows, iRow ends at 8, which gives the range A3:L7.
                Excel.Range targetRange = this.Sheet.Range[string.Format("A3:L{0}", iRow - 1)];
                targetRange.Interior.ColorIndex = 34;
                targetRange.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
                targetRange.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;

                // outer border for data
                targetRange.BorderAround2(Type.Missing, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);
            }

            // Autofitting again after the data is written lets the new values widen the columns
            // where needed.
            this.Sheet.UsedRange.Columns.AutoFit();

            Globals.ThisAddIn.Application.StatusBar = "Ready";
        }
    }
}
