using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
  partial class EnergyCostSummarySheet : AUSheet, ISheet
  {
    public string GetContractType(int row)
    {
      string type = string.Empty;
      // Rows outside StartRow..LastRow give an empty string.
      if (row >= this.StartRow && row <= this.LastRow)
      {
        // Only a text value counts as filled here; a blank or a number in column 4 falls through
        // to the group head's value.
        if (this.Sheet.Cells[row, 4].Value is string)
        {
          //Must be the first time this parameter has been used so directly reference its value
          type = this.Sheet.Cells[row, 4].Value;
        }
        else
        {
          // We need to look for the last occurence of the parameter name
          int prevRow = this.Sheet.Cells[row, 1].End(Excel.XlDirection.xlUp).Row;
          // End(xlUp) runs along column 1, not column 4, so the head is found from column 1. A
          // head above StartRow lies outside the data range, so the empty string is kept.
          if (prevRow >= this.StartRow)
          {
            type = this.Sheet.Cells[prevRow, 4].Value?.ToString() ?? string.Empty;
          }
        }
      }
      return type;
    }
    public string GetUnits(int row)
    {
      string Units = string.Empty;
      if (row >= this.StartRow && row <= this.LastRow)
      {
        if (this.Sheet.Cells[row, 8].Value is string)
        {
          //Must be the first time this parameter has been used so directly reference its value
          Units = this.Sheet.Cells[row, 8].Value;
        }
        else
        {
          // We need to look for the last occurence of the parameter name
          int prevRow = this.Sheet.Cells[row, 1].End(Excel.XlDirection.xlUp).Row;
          if (prevRow >= this.StartRow)
          {
            Units = this.Sheet.Cells[prevRow, 8].Value?.ToString() ?? string.Empty;
          }
        }
      }
      return Units;
    }
  }
}
