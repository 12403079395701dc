/*
 * Fills the sheet's per-period flow columns from contract results held in the active database. For
 * each period from StartPeriod to EndPeriod, it reads each data row's contract, tier and units,
 * finds the matching result, converts its flow, and writes the period's whole column in one range
 * assignment. The status bar shows progress while this runs.
 */
using System;
using System.Linq;
using System.Text;
using PriraRix.LinqToSQL.Interface;
using Microsoft.Office.Interop.Excel;

namespace PriraRix {
    partial class EnergyCostSummarySheet : AUSheet, ISheet {
        public void Refresh() {
            if (this.Sheet == null) return;
            Globals.ThisAddIn.Application.StatusBar = "Updating " + Name + "...";
            int lastRow = Sheet.UsedRange.Value2.GetLength(0);
            // A used range that ends at or above StartRow has no data rows to refresh.
            if (lastRow <= base.StartRow) return;
            DatabaseManager databaseManager = AUActiveWorkbook.ActiveDatabaseManager;
            for (int i = AUActiveWorkbook.ActiveAUSheets.StartPeriod; i <= AUActiveWorkbook.ActiveAUSheets.EndPeriod; i++) {
                // Rows left unset stay null, so their cells are cleared when the column is
                // written.
                object[,] demoCode = new object[lastRow - StartRow, 1];
                for (int j = base.StartRow; j <= base.LastRow - 1; j++) {
                    string contractName = GetContractName(j);
                    string tierName = Sheet.UsedRange.Value2[j, 5];
                    string contractUnit = GetUnits(j);
                    string targetUnit = GetContractType(j);
                    // Only the first result matching contract, tier and period is used; a row
                    // with no result is left empty.
                    OptResult result = (from x in databaseManager.InterfaceDataContext.OptResults where x.ResultType == "Cntrct" && x.BlockName == contractName && x.PortName == tierName && x.TimePeriod == i select x).FirstOrDefault();
                    if (result != null)
                        demoCode[j - StartRow, 0] = databaseManager.Convert(contractUnit, GetInternalUnits(targetUnit), result.Flow.Value);
                }
                // Each period takes every third column: period 1 writes column 13, and period 2
                // writes column 16.
                Sheet.Range[Sheet.Cells[StartRow, 13 + (i - 1) * 3], Sheet.Cells[LastRow - 1, 13 + (i - 1) * 3]].Value2 = demoCode;
            }
            Sheet.UsedRange.Columns.AutoFit();
            Globals.ThisAddIn.Application.StatusBar = "Ready";
        }
    }
}
