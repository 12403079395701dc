/*
 * Sets up the "Optimized Output" worksheet header in two rows. Row 1 holds merged title bands over
 * fixed columns A to J, and row 2 holds the column names built from OutputTagModel. Row 2's width
 * follows the header count, while row 1's layout is hard-coded.
 */
namespace PriraRix
{
    internal class OptimizedOutputSheet : AUSheet
    {
        public readonly string[] Headers;

        public OptimizedOutputSheet() : base("Optimized Output", 3)
        {
            this.Headers = this.GetVectorHeaders<OutputTagModel>();
        }

        protected override void FormatHeader()
        {
            // Row 1: Title row
            Sheet.Range["A1:C1"].Merge();
            // After the merge the text goes into A1, because a merged area keeps its value in its
            // top-left cell.
            Sheet.Range["A1"].Value = "Variable";
            
            Sheet.Range["D1:I1"].Merge();
            Sheet.Range["D1"].Value = "Optimization Output Tag";
            
            Sheet.Range["J1"].Value = "All tags are Local GUI tags";
            
            // Format title row
            Sheet.Range["A1:J1"].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            Sheet.Range["A1:J1"].VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            // Rows 1 and 2 are filled together so each title band matches the headers under it. J2
            // is coloured on its own because J1 gets no fill.
            Sheet.Range["A1:C2"].Interior.Color = System.Drawing.Color.LightYellow;
            Sheet.Range["D1:I2"].Interior.Color = System.Drawing.Color.LightSkyBlue;
            Sheet.Range["J2"].Interior.Color = System.Drawing.Color.LightSkyBlue;
            
            // Row 2: Headers
            this.Sheet.Rows[2].RowHeight = 35;
            // With ten headers this spans A2:J2, the same columns the title row covers.
            var headerRange = Sheet.Range[Sheet.Cells[2, 1], Sheet.Cells[2, this.Headers.Length]];
            headerRange.Value2 = Headers;

            headerRange.Font.Size = 13;
            headerRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            headerRange.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;

            headerRange.Cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            headerRange.Cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            headerRange.BorderAround2(Weight: Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin);
            // This runs after both rows are written so the column widths fit the title and header
            // text.
            this.Sheet.UsedRange.Columns.AutoFit();
        }
    }
}
