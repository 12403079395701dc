/*
 * Creates, extends and prunes tariff contracts and their tiers in the tariff database's LINQ to
 * SQL data context, using rows of the worksheet. CopyContracts reads the selected rows as blocks:
 * a row with a contract name in column 1 starts a contract, and it and the rows below it with an
 * empty column 1 each add a tier. AddTier queues one default tier for a named contract, and
 * RemoveTiers deletes the stored tiers and contracts that the sheet's tier column no longer lists.
 * The writing methods queue their changes on the shared data context and commit them with one
 * SubmitChanges call at the end; SelectContract only moves the cell selection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

using PriraRix.LinqToSQL.TariffData;
using System.ComponentModel;
using System.Linq.Expressions;

namespace PriraRix
{
    partial class EnergyCostSummarySheet : AUSheet, ISheet
    {
        private void CopyContracts()
        {
            //  get selection
            var activeCell = Sheet.Application.Selection;
            // Goes left from the sheet's last column along the active row to find the last filled
            // cell, and uses that column number as the width of the block read below.
            int lastColumn = Sheet.Cells[activeCell.Row, Sheet.Columns.Count].End(Excel.XlDirection.xlToLeft).Column;
            var buffer = activeCell.Resize[activeCell.Rows.Count, lastColumn];
            // Value2 of a multi-cell range is a 1-based object array, so row and column indexes
            // below start at 1 and match positions inside the block.
            object[,] values = buffer.Value2;
            var db = AUActiveWorkbook.ActiveDatabaseManager;

            // create the contracts 
            var tariffDb = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            // Rows whose column 1 is blank or whitespace before any contract starts are stepped
            // over by the outer loop.
            var i = 1;
            do
            {
                var contractName = (values[i, 1] ?? string.Empty).ToString();
                if (string.IsNullOrWhiteSpace(contractName))
                {
                    i++;
                    continue;
                }
                // Column 2 holds the block name, 3 the port, 4 the tariff type and 8 the display
                // unit used for the bound conversions below.
                var blockName = (values[i, 2] ?? string.Empty).ToString();
                var portName = (values[i, 3] ?? string.Empty).ToString();
                var tariffType = (values[i, 4] ?? string.Empty).ToString();
                var unit = (values[i, 8] ?? string.Empty).ToString();
                var contract = new tblContract()
                                   {
                                       UtilityRef = contractName,
                                       BlockName = blockName,
                                       PortName = portName,
                                       NumTiers = 0,
                                       BuyOrSell = 0,
                                       EnergyFactor = 0.ToString(),
                                       UseForecast = 0,
                                       Forecast = 0,
                                       UsedToDate = 0,
                                       MaxUsage = 0,
                                       TableForecast = 0,
                                       ContractType = tariffType,
                                       PeakPrice = 0,
                                       DoPeak = 0,
                                       OldPeak = 0,
                                       Disabled = 0,
                                       DisplayUnit = unit,
                                       Description = "",
                                       SupplyID = "None",
                                       PeakDuration = 0
                                   };
                // Midnight on the first of the current month. Run on 15 March, the contract starts
                // 1 April 00:00:00 and ends one second before 1 May, so 30 April 23:59:59.
                var time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0);
                contract.StartTime = time.AddMonths(1);
                contract.EndTime = time.AddMonths(2).Subtract(new TimeSpan(0, 0, 0, 1));
                // A contract whose UtilityRef is already stored is neither inserted nor updated,
                // but the tier rows under it are still processed.
                if (tariffDb.tblContracts.Count(x => x.UtilityRef == contractName) == 0)
                {
                    tariffDb.tblContracts.InsertOnSubmit(contract);
                }
                // The contract's own row is its first tier row; the loop carries on over the
                // following rows as long as their column 1 is null.
                do
                {
                    var tierName = (values[i, 5] ?? string.Empty).ToString();
                    var dataSourceName = (values[i, 6] ?? string.Empty).ToString();
                    // Each default below is kept when its cell is empty or fails to convert,
                    // because the exception is swallowed before the assignment (an empty cell
                    // would convert to 0).
                    var order = 1;
                    try
                    {
                        order = Convert.ToInt32(values[i, 7] ?? order);
                    }
                    catch (Exception) { }
                    var lowerBound = 0.0;
                    try
                    {
                        // The value is passed through db.Convert together with the tariff type's
                        // internal units and the row's display unit before it is stored as
                        // MinRate.
                        lowerBound = Convert.ToDouble(values[i, 9]);
                        lowerBound = db.Convert(GetInternalUnits(tariffType), unit, lowerBound);
                    }
                    catch (Exception) { }
                    var upperBound = 99999.0;
                    try
                    {
                        if (values[i, 10] != null)
                        {
                            upperBound = Convert.ToDouble(values[i, 10]);
                            upperBound = db.Convert(GetInternalUnits(tariffType), unit, upperBound);
                        }
                    }
                    catch (Exception) { }
                    var baseCost = 0.0;
                    try
                    {
                        baseCost = Convert.ToDouble(values[i, 11]);
                    }
                    catch (Exception) { }

                    // Column 5 gives the tier ID, column 6 the PeriodSetID, column 7 the priority
                    // and column 11 the FixedCost.
                    var item = new Tier()
                                   {
                                       TierID = tierName,
                                       UtilityRef = contractName,
                                       IsBC = 0,
                                       VariableCost = 0.0,
                                       FixedCost = baseCost,
                                       MinRate = lowerBound,
                                       MaxRate = upperBound,
                                       MinUsage = 0.0,
                                       MaxUsage = 99999.0,
                                       TakeOrPay = 0,
                                       Priority = order,
                                       IsNew = 0,
                                       ByTotal = 0,
                                       PeriodSetID = dataSourceName,
                                       TimeDependant = 0,
                                       ContractType = "",
                                       VariableCostFrom = 0,
                                       FixedCostFrom = 0,
                                       MinRateFrom = 0,
                                       MaxRateFrom = 0,
                                       MinUsageFrom = 0,
                                       MaxUsageFrom = 0
                                   };
                    // Tier IDs are checked across the whole table, not per contract, so a name
                    // already used by another contract is skipped for this one.
                    if (tariffDb.Tiers.Count(x => x.TierID == tierName) == 0)
                    {
                        tariffDb.Tiers.InsertOnSubmit(item);
                    }

                    // The bound check in the loop condition comes before the index, so the last
                    // row of the block ends both loops without reading past the array.
                    i++;
                } while (i <= values.GetLength(0) && values[i, 1] == null);
            } while (i <= values.GetLength(0));
            // Every insert queued for the whole selection is committed in this one call.
            tariffDb.SubmitChanges();
        }

        private void AddTier(string contractName, string tierName = null)
        {
            // An empty contract name leaves the database untouched.
            if (string.IsNullOrEmpty(contractName))
                return;

            var db = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            // get all tiers from the selected contract
            var tiers = db.Tiers.Where(x => x.UtilityRef == contractName);
            if (string.IsNullOrEmpty(tierName))
            {
                var tierNames = tiers.Select(x => x.TierID).ToArray();
                // find the next occurence of contract tier that is unused.
                for (var i = 1; true; i++)
                {
                    tierName = string.Format("{0}_Tier{1}", contractName, i);
                    if (!tierNames.Contains(tierName))
                        break;
                }
            }

            // create the new data for database
            db.Tiers.InsertOnSubmit(new Tier() { TierID = tierName, 
                                    UtilityRef = contractName, 
                                    IsBC = 0, 
                                    VariableCost = 0.0, 
                                    FixedCost = 0.0, 
                                    MinRate = 0.0, 
                                    MaxRate = 99999, 
                                    MinUsage = 0.0, 
                                    MaxUsage = 99999.0,
                                    TakeOrPay = 0, 
                                    Priority = 1, 
                                    IsNew = 0, 
                                    ByTotal = tiers.Count() == 0 ? 0 : tiers.First().ByTotal, 
                                    TimeDependant = 0, 
                                    ContractType = "", 
                                    VariableCostFrom = 0,
                                    FixedCostFrom = 0,
                                    MinRateFrom = 0,
                                    MaxRateFrom = 0,
                                    MinUsageFrom = 0,
                                    MaxUsageFrom = 0
                                    });
            // execute
            db.SubmitChanges();
        }

        private void RemoveTiers()
        {
            // UsedRange is read in one call and indexed by sheet row from StartRow on, with column
            // 5 holding the tier names.
            object[,] values = Sheet.UsedRange.Value2;
            var contractNames = new List<string>();
            var tierNames = new List<string>();
            var lastRow = Sheet.UsedRange.Rows.Count;

            var db = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            for (var r = StartRow; r <= lastRow; r++)
            {
                // Only text cells count as tier names; empty or numeric cells are skipped.
                var tierName = values[r, 5] as string;
                if (tierName == null)
                    continue;
                tierNames.Add(tierName);
                var tier = db.Tiers.Where(x => x.TierID == tierName).FirstOrDefault();
                // The contract is taken from the database, not from the sheet, so a listed tier
                // that is not in the database yet keeps no contract.
                if (tier != null)
                    contractNames.Add(tier.UtilityRef);
            }
            // Deletes every stored tier, in any contract, whose ID is not listed in the sheet.
            db.Tiers.DeleteAllOnSubmit(db.Tiers.Where(x => !tierNames.Contains(x.TierID)));
            // Keeps only the contracts of listed tiers that were found in the database. If the
            // sheet lists just T1 of contract A, every other tier and every contract but A is
            // deleted.
            db.tblContracts.DeleteAllOnSubmit(db.tblContracts.Where(x => !contractNames.Contains(x.UtilityRef)));
            db.SubmitChanges();
        }

        /// <summary>
        /// Select the first row with the selected contract
        /// </summary>
        /// <param name="contractName"></param>
        public void SelectContract(string contractName)
        {
            // The range starts at A1, so the array row index equals the sheet row.
            var values = (object[,])(Sheet.Range[string.Format("A1:A{0}", LastRow)].Value2);
            for (var row = StartRow; row <= LastRow; row++)
            {
                string value;
                // Picks the first exact, case-sensitive match; non-text cells are skipped, and
                // with no match the selection stays as it was.
                if ((value = values[row, 1] as string) != null && value.Equals(contractName))
                {
                    Sheet.Cells[row, 1].Select();
                    break;
                }
            }
        }
        
    }
}
