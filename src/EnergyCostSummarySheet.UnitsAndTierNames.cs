/*
 * Keeps the tariff database and this sheet in step after two kinds of edit. When a contract's
 * display unit changes, the contract's stored quantities and peak price are converted and saved,
 * then each of its tier rows is rewritten: some cells are converted directly, some through their
 * reciprocal, and each period's cost cell gets a new R1C1 formula. When a tier name changes, the
 * database tier is replaced by a copy under the new name, after empty and duplicate names are
 * rejected. GetContractName maps a sheet row to its contract through column A, and both the unit
 * handler and the selection handler rely on it.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System;
using System.Globalization;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;

using PriraRix.Controls;
using PriraRix.LinqToSQL.TariffData;

namespace PriraRix
{
    internal partial class EnergyCostSummarySheet : AUSheet, ISheet
    {
        /// <summary>
        /// Every conversion passes units, oldUnits and the value to dbm.Convert. The database is
        /// saved before the sheet is touched, and the sheet work covers as many rows as the
        /// contract has tiers, starting at the edited cell's own row.
        /// </summary>
        private void OnUnitsChanged(Range cell, string oldUnits, string units)
        {
            string contractName = GetContractName(cell.Row);
            DatabaseManager dbm = AUActiveWorkbook.ActiveDatabaseManager;
            TariffDataDataContext ldc = dbm.TariffDataDataContext;
            // Gives null when no contract matches, for example when GetContractName returned an
            // empty string for a row outside the contract area.
            tblContract contract = ldc.tblContracts.Where(x => x.UtilityRef == contractName).FirstOrDefault();

            if (contract != null)
            {
                if (contract.UsedToDate != null)
                    contract.UsedToDate = dbm.Convert(units, oldUnits, (double)contract.UsedToDate);
                if (contract.Forecast != null)
                    contract.Forecast = dbm.Convert(units, oldUnits, (double)contract.Forecast);
                if (contract.PeakPrice != null)
                {
                    // PeakPrice is converted through its reciprocal: if Convert scales a quantity
                    // by f, the price ends up divided by f. Prices at or below 1e-6, zero
                    // included, are left unchanged, which also keeps the division away from zero.
                    if (contract.PeakPrice > 1e-6)
                        contract.PeakPrice = 1 / dbm.Convert(units, oldUnits, 1 /(double)contract.PeakPrice);
                }
                if (contract.OldPeak != null)
                    contract.OldPeak = dbm.Convert(units, oldUnits, (double)contract.OldPeak);

                contract.DisplayUnit = units;
            }

            ldc.SubmitChanges();

            int tierRows = ldc.Tiers.Where(x => x.UtilityRef == contractName).Count();
            int numPeriods = dbm.GetNumPeriods();
            // From here all column offsets are relative to the column right of the edited cell.
            cell = cell.Offset[0, 1];
            //Tier costs
            for (int i = 0; i < tierRows; i++)
            {
                //Used to date and forecast
                for (int k = 0; k <= 1; ++k)
                {
                    Range curCell = cell.Offset[i, k];
                    // Formula cells are only logged, since writing a converted value would replace
                    // the formula.
                    if (!curCell.HasFormula)
                    {
                        dynamic v = curCell.Value;
                        if (v is double)
                            curCell.Value = dbm.Convert(units, oldUnits, (double)v);
                        else
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError("Cell " + curCell.get_AddressLocal() + " isn't a number.");
                    }
                    else
                    {
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogInformation("Cell " + curCell.get_AddressLocal() + " contains formula, so the value isn't converted.");
                    }
                }

                for (int p = 1; p <= numPeriods; p++)
                {
                    // Each period owns three columns starting at offset 3; for p = 2 they are
                    // offsets 6, 7 and 8. The first is converted through its reciprocal, like
                    // PeakPrice.
                    Range curCell = cell.Offset[i, 3 + (p - 1) * 3];
                    if (!curCell.HasFormula)
                    {
                        dynamic v = curCell.Value2;
                        if (v is double)
                        {
                            double d = (double)v;
                            // Values at or below 1e-9, zero and negatives included, stay unchanged
                            // and are not logged.
                            if (d > 1e-9)
                            {
                                curCell.Value = 1 / dbm.Convert(units, oldUnits, 1 / d);
                            }
                        }
                        else
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError("Cell " + curCell.get_AddressLocal() + " isn't a number.");
                    }
                    else
                    {
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogWarning("Cell " + curCell.get_AddressLocal() + " contains formula, so the value isn't converted.");                        
                    }
                }
                for (int p = 1; p <= numPeriods; p++)
                {
                    // The second column of each period is converted directly, like UsedToDate.
                    Range curCell = cell.Offset[i, 4 + (p - 1) * 3];
                    if (!curCell.HasFormula)
                    {
                        dynamic v = curCell.Value2;
                        if (v is double)
                        {
                            double d = (double)v;
                            curCell.Value = dbm.Convert(units, oldUnits, d);
                        }
                        else
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError("Cell " + curCell.get_AddressLocal() + " isn't a number.");
                    }
                    else
                    {
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogWarning("Cell " + curCell.get_AddressLocal() + " contains formula, so the value isn't converted.");
                    }
                }
                //Monthly charges
                for (int p = 1; p <= numPeriods; p++)
                {
                    // The third column of each period is always overwritten, even when it holds a
                    // formula. RC[-3p] always points back to offset 2: for p = 1 the cell is at
                    // offset 5 and RC[-3] lands on 2, for p = 2 it is at 8 and RC[-6] lands on 2.
                    // RC[-2] and RC[-1] are the period's first two columns.
                    Range curCell = cell.Offset[i, 5 + (p - 1) * 3];
                    // The period length is read on every row and baked into the formula as a
                    // literal, written with a decimal point whatever the regional settings.
                    double hours = dbm.GetPeriodLength(p);
                    if (contract.BuyOrSell == 0)
                    {
                        if (contract.DoPeak == 1)
                        {
                            // The excess of RC[-1] over OldPeak is charged at PeakPrice. With
                            // RC[-2]=0.1, RC[-1]=120, OldPeak=100, PeakPrice=0.5 and hours=2 the
                            // result is RC[-3p] + (12 + 10) * 2, that is RC[-3p] + 44.
                            curCell.FormulaR1C1 = string.Format(CultureInfo.InvariantCulture, "=RC[{0}]+(RC[-2]*RC[-1]+If(RC[-1]>{1},RC[-1]-{2},0)*{3})*{4}", -3 * p, contract.OldPeak.Value, contract.OldPeak.Value, contract.PeakPrice.Value, hours);
                        }
                        else
                            curCell.FormulaR1C1 = string.Format(CultureInfo.InvariantCulture, "=RC[{0}]+RC[-2]*RC[-1]*{1}", -3 * p, hours);
                    }
                    else
                    {
                        // Any BuyOrSell other than 0 writes the same formulas wrapped in a
                        // negation.
                        if (contract.DoPeak == 1)
                        {
                            curCell.FormulaR1C1 = string.Format(CultureInfo.InvariantCulture, "=-(RC[{0}]+(RC[-2]*RC[-1]+If(RC[-1]>{1},RC[-1]-{2},0)*{3})*{4})", -3 * p, contract.OldPeak.Value, contract.OldPeak.Value, contract.PeakPrice.Value, hours);
                        }
                        else
                            curCell.FormulaR1C1 = string.Format(CultureInfo.InvariantCulture, "=-(RC[{0}]+RC[-2]*RC[-1]*{1})", -3 * p, hours);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a separate Tier with each column named in the initializer copied from tier,
        /// TierID included, so the caller can give the copy a new TierID and insert it while the
        /// original is deleted.
        /// </summary>
        private Tier CopyTier(Tier tier)
        {
            var n = new Tier()
            {
                TierID = tier.TierID,
                UtilityRef = tier.UtilityRef,
                IsBC = tier.IsBC,
                VariableCost = tier.VariableCost,
                FixedCost = tier.FixedCost,
                MinRate = tier.MinRate,
                MaxRate = tier.MaxRate,
                MinUsage = tier.MinUsage,
                TakeOrPay = tier.TakeOrPay,
                Priority = tier.Priority,
                IsNew = tier.IsNew,
                ByTotal = tier.ByTotal,
                PeriodSetID = tier.PeriodSetID,
                TimeDependant = tier.TimeDependant,
                ContractType = tier.ContractType,
                MaxUsage = tier.MaxUsage,
                VariableCostFrom = tier.VariableCostFrom,
                FixedCostFrom = tier.FixedCostFrom,
                MinUsageFrom = tier.MinUsageFrom,
                MaxUsageFrom = tier.MaxUsageFrom,
                MinRateFrom = tier.MinRateFrom,
                MaxRateFrom = tier.MaxRateFrom
            };
            return n;
        }

        /// <summary>
        /// Renames a tier in the database after a cell edit. A rejected name is written back to the
        /// cell as oldName, so the sheet and the database keep matching.
        /// </summary>
        private void OnTierNameChanged(Range cell, string oldName, string newName)
        {
            //Skip this if the new name is the same as the old one, this might happen if we are 
            //doing a Ctrl-d replication or even a copy and paste!
            if (oldName.Equals(newName, StringComparison.InvariantCultureIgnoreCase))
                return;


            TariffDataDataContext ldc = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            // Empty or whitespace-only names are refused before any database lookup.
            if (String.IsNullOrWhiteSpace(newName))
            {
                MessageBox.Show("The Tier ID is empty.", ExcelUtility.MessageBoxTitle, MessageBoxButtons.OK);
                cell.Value = oldName;
                return;
            }
            //Check if there is already another tier with the same name as newName
            if (ldc.Tiers.Where(x => x.TierID == newName).Count() > 0)
            {
                // The duplicate check compares TierID exactly, while the early return above
                // ignores case, so a change only in letter case never gets this far.
                MessageBox.Show("The new Tier ID \"" + newName + "\" is already in use. Please select another Tier ID.",
                    "Duplicate ID", MessageBoxButtons.OK);
                cell.Value = oldName;
                return;
            }
            //Change the tier name by removing the old one and submitting the new one.
            Tier tier = ldc.Tiers.Where(x => x.TierID == oldName).FirstOrDefault();
            // If no tier has oldName, nothing is saved and the cell keeps newName.
            if (tier != null)
            {
                Tier newTier = new Tier();
                newTier = CopyTier(tier);
                newTier.TierID = newName;
                // The delete and the insert are queued together and applied by the one
                // SubmitChanges that follows.
                ldc.Tiers.DeleteOnSubmit(tier);
                ldc.Tiers.InsertOnSubmit(newTier);
                ldc.SubmitChanges();
            }
        }

        /// <summary>
        /// On every selection, the visible contract pane is pointed at the contract of the selected
        /// row. A row outside the contract area passes an empty name to the pane.
        /// </summary>
        public void SheetSelectionChange(Range Target)
        {
            if (AUActiveWorkbook.ActiveContractPane.Visible)
            {
                ContractDefinition cd = ((AUActiveWorkbook.ActiveContractPane.Control) as ContractDefinition);
                cd.ContractName = GetContractName(Target.Row);
            }

            // _totalRows is read from UsedRange only while it is 0, so later growth of the sheet
            // is not picked up here.
            if (_totalRows == 0)
                _totalRows = Sheet.UsedRange.Rows.Count;
        }

        /// <summary>
        /// Only rows from StartRow to LastRow - 1 map to a contract; any other row gives an empty
        /// string.
        /// </summary>
        private string GetContractName(int row)
        {
            string contractName = string.Empty;
            if (row >= StartRow && row <= LastRow - 1)
            {
                //Find out what the contract cell row is
                dynamic v = Sheet.Cells[row, 1].Value;
                if (v is string)
                    contractName = v;
                else
                {
                    // A tier row has no string in column A, so End(xlUp) jumps up to the nearest
                    // filled cell. With a contract name in row 10 and rows 11 to 13 blank, row 12
                    // resolves to row 10. A landing row above StartRow leaves the name empty.
                    int contractRow = (Sheet.Cells[row, 1] as Range).End[XlDirection.xlUp].Row;
                    if (contractRow >= StartRow)
                    {
                        contractName = (Sheet.Cells[contractRow, 1].Value).ToString();
                    }
                }
            }
            return contractName;
        }
    }
}
