/*
 * Handles the Reconciliation group: creating and filling the Reconciliation sheet, refreshing it,
 * and running reconciliation through the add-in utilities.
 */
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    public partial class AURibbon
    {
        private void LoadReconciliation_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.AddSheet(true);
            // Refresh fills the newly added sheet before it is activated and the task pane is
            // shown.
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Refresh();
            AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Sheet.Activate();
            Globals.ThisAddIn.ActiveCustomTaskPane.Visible = true;
            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void RefreshReconciliation_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlWait;

            // Refresh runs only when AddSheet(false) returns true; otherwise the sheet is left
            // untouched.
            if (AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.AddSheet(false))
                AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Refresh();

            Globals.ThisAddIn.Application.Cursor = Excel.XlMousePointer.xlDefault;
        }

        private void RunReconciliation_Click(object sender, RibbonControlEventArgs e)
        {
            if (ExcelUtility.IsCellInEditMode())
                return;

            // The sheet is activated and the estimation status shown only when RunReconciliation
            // returns true; a false result shows nothing here.
            if (Globals.ThisAddIn.AddInUtilities.RunReconciliation())
            {
                AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Sheet.Activate();
                MessageBox.Show("Estimation Completed.  Status: " + AUActiveWorkbook.ActiveAUHelper.EstimationState, ExcelUtility.MessageBoxTitle);
            }
        }
    }
}
