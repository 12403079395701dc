/*
 * Abstract base for worksheet wrappers, each tied by name to a sheet in the active workbook whose
 * data begins at StartRow. AddSheet creates a missing sheet with screen updating and events turned
 * off, runs the FormatHeader and FormatBody hooks, then reactivates the prior sheet and restores
 * both settings. Clear deletes everything from StartRow down to the last used row. SendData and
 * Refresh are empty hooks for subclasses.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    abstract class AUSheet
    {
        internal readonly string Name;
        internal readonly int StartRow;

        /// <summary>
        /// Looked up by name on every access and null when the sheet is absent, so LastRow and
        /// Clear expect the sheet to exist.
        /// </summary>
        internal Microsoft.Office.Interop.Excel.Worksheet Sheet
        {
            get
            {
                if (ExcelUtility.IsSheetExist(Name))
                    return Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets[Name];
                else
                    return null;
            }
        }

        internal bool AddSheet(bool suppressDialog = false)
        {
            if (!ExcelUtility.IsSheetExist(Name))
            {
                Worksheet previousSheet = Globals.ThisAddIn.Application.ActiveSheet;
                bool screenUpdating = Globals.ThisAddIn.Application.ScreenUpdating;
                bool enableEvents = Globals.ThisAddIn.Application.EnableEvents;
                Globals.ThisAddIn.Application.ScreenUpdating = false;
                Globals.ThisAddIn.Application.EnableEvents = false;
                // On failure both settings are restored and false returned without reactivating
                // the previous sheet.
                if (!ExcelUtility.AddSheet(Name, suppressDialog))
                {
                    Globals.ThisAddIn.Application.ScreenUpdating = screenUpdating;
                    Globals.ThisAddIn.Application.EnableEvents = enableEvents;
                    return false;
                }
                FormatHeader();
                FormatBody();
                previousSheet.Activate();
                Globals.ThisAddIn.Application.ScreenUpdating = screenUpdating;
                Globals.ThisAddIn.Application.EnableEvents = enableEvents;
            }
            return true;
        }

        protected virtual void FormatHeader() { }
        internal virtual void FormatBody() { }
        /// <summary>
        /// A used range starting at row 3 with 10 rows gives 3 + 10 - 1 = 12.
        /// </summary>
        internal int LastRow { get { return Sheet.UsedRange.Row + Sheet.UsedRange.Rows.Count - 1; } }

        internal void Clear(bool showConfirmDlg = false)
        {
            ExcelUtility.ShowAllData(this.Sheet);
            int endCol = Sheet.UsedRange.Column + Sheet.UsedRange.Columns.Count - 1;
            // When the used range ends above StartRow there is no data to delete and the prompt is
            // skipped.
            if (LastRow >= this.StartRow)
            {
                if (showConfirmDlg && (System.Windows.Forms.DialogResult.OK != MessageBox.Show("All data in the worksheet '" + Name + "' will be cleared.\nPlease click OK to continue.",
                                                         ExcelUtility.MessageBoxTitle, System.Windows.Forms.MessageBoxButtons.OKCancel)))
                {
                    return;
                }
                // Rows above StartRow, such as the header, are kept.
                this.Sheet.Range[this.Sheet.Cells[StartRow, 1], this.Sheet.Cells[LastRow, endCol]].Delete();
            }
        }

        internal virtual void SendData() { }
        internal virtual void Refresh() { }

        internal AUSheet(string name, int startRow = 1)
        {
            this.Name = name;
            this.StartRow = startRow;
        }
    }
}
