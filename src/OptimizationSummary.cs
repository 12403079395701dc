/*
 * Collects, for each data set, the values of contract tiers, equipment profiles and KPI variables
 * before and after an optimization run. The item definitions come from the tariff and profile
 * databases and from worksheets, and the values come from the flowsheet model. BeforeOptimize
 * builds the three lists and stores pre-run values under DatasetID. AfterOptimize must come later:
 * it reuses those lists and stores optimized values under the same key. In online mode, earlier
 * data sets are loaded from the online results sheet or carried over from the previous lists, tag
 * names from the output sheets are attached, and ExportedKPIVariables filters the offline KPI list
 * against the simulation links sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriraRix.LinqToSQL.ProfileData;
using PriraRix.LinqToSQL.TariffData;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    /// <summary>
    /// Keeps state between calls: Tiers, Profiles and KPIVariables are replaced only by
    /// BeforeOptimize, and the value methods fill the per-data-set dictionaries of the items in
    /// those lists.
    /// </summary>
    class OptimizationSummary
    {
        #region Properties and Fields

        internal const double Tolerance = 0.001;

        /// <summary>
        /// Fixed at construction; chooses where earlier data sets, KPI variables and tag names come
        /// from, and how KPI values are read from the model.
        /// </summary>
        protected readonly bool IsOnline;
        internal IEnumerable<Tier> Tiers { get; private set; }
        internal IEnumerable<Profile> Profiles { get; private set; }

        /// <summary>
        /// Recomputed on every read, so in offline mode each access re-reads the simulation links
        /// sheet.
        /// </summary>
        internal IEnumerable<KPIVariable> ExportedKPIVariables
        {
            get { return GetExportedKPIVariables(); }
        }

        /// <summary>
        /// Set by BeforeOptimize. In online mode it is also the carry-over source for the next
        /// BeforeOptimize when the online results sheet is absent.
        /// </summary>
        IEnumerable<KPIVariable> KPIVariables { get; set; }

        #endregion
        
        #region Constructors
        public OptimizationSummary(bool isOnline)
        {
            IsOnline = isOnline;
        }
        #endregion

        public bool IsOptimized { get; private set; }
        /// <summary>
        /// Key under which every value method writes its result. Writing to a key that already
        /// exists overwrites it, so other data sets accumulate only if this is changed between
        /// runs.
        /// </summary>
        public int DatasetID { get; set; } = 1;
        public int MaxDatasetID { get; set; } = 1;

        #region Private Functions

        #region Update Tier Value

        /// <summary>
        /// Get all of the tiers from the tariff data.
        /// </summary>
        IEnumerable<Tier> UpdateTiers()
        {
            // Builds one Tier per pair of a contract and a tariff tier with the same UtilityRef.
            // For example, a contract whose UtilityRef has three tiers yields three entries that
            // share the contract's block, port and units, each with its own tier ID and with the
            // period set ID as Legend. A contract with no matching tier adds nothing.
            var result = new List<Tier>();

            TariffDataDataContext tariffData = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;

            var tiers = tariffData.Tiers;
            var contracts = tariffData.tblContracts;
            foreach (var contract in contracts)
            {
                // The filter runs once per contract, so tiers under a UtilityRef used by two
                // contracts appear once for each contract.
                var blocks = tiers.Where(x => x.UtilityRef == contract.UtilityRef);
                foreach (var blk in blocks)
                {
                    result.Add(new Tier
                    {
                        ContractName = contract.UtilityRef,
                        ContractType = contract.ContractType,
                        BlockName = contract.BlockName,
                        PortName = contract.PortName,
                        ID = blk.TierID,
                        Legend = blk.PeriodSetID,
                        Units = contract.DisplayUnit
                    });
                }
            }

            // Update Tier value if optimization is online.
            if (IsOnline)
            {
                // Get tier values from AU Sheet.
                if (AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.Sheet != null)
                {
                    // Earlier data sets are loaded from the table around A3 of the online results
                    // sheet, so a tier already listed there starts with those data sets filled in.
                    foreach (var tier in result)
                    {
                        var values = ((dynamic)AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.Sheet.Range["A3"].CurrentRegion.Value2);
                        // Value2 of the region is a 1-based two-dimensional array. Data rows are
                        // read from row 5, and the loop stops before row index GetLength(0).
                        for (int row = 5; row < values.GetLength(0); row++)
                        {
                            string units = values[row, 3] as string;
                            string legend = values[row, 1] as string;
                            // Column 1 holds the legend compared with the tier's period set, and
                            // column 3 holds the units. Only the first matching row is read,
                            // because of the break below.
                            if (legend != null && legend == tier.Legend)
                            {
                                // Each data set takes six columns after nine leading ones. For
                                // example, with 21 columns, (21 - 9) / 6 = 2 sets, read from
                                // columns 10 to 13 and 16 to 19.
                                for (int set = 1; set <= ((values.GetLength(1) - 9) / 6); set++)
                                {
                                    // The data set ID is the number in the row 2 header above the
                                    // block's first column, so "Data Set 3" gives 3. int.Parse
                                    // throws on any other text, and Add throws if the same ID
                                    // appears twice or the tier already holds it.
                                    var existedDatasetId = int.Parse(values[2, 10 + (set - 1) * 6].ToString().Replace("Data Set ", ""));
                                    tier.ExistedDatasetUnits.Add(existedDatasetId, units);
                                    // Offsets 0 to 3 within the block are flow, cost, optimized
                                    // flow and optimized cost.
                                    tier.Flow.Add(existedDatasetId, values[row, 10 + (set - 1) * 6]);
                                    tier.Cost.Add(existedDatasetId, values[row, 11 + (set - 1) * 6]);
                                    tier.OptFlow.Add(existedDatasetId, values[row, 12 + (set - 1) * 6]);
                                    tier.OptCost.Add(existedDatasetId, values[row, 13 + (set - 1) * 6]);
                                }

                                break;
                            }
                        }

                    }
                }
                else if (Tiers != null && Tiers.Count() > 0)
                {
                    // Without the results sheet, values from the tier list of the previous call
                    // are carried into the new list. The lookup uses Tier.Equals, which compares
                    // only ID.
                    foreach (var tier in result)
                    {
                        var prevTierValue = Tiers.FirstOrDefault(x => x.Equals(tier));
                        if (prevTierValue != null)
                        {
                            // The dictionary references are assigned, so the new tier and the old
                            // one share the same dictionary objects.
                            tier.Flow = prevTierValue.Flow;
                            tier.OptFlow = prevTierValue.OptFlow;
                            tier.Cost = prevTierValue.Cost;
                            tier.OptCost = prevTierValue.OptCost;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get tier values from a flowsheet.
        /// </summary>
        /// <param name="isOptimized"></param>
        void UpdateTierValues(bool isOptimized)
        {
            // Requires Tiers to have been built by UpdateTiers. A false argument writes Flow and
            // Cost, and true writes OptFlow and OptCost, each under the current DatasetID.
            if (Tiers == null || Tiers.Count() == 0)
                return;

            var helper = AUActiveWorkbook.ActiveAUHelper;

            // Calculate Costs!!!!!
            var flowsheet = helper.AMApp.ActiveDocument.Flowsheet;
            // The library script runs first so that the contract cost variables read below match
            // the current state of the flowsheet.
            flowsheet.InvokeLibraryScript("Utilities", "CalculateCosts");

            foreach (var tier in Tiers)
            {
                // A tier whose block name does not resolve gets no value for this data set.
                var block = helper.Resolve(tier.BlockName);
                if (block != null)
                {
                    // The pattern selects this block's ContractFlow variables for the tier's ID.
                    // If several match, each one writes the same key and the last one wins. If
                    // none match, the tier gets no entry.
                    var flowCollection = block.FindMatchingVariables($"~ContractFlow(\"{tier.ID}\")*");
                    foreach (var flow in flowCollection)
                    {
                        if (isOptimized)
                        {
                            if (tier.OptFlow.ContainsKey(DatasetID))
                                tier.OptFlow[DatasetID] = flow.Value;
                            else
                                tier.OptFlow.Add(DatasetID, flow.Value);

                            // Once the optimized flow for this data set has been written here, its
                            // ExistedDatasetUnits entry, which is set when values are loaded from
                            // the results sheet, is removed.
                            if (tier.ExistedDatasetUnits.ContainsKey(DatasetID))
                                tier.ExistedDatasetUnits.Remove(DatasetID);
                        }
                        else
                        {
                            if (tier.Flow.ContainsKey(DatasetID))
                                tier.Flow[DatasetID] = flow.Value;
                            else
                                tier.Flow.Add(DatasetID, flow.Value);
                        }

                        // Add Tag Names.
                        if (IsOnline)
                            tier.FlowVariable = flow.GetPath;
                    }

                    // Cost variables follow the same rules as flows. The paths recorded here in
                    // online mode are what AddTagsToTierValues later matches against the output
                    // sheets.
                    var costCollection = block.FindMatchingVariables($"~ContractCost(\"{tier.ID}\")*");
                    foreach (var cost in costCollection)
                    {
                        if (isOptimized)
                        {
                            if (tier.OptCost.ContainsKey(DatasetID))
                                tier.OptCost[DatasetID] = cost.Value;
                            else
                                tier.OptCost.Add(DatasetID, cost.Value);
                        }
                        else
                        {
                            if (tier.Cost.ContainsKey(DatasetID))
                                tier.Cost[DatasetID] = cost.Value;
                            else
                                tier.Cost.Add(DatasetID, cost.Value);
                        }

                        // Add Tag Names.
                        if (IsOnline)
                            tier.CostVariable = cost.GetPath;
                    }
                }
            }

            // Add tags.
            if (IsOnline && isOptimized)
                AddTagsToTierValues(Tiers);
        }

        /// <summary>
        /// Attaches tag names by matching each tier's recorded flow and cost variable paths,
        /// case-insensitively, against the VariableName column of the reconciled and optimized
        /// output sheets. A tier with no recorded path matches nothing.
        /// </summary>
        void AddTagsToTierValues(IEnumerable<Tier> tiers)
        {
            // The sheet is read once into a list. The Select and Where run again on each Count
            // below, and a null sheet result becomes an empty list.
            var variables = (AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ToList<TagAndVariableModel>() ?? new List<TagAndVariableModel>())
                .Select(x => x.TagName)
                .Where(x => !string.IsNullOrWhiteSpace(x));

            var reconciledTagModels = AUActiveWorkbook.ActiveAUSheets.ReconciledOutputSheet.ToList<OutputTagModel>();
            var optTagModels = AUActiveWorkbook.ActiveAUSheets.OptimizedOutputSheet.ToList<OutputTagModel>();

            // The two suffixes from the options dialog turn an optimized tag name into a delta tag
            // name.
            var optionsDlg = AUActiveWorkbook.ActiveOptionsDlg;
            var deltaSuffix = optionsDlg.AUODSuffix;
            var optSuffix = optionsDlg.AUOVSuffix;

            foreach (var tier in Tiers)
            {
                if (reconciledTagModels != null && reconciledTagModels.Count > 0)
                {
                    // FlowVariable is null for a tier whose block had no matching flow variable,
                    // and then no tag model matches it.
                    var model = reconciledTagModels.FirstOrDefault(x => tier.FlowVariable?.Equals(x.VariableName, StringComparison.InvariantCultureIgnoreCase) == true);
                    if (model != null)
                    {
                        tier.ReconciledFlowTag = model.TagName;
                        // Physical type, tag units and units are filled from the first matching
                        // model that has them. The reconciled sheet is checked before the
                        // optimized sheet, so its values take precedence, and Units is replaced by
                        // the model's AOLUnits.
                        if (string.IsNullOrEmpty(tier.TagPhysicalType))
                        {
                            tier.TagPhysicalType = model.TagPhysicalType;
                            tier.TagUnits = model.TagUnits;
                            tier.Units = model.AOLUnits;
                        }
                    }

                    model = reconciledTagModels.FirstOrDefault(x => tier.CostVariable?.Equals(x.VariableName, StringComparison.InvariantCultureIgnoreCase) == true);
                    if (model != null)
                    {
                        tier.ReconciledCostTag = model.TagName;
                    }
                }

                if (optTagModels != null && optTagModels.Count > 0)
                {
                    var model = optTagModels.FirstOrDefault(x => tier.FlowVariable?.Equals(x.VariableName, StringComparison.InvariantCultureIgnoreCase) == true);
                    if (model != null)
                    {
                        tier.OptimizedFlowTag = model.TagName;
                        if (string.IsNullOrEmpty(tier.TagPhysicalType))
                        {
                            tier.TagPhysicalType = model.TagPhysicalType;
                            tier.TagUnits = model.TagUnits;
                            tier.Units = model.AOLUnits;
                        }

                        // Assign Delta Flow Tag name.
                        var deltaTag = tier.OptimizedFlowTag.Substring(0, tier.OptimizedFlowTag.Length - optSuffix.Length) + deltaSuffix;
                        // The delta tag built above drops as many trailing characters as optSuffix
                        // has and then appends deltaSuffix. For example, "F100_OPT" with suffixes
                        // "_OPT" and "_DLT" becomes "F100_DLT". The ending is not checked,
                        // Substring throws if the tag is shorter than the suffix, and the name is
                        // kept only if the all-tags sheet lists it.
                        if (variables.Count(x => x.Equals(deltaTag, StringComparison.InvariantCultureIgnoreCase)) >= 1)
                            tier.DeltaFlowTag = deltaTag;
                    }

                    // Cost tags follow the same matching and delta rules but leave physical type
                    // and units unchanged.
                    model = optTagModels.FirstOrDefault(x => tier.CostVariable?.Equals(x.VariableName, StringComparison.InvariantCultureIgnoreCase) == true);
                    if (model != null)
                    {
                        tier.OptimizedCostTag = model.TagName;

                        // Assign Delta Cost Tag name.
                        var deltaTag = tier.OptimizedCostTag.Substring(0, tier.OptimizedCostTag.Length - optSuffix.Length) + deltaSuffix;
                        if (variables.Count(x => x.Equals(deltaTag, StringComparison.InvariantCultureIgnoreCase)) >= 1)
                            tier.DeltaCostTag = deltaTag;
                    }
                }
            }

        }
        #endregion


        #region Update Profile Value
        /// <summary>
        /// Builds one Profile for each equipment property mapped to availability profile "A1".
        /// First throws if a mapped property ID has no row in tblEquipmentProperties.
        /// </summary>
        IEnumerable<Profile> UpdateProfiles()
        {
            var result = new List<Profile>();

            string availabilityProfileId = "A1";

            ProfileDataDataContext profileData = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;
            var equipmentProps = profileData.tblAvailVarMaps.Where(x => x.AvailabilityProfileId == availabilityProfileId);
            foreach (var equipmentProp in equipmentProps)
            {
                var equipmentPropInfo = profileData.tblEquipmentProperties.Where(x => x.ID == equipmentProp.EquipmentPropId).First();
                // Area is empty when AreaName has no value. Otherwise it comes from the area row
                // whose ID equals that value as text, and Single throws unless exactly one such
                // row exists.
                result.Add(new Profile
                {
                    BlockName = equipmentPropInfo.EquipmentID,
                    PortName = equipmentPropInfo.PortName,
                    Legend = equipmentPropInfo.Legend,
                    Area = !equipmentPropInfo.AreaName.HasValue ? string.Empty : profileData.tblAreas.Where(x => x.ID == equipmentPropInfo.AreaName.ToString()).Single().AreaName,
                    Units = equipmentPropInfo.UnitsId
                });
            }

            return result;
        }

        /// <summary>
        /// Get profile values from a flowsheet.
        /// </summary>
        /// <param name="isOptimized"></param>
        void UpdateProfileValues(bool isOptimized)
        {
            // Requires Profiles from UpdateProfiles. Only the pre-run pass records the block type,
            // and a profile whose block does not resolve gets no entry for this data set.
            if (Profiles == null || Profiles.Count() == 0)
                return;

            var helper = AUActiveWorkbook.ActiveAUHelper;

            foreach (var profile in Profiles)
            {
                // The value stays null for ports starting with "Seg", for "BV" ports without a
                // number, and for other ports with no plant-data, flow or power match. That null
                // is still stored under DatasetID.
                dynamic value = null;
                var block = helper.Resolve(profile.BlockName);
                if (block != null)
                {
                    if (!isOptimized)
                        profile.BlockType = block.TypeName;

                    // The "OnOff" port maps the block's OperationalStatus to "On" when it reads
                    // "InService" and to "Off" otherwise.
                    if (profile.PortName == "OnOff")
                        value = (block.Resolve("OperationalStatus").Value.ToString() == "InService" ? "On" : "Off");
                    else if (!profile.PortName.StartsWith("Seg"))
                    {
                        if (profile.PortName.StartsWith("BV"))
                        {
                            // The text after "BV" must be an integer. For example, "BV3" reads
                            // BVvalue("BV3"), and any value above 0.9 counts as "On".
                            if (int.TryParse(profile.PortName.Substring(2), out int bvNum))
                            {
                                var portValue = block.Resolve($"BVvalue(\"BV{bvNum}\")");
                                value = portValue.Value > 0.9 ? "On" : "Off";
                            }
                        }
                        else
                        {
                            // SetPlantData lists the block's plant-data names through 1-based
                            // Items. If one equals the port name, its PDvalue is used and the
                            // search stops.
                            var portValue = block.Resolve("SetPlantData").Value;
                            for (int i = 1; i <= portValue.Count; i++)
                            {
                                if (portValue.Items[i] == profile.PortName)
                                {
                                    value = block.Resolve("PDvalue(\"" + profile.PortName + "\")").Value;
                                    break;
                                }
                            }
                            // First fallback: the sum of every variable matching the port's ".F"
                            // pattern. It is set only if at least one matched, so no match leaves
                            // null rather than 0.
                            if (value == null)
                            {
                                var definition = block.FindMatchingVariables("*(\"" + profile.PortName + "\").~.F");
                                double sum = 0;
                                foreach (dynamic def in definition)
                                {
                                    sum += def.value;
                                }
                                if (definition.Count > 0)
                                    value = sum;
                            }
                            // Second fallback, tried only if still null: the same summing over the
                            // port's ".Power" variables.
                            if (value == null)
                            {
                                var powers = block.FindMatchingVariables("*(\"" + profile.PortName + "\").~.Power");
                                double sum = 0;
                                foreach (dynamic def in powers)
                                {
                                    sum += def.value;
                                }
                                if (powers.Count > 0)
                                    value = sum;
                            }
                        }
                    }

                    if (isOptimized)
                    {
                        if (profile.OptValue.ContainsKey(DatasetID))
                            profile.OptValue[DatasetID] = value;
                        else
                            profile.OptValue.Add(DatasetID, value);
                    }
                    else
                    {
                        if (profile.Value.ContainsKey(DatasetID))
                            profile.Value[DatasetID] = value;
                        else
                            profile.Value.Add(DatasetID, value);
                    }
                }
            }
        }
        #endregion


        #region Update KPIVariable Value

        /// <summary>
        /// Reads offline KPI variables from the simulation links sheet, where columns 1 and 7 each
        /// start a five-column table. Returns an empty list when the sheet is absent.
        /// </summary>
        IEnumerable<KPIVariable> UpdateOfflineKPIVariables()
        {
            var result = new List<KPIVariable>();

            var simulationLinksSheet = AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Sheet;
            if (simulationLinksSheet == null)
                return result;

            int startRow = AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.StartRow;
            
            // Get KGV with the Display Type being a 1 = Primary or 7 = Secondary
            foreach (var column in new int[] { 1, 7 })
            {
                // End(xlUp) from the sheet's last row finds the last filled cell in the column.
                // For example, a start row of 5 and a last filled row of 9 give a 5-row block, and
                // nothing is read when the last filled row is above the start row.
                int modelNameRow = simulationLinksSheet.Cells[simulationLinksSheet.Rows.Count, column].End(Excel.XlDirection.xlUp).Row;

                if (modelNameRow >= startRow)
                {
                    var values = (dynamic)simulationLinksSheet.Cells[startRow, column].Resize[modelNameRow - startRow + 1, 5].Value2;

                    for (int row = 1; row <= values.GetLength(0); row++)
                    {
                        // Within each table, the second column holds the model name, the third the
                        // variable name and the fifth the units. Rows with a blank variable name
                        // are skipped, and an entry listed in both tables is added twice.
                        string modelName = (values[row, 2] ?? string.Empty).ToString();
                        string varName = (values[row, 3] ?? string.Empty).ToString();
                        string units = (values[row, 5] ?? string.Empty).ToString();

                        if (!string.IsNullOrWhiteSpace(varName))
                        {
                            var kpiVariable = new KPIVariable
                                {
                                BlockName = modelName,
                                VariableName = varName,
                                Units = units
                            };
                            result.Add(kpiVariable);
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Online candidates are the distinct variable names from the reconciled and optimized
        /// output sheets. Blank names, and names containing a ContractFlow(...) or
        /// ContractCost(...) call, are skipped.
        /// </summary>
        IEnumerable<KPIVariable> UpdateOnlineKPIVariables()
        {
            var result = new List<KPIVariable>();

            // Read From Tag Name Sheets
            var reconciledTagModels = AUActiveWorkbook.ActiveAUSheets.ReconciledOutputSheet.ToList<OutputTagModel>();
            var optTagModels = AUActiveWorkbook.ActiveAUSheets.OptimizedOutputSheet.ToList<OutputTagModel>();
            // ToList results are concatenated; a sheet with no rows gives null and adds nothing.
            var tagModels = (reconciledTagModels ?? Enumerable.Empty<OutputTagModel>()).Concat(optTagModels ?? Enumerable.Empty<OutputTagModel>());

            if (tagModels == null || tagModels.Count() == 0)
                return result;

            var variables = tagModels.Select(x => x.VariableName).Distinct();

            var helper = AUActiveWorkbook.ActiveAUHelper;
            foreach (var variableName in variables)
            {
                if (string.IsNullOrWhiteSpace(variableName) || System.Text.RegularExpressions.Regex.IsMatch(variableName, @".*\.ContractFlow\(.*\)")  || System.Text.RegularExpressions.Regex.IsMatch(variableName, @".*\.ContractCost\(.*\)"))
                    continue;

                // Names the model cannot resolve are dropped. The rest are split into model and
                // variable names by the helper.
                var variable = helper.Resolve(variableName);
                if (variable != null)
                {
                    (string ModelName, string VarName) names = helper.GetModelAndVariableName(variable);
                    string units = string.Empty;
                    // Any exception while reading units leaves units empty.
                    try
                    {
                        units = (string)variable.Units;
                    }
                    catch (Exception)
                    {
                    }

                    var kpiVariable = new KPIVariable
                    {
                        BlockName = names.ModelName,
                        VariableName = names.VarName,
                        Units = units,
                    };
                    result.Add(kpiVariable);
                }
            }

            // Get value from online KPI Validation.
            if (AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.Sheet != null)
            {
                // The data set table lies below the A3 region after a gap. Its anchor row is
                // region row + region rows + 2; for example, a region starting at row 3 with 10
                // rows puts the table at A15.
                var kpiDatasetRegion = AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.Sheet.Range["A3"].CurrentRegion;
                var datasetGroupRow = kpiDatasetRegion.Row + kpiDatasetRegion.Rows.Count + 2;
                var kpiDatasetSetRegion = AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.Sheet.Range[$"A{datasetGroupRow}"].CurrentRegion;
                var kpiSetValues = ((dynamic)kpiDatasetSetRegion.Value2);

                foreach (var kpiVariable in result)
                {
                    // Rows before 4 are headers; a sheet without the data set table has none.
                    for (int row = 4; kpiSetValues != null && row <= kpiSetValues.GetLength(0); row++)
                    {
                        // Data rows start at row 4, with the model name in column 1 and the
                        // variable name in column 2. Only the first row matching both is read.
                        var modelName = kpiSetValues[row, 1] as string;
                        if (modelName != null && modelName == kpiVariable.BlockName)
                        {
                            var varName = kpiSetValues[row, 2] as string;
                            if (varName != null && varName == kpiVariable.VariableName)
                            {
                                // Get values for all existing datasets.
                                for (int dataset = 1; dataset <= ((kpiSetValues.GetLength(1) - 6) / 3); dataset++)
                                {
                                    // Each data set takes three columns starting at column 7, with
                                    // the ID parsed from the row 2 header. For example, 12 columns
                                    // give (12 - 6) / 3 = 2 sets, with values in columns 7 and 8
                                    // and optimized values in columns 10 and 11. Add throws on a
                                    // repeated ID.
                                    var existedDatasetId = int.Parse(kpiSetValues[2, 7 + (dataset - 1) * 3].ToString().Replace("Data Set ", ""));
                                    kpiVariable.ExistedDatasetUnits.Add(existedDatasetId, modelName);
                                    kpiVariable.Value.Add(existedDatasetId, kpiSetValues[row, 7 + (dataset - 1) * 3]);
                                    kpiVariable.OptValue.Add(existedDatasetId, kpiSetValues[row, 8 + (dataset - 1) * 3]);
                                }

                                break;
                            }
                        }
                    }
                }
            }
            else if (KPIVariables != null && KPIVariables.Count() > 0)
            {
                // Without the results sheet, values are carried over from the previous KPI list.
                // The match uses KPIVariable.Equals on block and variable name.
                foreach (var kpiVariable in result)
                {
                    var prevKpiVariable = KPIVariables.FirstOrDefault(x => x.Equals(kpiVariable));
                    if (prevKpiVariable != null)
                    {
                        kpiVariable.Value = prevKpiVariable.Value;
                        kpiVariable.OptValue = prevKpiVariable.OptValue;
                    }
                }
            }

            // Tags are attached on every online call, whichever source supplied the values.
            AddTagsToKPIVariables(result);

            return result;
        }

        /// <summary>
        /// A blank or "Flowsheet" block name gives a path of the variable name alone. Otherwise the
        /// path is block and variable joined by a dot; for example, "B1" and "Temp" give "B1.Temp".
        /// That path is matched case-insensitively, and the first match on each sheet wins.
        /// </summary>
        void AddTagsToKPIVariables(IEnumerable<KPIVariable> kpiVariables)
        {
            var variables = (AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ToList<TagAndVariableModel>() ?? new List<TagAndVariableModel>())
                .Select(x => x.TagName)
                .Where(x => !string.IsNullOrWhiteSpace(x));

            var reconciledTagModels = AUActiveWorkbook.ActiveAUSheets.ReconciledOutputSheet.ToList<OutputTagModel>();
            var optTagModels = AUActiveWorkbook.ActiveAUSheets.OptimizedOutputSheet.ToList<OutputTagModel>();

            var optionsDlg = AUActiveWorkbook.ActiveOptionsDlg;
            var deltaSuffix = optionsDlg.AUODSuffix;
            var optSuffix = optionsDlg.AUOVSuffix;

            foreach (var kpiVariable in kpiVariables)
            {
                var variablePath = string.IsNullOrWhiteSpace(kpiVariable.BlockName) || kpiVariable.BlockName.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase)
                    ? kpiVariable.VariableName : string.Join(".", kpiVariable.BlockName, kpiVariable.VariableName);

                if (reconciledTagModels != null && reconciledTagModels.Count > 0)
                {
                    var model = reconciledTagModels.FirstOrDefault(x => variablePath.Equals(x.VariableName, StringComparison.InvariantCultureIgnoreCase));
                    if (model != null)
                    {
                        kpiVariable.ReconciledTag = model.TagName;
                        // The reconciled sheet is checked first, so its physical type, tag units
                        // and units take precedence over those from the optimized sheet.
                        if (string.IsNullOrEmpty(kpiVariable.TagPhysicalType))
                        {
                            kpiVariable.TagPhysicalType = model.TagPhysicalType;
                            kpiVariable.TagUnits = model.TagUnits;
                            kpiVariable.Units = model.AOLUnits;
                        }
                    }
                }

                if (optTagModels != null && optTagModels.Count > 0)
                {
                    var model = optTagModels.FirstOrDefault(x => variablePath.Equals(x.VariableName, StringComparison.InvariantCultureIgnoreCase));
                    if (model != null)
                    {
                        kpiVariable.OptimizedTag = model.TagName;
                        if (string.IsNullOrEmpty(kpiVariable.TagPhysicalType))
                        {
                            kpiVariable.TagPhysicalType = model.TagPhysicalType;
                            kpiVariable.TagUnits = model.TagUnits;
                            kpiVariable.Units = model.AOLUnits;
                        }

                        // Assign Delta Flow Tag name.
                        var deltaTag = kpiVariable.OptimizedTag.Substring(0, kpiVariable.OptimizedTag.Length - optSuffix.Length) + deltaSuffix;
                        // The delta tag is built as for tiers: drop optSuffix's length from the
                        // optimized tag, append deltaSuffix, and keep the result only if the
                        // all-tags sheet lists it.
                        if (variables.Count(x => x.Equals(deltaTag, StringComparison.InvariantCultureIgnoreCase)) >= 1)
                            kpiVariable.DeltaTag = deltaTag;
                    }
                }
            }

        }

        /// <summary>
        /// Chooses the sheet-based list in offline mode and the output-tag-based list in online
        /// mode.
        /// </summary>
        IEnumerable<KPIVariable> GetKPIVariables()
        {
            if (!IsOnline)
                return UpdateOfflineKPIVariables();
            else
                return UpdateOnlineKPIVariables();
        }

        /// <summary>
        /// In online mode, returns the stored list unchanged. In offline mode, every row of the
        /// simulation links tables not marked "Yes" in its first column removes the KPI variables
        /// with the same block and variable name, compared case-insensitively.
        /// </summary>
        internal IEnumerable<KPIVariable> GetExportedKPIVariables()
        {
            if (IsOnline)
                return KPIVariables;

            var result = KPIVariables;
            var simulationLinksSheet = AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Sheet;
            if (simulationLinksSheet == null)
                return result;

            int startRow = AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.StartRow;

            // Get KGV with the Display Type being a 1 = Primary or 7 = Secondary
            foreach (var column in new int[] { 1, 7 })
            {
                int modelNameRow = simulationLinksSheet.Cells[simulationLinksSheet.Rows.Count, column].End(Excel.XlDirection.xlUp).Row;

                if (modelNameRow >= startRow)
                {
                    var values = (dynamic)simulationLinksSheet.Cells[startRow, column].Resize[modelNameRow - startRow + 1, 5].Value2;

                    for (int row = 1; row <= values.GetLength(0); row++)
                    {
                        bool isOnlineModel = (values[row, 1] ?? string.Empty).ToString() == "Yes";
                        string modelName = (values[row, 2] ?? string.Empty).ToString();
                        string varName = (values[row, 3] ?? string.Empty).ToString();

                        if (!isOnlineModel)
                        {
                            if (!string.IsNullOrWhiteSpace(varName))
                            {
                                // The Where calls are deferred and chained, so the filters run
                                // each time the result is enumerated. modelName and varName are
                                // declared inside the loop, so each filter keeps its own row's
                                // values.
                                result = result.Where(x => 
                                    !(x.BlockName.Equals(modelName, StringComparison.InvariantCultureIgnoreCase)&& (x.VariableName.Equals(varName, StringComparison.InvariantCultureIgnoreCase))));
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get KPI Variables from a flowsheet.
        /// </summary>
        /// <param name="isOptimized"></param>
        void UpdateKPIVariables(bool isOptimized)
        {

            // Reads each KPI variable from the model by path. Online values are read in
            // "CurrentUnits". Offline values are read in the variable's Units when set and in the
            // default form otherwise.
            if (KPIVariables == null || KPIVariables.Count() == 0)
                return;

            var helper = AUActiveWorkbook.ActiveAUHelper;

            foreach (var kpiVariable in KPIVariables)
            {
                var variablePath = kpiVariable.BlockName.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase) 
                    ? kpiVariable.VariableName : string.Join(".", kpiVariable.BlockName, kpiVariable.VariableName);
                var variable = AUActiveWorkbook.ActiveAUHelper.Resolve(variablePath);
                // A variable the model cannot resolve gets no entry for this data set.
                if (variable != null)
                {
                    dynamic value = null;

                    if (IsOnline)
                        value = variable.Value["CurrentUnits"];
                    else
                        value = (!string.IsNullOrEmpty(kpiVariable.Units)) ? variable.Value[kpiVariable.Units] : variable.Value;

                    if (isOptimized)
                    {
                        if (kpiVariable.OptValue.ContainsKey(DatasetID))
                            kpiVariable.OptValue[DatasetID] = value;
                        else
                            kpiVariable.OptValue.Add(DatasetID, value);
                        // As with tiers, once the optimized value is written, the
                        // ExistedDatasetUnits entry for this data set is removed.
                        if (kpiVariable.ExistedDatasetUnits.ContainsKey(DatasetID))
                            kpiVariable.ExistedDatasetUnits.Remove(DatasetID);
                    }
                    else
                    {
                        if (kpiVariable.Value.ContainsKey(DatasetID))
                            kpiVariable.Value[DatasetID] = value;
                        else
                            kpiVariable.Value.Add(DatasetID, value);
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Internal Functions
        /// <summary>
        /// Read all data from UI and Aspen.
        /// </summary>
        internal void BeforeOptimize()
        {
            // Each list is built before its values are read, because the value methods iterate the
            // stored lists. UpdateTiers and UpdateOnlineKPIVariables read the old lists for
            // carry-over before the assignment replaces them.
            Tiers = UpdateTiers();
            UpdateTierValues(false);

            Profiles = UpdateProfiles();
            UpdateProfileValues(false);

            KPIVariables = GetKPIVariables();
            UpdateKPIVariables(false);
        }

        /// <summary>
        /// Get only optimized data from Aspen.
        /// </summary>
        internal void AfterOptimize()
        {
            // Refreshes only the optimized values of the lists from the last BeforeOptimize. With
            // no items, nothing is stored apart from IsOptimized.
            IsOptimized = true;
            UpdateTierValues(true);

            UpdateProfileValues(true);

            UpdateKPIVariables(true);
        }
        #endregion


        #region Nested Class
        /// <summary>
        /// Equality and hash use ID alone, so tiers from different contracts with the same ID count
        /// as equal. The value dictionaries are keyed by data set ID.
        /// </summary>
        internal class Tier : IEquatable<Tier>
        {

            #region Properties and Fields
            /// <summary>
            /// FlowVariable and CostVariable are recorded only in online mode and feed tag
            /// matching.
            /// </summary>
            public string FlowVariable { get; set; }
            public string ReconciledFlowTag { get; set; }
            public string OptimizedFlowTag { get; set; }
            public string DeltaFlowTag { get; set; }
            public string TagPhysicalType { get; set; }
            public string TagUnits { get; set; }

            public string CostVariable { get; set; }
            public string ReconciledCostTag { get; set; }
            public string OptimizedCostTag { get; set; }
            public string DeltaCostTag { get; set; }

            public string ID { get; set; }
            public string BlockName { get; set; }
            public string PortName { get; set; }
            public string Legend { get; set; }
            public string ContractName { get; set; }
            public string ContractType { get; set; }
            public string Units { get; set; }

            public IDictionary<int, double> Flow { get; set; } = new Dictionary<int, double>();
            /// <summary>
            /// A field rather than a property, so it cannot be replaced through a setter, unlike
            /// the value dictionaries.
            /// </summary>
            public IDictionary<int, string> ExistedDatasetUnits = new Dictionary<int, string>();
            public IDictionary<int, double> OptFlow { get; set; } = new Dictionary<int, double>();
            public IDictionary<int, double> Cost { get; set; } = new Dictionary<int, double>();
            public IDictionary<int, double> OptCost { get; set; } = new Dictionary<int, double>();
            #endregion

            #region IEquatable Members
            public bool Equals(Tier other)
            {
                if (other is null)
                    return false;

                return this.ID == other.ID;
            }
            #endregion

            #region Object Override Functions
            public override bool Equals(object obj) => Equals(obj as Tier);
            public override int GetHashCode() => (ID).GetHashCode();
            #endregion

        }

        /// <summary>
        /// Equality and hash use block name and port name together.
        /// </summary>
        internal class Profile : IEquatable<Profile>
        {
            #region Properties and Fields
            public string BlockName { get; set; }
            public string PortName { get; set; }
            public string BlockType { get; set; }
            public string Legend { get; set; }
            public string Area { get; set; }
            public string Units { get; set; }
            public string ReconciledTag { get; set; }
            public string OptimizedTag { get; set; }
            public string DeltaTag { get; set; }
            /// <summary>
            /// Values are typed object because they may be "On" or "Off", a number, or null.
            /// </summary>
            public IDictionary<int, object> Value { get; set; } = new Dictionary<int, object>();
            public IDictionary<int, object> OptValue { get; set; } = new Dictionary<int, object>();
            #endregion

            #region IEquatable Members
            public bool Equals(Profile other)
            {
                if (other is null)
                    return false;

                return this.BlockName == other.BlockName && this.PortName == other.PortName;
            }
            #endregion

            #region Object Override Functions
            public override bool Equals(object obj) => Equals(obj as Profile);
            public override int GetHashCode() => (BlockName, PortName).GetHashCode();
            #endregion
        }

        /// <summary>
        /// Equality and hash use block name and variable name, which is the key for carrying values
        /// over between online calls.
        /// </summary>
        internal class KPIVariable : IEquatable<KPIVariable>
        {
            #region Properties and Fields
            public string BlockName { get; set; }
            public string VariableName { get; set; }
            public string Units { get; set; }
            public string ReconciledTag { get; set; }
            public string OptimizedTag { get; set; }
            public string DeltaTag { get; set; }
            public string TagPhysicalType { get; set; }
            public string TagUnits { get; set; }
            public IDictionary<int, object> Value { get; set; } = new Dictionary<int, object>();
            public IDictionary<int, string> ExistedDatasetUnits = new Dictionary<int, string>();
            public IDictionary<int, object> OptValue { get; set; } = new Dictionary<int, object>();
            #endregion

            #region IEquatable Members
            public bool Equals(KPIVariable other)
            {
                if (other is null)
                    return false;

                return this.BlockName == other.BlockName && this.VariableName == other.VariableName;
            }
            #endregion

            #region Object Override Functions
            public override bool Equals(object obj) => Equals(obj as KPIVariable);
            public override int GetHashCode() => (BlockName, VariableName).GetHashCode();
            #endregion

        }

        #endregion

    }
}
