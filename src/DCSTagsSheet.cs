/*
 * Sets up the "DCS Tags" worksheet. Row 2 receives the column names built from DCSTagModel and is
 * styled with an orange fill, 13-point text and thin inner and outer borders, and then the used
 * columns are auto-fitted.
 */
namespace PriraRix
{
    using Excel = Microsoft.Office.Interop.Excel;

    internal class DCSTagsSheet : AUSheet
    {
        public readonly string[] Headers;

        public DCSTagsSheet() : base("DCS Tags", 3)
        {
            Headers = this.GetVectorHeaders<DCSTagModel>();
        }

        protected override void FormatHeader()
        {
            // The range runs along row 2 from column 1 for as many columns as there are headers,
            // so assigning the array to Value2 writes one name into each cell in order.
            var h = Sheet.Range[Sheet.Cells[2, 1], Sheet.Cells[2, this.Headers.Length]];
            h.Value2 = Headers;
            
            this.Sheet.Rows[2].RowHeight = 35;

            h.Font.Size = 13;
            h.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
            h.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            h.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            h.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
            h.BorderAround2(Weight: Excel.XlBorderWeight.xlThin);
            this.Sheet.UsedRange.Columns.AutoFit();
        }
    }
}
