/*
 * Keeps a worksheet of tag dictionary rows in the active workbook. It writes a formatted header,
 * imports rows from a chosen Excel file and relays user selections and tag edits to the
 * variable/tag mapping pane. ImportSheet runs in a fixed order: it adds this sheet, opens or
 * reuses the source workbook and reads its rows and any settings, then closes a workbook it opened
 * and reactivates the user's workbook. Only after that does it copy the settings and filter the
 * rows before writing them with Update.
 */
using PriraRix.Controls;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PriraRix
{
    internal class TagDictionarySheet : AUSheet, ISheet
    {
        internal TagDictionarySheet()
            : base("Tag Dictionary Data", 2)
        {
        }

        protected override void FormatHeader()
        {
            Range headerRange = Sheet.Range["A1", System.Type.Missing]; // cell 1,1
            var headers = this.GetVectorHeaders<TagDictionaryDataModel>();
            // The header array sets the width of the range, so five headers give A1:E1 and each
            // header fills one cell.
            headerRange = headerRange.Resize[1, headers.Length];
            headerRange.Value2 = headers;

            Sheet.Rows[1].RowHeight = 35;
            headerRange.Interior.Color = Color.FromArgb(230, 137, 13);
            headerRange.Font.Size = 13;
            headerRange.Font.Bold = true;
            headerRange.VerticalAlignment = XlVAlign.xlVAlignCenter;
            headerRange.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            headerRange.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            headerRange.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            headerRange.BorderAround2(Weight: XlBorderWeight.xlThin, ColorIndex: XlColorIndex.xlColorIndexAutomatic);
            // Every used column is first set to width 30, and AutoFit then resizes each column to
            // fit its content.
            Sheet.UsedRange.ColumnWidth = 30;
            Sheet.UsedRange.Columns.AutoFit();
        }

        public bool ImportSheet()
        {
            OpenFileDialog importFileDlg = new OpenFileDialog
            {
                Multiselect = false,
                Filter = "Excel Files(*.xls;*xlsx)|*.xls;*.xlsx",
                RestoreDirectory = true
            };
            // A cancelled dialog returns before any sheet is added or any workbook is touched.
            if (importFileDlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            bool isOpened = true;
            AddSheet(true); // First add sheet to existing workbook for saving in matlab vectors

            Workbook activeWorkbook = Globals.ThisAddIn.Application.ActiveWorkbook;
            Workbook workbook = null;
            // isOpened records whether the user already had the file open, so that only a workbook
            // opened here is later closed without saving.
            if (!ExcelUtility.IsWorkbookOpened(importFileDlg.FileName, out workbook))
            {
                isOpened = false;
                workbook = Globals.ThisAddIn.Application.Workbooks
                    .Open(importFileDlg.FileName); // May show an error occurred form excel. ignore it.
            }

            // The source must contain a sheet whose name matches this sheet's Name, or the import
            // stops.
            if (!ExcelUtility.IsSheetExist(workbook, this.Name))
            {
                MessageBox.Show($"Worksheet '{this.Name}' not found.", ExcelUtility.MessageBoxTitle);
                if (!isOpened)
                {
                    workbook.Close(false);
                }
                // The user's workbook is reactivated on this early exit as well, although the
                // sheet added above stays in place.
                activeWorkbook.Activate();
                return false;
            }

            // The settings and the rows are read while the source workbook is active, and the
            // settings values are held in an array so they are still available after it is closed.
            workbook.Activate();
            object[,] simulationSettings = null;
            if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SettingsSheet.Name))
            {
                simulationSettings = (object[,])AUActiveWorkbook.ActiveAUSheets.SettingsSheet.Sheet.UsedRange.Value2;
            }

            IList<TagDictionaryDataModel> rows = this.ToList<TagDictionaryDataModel>();
            if (!isOpened)
            {
                workbook.Close(false);
            }

            // Restore the active workbook
            activeWorkbook.Activate();

            // sync simulation settings 
            if (simulationSettings != null)
            {
                // The settings sheet is re-added and cleared, and then the array is written from
                // A1 with its own size, so a 10 by 3 array fills A1:C10.
                AUActiveWorkbook.ActiveAUSheets.SettingsSheet.AddSheet(true);
                AUActiveWorkbook.ActiveAUSheets.SettingsSheet.Clear(false);
                AUActiveWorkbook.ActiveAUSheets
                    .SettingsSheet.Sheet.Range["A1", System.Type.Missing]
                    .Resize[simulationSettings.GetLength(0), simulationSettings.GetLength(1)].Value2 = simulationSettings;
            }

            // The blank counter is never reset, so it counts all blank rows seen so far rather
            // than a consecutive run.
            int blanksEncountered = 0;
            int emptyLastIndex = 0;
            List<TagDictionaryDataModel> insertThisRows = new List<TagDictionaryDataModel>();
            foreach (TagDictionaryDataModel row in rows)
            {
                emptyLastIndex++;
                if (string.IsNullOrEmpty(row.VariablePath) &&
                    string.IsNullOrEmpty(row.DCSTag) &&
                    string.IsNullOrEmpty(row.ValidatedTag))
                {
                    // for empty rows
                    blanksEncountered++;
                }
                else if (!string.IsNullOrEmpty(row.VariablePath))
                {
                    // check variable is valid or not in current AU_EXT file
                    var variable = AUActiveWorkbook.ActiveAUHelper.Resolve(row.VariablePath);
                    // A row with a variable path is kept only when Resolve finds the variable;
                    // otherwise an error is logged and the row is dropped.
                    if (variable != null)
                    {
                        insertThisRows.Add(row);
                    }
                    else
                    {
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(
                            $"Variable {row.VariablePath} is not exist in current Aspen Utilities file.");
                    }
                }
                else
                {
                    // for non-empty dcstags and validated tags
                    insertThisRows.Add(row);
                }

                // break if current row exceeds max blank lines
                if (blanksEncountered > AUActiveWorkbook.ActiveOptionsDlg.MaxBlankLines)
                {
                    // With MaxBlankLines set to 2, the loop stops on the third blank row and skips
                    // every row after it.
                    break;
                }
            }

            // Only the filtered rows reach Update, so skipped blanks and unresolved variables
            // never appear in this sheet.
            this.Update<TagDictionaryDataModel>(insertThisRows);
            return true;
        }

        public void SheetSelectionChange(Microsoft.Office.Interop.Excel.Range Target)
        {
            // Only the value of the top-left cell is sent, even when the selection covers several
            // cells.
            if (AUActiveWorkbook.ActiveVariableTagMappingPane.Visible)
            {
                (AUActiveWorkbook.ActiveVariableTagMappingPane.Control as VariableTagMapping).SelectVariable(Target.Cells[1, 1].Value);// row =1, col = 1
            }
        }

        public void SheetChange(Microsoft.Office.Interop.Excel.Range Target)
        {
            int firstCol = Target.Column;
            int lastCol = firstCol + Target.Columns.Count - 1;
            // An edit is handled only if it lies entirely in column C, so a paste spanning B:C
            // sends no updates.
            if (firstCol == 3 && lastCol == 3)
            {
                for (int i = Target.Row; i < Target.Row + Target.Rows.Count; i++)
                {
                    // A numeric tag arrives as a number and is passed on as its text.
                    string tag = this.Sheet.Cells[i, firstCol].Value?.ToString();
                    // An offset of -2 from column C reads column A of the same row as the variable
                    // path for the tag.
                    string variablePath = this.Sheet.Cells[i, firstCol].Offset[0, -2].Value;
                    (Globals.ThisAddIn.ActiveCustomTaskPane.Control as VariableTagMapping)?.UpdateTag(variablePath, tag);
                }
            }
        }
    }
}
