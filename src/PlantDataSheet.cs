/*
 * Maintains the "Plant Data" worksheet, where each row is a tag with fixed vector columns followed
 * by one block of array columns per data set, and cell E1 selects which set the row formulas show.
 * FormatHeader writes one header block and sets E1 to 1, and the data set count is then derived
 * from how far the header row extends. AddDCSTags adds a row for each DCS tag not yet on the
 * sheet. Each new row gets an initial value resolved from its linked variable, unit-converted
 * through the availability or tier tables for non-dimensionless types. The rows are then given
 * formulas, written back, and given Good/Bad lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    class PlantDataSheet : AUSheet
    {
        internal PlantDataSheet() : base("Plant Data", 3) { }

        /// <summary>
        /// Reads the selected data set number from E1. Any conversion failure falls back to 1,
        /// while an empty cell converts to 0 because Convert.ToInt32 maps null to 0.
        /// </summary>
        public int DataSetID
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Sheet.Range["E1"].Value);
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }

        /// <summary>
        /// Any failure while measuring the header row returns 1, including a division by zero when
        /// there are no array headers.
        /// </summary>
        public int MaxDataSetID
        {
            get
            {
                try
                {
                    var vecHeaders = this.GetVectorHeaders<PlantDataModel>();
                    var arrayHeaders = this.GetArrayHeaders<PlantDataModel>();
                    // Finds the last used column of the header row above StartRow by moving left
                    // from the sheet's final column.
                    var lastColumn = Convert.ToInt32(Sheet.Cells[this.StartRow - 1, Sheet.Columns.Count].End[Excel.XlDirection.xlToLeft].Column);
                    // For example, five vector headers, two array headers and a last column of 11
                    // give (11-5)/2 = 3 data sets. Integer division drops a partial block.
                    return (lastColumn - vecHeaders.Length) / arrayHeaders.Length;
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }

        /// <summary>
        /// Writes only the first data set's array headers, so MaxDataSetID reads 1 after formatting
        /// until more blocks are added to the right.
        /// </summary>
        protected override void FormatHeader()
        {
            var vecHeaders = this.GetVectorHeaders<PlantDataModel>();
            Sheet.Range["A2"].Resize[1, vecHeaders.Length].Value2 = vecHeaders;

            var arrayHeaders = this.GetArrayHeaders<PlantDataModel>();
            Sheet.Range["A2"].Offset[0, vecHeaders.Length].Resize[1, arrayHeaders.Length].Value2 = arrayHeaders;

            Sheet.Range["D1"].Value = "Data Set";
            // Resets the selection to the first block, which the row formulas read through $E$1.
            Sheet.Range["E1"].Value = 1;

            // Styling covers the fixed range A2:G2, whatever the number of headers written above.
            var getHeaderRange = Sheet.Range["A2:G2"];
            getHeaderRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            getHeaderRange.Font.Size = 13;
            getHeaderRange.Font.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            getHeaderRange.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
            getHeaderRange.Cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            getHeaderRange.Cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
            getHeaderRange.BorderAround2(Weight: Excel.XlBorderWeight.xlThin, ColorIndex: Excel.XlColorIndex.xlColorIndexAutomatic);
            Sheet.UsedRange.Columns.AutoFit();
        }

        internal void AddDCSTags()
        {
            // A null list from the tags sheet means nothing to add, so the method exits before
            // touching this sheet.
            var allTagsAndVariables = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ToList<TagAndVariableModel>();
            if (allTagsAndVariables == null)
            {
                return;
            }

            var vecHeaders = this.GetVectorHeaders<PlantDataModel>();
            var arrayHeaders = this.GetArrayHeaders<PlantDataModel>();
            var lastColumn = Convert.ToInt32(Sheet.Cells[this.StartRow - 1, Sheet.Columns.Count].End[Excel.XlDirection.xlToLeft].Column);
            // Uses the same arithmetic as MaxDataSetID but without its fallback, so a failure here
            // throws. The result sizes each new row's value and quality arrays.
            int dsCount = (lastColumn - vecHeaders.Length) / arrayHeaders.Length;

            var groupTagVariables = (
                from x in allTagsAndVariables
                where (x.TagType != null && x.TagType == "DCS")
                select x
            );

            // Existing rows seed the queue so the final write contains old and new rows together.
            // The list copy is only read inside the loop.
            var plantDatas = (this.ToList<PlantDataModel>() ?? new List<PlantDataModel>()).ToList();
            var models = new ConcurrentQueue<PlantDataModel>(plantDatas);
            var options = AUActiveWorkbook.ActiveOptionsDlg;
            var auHelper = AUActiveWorkbook.ActiveAUHelper;
            var count = plantDatas.Count;
            var dbHelper = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            var tiers = dbHelper.Tiers.ToList();
            var tblContracts = dbHelper.tblContracts.ToList();
            // The body runs concurrently. New rows go into the ConcurrentQueue, and only shared
            // data is read: the tiers and contracts are read into lists first, since the data
            // context may not be queried from several threads.
            Parallel.ForEach(groupTagVariables, (tv, state, idx) => 
            {
                // Tags already on the sheet are skipped by a case-insensitive name match, so
                // repeated runs add no second row for the same tag.
                if (plantDatas.FindIndex(x => x.TagName.Equals(tv.TagName, StringComparison.InvariantCultureIgnoreCase)) == -1)
                {
                    object ret = null;
                    // A tag without its own variable borrows one from another entry. That entry's
                    // name, with AUVVSuffix's length cut off, must equal this tag's name with
                    // DCSSuffix's length cut off; only the lengths matter, not the suffix
                    // characters. With lengths 5 and 4, "ABC" plus five characters and "ABC" plus
                    // four characters both reduce to "ABC".
                    TagAndVariableModel modelVariable = string.IsNullOrWhiteSpace(tv.VariableName) ? allTagsAndVariables.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.VariableName) && !string.IsNullOrWhiteSpace(x.TagName) && x.TagName != tv.TagName && x.TagName.Length >= options.AUVVSuffix.Length && tv.TagName.Length >= options.DCSSuffix.Length && x.TagName.Substring(0, x.TagName.Length - options.AUVVSuffix.Length) == tv.TagName.Substring(0, tv.TagName.Length - options.DCSSuffix.Length)) : tv;
                    if (modelVariable != null)
                    {
                        // Only availability limits and tier limits or costs get an initial value.
                        // Any other variable leaves ret null, and the row is still added with
                        // blank values.
                        if (Regex.IsMatch(modelVariable.VariableName, @"AvailabilityM(in|ax)[(]([\d]+)[)]", RegexOptions.IgnoreCase) || Regex.IsMatch(modelVariable.VariableName, @"TierM(in|ax)[(]([\d]+)[)]", RegexOptions.IgnoreCase) || Regex.IsMatch(modelVariable.VariableName, @"Tier(Var|Fix)Cost[(]([\d]+)[)]", RegexOptions.IgnoreCase))
                        {
                            var findValue = auHelper.Resolve(modelVariable.VariableName);
                            if (findValue != null)
                            {
                                ret = findValue.Value;
                            }
                        }

                        // Dimensionless variables keep the resolved value as is. Others are
                        // converted below using the tag's physical type and units.
                        if (!modelVariable.PhysicalType.Equals(PhysicalQuantity.Dimensionles.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (Regex.IsMatch(modelVariable.VariableName, @"AvailabilityM(in|ax)[(]([\d]+)[)]", RegexOptions.IgnoreCase))
                            {
                                // Swaps Min or Max for ID, so "Plant.AvailabilityMax(2)" becomes
                                // "Plant.AvailabilityID(2)", whose resolved value names the
                                // availability entry.
                                var availabilityId = Regex.Replace(modelVariable.VariableName, @"(?<=.+\.Availability)M(in|ax)(?=\(\d+\))", @"ID");
                                // An ID that does not resolve leaves the value unconverted.
                                var availabilityValue = auHelper.Resolve(availabilityId)?.Value;
                                if (availabilityValue != null)
                                {
                                    // The availability key is the second dot-separated part of the
                                    // resolved ID.
                                    string availabilityKey = availabilityValue.ToString().Split('.')[1];
                                    var (availabilityInternalUnits, availabilityInternalType) = AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnitsAndType(availabilityKey);
                                    var convertTo = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(availabilityInternalType, availabilityInternalUnits);
                                    // A null ret, left by an unresolved variable, is converted as
                                    // 0.
                                    ret = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(tv.PhysicalType, convertTo, tv.Units, Convert.ToDouble(ret));
                                }
                            }
                            else
                            {
                                var modelForeignTierId = string.Empty;
                                var isVarTier = false;
                                // Tier limits and variable costs map to the tier ID. Fixed costs
                                // match neither pattern, leave the ID empty and are not converted.
                                if (Regex.IsMatch(modelVariable.VariableName, @".+\.TierM(in|ax)\(\d+\)", RegexOptions.IgnoreCase))
                                {
                                    modelForeignTierId = Regex.Replace(modelVariable.VariableName, @"(?<=.+\.Tier)M(in|ax)(?=\(\d+\))", @"ID");
                                }
                                else if (Regex.IsMatch(modelVariable.VariableName, @".+\.TierVarCost\(\d+\)", RegexOptions.IgnoreCase))
                                {
                                    // Marks the variable cost case, which selects different
                                    // internal units for the contract type.
                                    isVarTier = true;
                                    modelForeignTierId = Regex.Replace(modelVariable.VariableName, @"(?<=.+\.Tier)VarCost(?=\(\d+\))", @"ID");
                                }

                                if(!string.IsNullOrEmpty(modelForeignTierId))
                                {
                                    string tierID = auHelper.Resolve(modelForeignTierId)?.Value;
                                    var tier = tiers.FirstOrDefault(x => x.TierID == tierID);
                                    // The contract found through the tier's utility sets the
                                    // internal units. Without a tier or a contract the value
                                    // stays unconverted.
                                    var tariffContract = tier == null ? null : tblContracts.FirstOrDefault(x => x.UtilityRef == tier.UtilityRef);
                                    if(tariffContract != null)
                                    {
                                        var tierTariffContractType = tariffContract.ContractType;
                                        var (tierInternalUnits, tierInternalType) = AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.GetInternalUnitsAndType(tierTariffContractType, isVarTier);
                                        var convertTo = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(tierInternalType, tierInternalUnits);
                                        ret = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(tv.PhysicalType, convertTo, tv.Units, Convert.ToDouble(ret));
                                    }
                                }
                            }
                        }
                    }

                    // Every data set of a new row starts with the same value, and every quality
                    // starts as Good.
                    var values = new object[dsCount];
                    for (int i = 0; i < dsCount; i++)
                    {
                        values[i] = ret;
                    }

                    var qualities = new object[dsCount];
                    for (int i = 0; i < dsCount; i++)
                    {
                        qualities[i] = GoodBad.Good.ToString();
                    }

                    // OrderNumber adds the existing row count to the tag's index in the DCS
                    // sequence. Sorting therefore restores the source order of new rows whatever
                    // order the threads finish in, and skipped tags only leave gaps.
                    models.Enqueue(new PlantDataModel
                    {
                        OrderNumber = count + idx,
                        TagName = tv.TagName,
                        TagDescription = tv.Description,
                        Units = tv.Units,
                        Value = values,
                        Quality = qualities
                    });
                }
            });

            // AddFormulas runs before Update so the formulas are set when the rows are written.
            // The lists are added last, once the rows exist on the sheet.
            var arrangedModels = models.Distinct().OrderBy(x => x.OrderNumber);
            this.AddFormulas(arrangedModels);
            this.Update<PlantDataModel>(arrangedModels);
            this.AddDropDowns(arrangedModels);
        }

        /// <summary>
        /// Assigns formulas row by row from StartRow, so the models must come in the order they are
        /// written to the sheet.
        /// </summary>
        private void AddFormulas(IEnumerable<PlantDataModel> models)
        {
            if (models.Count() == 0)
            {
                return;
            }

            var startRow = this.StartRow;
            foreach (var model in models)
            {
                // Each data set spans two columns starting at F, so the offset is (E1-1)*2. With
                // E1 = 3, the value comes from column J and the quality from column K. A blank
                // value cell shows as an empty string rather than 0.
                model.CurrentValue = $"= IF(ISBLANK(OFFSET(F{startRow}, 0, ($E$1-1)*2)),\"\",OFFSET(F{startRow}, 0, ($E$1-1)*2))";
                model.CurrentQuality = $"= OFFSET(G{startRow}, 0, ($E$1-1)*2)";
                ++startRow;
            }
        }

        /// <summary>
        /// Adds a Good/Bad list over all written rows in the last column of each data set block.
        /// </summary>
        private void AddDropDowns(IEnumerable<PlantDataModel> models)
        {
            if (models.Count() == 0)
            {
                return;
            }

            var vecHeaders = this.GetVectorHeaders<PlantDataModel>();
            var arrayHeaders = this.GetArrayHeaders<PlantDataModel>();
            // The number of blocks comes from the first model's value array, which AddDCSTags
            // sizes to the data set count.
            for (var idx = 1; idx <= models.First().Value.Length; ++idx)
            {
                // The column is the vector count plus the block width times the set number. With
                // five vector and two array headers, set 1 uses column 7 (G) and set 2 uses column
                // 9 (I).
                ExcelUtility.AddDropDownList(Sheet.Cells[this.StartRow, vecHeaders.Length + arrayHeaders.Length * idx].Resize[models.Count(), 1], new string[] { @"Good", @"Bad" });
            }
        }
    }
}
