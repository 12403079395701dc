/*
 * Fills and formats an Excel worksheet of model input tags, working out each tag's raw, validated
 * and model-ready value. ProcessData loads measured values and statuses from the DCS tags sheet
 * into a case-insensitive lookup. It then gives manual tags their entered value and resolves
 * formula tags over repeated passes until all are done or a pass makes no progress, before setting
 * dynamic weights and writing the models back. Each resolved tag goes through RunValidation, which
 * limits or replaces numeric values and converts units, and its validated result goes back into
 * the lookup so later formulas can use it. Problems are logged to the errors and warnings sheet,
 * usually naming the cell to check on the all-tags sheet, rather than thrown.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace PriraRix
{
    /// <summary>
    /// Worksheet wrapper for the input tag table; the header takes rows 1 and 2, and data rows run
    /// from StartRow to LastRow as provided by AUSheet.
    /// </summary>
    class InputsToModelSheet : AUSheet
    {
        /// <summary>
        /// Column captions built from InputTagModel; they are written across row 2, and their count
        /// sets how wide the header row is formatted.
        /// </summary>
        public readonly string[] Headers;
        public InputsToModelSheet() : base("Inputs to Model", 3)
        {
            Headers = this.GetVectorHeaders<InputTagModel>();
        }

        protected override void FormatHeader()
        {
            // Row 1 holds four merged, coloured group bands spanning columns A to AD over the
            // row-2 captions.
            Sheet.Range["A1:C1"].Merge();
            Sheet.Range["A1"].Value = "Variable";
            Sheet.Range["A1"].Interior.Color = Color.LightCoral;

            Sheet.Range["D1:Q1"].Merge();
            Sheet.Range["D1"].Value = "Mapped Input Tag";
            Sheet.Range["D1"].Interior.Color = Color.LightYellow;

            Sheet.Range["R1:X1"].Merge();
            Sheet.Range["R1"].Value = "Mapped Input Tag Validation";
            Sheet.Range["R1"].Interior.Color = Color.LightSkyBlue;

            Sheet.Range["Y1:AD1"].Merge();
            Sheet.Range["Y1"].Value = "Input values calculated from Test Values";
            Sheet.Range["Y1"].Interior.Color = Color.LightPink;

            // Assigning the whole captions array to a one-row range writes every caption in a
            // single call, so the range must span exactly Headers.Length columns.
            dynamic rowRange = Sheet.Range[Sheet.Cells[2, 1], Sheet.Cells[2, Headers.Length]];
            rowRange.Value2 = Headers;
            rowRange = Sheet.Range[Sheet.Cells[2, 1], Sheet.Cells[2, Headers.Length]];
            Sheet.Rows[2].RowHeight = 35;
            rowRange.Interior.Color = Color.FromArgb(230, 137, 13);
            rowRange.Font.Size = 13;
            rowRange.VerticalAlignment = XlVAlign.xlVAlignCenter;
            rowRange.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            rowRange.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            rowRange.BorderAround2(Type.Missing, XlBorderWeight.xlThin);
            // AutoFit runs last so column widths account for the captions just written.
            Sheet.UsedRange.Columns.AutoFit();
        }

        internal void ProcessData()
        {
            // Creates the worksheet on demand when it does not exist yet, so ProcessData can be
            // called before the sheet has been set up.
            if (Sheet == null)
            {
                AddSheet(true);
            }

            // With no data rows there is nothing to recompute, and the cleared columns below are
            // left as they are.
            if (LastRow < StartRow)
            {
                return;
            }

            // Clears the previously calculated cells of every data row so that results from an
            // earlier run cannot survive if this run leaves a field unset.
            Sheet.Range[$"U{StartRow}:X{LastRow}"].Clear();
            Sheet.Range[$"AB{StartRow}:AB{LastRow}"].Clear();

            var dcsTags = AUActiveWorkbook.ActiveAUSheets.DCSTagsSheet.ToList<DCSTagModel>();

            // Case-insensitive keys let formula references such as [fi101] match a tag stored as
            // FI101. The Status part doubles as a progress marker: null means the tag has not been
            // resolved yet.
            Dictionary<string, (object DCSValue, string Status)> validatedTags = new Dictionary<string, (object DCSValue, string Status)>(StringComparer.InvariantCultureIgnoreCase);
            if (dcsTags != null)
            {
                foreach (var dcsTag in dcsTags)
                {
                    // A repeated tag or average tag name is logged and the first entry is kept.
                    if (validatedTags.ContainsKey(dcsTag.TagName))
                    {
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Duplicate tag {dcsTag.TagName} found in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.");
                    }
                    else
                    {
                        validatedTags.Add(dcsTag.TagName, (dcsTag.Value, dcsTag.Status));
                    }
                    // An average tag name becomes a second key for the same DCS row, so formulas
                    // can refer to either name and get the same value and status.
                    if (!string.IsNullOrWhiteSpace(dcsTag.AVTag))
                    {
                        if (validatedTags.ContainsKey(dcsTag.AVTag))
                        {
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Duplicate average tag {dcsTag.AVTag} found in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.");

                        }
                        else
                        {
                            validatedTags.Add(dcsTag.AVTag, (dcsTag.Value, dcsTag.Status));
                        }
                    }
                }
            }

            var inputTags = this.ToList<InputTagModel>();
            // Input tags that have no DCS entry get a (null, null) placeholder. A formula that
            // refers to one of these waits for a later pass instead of failing as "not found".
            foreach (var tag in inputTags)
            {
                if (!validatedTags.ContainsKey(tag.TagName))
                {
                    validatedTags.Add(tag.TagName, (null,null));
                }
            }

            // Collects the rows of the reconciled and optimized output sheets into one list; a
            // sheet whose ToList returns null adds nothing.
            var outputTags = new List<OutputTagModel>();
            var reconciledOutputTags = AUActiveWorkbook.ActiveAUSheets.ReconciledOutputSheet.ToList<OutputTagModel>();
            if (reconciledOutputTags != null)
            {
                outputTags.AddRange(reconciledOutputTags);
            }
            var optimizedOutputTags = AUActiveWorkbook.ActiveAUSheets.OptimizedOutputSheet.ToList<OutputTagModel>();
            if (optimizedOutputTags != null)
            {
                outputTags.AddRange(optimizedOutputTags);
            }


            //First process manual input tags
            foreach (var tag in inputTags.Where(x => x.TagType == "Manual"))
            {
                // A manual tag with no entered value gets -9999 with Bad status. The Find call
                // searches column D of the all-tags sheet for the whole tag name so the log
                // message can point at column J of that row; if the name is not found, the message
                // has no location.
                if (tag.ManualInput == null)
                {
                    string error = $"Input of manual tag {tag.TagName} is empty.";
                    var found = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet.Range["D:D"].Find(tag.TagName, LookIn: XlFindLookIn.xlValues, LookAt: XlLookAt.xlWhole);
                    if (found != null)
                    {
                        var row = found.Row;
                        error += $" Please check manual input(J{row}) in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.";
                    }
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(error);
                    tag.RawValue = -9999;
                    tag.RawStatus = Status.Bad.Description();
                }
                else
                {
                    tag.RawValue = tag.ManualInput;
                    tag.RawStatus = Status.Good.Description();
                }
                RunValidation(tag);
                // Manual tags are validated before any formula runs, and their validated value
                // replaces the DCS value or placeholder, so formulas see manual inputs as already
                // resolved.
                validatedTags[tag.TagName] = (tag.ValidatedValue, tag.ValidatedStatus);
            }


            //Evaluate Formulas
            var tagsWithFormula = inputTags.Where(x => x.TagType == "Formula");
            // previousFound tracks the resolved count from the previous pass. Starting at -1
            // guarantees that the first pass is never taken for "no progress".
            var previousFound = -1;
            do
            {

                // found counts formula tags that already had a status when this pass began, so a
                // tag resolved during a pass is first counted in the next one.
                var found = 0;
                foreach (var tag in tagsWithFormula)
                {
                    // A non-blank RawStatus marks a tag resolved in an earlier pass, including one
                    // that failed, so it is neither evaluated again nor logged again.
                    if (!string.IsNullOrWhiteSpace(tag.RawStatus))
                    {
                        found++;
                        continue;
                    }

                    // check for an empty formula
                    if (string.IsNullOrWhiteSpace(tag.TagFormula))
                    {
                        string error = $"Formula of tag {tag.TagName} is blank.";
                        var tagCell = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet.Range["D:D"].Find(tag.TagName, LookIn: XlFindLookIn.xlValues, LookAt: XlLookAt.xlWhole);
                        if (tagCell != null)
                        {
                            var row = tagCell.Row;
                            error += $" Please check formula(I{row}) in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.";
                        }
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(error);
                        tag.RawValue = -9999;
                        tag.RawStatus = Status.Bad.Description();
                        // Published as Bad, so formulas that use it are evaluated as Bad too.
                        RunValidation(tag);
                        validatedTags[tag.TagName] = (tag.ValidatedValue, tag.ValidatedStatus);
                        continue;
                    }

                    // Every [Name] in the formula is swapped for the referenced tag's current
                    // value, producing a plain Excel expression. Example: with FI101 = 3.5,
                    // "[FI101]*2" becomes "3.5*2".
                    string evalString = tag.TagFormula;
                    string status = Status.Good.Description();
                    bool isEvaluable = true;

                    // The lazy pattern stops at the first closing bracket, so "[A]+[B]" yields two
                    // separate references rather than one spanning both.
                    evalString = Regex.Replace(evalString, @"\[.+?\]", x =>
                    {
                        var tagName = x.Value;
                        tagName = tagName.Substring(1, tagName.Length - 2);

                        //check for circular reference
                        if (tagName.Equals(tag.TagName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            string error = $"Tag formula({tag.TagFormula}) refers to its self({tag.TagName}).";
                            var tagCell = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet.Range["I:I"].Find(tag.TagFormula, LookIn: XlFindLookIn.xlValues, LookAt: XlLookAt.xlWhole);
                            if(tagCell != null)
                            {
                                var row = tagCell.Row;
                                error += $" Please check formula(I{row}) in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.";
                            }
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(error);
                            status = Status.Bad.Description();
                            return null;
                        }

                        // Only the lookup is consulted, so a reference to another formula tag sees
                        // its validated value once that tag has been resolved, and the placeholder
                        // before then.
                        if (validatedTags.TryGetValue(tagName, out var value))
                        {
                            // Referring to an unresolved tag postpones this tag to a later pass;
                            // the substituted text is still built but never evaluated in this
                            // pass.
                            if (value.Status == null)
                            {
                                isEvaluable = false;
                            }

                            // A Bad input makes the result Bad even if Excel evaluates it.
                            // Overridden or clamped inputs do not change the status, which stays
                            // Good.
                            if (value.Status == Status.Bad.Description())
                            {
                                status = Status.Bad.Description();
                            }

                            // Numbers are formatted with the invariant culture so Excel always
                            // sees a dot as the decimal separator. Any other value, null included,
                            // is inserted as a quoted string literal.
                            switch (value.DCSValue)
                            {
                                case double d:
                                    return d.ToString(CultureInfo.InvariantCulture);
                                case int i:
                                    return i.ToString(CultureInfo.InvariantCulture);
                                default:
                                    return $"\"{value.DCSValue}\"";
                            }
                        }
                        else
                        {
                            // An unknown name leaves its bracketed text in the expression and
                            // marks the result Bad, but it does not stop evaluation the way an
                            // unresolved reference does.
                            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Tag {tagName} was not found in the Workbook.");
                            status = Status.Bad.Description();
                            return x.Value;
                        }
                    });

                    // Leaving RawStatus blank keeps the tag uncounted, so the next pass tries it
                    // again.
                    if (!isEvaluable) { continue; }


                    try
                    {
                        // The status is set before Evaluate so that the tag counts as resolved on
                        // success. The catch block then overrides both the value and the status
                        // with the -9999 / Bad pair. Excel returns an error value (#DIV/0!,
                        // #NAME? ...) as an Int32 code instead of throwing, so that is a failure too.
                        tag.RawStatus = status;
                        var result = Globals.ThisAddIn.Application.Evaluate(evalString);
                        if (result is int)
                            throw new InvalidOperationException(evalString);
                        tag.RawValue = result;
                    }
                    catch (Exception)
                    {
                        string error = $"Expression '{evalString}' can't be evaluated.";
                        var tagCell = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet.Range["I:I"].Find(tag.TagFormula, LookIn: XlFindLookIn.xlValues, LookAt: XlLookAt.xlWhole);
                        if (tagCell != null)
                        {
                            var row = tagCell.Row;
                            error += $" Please check formula(I{row}) in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.";
                        }
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(error);
                        tag.RawValue = -9999;
                        tag.RawStatus = Status.Bad.Description();
                    }

                    // Only a tag that now has a status is validated and published to the lookup,
                    // where tags later in this pass or in the next one can use it.
                    if (!string.IsNullOrWhiteSpace(tag.RawStatus))
                    {
                        RunValidation(tag);
                        validatedTags[tag.TagName] = (tag.ValidatedValue, tag.ValidatedStatus);
                    }

                }

                // Stops once every formula tag had been resolved at the start of a pass. Example:
                // with A = [B]+1 and B = [C]*2, where C is a DCS tag, pass 1 resolves only B, pass
                // 2 counts B and resolves A, and pass 3 counts both and stops.
                if (found == tagsWithFormula.Count())
                {
                    break;
                }

                // Two passes with the same count mean the remaining tags can never resolve, for
                // example two formulas that refer to each other. Each one is logged and left
                // without a status.
                if (found == previousFound)
                {
                    foreach (var tag in tagsWithFormula.Where(x => string.IsNullOrWhiteSpace(x.RawStatus)))
                    {
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Formula of tag {tag.TagName} could not be resolved.");
                    }
                    break;
                }
                previousFound = found;

            } while (true);

            // Weights are set only after all manual and formula tags are validated, so a weight
            // tag computed by a formula already holds its final value.
            EvaluateDynamicWeights(inputTags);
            this.Update(inputTags);
        }

        //Validation and Unit Conversion on AU Value
        private void RunValidation(InputTagModel tag)
        {
            // Tags without a name are skipped. The source must be exactly "DBVL" or "ASC"
            // (case-sensitive); any other source leaves the validated and model fields unchanged.
            if (string.IsNullOrWhiteSpace(tag.TagName)) return;

            if (tag.CIMIOSource == "DBVL")
            {
                RunValidationOfDoubleValue(tag);
            }
            else if (tag.CIMIOSource == "ASC")
            {
                RunValidationOfStringValue(tag);
            }
        }

        private void RunValidationOfStringValue(InputTagModel tag)
        {            
            // A Bad raw value falls back to the tag's default, marked Overridden, when there is
            // one; otherwise the raw value is kept as Bad. A status that matches neither branch
            // leaves the previous validated fields as they were.
            if (tag.RawStatus == Status.Bad.ToString())
            {
                if (tag.DefaultVariableValue != null)
                {
                    tag.ValidatedValue = tag.DefaultVariableValue;
                    tag.ValidatedStatus = Status.Overridden.Description();
                }
                else
                {
                    tag.ValidatedValue = tag.RawValue;
                    tag.ValidatedStatus = Status.Bad.Description();
                }
            }
            else if (tag.RawStatus == Status.Good.ToString())
            {
                tag.ValidatedValue = tag.RawValue;
                tag.ValidatedStatus = Status.Good.Description();
            }
            // The model gets the validated value for every outcome, so a Bad tag's default reaches it.
            tag.AUValue = tag.ValidatedValue;
            tag.VariableUnits = tag.AUUnits;
        }

        private void RunValidationOfDoubleValue(InputTagModel tag)
        {
            if (tag.RawStatus == Status.Bad.ToString())
            {
                if (tag.DefaultVariableValue != null)
                {
                    tag.ValidatedValue = tag.DefaultVariableValue;
                    tag.ValidatedStatus = Status.Overridden.Description();
                }
                else
                {
                    tag.ValidatedValue = tag.RawValue;
                    tag.ValidatedStatus = Status.Bad.Description();
                }
            }
            else if(tag.RawStatus == Status.Good.ToString())
            {
                // A missing clamp flag counts as "No", and "Yes" is matched without regard to
                // case. Missing limits become -1E20 and 1E20, which in effect means no bound on
                // that side.
                var isClampedOnLL = (tag.ClampLower ?? "No").Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
                var isClampedOnUL = (tag.ClampUpper ?? "No").Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
                var minValue = tag.LowerLimit ?? -1E20;
                var maxValue = tag.UpperLimit ?? 1E20;
                var rawValue = Convert.ToDouble(tag.RawValue);

                // Comparisons are strict, so a value exactly at a limit is Good. Example:
                // LowerLimit 0, raw -5: with clamping the result is 0 (ClampedLL); without
                // clamping but with default 10 it is 10 (Overridden); with neither it stays -5
                // (BelowLL).
                if (rawValue < minValue)
                {
                    if (isClampedOnLL)
                    {
                        tag.ValidatedValue = minValue;
                        tag.ValidatedStatus = Status.ClampedLL.Description();
                    }
                    else
                    {
                        if (tag.DefaultVariableValue != null)
                        {
                            tag.ValidatedValue = tag.DefaultVariableValue;
                            tag.ValidatedStatus = Status.Overridden.Description();
                        }
                        else
                        {
                            tag.ValidatedValue = tag.RawValue;
                            tag.ValidatedStatus = Status.BelowLL.Description();
                        }
                    }
                }
                else if (rawValue > maxValue)
                {
                    if (isClampedOnUL)
                    {
                        tag.ValidatedValue = maxValue;
                        tag.ValidatedStatus = Status.ClampedUL.Description();
                    }
                    else
                    {
                        if (tag.DefaultVariableValue != null)
                        {
                            tag.ValidatedValue = tag.DefaultVariableValue;
                            tag.ValidatedStatus = Status.Overridden.Description();
                        }
                        else
                        {
                            tag.ValidatedValue = tag.RawValue;
                            tag.ValidatedStatus = Status.AboveUL.Description();
                        }
                    }
                }
                else
                {
                    tag.ValidatedValue = tag.RawValue;
                    tag.ValidatedStatus = Status.Good.Description();
                }
            }

            // Unit conversion runs for every DBVL tag whatever its status, so a default or clamped
            // value is converted like a good one.
            ConvertUnits(tag);
        }

        private void ConvertUnits(InputTagModel tag)
        {
            try
            {
                if (tag.CIMIOSource == "DBVL")
                {

                    // Converts the validated number from the tag's units to its model units within
                    // its physical type, using the UOM sheet.
                    tag.AUValue = AUActiveWorkbook.ActiveAUSheets.UOMSheet.Convert(tag.TagPhysicalType, tag.TagUnits, tag.AOLUnits, Convert.ToDouble(tag.ValidatedValue));
                }
                else
                {
                    tag.AUValue = tag.ValidatedValue;
                }
                // VariableUnits is set only after a successful conversion; when conversion throws,
                // both AUValue and VariableUnits keep their earlier contents.
                tag.VariableUnits = tag.AUUnits;
            }
            catch (ArgumentException)
            {
                string error = $"Failed to convert units of {tag.TagName} from {tag.TagUnits} to {tag.AOLUnits}.";
                var found = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Sheet.Range["D:D"].Find(tag.TagName, LookIn: XlFindLookIn.xlValues, LookAt: XlLookAt.xlWhole);
                if (found != null)
                {
                    var row = found.Row;
                    error += $" Please check units(C{row} and H{row}) in {AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name} worksheet.";
                }
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(error);
            }
        }

        private void EvaluateDynamicWeights(IList<InputTagModel> tags)
        {
            foreach (var tag in tags)
            {
                if (!string.IsNullOrWhiteSpace(tag.WeightTag))
                {
                    // The weight source is looked up among the input tags without regard to case;
                    // if several match, the first in list order wins.
                    var weightTag = tags.FirstOrDefault(x=> tag.WeightTag.Equals(x.TagName, StringComparison.InvariantCultureIgnoreCase));
                    if(weightTag != null)
                    {
                        // Only a numeric validated value is accepted, and it becomes the good
                        // weight, bad weight and weight value all at once.
                        if(weightTag.ValidatedValue is double || weightTag.ValidatedValue is int)
                        {
                            tag.GoodWeight = tag.BadWeight = tag.WeightValue = Convert.ToDouble(weightTag.ValidatedValue);
                            continue;
                        }
                    }
                    // This runs both when no tag has the named weight and when that tag's value is
                    // not numeric; only WeightValue is set to -9999, and GoodWeight and BadWeight
                    // keep their earlier values.
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Weight tag {tag.WeightTag} was not found in the Workbook.");
                    tag.WeightValue = -9999;
                }
            }
        }
    }
}
