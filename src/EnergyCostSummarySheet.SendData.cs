/*
 * Pushes edited energy-cost rows from this worksheet back into the tariff database. It reads the
 * sheet's used range once, then for each row checks the block name against the workbook's blocks
 * and the tier against the database, and marks unknown cells with colour index 36. Known cells are
 * reset to colour 2 while the row's contract is not disabled. Valid rows have their usage limits
 * and per-period costs converted into internal units and written to tier records or per-period
 * profile values. All changes are submitted together, and a message then reports which kinds of
 * names were not found.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.Data.Linq;
using System.Windows.Forms;
using PriraRix.LinqToSQL.TariffData;

namespace PriraRix
{
    internal partial class EnergyCostSummarySheet : AUSheet, ISheet
    {
        #region Interface
        /// <summary>
        /// Returns false if there is no sheet or a number cell fails to parse; otherwise returns
        /// true only if every block and tier name on the sheet was found.
        /// </summary>
        public bool SendData()
        {
            if (Sheet == null)
                return false;

            // These flags stay true until any row fails its check, so they gather results across
            // the whole sheet.
            bool bValidBlockName = true;
            bool bValidTierName = true;

            // Value2 of a multi-cell range is a 1-based two-dimensional array, so data2D[r, c] is
            // indexed the same way as Sheet.Cells[r, c].
            dynamic data2D = Sheet.UsedRange.Value2;

            // Database container
            DatabaseManager database = AUActiveWorkbook.ActiveDatabaseManager;
            TariffDataDataContext db = database.TariffDataDataContext;
            database.GetNumPeriods();
            
            // GetLength(0) gives the number of rows in the used range.
            int iNumRow = data2D.GetLength(0);
            for (int r = StartRow; r <= iNumRow - 1; r++)
            {
                string contractName = GetContractName(r);
                string contractType = GetContractType(r);

                // Get contract entry
                tblContract contract = db.tblContracts.FirstOrDefault(x => x.UtilityRef == contractName);

                // Column 1 : Block name
                string blockName = data2D[r, 2];
                if (!String.IsNullOrEmpty(blockName))
                {
                    // An unknown block skips the rest of this row with continue, so nothing from
                    // that row is written to the database.
                    if (!AUActiveWorkbook.ActiveAUHelper.Blocks.Contains(blockName))
                    {
                        Sheet.Range["B" + r + ":" + "B" + r].Interior.ColorIndex = 36;
                        bValidBlockName = false;
                        continue;
                    }
                    else
                    {
                        // The highlight is cleared only for rows whose contract exists and has
                        // Disabled equal to 0.
                        if (contract != null && contract.Disabled == 0)
                            Sheet.Range["B" + r + ":" + "B" + r].Interior.ColorIndex = 2;
                    }
                }

                // Column 4 : tier name
                string tierName = data2D[r, 5];

                // Column 8 : units
                string units = GetUnits(r);

                // Column 9 : min usage / min shear
                double minUsage;
                try
                {
                    minUsage = Convert.ToDouble(data2D[r, 9]);
                }
                catch (Exception)
                {
                    Range cell = Sheet.Cells[r, 9];
                    Sheet.Activate();
                    cell.Select();
                    // The user is taken to the bad cell with a non-absolute A1 address such as
                    // "I7". Returning here skips SubmitChanges, so no edits from this call are
                    // submitted.
                    MessageBox.Show("Value of cell " + cell.Address[false, false, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing] + " is not a number.", ExcelUtility.MessageBoxTitle);
                    return false;
                }

                // Column 10 : max usage / max shear
                double maxUsage;
                try
                {
                    maxUsage = Convert.ToDouble(data2D[r, 10]);
                }
                catch (Exception)
                {
                    Range cell = Sheet.Cells[r, 10];
                    Sheet.Activate();
                    cell.Select();
                    MessageBox.Show("Value of cell " + cell.Address[false, false, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing] + " is not a number.", ExcelUtility.MessageBoxTitle);
                    return false;
                }

                // Perform units conversion from user-defined to internal units
                minUsage = database.Convert(GetInternalUnits(contractType), units, minUsage);
                // Both limits go through the same conversion from the row's units into the
                // contract type's internal units.
                maxUsage = database.Convert(GetInternalUnits(contractType), units, maxUsage);

                // Get tblContract_Tier entry
                if (!String.IsNullOrEmpty(tierName))
                {
                    // colored to yellow if tier name does not exist in datasource
                    if (contract == null)
                    {
                        // A tier name whose contract is not in tblContracts marks column A and
                        // skips the row.
                        Sheet.Range["A" + r + ":" + "A" + r].Interior.ColorIndex = 36;
                        bValidTierName = false;
                        continue;
                    }
                    else
                    {
                        if (contract.Disabled == 0)
                            Sheet.Range["A" + r + ":" + "A" + r].Interior.ColorIndex = 2;
                    }
                }

                // Get tblContract_Tier table entry
                var contractTiers = db.Tiers.Where(x => x.UtilityRef == contractName);
                // The tier is looked up within this contract's tiers, so the same TierID under
                // another contract does not match.
                var tier = contractTiers.FirstOrDefault(x => x.TierID == tierName);

                // Assert that tier entry exists in database
                if (tier == null)
                {
                    // A missing tier marks the tier-name cell in column E and skips the row.
                    Sheet.Range["E" + r + ":" + "E" + r].Interior.ColorIndex = 36;
                    bValidTierName = false;
                    continue;
                }
                else
                {
                    if (contract.Disabled == 0)
                        Sheet.Range["E" + r + ":" + "E" + r].Interior.ColorIndex = 2;
                }

                // Check if by total
                if (contractTiers.First().ByTotal == 0)
                {
                    // The branch depends on ByTotal of the contract's first tier, not of the
                    // matched tier, and picks which pair of tier fields holds the converted
                    // limits.
                    tier.MinRate = minUsage;
                    tier.MaxRate = maxUsage;
                }
                else
                {
                    tier.MinUsage = minUsage;
                    tier.MaxUsage = maxUsage;
                }

                // Column 11 : monthly demand charge or fixed cost
                double dCharge;
                try
                {
                    // One charge per row is read and reused for every period in the loop below.
                    dCharge = Convert.ToDouble(data2D[r, 11]);
                }
                catch (Exception)
                {
                    Range cell = Sheet.Cells[r, 11];
                    Sheet.Activate();
                    cell.Select();
                    MessageBox.Show("Value of cell " + cell.Address[false, false, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing] + " is not a number.", ExcelUtility.MessageBoxTitle);
                    return false;
                }

                // Each period from StartPeriod to EndPeriod, both included, uses three sheet
                // columns, so its cost is in column 12 + (period - 1) * 3: period 1 is column 12,
                // period 2 is column 15, period 3 is column 18.
                int iStartPeriod = AUActiveWorkbook.ActiveAUSheets.StartPeriod;
                int iEndPeriod = AUActiveWorkbook.ActiveAUSheets.EndPeriod;
                for (int iPeriod = iStartPeriod; iPeriod <= iEndPeriod; iPeriod++)
                {
                    // Column 12 + X(i - 1): adjusted variable cost
                    double adjVarCost;
                    try
                    {
                        // For StartPeriod 2 and EndPeriod 3 this reads columns 15 and 18 only.
                        adjVarCost = Convert.ToDouble(data2D[r, 12 + (iPeriod - 1) * 3]);
                    }
                    catch (Exception)
                    {
                        Range cell = Sheet.Cells[r, 12 + (iPeriod - 1) * 3];
                        Sheet.Activate();
                        cell.Select();
                        MessageBox.Show("Value of cell " + cell.Address[false, false, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing] + " is not a number.", ExcelUtility.MessageBoxTitle);
                        return false;
                    }

                    // Change prices back to original units:
                    if (Math.Abs(adjVarCost) > 1e-06)
                        adjVarCost = 1 / database.Convert(GetInternalUnits(contractType), units, 1 / adjVarCost);

                    // not time dependant
                    if (tier.TimeDependant == 0)
                    {
                        // By now adjVarCost is a price per unit. It is converted by treating its
                        // inverse as a quantity and inverting the result: with a cost of 2 and a
                        // conversion that multiplies by 1000, 1/2 = 0.5 becomes 500 and the stored
                        // cost is 0.002. Costs no larger than 1e-06 in size are left as they are,
                        // which avoids dividing by zero. A tier that does not depend on time is
                        // overwritten in every pass, so the value from the last period is kept.
                        tier.FixedCost = dCharge;
                        tier.VariableCost = adjVarCost;
                    }
                    else // time dependant
                    {
                        // the sheet shows one Fixed Cost cell, filled from the tier's own row
                        tier.FixedCost = dCharge;
                        // get profile value
                        ProfileValue profileValue = db.ProfileValues.Where(x => x.TierID == tierName && x.PeriodID == iPeriod.ToString()).FirstOrDefault();
                        // create new entry if not exist
                        if (profileValue == null)
                        {
                            // The new row's ID joins the tier name and the period number, such as
                            // "T1.3" for tier T1 in period 3. It is inserted only when
                            // SubmitChanges runs after all rows are done.
                            db.ProfileValues.InsertOnSubmit(
                                new ProfileValue()
                                {
                                    ID = tierName + "." + iPeriod,
                                    TierID = tierName,
                                    PeriodID = iPeriod.ToString(),
                                    FixedCost = dCharge,
                                    VariableCost = adjVarCost
                                }
                            );
                        }
                        else
                        {
                            // The profile value is found by TierID and PeriodID only, without the
                            // contract name.
                            profileValue.FixedCost = dCharge;
                            profileValue.VariableCost = adjVarCost;
                        }
                    }
                }
            }

            // Submit changes
            db.SubmitChanges();

            // show conflicts

            if (!bValidBlockName && !bValidTierName)
                MessageBox.Show("The highlighted cost data do not exist." + Environment.NewLine +
                    "1. The highlighted blocks do not exist in flowsheet." + Environment.NewLine +
                    "2. The highlighted contracts or tiers do not exist in database.",
                    ExcelUtility.MessageBoxTitle);
            else if (!bValidBlockName)
                MessageBox.Show("The highlighted blocks do not exist in flowsheet.", ExcelUtility.MessageBoxTitle);
            else if (!bValidTierName)
                MessageBox.Show("The highlighted contracts or tiers do not exist in database.", ExcelUtility.MessageBoxTitle);

            // The sheet is brought forward only when some names failed, so the user can see the
            // yellow cells.
            if (!bValidBlockName || !bValidTierName)
                Sheet.Activate();

            // Both flags are plain bools, so & gives the same result as && here.
            return bValidBlockName & bValidTierName;
        }
        #endregion
    }
}
