/*
 * Links Excel cells to variables of an Aspen Utilities simulation through two side-by-side tables.
 * Columns A–E list values to send and columns G–K list values to read back, with column F as a
 * spacer. SendData reads the left table and writes each resolved variable's value, skipping
 * numbers outside the variable's bounds. Refresh reads names from the right table and writes
 * current simulation values into column J. Both build names the same way, stop at the first blank
 * variable name and shade rows they cannot resolve. AddVariables appends new rows to either table
 * without duplicates and then reapplies FormatBody.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
  internal class SimulationLinksSheet : AUSheet
  {
    /// <summary>
    /// Passes the sheet name and a start row of 3 to the base. Name is also used as the caption of
    /// the message boxes and to look up the workbook sheet in BeforeOptimise and FlowsheetUpdate.
    /// </summary>
    public SimulationLinksSheet()
      : base("Simulation Links", 3)
    { }

    #region Presentation

    /// <summary>
    /// Builds rows 1 and 2: merged titles over each table, then the column headings. It ends by
    /// selecting the first data cell and freezing panes, so the heading rows stay visible while
    /// scrolling.
    /// </summary>
    protected override void FormatHeader()
    {
      if (Sheet == null) { return; }
      Sheet.Rows[1].RowHeight = 35.5;

      Sheet.Range["A1:E1", Type.Missing].Merge();
      Sheet.Range["A1", Type.Missing].Value = "Send Values to Aspen Utilities";
      Sheet.Range["G1:K1", Type.Missing].Merge();
      Sheet.Range["G1", Type.Missing].Value = "Retrieve latest values from Aspen Utilities";
      {
        var range = Sheet.Range["A1:K1", Type.Missing];
        range.Font.Color = System.Drawing.Color.FromArgb(192, 192, 192);
        range.Font.Size = 19;
        range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
        range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
        range.Interior.Color = System.Drawing.Color.FromArgb(255, 255, 255);
      }

      Sheet.Rows[2].RowHeight = 35.5;
      // The eleven entries map one-to-one onto A..K, with an empty heading for the spacer column
      // F. The "\n" breaks the first heading onto two lines inside the taller row.
      Sheet.Range["A2:K2", Type.Missing].Value2 = new string[] { "Included In\nReport", "Model Name", "Variable Name", "Value", "Units", "", "Included In\nReport", "Model Name", "Variable Name", "Value", "Units" };
      // Chained assignments give each input column and its output twin the same width, so the two
      // tables mirror each other.
      Sheet.Columns[1].ColumnWidth = Sheet.Columns[7].ColumnWidth = 13;
      Sheet.Columns[2].ColumnWidth = Sheet.Columns[8].ColumnWidth = 16;
      Sheet.Columns[3].ColumnWidth = Sheet.Columns[9].ColumnWidth = 16;
      Sheet.Columns[4].ColumnWidth = Sheet.Columns[10].ColumnWidth = 10;
      Sheet.Columns[5].ColumnWidth = Sheet.Columns[11].ColumnWidth = 10;
      Sheet.Columns[6].ColumnWidth = 2;
      {
        // Union lets one set of formats cover both heading blocks while leaving the spacer cell F2
        // untouched.
        var range = Globals.ThisAddIn.Application.Union(Sheet.Range["A2:E2", Type.Missing], Sheet.Range["G2:K2", Type.Missing]);
        range.Font.Bold = true;
        range.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
        range.Font.Color = System.Drawing.Color.FromArgb(255, 255, 255);
        range.Font.Size = 13;
        range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
        range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
        range.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
        range.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
        range.BorderAround2(Weight: Excel.XlBorderWeight.xlThin);
      }
      // FreezePanes acts on the active window at the selected cell, so the selection must come
      // first.
      Sheet.Cells[StartRow, 1].Select();
      Globals.ThisAddIn.Application.ActiveWindow.FreezePanes = true;
    }

    internal override void FormatBody()
    {
      int lastRow = Math.Max(26, Math.Max(Sheet.Cells[Sheet.Rows.Count, 3].End(Excel.XlDirection.xlUp).Row, Sheet.Cells[Sheet.Rows.Count, 9].End(Excel.XlDirection.xlUp).Row));
      // The body is painted white first, so a closing band left on a row by an earlier, shorter
      // run is cleared when rows are added.
      Sheet.Range[string.Format("A{0}:K{1}", StartRow, lastRow), Type.Missing].Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White);
      // Value columns D and J get colour index 40; SendData restores the same index on value cells
      // that pass the range check.
      Sheet.Range[string.Format("D{0}:D{1}", StartRow, lastRow), Type.Missing].Interior.ColorIndex = 40;
      Sheet.Range[string.Format("J{0}:J{1}", StartRow, lastRow), Type.Missing].Interior.ColorIndex = 40;
      var topRange = Globals.ThisAddIn.Application.Union(Sheet.Range[string.Format("A{0}:E{1}", StartRow, lastRow), Type.Missing], Sheet.Range[string.Format("G{0}:K{1}", StartRow, lastRow), Type.Missing]);
      topRange.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
      topRange.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
      topRange.BorderAround2(Weight: Excel.XlBorderWeight.xlThin);

      // The row just below the body gets the heading colour, closing off each table.
      var bottomRange = Globals.ThisAddIn.Application.Union(Sheet.Range[string.Format("A{0}:E{1}", lastRow + 1, lastRow + 1), Type.Missing], Sheet.Range[string.Format("G{0}:K{1}", lastRow + 1, lastRow + 1), Type.Missing]);
      bottomRange.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
      bottomRange.BorderAround2(Weight: Excel.XlBorderWeight.xlThin);
    }

    #endregion

    #region Interactivity

    internal override void Refresh()
    {
      if (Sheet == null) { return; }
      ExcelUtility.ShowAllData(Sheet);

      // The extent is taken from column H (model names), but the loop below still stops at the
      // first blank variable name.
      var lastRow = Sheet.Cells[Sheet.Rows.Count, 8].End(Excel.XlDirection.xlUp).Row;
      if (lastRow < StartRow) { return; }
      // Calculation stays manual while many cells are written one at a time, and is set back to
      // automatic at the end, also when the refresh fails.
      Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
      Globals.ThisAddIn.Application.StatusBar = $"Updating {Name}...";

      try
      {
        // Four columns are read, so Value2 is a 1-based two-dimensional array even for a single
        // row; columns 1..4 are H..K.
        var data = Sheet.Range[$"H{StartRow}:K{lastRow}", Type.Missing].Value2 as object[,];
        bool hasMissingVariables = false;
        for (int i = 1; i <= data.GetLength(0); i++)
        {
          var modelName = (data[i, 1] ?? string.Empty).ToString();
          var variableName = (data[i, 2] ?? string.Empty).ToString();
          object value = null;
          var units = (data[i, 4] ?? string.Empty).ToString();
          // Rows after the first blank variable name are not processed, even if they are filled.
          if (string.IsNullOrWhiteSpace(variableName)) { break; }
          // A blank model or "Flowsheet" (any case) leaves the variable name alone; otherwise the
          // two are joined with a dot. For example, "B1" and "Pressure" become "B1.Pressure".
          var fullVariableName = string.IsNullOrWhiteSpace(modelName) || modelName.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase) ? variableName : string.Join(".", modelName, variableName);
          dynamic variable = AUActiveWorkbook.ActiveAUHelper.Resolve(fullVariableName);
          if (variable != null)
          {
            // If a unit is given, the value is read in that unit through the indexer; otherwise it
            // is read in the variable's own unit.
            if (string.IsNullOrEmpty(units)) { value = variable.Value; } else { value = variable.Value[units]; }
            // Array row i maps to sheet row i + StartRow - 1. With a start row of 3, i = 1 writes
            // to J3.
            Sheet.Cells[i + StartRow - 1, 10].Value = value;
            // The unit and its drop-down are filled in only when the cell was blank. Any error
            // here is ignored, so one variable without units does not stop the rest.
            try
            {
              string variableUnits = variable.Units;
              if (string.IsNullOrEmpty(units) && !string.IsNullOrEmpty(variableUnits))
              {
                Sheet.Cells[i + StartRow - 1, 11].Value = variableUnits;
                ExcelUtility.AddDropDownList(Sheet.Cells[i + StartRow - 1, 11], AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAUUnitsList(variable.PhysicalQuantity));
              }
            }
            catch (Exception) { }
          }
          else { hasMissingVariables = true; }
          // Colour index 36 marks an unresolved name; 2 clears a mark left by an earlier refresh.
          Sheet.Cells[i + StartRow - 1, 8].Interior.ColorIndex = (variable == null) ? 36 : 2;
          Sheet.Cells[i + StartRow - 1, 9].Interior.ColorIndex = (variable == null) ? 36 : 2;
        }
        if (hasMissingVariables)
        {
          // A single message is shown after the loop rather than one per missing row.
          MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file.", Name);
        }
      }
      finally
      {
        Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
      }
    }

    #endregion

    internal override void SendData()
    {
      if (Sheet == null) { return; }
      // The extent comes from column B (model names). The array columns 1..4 below are B..E.
      var lastRow = Sheet.Cells[Sheet.Rows.Count, 2].End(Excel.XlDirection.xlUp).Row;
      if (lastRow < StartRow) { return; }
      Globals.ThisAddIn.Application.StatusBar = $"Updating simulation from {Name}...";

      var data = Sheet.Range[$"B{StartRow}:E{lastRow}", Type.Missing].Value2 as object[,];
      bool hasMissingVariables = false;
      bool outOfRange = false;
      for (int i = 1; i <= data.GetLength(0); i++)
      {
        bool isEmpty = false;
        bool isOutOfRange = false;
        var modelName = (data[i, 1] ?? string.Empty).ToString();
        var variableName = (data[i, 2] ?? string.Empty).ToString();
        // The value stays an object, so text and numbers are passed to the simulation as read from
        // the cell.
        var value = (data[i, 3] ?? string.Empty);
        var units = (data[i, 4] ?? string.Empty).ToString();
        if (string.IsNullOrWhiteSpace(variableName)) { break; }
        var fullVariableName = string.IsNullOrWhiteSpace(modelName) || modelName.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase) ? variableName : string.Join(".", modelName, variableName);
        dynamic variable = AUActiveWorkbook.ActiveAUHelper.Resolve(fullVariableName);
        if (variable != null)
        {
          // Bounds are read in the row's unit. If Lower succeeds but Upper throws, only Upper
          // stays null, and comparing against null is false, so only the lower bound is checked.
          double? lowerValue = null, upperValue = null;
          try
          {
            lowerValue = variable.Lower[units];
            upperValue = variable.Upper[units];
          }
          catch (Exception) { /*range is not checked*/ }

          // Value2 returns numbers as double, so text values skip the range check. For example,
          // with Lower 0 and Upper 100, a value of 120 is flagged and not written.
          if (value is double)
          {
            var numericValue = Convert.ToDouble(value);
            if (lowerValue != null)
            {
              if ((numericValue < lowerValue) || (numericValue > upperValue)) { isOutOfRange = true; outOfRange = true; }
            }
          }

          // An out-of-range value is not written, so the simulation keeps its previous value.
          if (!isOutOfRange)
          {
            if (string.IsNullOrWhiteSpace(units)) { variable.Value = value; }
            else { variable.Value[units] = value; }
          }

          try
          {
            string variableUnits = variable.Units;
            if (string.IsNullOrEmpty(units) && !string.IsNullOrEmpty(variableUnits))
            {
              Sheet.Cells[i + StartRow - 1, 5].Value = variableUnits;
              ExcelUtility.AddDropDownList(Sheet.Cells[i + StartRow - 1, 5], AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAUUnitsList(variable.PhysicalQuantity));
            }
          }
          catch (Exception) { }
        }
        else { isEmpty = true; hasMissingVariables = true; }
        // Unresolved names are shaded 36 in B and C. The value cell D is shaded 36 only when out
        // of range, and otherwise goes back to the body colour 40.
        Sheet.Cells[i + StartRow - 1, 2].Interior.ColorIndex = isEmpty ? 36 : 2;
        Sheet.Cells[i + StartRow - 1, 3].Interior.ColorIndex = isEmpty ? 36 : 2;
        Sheet.Cells[i + StartRow - 1, 4].Interior.ColorIndex = isOutOfRange ? 36 : 40;
      }
      // The three branches give one message that names whichever problems occurred.
      if (hasMissingVariables && outOfRange)
      {
        MessageBox.Show("The variables highlighted do not exist or are out of range in current Aspen Utilities file.", Name);
      }
      else if (hasMissingVariables)
      {
        MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file.", Name);
      }
      else if (outOfRange)
      {
        MessageBox.Show("The variables highlighted are out of range in current Aspen Utilities file.", Name);
      }
    }

    /// <summary>
    /// Tells the online results summary or the local optimisation summary to prepare, depending on
    /// IsOnline. It then calls BeforeOptimise on the workbook sheet named Name, resolved at run
    /// time; any failure there is ignored.
    /// </summary>
    public void BeforeOptimise()
    {
      //Always get the model result from the server if available.
      if (Globals.ThisAddIn.AddInUtilities.IsOnline)
      {
        AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.OptimizationSummary.BeforeOptimize();
      }
      else
      {
        AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.OptimizationSummary.BeforeOptimize();
      }

      try
      {
        Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets[Name].BeforeOptimise();
      }
      catch (Exception) { /*There is some issue with this sheet*/ }
    }

    /// <summary>
    /// Mirrors BeforeOptimise with AfterOptimize and a run-time FlowsheetUpdate call on the same
    /// sheet; failures in that call are ignored.
    /// </summary>
    public void FlowsheetUpdate()
    {
      //Always get the model result from the server if available.
      if (Globals.ThisAddIn.AddInUtilities.IsOnline)
      {
        AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.OptimizationSummary.AfterOptimize();
      }
      else
      {
        AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.OptimizationSummary.AfterOptimize();
      }

      try
      {
        Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets[Name].FlowsheetUpdate();
      }
      catch (Exception) { /*Page is not there*/ }
    }

    internal void AddVariables(IEnumerable<SimulationVariable> variables)
    {
      // Screen updates stay off while rows and drop-downs are added one by one, and are turned
      // back on after FormatBody.
      ExcelUtility.DisableUpdate();

      {//Input variables
        var inputVariables = variables.Where(x => x.IsInput);
        if (inputVariables.Count() > 0)
        {
          // The array is sized for every candidate, but only the first rowNo rows are written,
          // because the target range is resized to rowNo.
          var dataArray = new object[inputVariables.Count(), 5];
          var lastRow = Sheet.Cells[Sheet.Rows.Count, 2].End(Excel.XlDirection.xlUp).Row;
          // Reading from row 1 makes array index i equal the sheet row, so the duplicate scan can
          // run from StartRow to lastRow directly. Array columns 1 and 2 are B (model) and C
          // (variable).
          var data = Sheet.Range["B1", Type.Missing].Resize[lastRow, 4].Value2 as object[,];
          int rowNo = 0;
          foreach (var v in inputVariables)
          {
            bool variableExists = false;
            for (int i = StartRow; i <= lastRow; i++)
            {
              // A row counts as existing when model and variable names, joined with no separator,
              // match ignoring case. For example, "B1" + "Temp" matches an existing "b1", "temp"
              // row.
              if (string.Concat(v.ModelName, v.VariableName).Equals(string.Concat(data[i, 1], data[i, 2]), StringComparison.InvariantCultureIgnoreCase))
              {
                variableExists = true;
                break;
              }
            }

            if (!variableExists)
            {
              // New rows start with "No" in the Included In Report column.
              dataArray[rowNo, 0] = "No";
              dataArray[rowNo, 1] = v.ModelName;
              dataArray[rowNo, 2] = v.VariableName;
              dataArray[rowNo, 3] = v.Value;
              dataArray[rowNo, 4] = v.Units;
              rowNo++;
              // rowNo is already incremented, so lastRow + rowNo is this entry's sheet row. With
              // lastRow 10, the first new entry lands on row 11.
              ExcelUtility.AddDropDownList(Sheet.Range[$"A{lastRow + rowNo}", Type.Missing], new string[] { "Yes", "No" }, true);
              ExcelUtility.AddDropDownList(Sheet.Range[$"E{lastRow + rowNo}", Type.Missing], v.UnitsList, true);
            }
          }

          if (rowNo > 0)
          {
            // All new rows are written in one range assignment instead of cell by cell.
            Sheet.Cells[lastRow + 1, 1].Resize[rowNo, 5].Value2 = dataArray;
          }
        }
      }

      {//Output variables
        var outputVariables = variables.Where(x => !x.IsInput);
        if (outputVariables.Count() > 0)
        {
          var dataArray = new object[outputVariables.Count(), 5];
          var lastRow = Sheet.Cells[Sheet.Rows.Count, 8].End(Excel.XlDirection.xlUp).Row;
          // Array columns 1 and 2 are H (model) and I (variable), matching the layout Refresh
          // reads.
          var data = Sheet.Range["H1", Type.Missing].Resize[lastRow, 5].Value2 as object[,];
          int rowNo = 0;
          foreach (var v in outputVariables)
          {
            bool variableExists = false;
            for (int i = StartRow; i <= lastRow; i++)
            {
              if (string.Concat(v.ModelName, v.VariableName).Equals(string.Concat(data[i, 1], data[i, 2]), StringComparison.InvariantCultureIgnoreCase))
              {
                variableExists = true;
                break;
              }
            }

            if (!variableExists)
            {
              dataArray[rowNo, 0] = "No";
              dataArray[rowNo, 1] = v.ModelName;
              dataArray[rowNo, 2] = v.VariableName;
              dataArray[rowNo, 3] = v.Value;
              dataArray[rowNo, 4] = v.Units;
              rowNo++;
              ExcelUtility.AddDropDownList(Sheet.Range[$"G{lastRow + rowNo}", Type.Missing], new string[] { "Yes", "No" }, true);
              ExcelUtility.AddDropDownList(Sheet.Range[$"K{lastRow + rowNo}", Type.Missing], v.UnitsList, true);
            }
          }

          if (rowNo > 0)
          {
            // Output rows start in column G, the Included In Report column of the right table.
            Sheet.Cells[lastRow + 1, 7].Resize[rowNo, 5].Value2 = dataArray;
          }
        }
      }

      //Formatting
      FormatBody();
      ExcelUtility.EnableUpdate();
    }

    /// <summary>
    /// A plain carrier for one variable to add. IsInput chooses the left or right table, and
    /// UnitsList fills the unit drop-down of the new row.
    /// </summary>
    internal class SimulationVariable
    {
      public bool IsInput { get; set; }
      public string FullName { get; set; }
      public string ModelName { get; set; }
      public string VariableName { get; set; }
      public object Value { get; set; }
      public string Units { get; set; }
      public string[] UnitsList { get; set; }
    }
  }
}
