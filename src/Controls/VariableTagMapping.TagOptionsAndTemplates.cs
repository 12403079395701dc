/*
 * Keeps the mapping being edited (_mapping) in step with the option checkboxes and text fields,
 * and enables or disables dependent controls as options change. The numeric text handlers store
 * parsed values and put back the last stored value on bad input, while several text handlers write
 * only while their control has focus, so text set by code does not overwrite the mapping.
 * AddVariables_Click turns every mapping into a data model in parallel and writes the sorted
 * models to the tag dictionary sheet, with error reset before and error checking after. The
 * remaining methods find or create a CSV mapping template, parse it into groups by block type, and
 * resolve template variable names, including * wildcards, against a block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

using System.Globalization;
using System.Reflection;

namespace PriraRix.Controls
{
    public partial class VariableTagMapping : UserControl, IRefresh
    {
        private void IsManualTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsManualTagAdded = IsManualTagAdded.Checked;

            ManualValueText.Enabled = !string.IsNullOrWhiteSpace(TagName.Text) && IsManualTagAdded.Checked;
            ManualValues.Enabled = !string.IsNullOrWhiteSpace(TagName.Text) && IsManualTagAdded.Checked;
            // Choosing manual entry clears the DCS and V tag options, so manual is the only source
            // of these three. The manual value is seeded from the resolved variable only when none
            // is stored yet, so an earlier entry survives toggling the option off and on. Resolve
            // may return null, and then nothing is seeded.
            if (IsManualTagAdded.Checked)
            {
                IsDCSTagAdded.Checked = IsVTagAdded.Checked = false;
                var v = AUActiveWorkbook.ActiveAUHelper.Resolve(_mapping.VariablePath);
                if (v != null && _mapping.ManualValue == null)
                {
                    _mapping.ManualValue = v.Value;
                }

                ManualValueText.Text = _mapping.ManualValue?.ToString();
                // The list item is matched by its string form, so it is selected only when an
                // item's text equals ManualValue.ToString().
                ManualValues.SelectedItem = _mapping.ManualValue?.ToString();
            }
            // Weighting options are offered only for a named tag whose source is the V tag or
            // manual entry. The factor and formula fields then need their checkbox to be both
            // enabled and checked.
            IsDWTAdded.Enabled = IsSWTFactorAdded.Enabled = !string.IsNullOrWhiteSpace(TagName.Text) && (IsVTagAdded.Checked || IsManualTagAdded.Checked);
            SWTFactor.Enabled = IsSWTFactorAdded.Enabled && IsSWTFactorAdded.Checked;
            WeightingFormula.Enabled = DefaultWeightValue.Enabled = IsDWTAdded.Enabled && IsDWTAdded.Checked;
        }

        private void ManualValueText_TextChanged(object sender, EventArgs e)
        {
            // The focus check skips text set by code (such as the assignment in the
            // checked-changed handler), so only typing changes the mapping.
            if(ManualValueText.Focused)
            {
                // Right-aligned text is treated as a number. Blank clears the value, text that
                // parses is stored as a double, and anything else is rolled back. For example,
                // typing "12a" after "12" puts "12" back with the caret at the end.
                if (ManualValueText.TextAlign == HorizontalAlignment.Right)
                {
                    if (string.IsNullOrWhiteSpace(ManualValueText.Text))
                    {
                        _mapping.ManualValue = null;
                        return;
                    }
                    if (double.TryParse(ManualValueText.Text, out double v))
                    {
                        _mapping.ManualValue = v;
                        return;
                    }

                    // Setting Text raises this handler again while the box still has focus. The
                    // restored text is normally blank or numeric, so the second pass stores the
                    // same value and returns.
                    ManualValueText.Text = _mapping.ManualValue?.ToString();
                    ManualValueText.SelectionStart = ManualValueText.Text.Length;
                    return;
                }

                // Left-aligned text is stored unparsed as a string.
                if (ManualValueText.TextAlign == HorizontalAlignment.Left)
                {
                    _mapping.ManualValue = ManualValueText.Text;
                }
            }
        }

        private void ManualValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(ManualValues.Focused)
            {
                _mapping.ManualValue = ManualValues.SelectedItem;
            }
        }

        /// <summary>
        /// The SWT factor and the DWT weighting exclude each other. Checking one sets the other to
        /// unchecked, which raises that checkbox's own handler, and that handler updates the
        /// mapping and the enabled states.
        /// </summary>
        private void IsSWTFactorAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsSWGTFactorAdded = IsSWTFactorAdded.Checked;
            SWTFactor.Enabled = IsSWTFactorAdded.Enabled && IsSWTFactorAdded.Checked;

            if (IsSWTFactorAdded.Checked)
            {
                IsDWTAdded.Checked = false;
            }
        }

        /// <summary>
        /// This handler has no focus check, so it also runs when code sets the text. Blank stores
        /// 0, text that parses in the current culture is stored, and other text reverts. For
        /// example, "1.5x" goes back to the stored 1.5.
        /// </summary>
        private void SWTFactor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SWTFactor.Text))
            {
                _mapping.SWGTFactor = 0;
                return;
            }
            if (double.TryParse(SWTFactor.Text, out double v))
            {
                _mapping.SWGTFactor = v;
                return;
            }

            SWTFactor.Text = _mapping.SWGTFactor.ToString();
            SWTFactor.SelectionStart = SWTFactor.Text.Length;
            return;
        }

        private void IsDWTAdded_CheckedChanged(object sender, EventArgs e)
        {
            if(IsDWTAdded.Checked)
            {
                IsSWTFactorAdded.Checked = false;
            }
            _mapping.IsDWGTTagAdded = IsDWTAdded.Checked;
            // The formula and default fields need a tag name, and the DWT checkbox must be both
            // checked and enabled.
            WeightingFormula.Enabled = DefaultWeightValue.Enabled = !string.IsNullOrWhiteSpace(TagName.Text) && IsDWTAdded.Checked && IsDWTAdded.Enabled;
        }

        private void WeightingFormula_TextChanged(object sender, EventArgs e)
        {
            if (WeightingFormula.Focused)
            {
                _mapping.DWGTTagFormula = WeightingFormula.Text;
            }
        }

        /// <summary>
        /// Follows the same blank-to-0, parse-or-revert rule as the SWT factor field.
        /// </summary>
        private void DefaultWeightValue_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DefaultWeightValue.Text))
            {
                _mapping.DWGTTagDefaultValue = 0;
                return;
            }
            if (double.TryParse(DefaultWeightValue.Text, out double v))
            {
                _mapping.DWGTTagDefaultValue = v;
                return;
            }

            DefaultWeightValue.Text = _mapping.DWGTTagDefaultValue.ToString();
            DefaultWeightValue.SelectionStart = DefaultWeightValue.Text.Length;
            return;
        }

        private void IsRVTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsRVTagAdded = IsRVTagAdded.Checked;
            // The OD tag is offered only when the OV option is enabled and checked and at least
            // one of RV, TV or V is checked. The same expression is recomputed in each of these
            // handlers, so a change to the rule must be made in all of them.
            IsODTagAdded.Enabled = (IsRVTagAdded.Checked || IsTVTagAdded.Checked || IsVTagAdded.Checked) && IsOVTagAdded.Enabled && IsOVTagAdded.Checked;
        }

        private void IsOVTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsOVTagAdded = IsOVTagAdded.Checked;
            IsODTagAdded.Enabled = (IsRVTagAdded.Checked || IsTVTagAdded.Checked || IsVTagAdded.Checked) && IsOVTagAdded.Enabled && IsOVTagAdded.Checked;
        }

        private void IsODTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsODTagAdded = IsODTagAdded.Checked;
        }

        private void IsTVTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsTVTagAdded = IsTVTagAdded.Checked;
            IsODTagAdded.Enabled = (IsRVTagAdded.Checked || IsTVTagAdded.Checked || IsVTagAdded.Checked) && IsOVTagAdded.Enabled && IsOVTagAdded.Checked;
        }

        private void AddVariables_Click(object sender, EventArgs e)
        {
            
            // Errors are reset first and checked last, so the check covers only problems found
            // during this conversion.
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.ResetErrors();
            var models = new ConcurrentBag<TagDictionaryDataModel>();

            // Keys are copied to an array before the parallel loop. Results go into a
            // ConcurrentBag because several threads add at once, and the bag keeps no order, which
            // is why the models are sorted by VariablePath before the update.
            Parallel.ForEach(_mappings.Keys.ToArray(), (path) =>
            {
                var mapping = GetVariableMapping(path);
                models.Add(mapping.ToTagDictionaryDataModel());
            });

            // With no mappings the sheet is cleared explicitly, and Update then receives an empty
            // sequence.
            if (models.Count == 0)
            {
                AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.Clear(false);
            }

            AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.Update(models.OrderBy(x => x.VariablePath));
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.CheckErrors();
        }

        private void ValidationFormula_TextChanged(object sender, EventArgs e)
        {
            if(ValidationFormula.Focused)
            {
                _mapping.VVTagFormula = ValidationFormula.Text;
            }
        }

        private void ValidationFormula_Enter(object sender, EventArgs e)
        {
            // Null mapping entries and the mapping being edited are left out. The suggestion list
            // holds every non-blank tag of the other mappings plus only the AV and DCS tags of the
            // current one. Duplicates are kept.
            var otherMappings = _mappings.Values.Where(x=> x != null).Where(x => x.VariablePath != _mapping.VariablePath);
            var listItems = otherMappings.Select(x => x.DCSTag).Concat(
                 otherMappings.Select(x => x.ValidatedTag)).Concat(
                 otherMappings.Select(x => x.ManualTag)).Concat(
                 otherMappings.Select(x => x.AVTag)).Concat(
                 otherMappings.Select(x => x.RVTag)).Concat(
                 otherMappings.Select(x => x.OVTag)).Concat(
                 otherMappings.Select(x => x.TVTag)).Concat(
                 otherMappings.Select(x => x.ODTag)).Where(x => !string.IsNullOrWhiteSpace(x));

            if (!string.IsNullOrWhiteSpace(_mapping.AVTag))
            {
                listItems = listItems.Concat(new[] { _mapping.AVTag });
            }
            if (!string.IsNullOrWhiteSpace(_mapping.DCSTag))
            {
                listItems = listItems.Concat(new[] { _mapping.DCSTag });
            }
            ValidationFormula.ListItems = listItems.ToArray();
        }

        private string GetMappingTemplatePath()
        {
            // The template is kept beside the workbook and is created only when missing, so an
            // existing copy is never overwritten.
            var templateName = "Variable-Tag Mapping Template.csv";
            var path = Path.Combine(Path.GetDirectoryName(_au.Path), templateName);
            if (!File.Exists(path))
            {
                // The source folder is read from a 64-bit HKLM key named by the running assembly's
                // major.minor version, for example "3.2".
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                var versionKey = string.Join(".", version.Major.ToString(), version.Minor.ToString());
                string modFilePath;
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (var subKey = baseKey.OpenSubKey(@"SOFTWARE\BelneLia\Aspen Utilities\" + versionKey + "\\Dash"))
                    modFilePath = subKey.GetValue("ModFilePath") as string;
                var templatePath = Path.Combine(modFilePath, templateName);
                var csvListSeparator = ",";
                var listSeparator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
                // If the culture's list separator is a comma, the file is copied as is. Otherwise
                // every comma is replaced, including commas inside quoted fields. For example,
                // with ";" the line "A,B" becomes "A;B".
                if (listSeparator == csvListSeparator)
                {
                    File.Copy(templatePath, path);
                    return path;
                }
                var text = File.ReadAllText(templatePath);
                text = text.Replace(csvListSeparator, listSeparator);
                File.WriteAllText(path, text);
            }
            return path;
        }

        private IEnumerable<IGrouping<string, VariableTemplate>> ReadMappingTemplate()
        {
            // Lines are split on the same culture separator the template was written with. The
            // header row is skipped.
            var listSeparator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
            // ReadAllLines reads the file at once, but the Select and GroupBy run lazily. A row
            // with fewer than 12 fields, or a bad weighting, therefore throws only when the caller
            // enumerates the groups.
            var templates = File.ReadAllLines(GetMappingTemplatePath())
                    .Skip(1)
                    .Select(x => x.Split(listSeparator.ToCharArray()))
                    .Select(x => new VariableTemplate
                    {
                        BlockType = x[0].Trim(),
                        VariableName = x[1].Trim('"', ' ').Replace("\"\"", "\""),
                        TagDescription = x[2],
                        Specification = x[3],
                        Weighting = double.Parse(x[4], System.Globalization.CultureInfo.InvariantCulture),
                        DCS = (x[5] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase),
                        Averaged = (((x[5] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase)) && ((x[6] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase))),
                        Manual = (x[7] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase),
                        Validated = (x[8] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase),
                        Reconciled = (x[9] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase),
                        Optimized = (x[10] ?? string.Empty).Equals("Y", StringComparison.InvariantCultureIgnoreCase),
                        Tag = x[11]
                    })
                    .GroupBy(x => x.BlockType);
            return templates;
        }

        private IEnumerable<dynamic> FindVariables(dynamic blk, string varName)
        {
            var vars = new List<dynamic>();
            try
            {
                // A name containing * returns every match from FindMatchingVariables, while any
                // other name resolves to a single entry.
                if (varName.Contains("*"))
                {
                    dynamic matches = blk.FindMatchingVariables(varName);
                    foreach (var v in (System.Collections.IEnumerable)matches)
                    {
                        vars.Add(v);
                    }
                }
                else
                {
                    var v = blk.Resolve(varName);
                    vars.Add(v);
                }
            }
            catch (Exception)
            {
                // Any exception returns whatever was collected so far, possibly nothing. An error
                // is logged unless the name has the form AvailabilityMin(n) or AvailabilityMax(n),
                // such as "AvailabilityMax(3)", which fails silently.
                if (!Regex.IsMatch(varName, @"^AvailabilityMin[(]\d+[)]$", RegexOptions.IgnoreCase) &&
                    !Regex.IsMatch(varName, @"^AvailabilityMax[(]\d+[)]$", RegexOptions.IgnoreCase))
                {
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError(string.Format("{0} is not a valid variable of block {1}({2}).", varName, blk.GetPath, blk.TypeName));
                }
            }
            return vars;
        }
    }
}
