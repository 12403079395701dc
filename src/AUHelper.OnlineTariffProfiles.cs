/*
 * Copies tariff tier settings from the tariff database into flowsheet blocks, then runs a cost
 * calculation script. For each contract, the tiers that share its UtilityRef are read in TierID
 * order. If there are any, the block named by the contract's BlockName is resolved and given its
 * tier count plus indexed bounds and costs. All values for one block are gathered in a dictionary
 * and sent in a single call. After every contract is handled, the Utilities library's
 * CalculateCosts script runs on the active flowsheet; any exception yields false, otherwise the
 * result is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace PriraRix
{
    public partial class AUHelper
    {
        public bool PrepareOnlineTariffProfiles()
        {
            try
            {
                var tariffData = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
                foreach (var tariff in tariffData.tblContracts)
                {
                    var tiers =
                        from tier in tariffData.Tiers
                        where tier.UtilityRef == tariff.UtilityRef
                        orderby tier.TierID
                        select tier;
                    if (tiers.Count() > 0)
                    {
                        // Contracts whose block name resolves to null are skipped without error.
                        dynamic block = Resolve(tariff.BlockName);
                        if (block != null)
                        {
                            var dict = new Dictionary<object, object>();
                            // tiers is re-queried on each Count and enumeration, so nTiers
                            // matches the loop only if the tier rows do not change in between.
                            block.Resolve("nTiers").Value = tiers.Count();
                            // Indices start at 1, so the first tier writes keys such as
                            // "TierMin(1)" and the third writes "TierVarCost(3)"; each index is
                            // used once per block, so Add never meets a duplicate key.
                            int i = 0;
                            foreach (var tier in tiers)
                            {
                                i++;
                                dict.Add(string.Format("TierID({0})", i), tier.TierID);
                                double? lowerBound;
                                double? upperBound;
                                // ByTotal equal to 1 takes the usage limits as the tier range; any
                                // other value takes the rate limits.
                                if (tier.ByTotal == 1)
                                {
                                    lowerBound = tier.MinUsage;
                                    upperBound = tier.MaxUsage;
                                }
                                else
                                {
                                    lowerBound = tier.MinRate;
                                    upperBound = tier.MaxRate;
                                }
                                double? fixCost;
                                double? varCost;
                                // Time-dependent tiers take their costs from the profile row whose
                                // ID is the TierID followed by ".1", not from the tier row itself.
                                if (tier.TimeDependant == 1)
                                {
                                    var firstProfilePattern =
                                        tariffData
                                        .ProfileValues
                                        .Where(x => x.ID == tier.TierID + ".1")
                                        .FirstOrDefault();
                                    fixCost = firstProfilePattern.FixedCost;
                                    varCost = firstProfilePattern.VariableCost;
                                }
                                else
                                {
                                    fixCost = tier.FixedCost;
                                    varCost = tier.VariableCost;
                                }
                                // Each value is paired with an Update flag set to true for the
                                // same index.
                                dict.Add(string.Format("UpdateMin({0})", i), true);
                                dict.Add(string.Format("TierMin({0})", i), lowerBound);
                                dict.Add(string.Format("UpdateMax({0})", i), true);
                                dict.Add(string.Format("TierMax({0})", i), upperBound);
                                dict.Add(string.Format("UpdateFixCost({0})", i), true);
                                dict.Add(string.Format("TierFixCost({0})", i), fixCost);
                                dict.Add(string.Format("UpdateVarCost({0})", i), true);
                                dict.Add(string.Format("TierVarCost({0})", i), varCost);
                            }

                            // Dictionary enumerates Keys and Values in matching order, so each
                            // name lines up with its value in the two arrays.
                            block.SetVariableValues(dict.Keys.ToArray(), dict.Values.ToArray());
                        }
                    }
                }

                dynamic flowsheet = AMApp.ActiveDocument.Flowsheet;
                // Runs only after every contract has been processed.
                flowsheet.InvokeLibraryScript("Utilities", "CalculateCosts");
            }
            catch (Exception)
            {
                // Blocks updated before the failure keep their new values; only the return value
                // reports the failure.
                return false;
            }
            return true;
        }
    }
}
