/*
 * Builds an Excel worksheet of energy costs, with fixed leading columns followed by one block of
 * columns per period. Headers come from EnergyCostSummaryModel: vector headers fill the leading
 * columns and array headers repeat for each period, so the table is VectorHeaders.Length +
 * ArrayHeaders.Length * numPeriods columns wide. FormatHeader draws the title and two header rows,
 * FormatBody adds a totals row below the data and applies borders and number formats, and
 * SyncPeriods widens or trims the columns when the period count changes.
 */
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    internal partial class EnergyCostSummarySheet : AUSheet, ISheet
    {
        #region Private Members
        private bool _isBusy;
        private int _totalRows;
        /// <summary>
        /// Leading column headers, read from the model once in the constructor.
        /// </summary>
        private readonly string[] VectorHeaders;
        /// <summary>
        /// Headers repeated for every period block; their count sets the width of each block.
        /// </summary>
        private readonly string[] ArrayHeaders;
        #endregion
        #region Constructor
        public EnergyCostSummarySheet()
            : base("Energy Cost Summary", 4)
        {
            VectorHeaders = this.GetVectorHeaders<EnergyCostSummaryModel>();
            ArrayHeaders = this.GetArrayHeaders<EnergyCostSummaryModel>();
        }
        #endregion
        #region Sheet Handling
        protected override void FormatHeader()
        {
            Globals.ThisAddIn.Application.ActiveWindow.DisplayGridlines = false;

            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();

            Excel.Range titleCell = Sheet.Range["A1"];
            titleCell.Value = Sheet.Name;
            titleCell.Font.Size = 22;
            titleCell.Font.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            titleCell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            titleCell.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            // Merges the title across the whole table width; for example, 3 vector headers, 4
            // array headers and 2 periods give 11 columns.
            titleCell.Resize[1, VectorHeaders.Length + ArrayHeaders.Length * numPeriods].Merge();

            Excel.Range vectorHeaderCells = Sheet.Range["A2"].Resize[1, VectorHeaders.Length];
            vectorHeaderCells.Value2 = VectorHeaders;
            foreach(Excel.Range cell in vectorHeaderCells)
            {
                // Each leading header spans rows 2 and 3 because there is no period title above
                // those columns.
                cell.Resize[2, 1].Merge();
            }

            for (int i = 1; i < numPeriods + 1; ++ i)
            {
                // Period i starts right after the previous blocks; with 3 vector and 4 array
                // headers, period 2 starts at column 3 + 4 + 1 = 8.
                Excel.Range periodTitle = Sheet.Cells[2, (VectorHeaders.Length + ArrayHeaders.Length * (i - 1) + 1)];
                periodTitle.Value = "Period " + i;
                periodTitle.Resize[1, ArrayHeaders.Length].Merge();
                Sheet.Cells[3, (VectorHeaders.Length + ArrayHeaders.Length * (i - 1) + 1)].
                    Resize[1, ArrayHeaders.Length].Value2 = ArrayHeaders;
            }

            Sheet.Range["A2"].Resize[1, VectorHeaders.Length].Font.Size = 13;
            Sheet.Cells[2, VectorHeaders.Length + 1].Resize[2, ArrayHeaders.Length * numPeriods].Font.Size = 11;
            Excel.Range header = Sheet.Range["A2"].Resize[2, VectorHeaders.Length + ArrayHeaders.Length * numPeriods];
            header.Font.Bold = true;
            header.Font.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            header.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
            header.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            header.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            header.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            header.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
            header.BorderAround2(
                Weight: Excel.XlBorderWeight.xlThin, 
                ColorIndex: Excel.XlColorIndex.xlColorIndexAutomatic);
            Sheet.UsedRange.Columns.AutoFit();
        }

        internal override void FormatBody()
        {
            // First check if there are sheets (otherwise exceptions will be thrown).
            if (Sheet == null)
            {
                return;
            }

            // Number of periods
            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
             
            //Calculate totals
            int lastRow = LastRow + 1;
            Excel.Range totals;
            for (int i=1; i <= numPeriods; ++i)
            {
                // Puts the label in the second-to-last column of period i's block so the sum lands
                // in its last column; with 3 vector and 4 array headers, period 1 has the label in
                // column 6 and the sum in column 7.
                totals = Sheet.Cells[lastRow, VectorHeaders.Length - 1 + ArrayHeaders.Length * i];
                totals.Value = "Total";
                if (lastRow > StartRow)
                {
                    // The relative range runs from StartRow to the row just above the totals row;
                    // for example, StartRow 4 and lastRow 10 give R[-6]C:R[-1]C, which is rows 4
                    // to 9.
                    totals.Offset[0, 1].FormulaR1C1 = string.Format("=SUM(R[{0}]C:R[-1]C)", StartRow - lastRow);
                }
                else
                {
                    // With no data rows there is nothing to sum, so zero is written instead.
                    totals.Offset[0, 1].Value = 0.00;
                }
            }

            if (lastRow > StartRow)
            {
                // Set borders where there is data
                totals = Sheet.Cells[StartRow, 1];
                // Covers only the data rows, so the totals row gets no grid borders.
                totals = totals.Resize[lastRow - StartRow, VectorHeaders.Length + ArrayHeaders.Length * numPeriods];
                totals.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
                totals.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
                totals.BorderAround2(
                    Weight: Excel.XlBorderWeight.xlThin,
                    ColorIndex: Excel.XlColorIndex.xlColorIndexAutomatic);
                totals.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                // Set number formatting
                ExcelUtility.SetNumberFormat(Sheet.Cells[StartRow, 9].Resize[lastRow - StartRow + 1, 2], "0.00");
                ExcelUtility.SetNumberFormat(Sheet.Cells[StartRow, 11].Resize[lastRow - StartRow + 1, 1], "$#,##0.00;[Red]$(#,##0.00)");
                for (int i = 1; i < numPeriods + 1; ++i)
                {
                    // Anchors on the column just before period i's block, so offsets 1 to 3 reach
                    // the first three columns of that block.
                    totals = Sheet.Cells[StartRow, (VectorHeaders.Length + ArrayHeaders.Length * (i - 1))];
                    ExcelUtility.SetNumberFormat(totals.Offset[0, 1].Resize[lastRow - StartRow + 1, 1], "$#,##0.00;[Red]$(#,##0.00)");
                    ExcelUtility.SetNumberFormat(totals.Offset[0, 2].Resize[lastRow - StartRow + 1, 1], "0.00");
                    ExcelUtility.SetNumberFormat(totals.Offset[0, 3].Resize[lastRow - StartRow + 1, 1], "$#,##0.00;[Red]$(#,##0.00)");
                }
            }
        }

        #endregion
        #region Private Methods
        void SyncPeriods()
        {
            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
            string[] vectorHeaders = this.GetVectorHeaders<EnergyCostSummaryModel>();
            string[] arrayHeaders = this.GetArrayHeaders<EnergyCostSummaryModel>();

            // Index of the last used column, which also holds when the used range does not start
            // at column A.
            int lastColumn = Sheet.UsedRange.Column + Sheet.UsedRange.Columns.Count - 1;
            if (lastColumn < vectorHeaders.Length + arrayHeaders.Length * numPeriods)
            {
                // When there are too few columns, redrawing the header extends it to the current
                // period count.
                FormatHeader();
            }
            else if (lastColumn > vectorHeaders.Length + arrayHeaders.Length * numPeriods)
            {
                // Deletes surplus columns from the rightmost one inward so the indices still to be
                // deleted do not shift.
                for (int i = lastColumn; i >
                    (vectorHeaders.Length + arrayHeaders.Length * numPeriods);
                    i--)
                {
                    Sheet.Columns[i].Delete();
                }
            }
        }
        #endregion
    }
}
