/*
 * Handles edits on the energy cost summary sheet, either whole-row inserts or deletes that add,
 * copy or remove tiers, or cell edits that are checked column by column and written to the tariff
 * database. SheetChange sorts each change and sends cell edits to the per-column handlers, which
 * find the tier through the tier ID in column 5 and save it with SubmitChanges. The _isBusy flag
 * is shared so that sheet writes made while a change is being handled do not start another run.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using PriraRix.LinqToSQL.TariffData;
using PriraRix.Controls;

namespace PriraRix
{
    partial class EnergyCostSummarySheet : AUSheet, ISheet
    {
        /// <summary>
        /// Changes that span every row of the sheet (whole columns) skip all sheet handling, but
        /// the active contract is still reloaded at the end.
        /// </summary>
        public void SheetChange(Range Target)
        {
            // The handler writes to cells and calls Undo, which fires this event again; the flag
            // makes those nested calls return at once.
            if (_isBusy)
                return;
            _isBusy = true;
            try
            {
                //Target is one or a range of cells
                if (Target.Rows.Count != Sheet.Rows.Count)
                {
                    //Target is one or more whole rows
                    if (Target.Columns.Count == Sheet.Columns.Count)
                    {
                        // Used rows are compared with _totalRows to tell whether rows were
                        // inserted or deleted.
                        int before = Sheet.UsedRange.Rows.Count;

                        // Exactly one extra row whose active row is empty (searching left from the
                        // last column stops at column 1) counts as a new tier for the contract on
                        // that row; any other growth is treated as copied contracts.
                        if (before >= _totalRows)
                        {
                            //if the total rows increased
                            if (Sheet.Cells[Sheet.Application.ActiveCell.Row, Sheet.Columns.Count].End(Excel.XlDirection.xlToLeft).Column == 1 && before == _totalRows + 1)
                                AddTier(GetContractName(Target.Row), null);
                            else
                                CopyContracts();
                        }
                        else if (before < _totalRows)
                            RemoveTiers();


                        (AUActiveWorkbook.ActiveContractPane.Control as IRefresh).RefreshData();
                        // The sheet is rebuilt from the database after the pane refresh, so the
                        // rows match the tiers again.
                        PopulateSheet();

                        Target.Cells[1, 1].Select();
                    }
                    else
                    {
                        object[,] values = null;
                        // Value2 of a single cell is a scalar rather than an array, so it is
                        // placed at [1,1] of a 2x2 array to match the 1-based indexing of the
                        // multi-cell array.
                        if (Target.Columns.Count == 1 && Target.Rows.Count == 1)
                        {
                            values = new object[2, 2];
                            values[1, 1] = Target.Value2;
                        }
                        else
                        {
                            values = Target.Value2;
                        }

                        object[,] oldValues = null;

                        //turn off screen update(flikering)
                        Globals.ThisAddIn.Application.ScreenUpdating = false;

                        //remember the selection cell and range
                        Range selection = Globals.ThisAddIn.Application.ActiveCell;

                        // Undo reverts the user's edit so the previous values can be read from the
                        // same range.
                        Globals.ThisAddIn.Application.Undo();

                        if (Target.Columns.Count == 1 && Target.Rows.Count == 1)
                        {

                            oldValues = new object[2, 2];
                            oldValues[1, 1] = Target.Value;
                        }
                        else
                        {
                            oldValues = Target.Value2;
                        }
                        // The second Undo reverses the first one and reapplies the user's edit,
                        // leaving the new values on the sheet.
                        Globals.ThisAddIn.Application.Undo();

                        // The selection is restored because undo and redo can move it.
                        selection.Select();
                        Globals.ThisAddIn.Application.ScreenUpdating = true;

                        //apply edit to each cell
                        for (int j = 1; j <= Target.Columns.Count; j++)//columns
                        {
                            // Reset for each column, so a rejected period column shows its message
                            // once, not once per cell.
                            bool show = true;
                            int col = Target.Column + j - 1;
                            for (int i = 1; i <= Target.Rows.Count; i++)//rows
                            {
                                // Rows below the last tier row are ignored.
                                if (Target.Row + i - 1 > _totalRows)
                                    break;

                                object val = values[i, j];
                                object oldVal = oldValues[i, j];

                                Range cell = Target.Cells[1, 1].Offset[i - 1, j - 1];

                                if (col <= 4) //period
                                {
                                    if (!Equals(val, oldVal))
                                    {
                                        //restore the old value
                                        cell.Value = oldVal;

                                        if (show)
                                        {
                                            // The offset always lands on row StartRow - 2 of the
                                            // same column; for example, with StartRow 5 and a cell
                                            // in row 9 the offset is -6, which reads the header in
                                            // row 3.
                                            MessageBox.Show(String.Format("{0} change is not allowed.", cell.Offset[StartRow - cell.Row - 2, 0].Value),
                                                ExcelUtility.MessageBoxTitle);
                                            show = false;
                                        }
                                    }
                                }
                                else if (col == 5) //tier name
                                {
                                    OnTierNameChanged(cell, oldVal == null ? null : oldVal.ToString(), val == null ? null : val.ToString());
                                }
                                else if (col == 6)  //legend
                                {
                                    OnLegendChanged(cell, val?.ToString());
                                }
                                else if (col == 7) //priority
                                {
                                    OnPriorityChanged(cell, oldVal?.ToString(), val?.ToString());
                                }
                                else if (col == 8)
                                {
                                    OnUnitsChanged(cell, oldVal?.ToString(), val?.ToString());
                                }
                                else //energy charge
                                {
                                    // Cells holding formulas are left alone, so computed charges
                                    // are not overwritten with plain values.
                                    if (!cell.HasFormula)
                                        cell.Value2 = val;
                                }
                            }
                        }
                    }
                }

                (AUActiveWorkbook.ActiveContractPane.Control as ContractDefinition).ReloadContract();
            }
            catch (Exception ex)
            {
                // An exception may happen while screen updating is still off, so it is turned back
                // on here.
                Globals.ThisAddIn.Application.ScreenUpdating = true;
                MessageBox.Show(ex.Message, ExcelUtility.MessageBoxTitle);
            }
            // The catch handles every exception, so the flag is always cleared here.
            _isBusy = false;
        }

        /// <summary>
        /// The contract is found by matching UtilityRef with the contract name of the changed row,
        /// and the cell value becomes its ContractType; if no contract matches, nothing changes.
        /// </summary>
        void UtilityTypeChange(Range Target)
        {
            //Set the type of the contract model
            tblContract contract = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext.tblContracts.Where(x => x.UtilityRef == GetContractName(Target.Row)).FirstOrDefault();

            if (contract != null)
            {
                contract.ContractType = Target.Value;
            }
        }

        void OnPriorityChanged(Range cell, string oldValue, string value)
        {
            // With priority in column 7, the offset reads the tier ID from column 5.
            string tierID = cell.Offset[0, -2].Value;

            int priority;
            // Null, empty or non-integer text fails to parse and goes to the else branch.
            if (Int32.TryParse(value, out priority))
            {
                TariffDataDataContext db = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;

                Tier tier = db.Tiers.Where(x => x.TierID == tierID).FirstOrDefault();
                if (tier != null)
                    tier.Priority = priority;

                // This runs even when no tier matches, so any other pending changes in the context
                // are still submitted.
                db.SubmitChanges();
            }
            else //if not a digit
            {
                // The rejected text is replaced with the previous value.
                cell.Value = oldValue;
            }
        }

        void OnLegendChanged(Range cell, string legend)
        {
            // With the legend in column 6, the tier ID is read from column 5.
            string tierID = cell.Offset[0, -1].Value;

            //update the tier in the database
            TariffDataDataContext db = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;

            Tier tier = db.Tiers.Where(x => x.TierID == tierID).FirstOrDefault();
            // An unknown tier ID returns before SubmitChanges.
            if (tier == null)
                return;

            // The legend text is stored as the tier's period set ID.
            tier.PeriodSetID = legend;

            db.SubmitChanges();
        }
    }
}
