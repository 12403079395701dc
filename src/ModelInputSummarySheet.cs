/*
 * Copies values between Excel worksheets and a simulation model reached through
 * AUActiveWorkbook.ActiveAUHelper. Refresh walks the active workbook's worksheets and, by exact
 * sheet name, hands each one to one of three readers. The readers differ in where the path, object
 * id and result sit on the sheet, and each calls GetValue once per variable and writes the result
 * back. SendData goes the other way and pushes column D of this sheet into the model through
 * SetValue. Both directions shade cells with one colour index when a variable resolved and another
 * when it did not, and they report any miss in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;


namespace PriraRix
{
    class ModelInputSummarySheet : AUSheet
    {
        /// <summary>
        /// Sheet names are matched with string ==, which is ordinal and case-sensitive, so a
        /// worksheet whose name differs even in letter case is not refreshed.
        /// </summary>
        const string sModelInputSummary = "Model Input Summary";
        const string sOverallSteamWaterBalance = "Overall Steam-Water Balance";
        const string sSteamWaterHeaders = "Steam-Water Headers";
        const string sPowerHeaders = "Power Headers";
        const string sFuelHeaders = "Fuel Headers";
        const string sAirHeaders = "Air Headers";
        const string sAirSupplies = "Air Supplies";
        const string sFuelSupplies = "Fuel Supplies";
        const string sPowerSupplies = "Power Supplies";
        const string sSteamSupplies = "Steam Supplies";
        const string sAirDemands = "Air Demands";
        const string sFuelDemands = "Fuel Demands";
        const string sPowerDemands = "Power Demands";
        const string sSteamDemands = "Steam Demands";
        const string sDualFuelDemands = "Dual Fuel Demands";
        const string sBoilersBurners = "Boilers-Burners";
        const string sSteamTurbines = "Steam Turbines";
        const string sGasTurbines = "Gas Turbines";
        const string sDeaerators = "Deaerators";
        const string sLetdownsDesuperheaters = "Letdowns-Desuperheaters";
        const string sPumps = "Pumps";
        const string sSteamFlash = "Steam Flash";
        const string sSteamEjectors = "Steam Ejectors";
        const string sMultipliers = "Multipliers";
        const string sEmissions = "Emissions";
        const string sPowerModels = "Power Models";
        const string sGeneralModels = "General Models";
        const string sHeatExchangers = "Heat Exchangers";
        const string sDriveLists = "Drive Lists";
        const string sPumpLists = "Pump Lists";

        public ModelInputSummarySheet() : base(sModelInputSummary, 5)
        {
        }

        /// <summary>
        /// Each worksheet goes to the reader for its layout, and worksheets whose names match no
        /// branch are passed over. The loop stops at the first sheet whose reader reports a missing
        /// variable, so sheets later in workbook order keep their previous values.
        /// </summary>
        public void Refresh()
        {
            bool bExistsInvalidVariable = false;
            foreach (Excel.Worksheet oSheet in Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets)
            {
                if (oSheet.Name == sModelInputSummary)
                {
                    if (RefreshReport1(oSheet))
                    {
                        bExistsInvalidVariable = true;
                        break;
                    }
                }
                else if (oSheet.Name == sSteamWaterHeaders
                        || oSheet.Name == sPowerHeaders
                        || oSheet.Name == sFuelHeaders
                        || oSheet.Name == sAirHeaders
                        || oSheet.Name == sBoilersBurners
                        || oSheet.Name == sSteamTurbines
                        || oSheet.Name == sGasTurbines
                        || oSheet.Name == sDeaerators
                        || oSheet.Name == sLetdownsDesuperheaters
                        || oSheet.Name == sPumps
                        || oSheet.Name == sSteamFlash
                        || oSheet.Name == sSteamEjectors
                        || oSheet.Name == sMultipliers
                        || oSheet.Name == sEmissions
                        || oSheet.Name == sPowerModels
                        || oSheet.Name == sGeneralModels
                        || oSheet.Name == sHeatExchangers
                        || oSheet.Name == sDriveLists
                        || oSheet.Name == sPumpLists)
                {
                    if (RefreshReport2(oSheet))
                    {
                        bExistsInvalidVariable = true;
                        break;
                    }
                }
                else if(oSheet.Name == sAirSupplies 
                        || oSheet.Name == sFuelSupplies 
                        || oSheet.Name == sPowerSupplies 
                        || oSheet.Name == sSteamSupplies 
                        || oSheet.Name == sSteamDemands
                        || oSheet.Name == sDualFuelDemands)
                {
                    if (RefreshReport3(oSheet))
                    {
                        bExistsInvalidVariable = true;
                        break;
                    }
                }
            }

            // On a miss the method returns before resetting the status bar, so the last "Updating
            // ..." text stays visible behind the message box.
            if (bExistsInvalidVariable)
            {
                MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file.", this.Name);
                return;
            }

            // Assigning false hands the status bar back to Excel. It is reached only when every
            // matched sheet refreshed without a miss.
            Globals.ThisAddIn.Application.StatusBar = false;

        }

        /// <summary>
        /// Reads one variable per row, taking the property path from column 6 and the object id
        /// from column 5, and writes the found value into column 4. Rows run from 5 to the base
        /// class LastRow, because iRow starts at 4 and is incremented before use; with LastRow 8,
        /// rows 5, 6, 7 and 8 are read. Returns true if any row failed to resolve.
        /// </summary>
        bool RefreshReport1(Excel.Worksheet sht)
        {
            Globals.ThisAddIn.Application.StatusBar = "Updating " + sht.Name + "...";
            // Calculation is switched to manual so that a cell write does not trigger a
            // recalculation. At the end it is set to automatic, whatever mode was active before.
            Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationManual;
            bool bExistsInvalidVariable = false;
            int iRow;
            iRow = 4;
            while (iRow < LastRow)
            {
                iRow++;

                string sObjectPropertyPath;
                // Only the object id is trimmed; the path is passed on as written.
                sObjectPropertyPath = (sht.Cells[iRow, 6].Value ?? string.Empty).ToString();

                string sObjectId;
                sObjectId = (sht.Cells[iRow, 5].Value ?? string.Empty).ToString().Trim();

                object oPropertyValue;
                bool bValueFound;
                bValueFound = AUActiveWorkbook.ActiveAUHelper.GetValue(sObjectPropertyPath, sObjectId, out oPropertyValue);
                if (bValueFound)
                    sht.Cells[iRow, 4].Value = oPropertyValue;
                else
                    bExistsInvalidVariable = true;

                int colorIndex;
                // Column 4, which receives the value, is not shaded.
                colorIndex = bValueFound ? 2 : 36;
                sht.Cells[iRow, 1].Interior.ColorIndex = colorIndex;
                sht.Cells[iRow, 2].Interior.ColorIndex = colorIndex;
                sht.Cells[iRow, 3].Interior.ColorIndex = colorIndex;
                sht.Cells[iRow, 5].Interior.ColorIndex = colorIndex;
                sht.Cells[iRow, 6].Interior.ColorIndex = colorIndex;
            }

            Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
            return bExistsInvalidVariable;
        }

        /// <summary>
        /// Uses the same one-row-per-variable scheme with a different column layout: the path is in
        /// column 4, the object id in column 3, and the result goes into column 2. The row range is
        /// taken from this sheet's used range. Blank rows and repeated "Variable Path" header rows
        /// are skipped without shading.
        /// </summary>
        bool RefreshReport2(Excel.Worksheet sht)
        {
            Globals.ThisAddIn.Application.StatusBar = "Updating " + sht.Name + "...";
            Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationManual;

            int iRow;
            iRow = 4;

            int iLastRow;
            // The last used row is computed from this sheet, not from the base class LastRow. For
            // example, a used range starting at row 2 with 10 rows ends at row 11.
            iLastRow = sht.UsedRange.Row + sht.UsedRange.Rows.Count - 1;

            bool bExistsInvalidVariable = false;

            while (iRow < iLastRow)
            {
                iRow++;

                string sFlowSheet;
                sFlowSheet = (sht.Cells[iRow, 4].Value ?? string.Empty).ToString();
                if (string.IsNullOrEmpty(sFlowSheet))
                    continue;
                if (sFlowSheet == "Variable Path")
                    continue;

                string sObjectId;
                sObjectId = (sht.Cells[iRow, 3].Value ?? string.Empty).ToString().Trim();

                object oPropertyValue;
                bool bValueFound;
                bValueFound = AUActiveWorkbook.ActiveAUHelper.GetValue(sFlowSheet, sObjectId, out oPropertyValue);
                if (bValueFound)
                    sht.Cells[iRow, 2].Value = oPropertyValue;
                else
                    bExistsInvalidVariable = true;

                int colorIndex;
                colorIndex = bValueFound ? 2 : 36;
                sht.Cells[iRow, 1].Interior.ColorIndex = colorIndex;
                sht.Cells[iRow, 3].Interior.ColorIndex = colorIndex;
                sht.Cells[iRow, 4].Interior.ColorIndex = colorIndex;
            }
            Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
            return bExistsInvalidVariable;
        }

        /// <summary>
        /// Reads a grid in which each row from 7 onward names an object and each column from 4
        /// onward names a property. A column gets its property from its header in row 5 and its id
        /// from row 6, so one GetValue call is made per cell.
        /// </summary>
        bool RefreshReport3(Excel.Worksheet sht)
        {
            Globals.ThisAddIn.Application.StatusBar = "Updating " + sht.Name + "...";
            Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationManual;

            int iRow;
            // Starting at 6 means the first row read is 7, just below the two header rows.
            iRow = 6;

            int iLastRow;
            iLastRow = sht.UsedRange.Row + sht.UsedRange.Rows.Count - 1;

            bool bExistsInvalidVariable = false;

            // The column span comes from the last filled cell in header row 5, found by scanning
            // left from the sheet's final column, and is applied to every data row. Columns 4
            // through that column are read.
            int iLastColumn = sht.Cells[5, sht.Columns.Count].End(Excel.XlDirection.xlToLeft).Column;

            while (iRow < iLastRow)
            {
                iRow++;

                string sFlowSheet;
                sFlowSheet = (sht.Cells[iRow, 1].Value ?? string.Empty).ToString();

                string sObjectId;
                sObjectId = (sht.Cells[iRow, 2].Value ?? string.Empty).ToString();

                // Unless column 2 says "Flowsheet" in any letter case, its text is prefixed to
                // column 1. With column 1 "Feed", column 2 "B1" and header "Temp", the queried
                // path is "B1.Feed.Temp"; with column 2 "flowsheet" it is "Feed.Temp".
                if(!sObjectId.Equals("Flowsheet", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    sFlowSheet = sObjectId + "." + sFlowSheet;
                }

                // A row with empty columns 1 and 2 is still queried, with a path made of two dots
                // followed by the header.
                for (int iCol = 4; iCol <= iLastColumn; iCol++)
                {
                    string sObjectPropertyPath;
                    sObjectPropertyPath = (sht.Cells[5, iCol].Value ?? string.Empty).ToString();

                    string sObjSubID;
                    // The id passed to GetValue comes from row 6 of the column, not from the row's
                    // column 2, which only contributes to the path.
                    sObjSubID = (sht.Cells[6, iCol].Value ?? string.Empty).ToString().Trim();

                    string sSubPath = sFlowSheet + "." + sObjectPropertyPath;

                    object oPropertyValue;
                    bool bValueFound;
                    bValueFound = AUActiveWorkbook.ActiveAUHelper.GetValue(sSubPath, sObjSubID, out oPropertyValue);
                    if (bValueFound)
                        sht.Cells[iRow, iCol].Value = oPropertyValue;
                    else
                        bExistsInvalidVariable = true;

                    int colorIndex;
                    colorIndex = bValueFound ? 2 : 36;
                    sht.Cells[iRow, iCol].Interior.ColorIndex = colorIndex;
                }
            }
            Globals.ThisAddIn.Application.Calculation = Excel.XlCalculation.xlCalculationAutomatic;
            return bExistsInvalidVariable;
        }

        /// <summary>
        /// Writes the values in column D of this sheet into the model. Nothing happens when Sheet
        /// is null, and nothing is sent unless the displayed text of C4 is exactly "Variable"; in
        /// that case the status bar keeps the text set just before.
        /// </summary>
        public void SendData()
        {
            if (this.Sheet == null)
                return;

            Globals.ThisAddIn.Application.StatusBar = "Updating simulation from " + this.Name + "...";
            if (((string)((Excel._Worksheet)Sheet).Range["C4"].Text) != "Variable")
                return;
            
            object[,] arr;
            // A single Value2 read fetches columns D to F for rows StartRow through LastRow as a
            // 1-based array, in which column 1 holds the value, column 2 the object id and column
            // 3 the property path. Value2 gives raw values without date or currency conversion,
            // and that raw value is what SetValue receives.
            arr = ((Excel._Worksheet)Sheet).Range[string.Format("D{0}", StartRow)].Resize[LastRow - StartRow + 1, 3].Value2;

            bool bExistsInvalidVariable = false;
            for (var i = 1; i <= arr.GetLength(0); i++)
            {
                object oVariableValue;
                oVariableValue = arr[i, 1];

                string sObjectPropertyPath;
                sObjectPropertyPath = (arr[i, 3] ?? string.Empty).ToString().Trim();

                string sObjectId;
                sObjectId = (arr[i, 2] ?? string.Empty).ToString().Trim();

                // Rows with a blank path are skipped and left unshaded.
                if (string.IsNullOrWhiteSpace(sObjectPropertyPath))
                    continue;

                bool bValueFound;
                bValueFound = AUActiveWorkbook.ActiveAUHelper.SetValue(sObjectPropertyPath, oVariableValue, sObjectId);

                if (!bValueFound)
                {
                    bExistsInvalidVariable = true;
                }

                int colorIndex;
                colorIndex = bValueFound ? 2 : 36;
                // Array row i maps back to sheet row i + StartRow - 1, so with StartRow 5, i = 1
                // is row 5. Columns 1, 2, 3 and 5 are shaded, while D, the value column, and F,
                // the path column, are left as they were.
                Sheet.Cells[i + StartRow - 1, 1].Interior.ColorIndex = colorIndex;
                Sheet.Cells[i + StartRow - 1, 2].Interior.ColorIndex = colorIndex;
                Sheet.Cells[i + StartRow - 1, 3].Interior.ColorIndex = colorIndex;
                Sheet.Cells[i + StartRow - 1, 5].Interior.ColorIndex = colorIndex;
            }

            // Unlike Refresh, every row is attempted before the message shows, and the status bar
            // text is not reset.
            if (bExistsInvalidVariable)
                MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file", this.Name);
        }
    }
}
