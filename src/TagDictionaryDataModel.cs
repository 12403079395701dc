/*
 * Turns one row of a tag dictionary into the list of tag and variable records built from it.
 * ToTagAndVariableModels first calls GetVarInfo, which resolves the model variable through the
 * active workbook helper, finds its physical type, units and data source, and may rewrite
 * TagUnits. Only then are the DCS, validated, manual or bare-variable records built, so they read
 * the rewritten units. Each record then takes its reconciled, optimized and changed output tags
 * from the comma list in OutputTags, and validated and manual records also get weight tags. The
 * static Options, Tiers and Contracts are shared by all rows and must be set before any row is
 * converted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;

using PriraRix.Forms;
using PriraRix.LinqToSQL.TariffData;

namespace PriraRix
{
    /// <summary>
    /// One dictionary row. Each Display attribute gives a column header, where \n splits the header
    /// over two lines, and a column position. Some Order values repeat (2, 4 and 10), so those
    /// column pairs share a rank.
    /// </summary>
    class TagDictionaryDataModel
    {
        [Display(Name = "Model Variable", Order = 1)]
        public string VariablePath { get; set; }

        [Display(Name = "Description", Order = 2)]
        public string Description { get; set; }

        [Display(Name = "Tag", Order = 2)]
        public string Tag { get; set; }

        [Display(Name = "Tag Units", Order = 3)]
        public string TagUnits { get; set; }

        [Display(Name = "DCS Tag", Order = 4)]
        public string DCSTag { get; set; }

        [Display(Name = "Average Tag", Order = 4)]
        public string AVTag { get; set; }

        [Display(Name = "Validated Tag", Order = 5)]
        public string ValidatedTag { get; set; }

        [Display(Name = "Validation Formula", Order = 6)]
        public string ValidationFormula { get; set; }

        [Display(Name = "Manual Tag", Order = 7)]
        public string ManualTag { get; set; }

        /// <summary>
        /// Held as object and passed unchanged to the manual record, so any value type the sheet
        /// supplies is kept.
        /// </summary>
        [Display(Name = "Manual\nInput Value", Order = 8)]
        public object ManualInput { get; set; }

        [Display(Name = "Output Tags", Order = 9)]
        public string OutputTags { get; set; }

        /// <summary>
        /// When null, validated and manual records keep Options.DefaultBadWeight as their bad
        /// weight. When set, it replaces both their good and bad weights.
        /// </summary>
        [Display(Name = "Static\nWeighting Factor", Order = 10)]
        public double? StaticWeightingFactor { get; set; }

        [Display(Name = "Dynamic\nWeight Tag", Order = 10)]
        public string DynamicWeightTag { get; set; }

        [Display(Name = "Dynamic\nWeighting Formula", Order = 11)]
        public string DynamicWeightingFormula { get; set; }

        /// <summary>
        /// Read only inside the DynamicWeightTag check in AddWeightTags, so this tag is created
        /// only when DynamicWeightTag is also non-empty.
        /// </summary>
        [Display(Name = "Default\nWeight Tag", Order = 12)]
        public string DefaultWeightTag { get; set; }

        [Display(Name = "Default\nWeight Value", Order = 13)]
        public double? DefaultWeightValue { get; set; }

        /// <summary>
        /// Shared by every row and read without a null check by all tag builders and GetVarInfo. It
        /// must be assigned before the first conversion.
        /// </summary>
        internal static MeasurementSettings Options { get; set; }

        /// <summary>
        /// Searched only for Tier Min/Max and TierVarCost variables, taking the first entry whose
        /// TierID equals the resolved tier id.
        /// </summary>
        internal static Tier[] Tiers { get; set; }

        /// <summary>
        /// Matched to a tier by UtilityRef, taking the first match. Its ContractType selects the
        /// units for tier variables.
        /// </summary>
        internal static tblContract[] Contracts { get; set; }

        /// <summary>
        /// Builds the records in a fixed order: DCS, validated, manual, then a bare variable record
        /// only when none of the three tags is given. Each builder appends to the same list, and
        /// output and weight tags follow the record they belong to.
        /// </summary>
        internal IEnumerable<TagAndVariableModel> ToTagAndVariableModels()
        {
            List<TagAndVariableModel> tagAndVariables = new List<TagAndVariableModel>();

            // Must run first because the tier and availability branches overwrite this.TagUnits,
            // which every builder below copies.
            GetVarInfo(out string physicalQuantity, out string auUnits, out string aolUnits, out string cimioSource);


            if (!string.IsNullOrWhiteSpace(this.DCSTag))
            {
                TagAndVariableModel tag = GetDCSTag();
                tag.PhysicalType = physicalQuantity;
                tag.CIMIOSource = cimioSource;
                tagAndVariables.Add(tag);

                // With no validated tag, the DCS record itself carries the variable, its units and
                // its output tags. Otherwise these go on the validated record, and the DCS record
                // stays a plain input with no VariableName.
                if (string.IsNullOrWhiteSpace(this.ValidatedTag))
                {
                    tag.VariableName = this.VariablePath;
                    tag.AUUnits = auUnits;
                    tag.AOLUnits = aolUnits;

                    ProcessOutputTags(tag, tagAndVariables);
                }
            }

            if (!string.IsNullOrWhiteSpace(this.ValidatedTag))
            {
                TagAndVariableModel tag = GetVVTag();
                tag.AUUnits = auUnits;
                tag.AOLUnits = aolUnits;
                tag.PhysicalType = physicalQuantity;
                tag.CIMIOSource = cimioSource;
                tagAndVariables.Add(tag);


                ProcessOutputTags(tag, tagAndVariables);

                // When both a validated and a manual tag are given, this runs for each, so the
                // weight tags and any changed-value tag are appended twice under the same names.
                AddWeightTags(tagAndVariables, tag);
            }

            if (!string.IsNullOrWhiteSpace(this.ManualTag))
            {
                TagAndVariableModel tag = GetManualTag();
                tag.AUUnits = auUnits;
                tag.AOLUnits = aolUnits;
                tag.PhysicalType = physicalQuantity;
                tag.CIMIOSource = cimioSource;
                tagAndVariables.Add(tag);

                ProcessOutputTags(tag, tagAndVariables);

                AddWeightTags(tagAndVariables, tag);
            }

            // Fallback for a row that names only a model variable. That variable still gets output
            // tags but no weight tags.
            if (!string.IsNullOrWhiteSpace(this.VariablePath)
                && string.IsNullOrWhiteSpace(this.DCSTag)
                && string.IsNullOrWhiteSpace(this.ValidatedTag)
                && string.IsNullOrWhiteSpace(this.ManualTag))
            {
                TagAndVariableModel tag = new TagAndVariableModel()
                {
                    VariableName = this.VariablePath,
                    AUUnits = auUnits,
                    AOLUnits = aolUnits,
                    PhysicalType = physicalQuantity,
                    Units = TagUnits,
                    CIMIOSource = cimioSource
                };
                tagAndVariables.Add(tag);

                ProcessOutputTags(tag, tagAndVariables);
                // Cleared only after ProcessOutputTags, so the RV, OV and changed-value records
                // have already copied the variable's source, while the variable record itself ends
                // with an empty source.
                tag.CIMIOSource = string.Empty;
            }

            return tagAndVariables;
        }

        /// <summary>
        /// Appends helper records for the dynamic weight formula and its default value. Both are
        /// unitless and dimensionless, have zero good and bad weights, wide ±1e20 limits and no
        /// clamping.
        /// </summary>
        private void AddWeightTags(IList<TagAndVariableModel> tagAndVariables, TagAndVariableModel tag)
        {
            // The outer check only tests for empty, so a whitespace-only DynamicWeightTag passes
            // it. For example, " " fails the inner check, so no formula tag is made, but a default
            // weight tag can still be added.
            if (!string.IsNullOrEmpty(DynamicWeightTag))
            {
                if (!string.IsNullOrWhiteSpace(DynamicWeightTag))
                {
                    TagAndVariableModel dynamicWeightTag = new TagAndVariableModel()
                    {
                        TagName = DynamicWeightTag,
                        Description = Description + " Validated Weight",
                        TagType = TagTypes.Formula.ToString(),
                        PhysicalType = PhysicalQuantity.Dimensionles.ToString(),
                        Units = Units.Unitless.ToString(),
                        Formula = DynamicWeightingFormula,
                        OutputtoIMS = YesNo.No.ToString(),
                        CIMIODevice = CIMIODevices.None.ToString(),
                        CIMIOSource = "DBVL",
                        GoodWeight = 0,
                        BadWeight = 0,
                        LowerLimit = -1e20,
                        UpperLimit = 1e20,
                        ClampLower = YesNo.No.ToString(),
                        ClampUpper = YesNo.No.ToString()
                    };
                    tagAndVariables.Add(dynamicWeightTag);
                }

                if (!string.IsNullOrWhiteSpace(DefaultWeightTag))
                {
                    // A manual tag whose input is DefaultWeightValue, which may be null.
                    TagAndVariableModel defaultWeightTag = new TagAndVariableModel()
                    {
                        TagName = DefaultWeightTag,
                        Description = Description + " Default Weight",
                        TagType = TagTypes.Manual.ToString(),
                        PhysicalType = PhysicalQuantity.Dimensionles.ToString(),
                        Units = Units.Unitless.ToString(),
                        ManualInput = DefaultWeightValue,
                        OutputtoIMS = YesNo.No.ToString(),
                        CIMIODevice = CIMIODevices.None.ToString(),
                        CIMIOSource = "DBVL",
                        GoodWeight = 0,
                        BadWeight = 0,
                        LowerLimit = -1e20,
                        UpperLimit = 1e20,
                        ClampLower = YesNo.No.ToString(),
                        ClampUpper = YesNo.No.ToString()
                    };
                    tagAndVariables.Add(defaultWeightTag);
                }
            }
        }

        /// <summary>
        /// Caller guarantees DCSTag is non-blank, so Trim cannot fail here. Units come from
        /// TagUnits as GetVarInfo left them.
        /// </summary>
        private TagAndVariableModel GetDCSTag()
        {
            string tag = DCSTag.Trim();

            TagAndVariableModel dcsTag = new TagAndVariableModel()
            {
                TagName = tag,
                Description = Description,
                TagType = "DCS",
                Units = this.TagUnits,
                OutputtoIMS = YesNo.No.ToString(),
                CIMIODevice = Options.CIMIODevice            
            };

            // Averaging is attached only when both a non-zero period is configured and an average
            // tag is named. Either one alone is ignored.
            if (Options.AveragePeriod != 0 && !string.IsNullOrEmpty(this.AVTag))
            {
                dcsTag.AVTag = this.AVTag;
                dcsTag.AveragingPeriod = Options.AveragePeriod;
            }           

            return dcsTag;
        }

        /// <summary>
        /// Builds the formula record that carries the model variable. Its weight tag points at
        /// DynamicWeightTag even when that is blank.
        /// </summary>
        private TagAndVariableModel GetVVTag()
        {
            string tag = ValidatedTag.Trim();
            // A suffix mismatch is only logged to the errors sheet. The tag is still built and
            // returned with the given name.
            if (!tag.EndsWith(Options.AUVVSuffix, StringComparison.InvariantCultureIgnoreCase))
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Invalid validated tag detected: '{tag}'. Please ensure the suffix used is the same with mesurement settings.");

            var validatedTag = new TagAndVariableModel()
            {
                // COnfig as Variable Validation
                VariableName = this.VariablePath,

                // Tag parameters
                TagName = tag,
                Description = $"{Description} AU Input",
                TagType = "Formula",
                Units = this.TagUnits,
                Formula = ValidationFormula,
                OutputtoIMS = YesNo.Yes.ToString(),
                CIMIODevice = Options.CIMIODevice,
                BadWeight = Options.DefaultBadWeight,
                LowerLimit = -1e20,
                UpperLimit = 1e20,
                ClampLower = YesNo.No.ToString(),
                ClampUpper = YesNo.No.ToString(),
                WeightTag = DynamicWeightTag
            };

            if (StaticWeightingFactor != null)
            {
                // The same factor is assigned to both weights in one chained assignment.
                validatedTag.BadWeight = validatedTag.GoodWeight = this.StaticWeightingFactor;
            }

            return validatedTag;
        }

        /// <summary>
        /// Same layout as the validated record, but manual with no device. ManualInput supplies its
        /// value instead of a formula.
        /// </summary>
        private TagAndVariableModel GetManualTag()
        {
            string tag = ManualTag.Trim();

            var manualTag = new TagAndVariableModel()
            {
                // Config as Variable Validation
                VariableName = this.VariablePath,

                // Tag parameters
                TagName = tag,
                Description = this.Description,
                TagType = "Manual",
                ManualInput = this.ManualInput,
                Units = this.TagUnits,
                OutputtoIMS = YesNo.No.ToString(),
                CIMIODevice = CIMIODevices.None.ToString(),
                BadWeight = Options.DefaultBadWeight,
                LowerLimit = -1e20,
                UpperLimit = 1e20,
                ClampLower = YesNo.No.ToString(),
                ClampUpper = YesNo.No.ToString(),
                WeightTag = DynamicWeightTag
            };

            if (StaticWeightingFactor != null)
            {
                manualTag.BadWeight = manualTag.GoodWeight = this.StaticWeightingFactor;
            }

            return manualTag;
        }

        /// <summary>
        /// Writes the reconciled and optimized tag fields onto the given record and appends a
        /// separate changed-value record. Options.CIMIODevice is used for all of them, and each
        /// copies the record's current CIMIOSource.
        /// </summary>
        private void ProcessOutputTags(TagAndVariableModel tag, IList<TagAndVariableModel> tagAndVariables)
        {
            this.SplitOutputTags(OutputTags, out string rvTag, out string tvTag, out string ovTag, out string odTag);

            if (!string.IsNullOrWhiteSpace(rvTag))
            {
                tag.RVTag = rvTag;
                tag.RVTagDescription = Description + " Reconciled";
                tag.RVTagUnits = TagUnits;
                tag.RVOutputtoIMS = YesNo.Yes.ToString();
                tag.RVCIMIODevice = Options.CIMIODevice;
                tag.RVCIMIOSource = tag.CIMIOSource;
            }


            // A TV tag fills the same RV fields. Because this runs after the RV branch, a TV tag
            // replaces an RV tag from the same list.
            if (!string.IsNullOrWhiteSpace(tvTag))
            {
                tag.RVTag = tvTag;
                tag.RVTagDescription = Description + " Reconciled";
                tag.RVTagUnits = TagUnits;
                tag.RVOutputtoIMS = YesNo.Yes.ToString();
                tag.RVCIMIODevice = Options.CIMIODevice;
                tag.RVCIMIOSource = tag.CIMIOSource;
            }

            if (!string.IsNullOrWhiteSpace(ovTag))
            {
                tag.OVTag = ovTag;
                tag.OVTagDescription = Description + " Optimized";
                tag.OVTagUnits = TagUnits;
                tag.OVOutputtoIMS = YesNo.Yes.ToString();
                tag.OVCIMIODevice = Options.CIMIODevice;
                tag.OVCIMIOSource = tag.CIMIOSource;
            }

            // The changed-value record copies the record's PhysicalType and Units, so for a DCS
            // record it takes the DCS units.
            if (!string.IsNullOrWhiteSpace(odTag))
            {
                TagAndVariableModel odTagModel = new TagAndVariableModel()
                {
                    TagName = odTag,
                    Description = Description + " Changed",
                    TagType = TagTypes.Formula.ToString(),
                    PhysicalType = tag.PhysicalType,
                    Units = tag.Units,
                    OutputtoIMS = YesNo.Yes.ToString(),
                    CIMIODevice = Options.CIMIODevice,
                    CIMIOSource = tag.CIMIOSource,
                };

                // The formula subtracts the reconciled value, or the validated tag when no
                // reconciled tag is set, from the optimized value. With neither set, Formula stays
                // null.
                if (!string.IsNullOrWhiteSpace(tag.RVTag))
                {
                    odTagModel.Formula = $"[{tag.OVTag}]-[{tag.RVTag}]";
                }
                else if (!string.IsNullOrWhiteSpace(ValidatedTag))
                {
                    odTagModel.Formula = $"[{tag.OVTag}]-[{ValidatedTag}]";
                }

                tagAndVariables.Add(odTagModel);
            }
        }

        /// <summary>
        /// Classifies each comma-separated entry by its suffix from Options. Blank entries are
        /// skipped, and entries matching no suffix are logged.
        /// </summary>
        private void SplitOutputTags(string outputTags, out string rvTag, out string tvTag, out string ovTag, out string odTag)
        {
            // Kinds that no entry supplies come back null, and callers then skip them.
            rvTag = ovTag = tvTag = odTag = null;

            if (!string.IsNullOrWhiteSpace(outputTags))
            {
                string[] tags = outputTags.Split(',');
                foreach (string tag in tags)
                {
                    string trimmedTag = tag.Trim();

                    if (!string.IsNullOrEmpty(trimmedTag))
                    {
                        // Suffixes are tested in RV, TV, OV, OD order, and the first match decides
                        // the kind. If two entries share a kind, the later one wins.
                        if (trimmedTag.EndsWith(Options.AURVSuffix, StringComparison.InvariantCultureIgnoreCase))
                            rvTag = trimmedTag;
                        else if (trimmedTag.EndsWith(Options.AUTVSuffix, StringComparison.InvariantCultureIgnoreCase))
                            tvTag = trimmedTag;
                        else if (trimmedTag.EndsWith(Options.AUOVSuffix, StringComparison.InvariantCultureIgnoreCase))
                            ovTag = trimmedTag;
                        else if (trimmedTag.EndsWith(Options.AUODSuffix, StringComparison.InvariantCultureIgnoreCase))
                            odTag = trimmedTag;
                        else
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Invalid output tag detected: '{trimmedTag}'. Please ensure the suffix used is the same with mesurement settings.");
                    }
                }
            }
        }

        /// <summary>
        /// Works out the variable's physical quantity, AU units, AOL units and data source. For
        /// availability and tier variables it also rewrites this.TagUnits. All outputs stay null
        /// for a blank path or an unresolvable variable.
        /// </summary>
        private void GetVarInfo(out string physicalQuantity, out string auUnits, out string aolUnits, out string cimioSource)
        {
            physicalQuantity = auUnits = aolUnits = cimioSource = null;

            if (string.IsNullOrWhiteSpace(this.VariablePath))
                return;

            var auHelper = AUActiveWorkbook.ActiveAUHelper;

            // Resolved dynamically, so the member reads below are bound at run time.
            dynamic variable = auHelper.Resolve(this.VariablePath);
            if (variable == null)
            {
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"{this.VariablePath} is not a valid variable.");
                return;
            }

            string physicalType = null;
            // A variable lacking Units or PhysicalQuantity throws here. The exception is
            // swallowed, leaving the values null before conversion.
            try
            {
                auUnits = variable.Units;

                physicalType = variable.PhysicalQuantity;
            }
            catch (Exception)
            { }

            physicalQuantity = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertPhysicalTypeToAOL(physicalType);
            aolUnits = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(physicalType, auUnits);

            #region Availability Max and Min
            // For example, "X.AvailabilityMax(3)" matches. It is rewritten to
            // "X.AvailabilityID(3)" to find the availability id.
            Match availabilityValue = Regex.Match(this.VariablePath, @".+\.AvailabilityM(in|ax)\(\d+\)", RegexOptions.IgnoreCase);
            if (availabilityValue.Success)
            {
                string availabilityVar = Regex.Replace(this.VariablePath, @"(?<=.+\.Availability)M(in|ax)(?=\(\d+\))", "ID");
                // The id is the second dot-separated segment of the resolved value. For example, a
                // value "A.B" gives "B".
                string availabilityID = auHelper.Resolve(availabilityVar).Value.ToString().Split('.')[1];

                var result = AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnitsAndType(availabilityID);
                auUnits = result.Item1;
                physicalType = result.Item2;

                aolUnits = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(physicalType, auUnits);
                physicalQuantity = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertPhysicalTypeToAOL(physicalType);

                // Use Dimensionless equivalent of selected availability type
                auUnits = null;
                // A unit configured in the settings for the physical type takes precedence over
                // the converted AOL unit. With no type or no such setting, the AOL unit is used.
                string tagUnits = aolUnits;
                if (!string.IsNullOrEmpty(physicalType) && Options.TagUnits.TryGetValue(physicalType, out string settingsUnits))
                    tagUnits = settingsUnits ?? aolUnits;

                this.TagUnits = tagUnits;
            }
            #endregion

            #region Tier Max and Min
            else if (Regex.IsMatch(this.VariablePath, @".+\.TierM(in|ax)\(\d+\)", RegexOptions.IgnoreCase))
            {
                // For example, "X.TierMin(2)" becomes "X.TierID(2)", whose resolved value is
                // matched against Tiers.
                string tierVar = Regex.Replace(this.VariablePath, @"(?<=.+\.Tier)M(in|ax)(?=\(\d+\))", "ID");
                string tierID = auHelper.Resolve(tierVar).Value;

                var tier = Tiers.FirstOrDefault(x => x.TierID == tierID);
                if (tier == null)
                {
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Tier {tierID} used in {tierVar} is not found in the database.");
                }
                else
                {
                    // If no tier or no contract is found, the units from the generic conversion
                    // above stay in place.
                    var contract = Contracts.FirstOrDefault(x => x.UtilityRef == tier.UtilityRef);
                    if (contract != null)
                    {
                        string contractType = contract.ContractType;
                        // The false flag asks for quantity units. The TierVarCost branch passes
                        // true for price units.
                        var result = AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.GetInternalUnitsAndType(contractType, false);
                        auUnits = result.Item1;
                        physicalType = result.Item2;

                        aolUnits = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(physicalType, auUnits);
                        physicalQuantity = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertPhysicalTypeToAOL(physicalType);

                        // This early assignment is overwritten at the end of this block.
                        this.TagUnits = aolUnits;

                        // Use Dimensionless equivalent of selected availability type
                        auUnits = null;
                        string tagUnits = aolUnits;
                        // Maps the contract's physical type to the key used in the settings'
                        // TagUnits. A configured unit replaces the AOL unit only when both lookups
                        // succeed.
                        Dictionary<string, string> dictionary = new Dictionary<string, string>() { { "Elec-Power", "Power" }, { "Mass", "MassFlow" }, { "Energy", "HeatFlow" } };
                        if (!string.IsNullOrEmpty(physicalType))
                        {
                            if (dictionary.TryGetValue(physicalType, out string physicalTypeFromAOL) && Options.TagUnits.TryGetValue(physicalTypeFromAOL, out string settingsUnits))
                                tagUnits = settingsUnits;

                            // Keeps only the part before any '/'. For example, "t/h" becomes "t".
                            tagUnits = tagUnits?.Split('/')[0];

                            // The chosen unit must be one the AOL list allows for this quantity.
                            // Otherwise the converted AOL unit is used.
                            var tagUnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList(physicalQuantity);
                            if (tagUnitsList == null || !tagUnitsList.Contains(tagUnits))
                                tagUnits = aolUnits;
                        }

                        this.TagUnits = tagUnits;
                    }
                }
            }
            #endregion

            #region Tier Fixed Cost
            else if (Regex.IsMatch(this.VariablePath, @".+\.TierFixCost\(\d+\)", RegexOptions.IgnoreCase))
            {
                // Fixed costs get "$" and the Fiscal quantity directly, with no lookup. auUnits
                // keeps the variable's own units.
                aolUnits = "$";
                this.TagUnits = aolUnits;
                physicalQuantity = "Fiscal";
            }
            #endregion

            #region Tier Variable Cost
            else if (Regex.IsMatch(this.VariablePath, @".+\.TierVarCost\(\d+\)", RegexOptions.IgnoreCase))
            {
                // For example, "X.TierVarCost(4)" becomes "X.TierID(4)".
                string tierVar = Regex.Replace(this.VariablePath, @"(?<=.+\.Tier)VarCost(?=\(\d+\))", "ID");
                string tierID = auHelper.Resolve(tierVar).Value;

                var tier = Tiers.FirstOrDefault(x => x.TierID == tierID);
                if (tier == null)
                {
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Tier {tierID} used in {tierVar} is not found in the database.");
                }
                else
                {
                    var contract = Contracts.FirstOrDefault(x => x.UtilityRef == tier.UtilityRef);
                    if (contract != null)
                    {
                        string contractType = contract.ContractType;
                        var result = AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.GetInternalUnitsAndType(contractType, true);
                        auUnits = result.Item1;
                        physicalType = result.Item2;

                        aolUnits = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(physicalType, auUnits);
                        physicalQuantity = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertPhysicalTypeToAOL(physicalType);

                        this.TagUnits = aolUnits;

                        // Use Dimensionless equivalent of selected availability type
                        auUnits = null;
                        string tagUnits = aolUnits;
                        Dictionary<string, string> dictionary = new Dictionary<string, string>() { { "Elec-Price", "Power" }, { "Unit-Price", "MassFlow" }, { "Energy-Price", "HeatFlow" } };
                        if (!string.IsNullOrEmpty(physicalType))
                        {
                            if (dictionary.TryGetValue(physicalType, out string physicalTypeFromAOL) && Options.TagUnits.TryGetValue(physicalTypeFromAOL, out string settingsUnits))
                                tagUnits = settingsUnits;

                            // Builds a price unit from the quantity unit. For example, "t/h"
                            // becomes "$/t". A null unit gives "$/", which then must pass the AOL
                            // list check below.
                            tagUnits = "$/" + tagUnits?.Split('/')[0];

                            var tagUnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList(physicalQuantity);
                            if (tagUnitsList == null || !tagUnitsList.Contains(tagUnits))
                                tagUnits = aolUnits;
                        }

                        this.TagUnits = tagUnits;
                    }
                }
            }
            #endregion

            // Logged after all branches, so an availability or tier variable reports empty units
            // here because auUnits was cleared.
            if (string.IsNullOrEmpty(aolUnits))
            {
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"No AOL units found for units '{auUnits}'.");
            }

            // Real, real parameter and integer parameter variables read from DBVL. String, logical
            // and component list names read from ASC. Any other type gets an empty source.
            string typeName = variable.BaseTypeName;
            if (typeName == "RealVariable" || typeName == "RealParameter" || typeName == "IntegerParameter")
            {
                cimioSource = "DBVL";
            }
            else if (typeName == "StringParameter" || typeName == "LogicalParameter" || typeName == "ComponentListName")
            {
                cimioSource = "ASC";
            }
            else
            {
                cimioSource = string.Empty;
            }
        }
    } 
}
