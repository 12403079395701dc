/*
 * Fills this control's variable-to-tag mappings automatically from a mapping template.
 * AutoSelectVars_Click reads template rows grouped by block type and walks the selector's blocks
 * in parallel. For each block whose type has a group, GetBlockMappings builds one VariableMapping
 * per matching variable path. For DriveList and PumpList blocks, GetBlockName and GetTagPrefix put
 * the name of the indexed drive or pump in front of tags and descriptions. The per-block results
 * are merged under _mappingsLock and their paths pushed back to the selector, and UpdateTag keeps
 * later tag edits in step.
 */
namespace PriraRix.Controls
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class VariableTagMapping : UserControl, IRefresh
    {
        /// <summary>
        /// Serialises the merge of each block's mappings into _mappings, since blocks are handled
        /// on parallel worker threads.
        /// </summary>
        private readonly object _mappingsLock = new object();

        /// <summary>
        /// Only DriveList and PumpList blocks use an indexed name, and the first of the five
        /// patterns that matches decides it. For example, a PumpList path containing "Shaftwork(3)"
        /// resolves "PumpName(3)", and "Main Pump" becomes "Main_Pump". Any other case falls back
        /// to the mapping's TagBlockName.
        /// </summary>
        private string GetBlockName(VariableMapping mapping, dynamic blk, string path)
        {
            string blockType = blk.TypeName;
            if (blockType == "DriveList" || blockType == "PumpList")
            {
                // Group 1 captures the index digits; in the BVvalue form these are the digits
                // after "BV" inside the quotes.
                foreach (var regx in new[] {
                    @"AvailabilityMin[(]([\d]+)[)]",
                    @"AvailabilityMax[(]([\d]+)[)]",
                    @"BVvalue[(]""BV([\d]+)""[)]",
                    @"Shaftwork[(]([\d]+)[)]",
                    @"PowerRequired[(]([\d]+)[)]",
                })
                {
                    var m = Regex.Match(path, regx, RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        // The group holds only digits, so Parse fails only on a number beyond the
                        // int range.
                        var pumpId = int.Parse(m.Groups[1].Value);
                        var pumpName = string.Empty;
                        if (blockType == "DriveList")
                        {
                            pumpName = string.Format("DriveName({0})", pumpId);
                        }
                        else if (blockType == "PumpList")
                        {
                            pumpName = string.Format("PumpName({0})", pumpId);
                        }
                        string name = blk.Resolve(pumpName).Value;
                        name = Regex.Replace(name, @"[\s]+", "_");
                        // An empty name is logged as a warning but still returned, so the tag then
                        // starts with "_".
                        if (string.IsNullOrWhiteSpace(name))
                        {
                            var warningsSheet = AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet;
                            warningsSheet.LogWarning(string.Format("Value of {0}.{1} is empty.\nThe tag name and description need to be prefixed with the name in the model.", blk.GetPath, pumpName));
                        }
                        return name;
                    }
                }
            }
            return mapping.TagBlockName;
        }

        /// <summary>
        /// Uses the same lookup as GetBlockName but without the PowerRequired pattern and without
        /// returning early, so the last matching pattern sets the prefix. Returns an empty string
        /// when nothing matches, which leaves the description unprefixed.
        /// </summary>
        private string GetTagPrefix(dynamic auVar, dynamic blk)
        {
            var prefix = string.Empty;
            string path = auVar.GetPath;
            string blockType = blk.TypeName;
            foreach (var regx in new[] {
                    @"AvailabilityMin[(]([\d]+)[)]",
                    @"AvailabilityMax[(]([\d]+)[)]",
                    @"BVvalue[(]""BV([\d]+)""[)]",
                    @"Shaftwork[(]([\d]+)[)]",
                })
            {
                var m = Regex.Match(path, regx, RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    var pumpId = int.Parse(m.Groups[1].Value);
                    var pumpName = string.Empty;
                    if (blockType == "DriveList")
                    {
                        pumpName = string.Format("DriveName({0})", pumpId);
                    }
                    else if (blockType == "PumpList")
                    {
                        pumpName = string.Format("PumpName({0})", pumpId);
                    }
                    prefix = blk.Resolve(pumpName).Value;
                    prefix = Regex.Replace(prefix, @"[\s]+", "_");
                    if (string.IsNullOrWhiteSpace(prefix))
                    {
                        var warningsSheet = AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet;
                        warningsSheet.LogWarning(string.Format("Value of {0}.{1} is empty.\nThe tag name and description need to be prefixed with the name in the model.", blk.GetPath, pumpName));
                    }
                }
            }
            return prefix;
        }

        /// <summary>
        /// Builds the mappings of one block from its template rows: each row names a variable, or
        /// a pattern with "*", and the tag, description and tag options it gets.
        /// </summary>
        private IDictionary<string, VariableMapping> GetBlockMappings(dynamic blk, VariableTemplate[] templates)
        {
            // Keys are variable paths, compared case-insensitively; a later template row that
            // matches the same path replaces the earlier mapping.
            var mappings = new Dictionary<string, VariableMapping>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var template in templates)
            {
                foreach (var auVar in FindVariables(blk, template.VariableName))
                {
                    string path = auVar.GetPath;
                    var mapping = new VariableMapping(path);
                    var name = GetBlockName(mapping, blk, path);
                    var prefix = GetTagPrefix(auVar, blk);
                    // A blank template tag keeps the mapping's own (a status variable's _STAT tag).
                    mapping.Tag = !string.IsNullOrWhiteSpace(template.Tag) ? name + "_" + template.Tag.Trim() : mapping.Tag ?? name + "_" + mapping.VariableName;
                    // With a prefix "Main_Pump" and a template description "Shaft work", the
                    // result is "Main_Pump Shaft work".
                    mapping.Description = string.IsNullOrWhiteSpace(prefix) ? template.TagDescription : prefix + " " + template.TagDescription;
                    mapping.IsDCSTagAdded = template.DCS;
                    mapping.IsAVTagAdded = template.Averaged;
                    mapping.IsManualTagAdded = template.Manual;
                    mapping.IsVVTagAdded = template.Validated;
                    // A weighting of zero means no weighting factor; any other value turns the
                    // flag on and is stored as is.
                    mapping.IsSWGTFactorAdded = template.Weighting != 0;
                    mapping.SWGTFactor = template.Weighting;
                    mapping.IsRVTagAdded = template.Reconciled;
                    mapping.IsOVTagAdded = template.Optimized;
                    // Time-valued and OD tags are never added by auto-selection, whatever the
                    // template says.
                    mapping.IsTVTagAdded = mapping.IsODTagAdded = false;
                    mappings[path] = mapping;
                }
            }
            return mappings;
        }

        private void AutoSelectVars_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when there are mappings to lose; Cancel leaves everything
            // unchanged.
            if (_mappings.Count > 0 && DialogResult.OK != MessageBox.Show("All selected variables will be cleared.\nPlease click OK to continue.", ExcelUtility.MessageBoxTitle, MessageBoxButtons.OKCancel))
            {
                return;
            }
            IEnumerable<IGrouping<string, VariableTemplate>> blockGroups;
            try
            {
                blockGroups = ReadMappingTemplate();
            }
            catch (Exception)
            {
                MessageBox.Show("Please close file '" + GetMappingTemplatePath() + "' first.", ExcelUtility.MessageBoxTitle);
                return;
            }
            
            // Errors are reset before the run and checked at the end, so warnings logged by the
            // name lookups are gathered for this run only.
            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.ResetErrors();
            _mappings.Clear();
            // Each block is handled on its own worker; the Flowsheet block is skipped.
            Parallel.ForEach(variableSelector1.Blocks, (blkName) =>
            {
                if(blkName == "Flowsheet")
                {
                    return;
                }
                var blk = _au.Resolve(blkName);
                string blockType = blk.TypeName;
                // Picks the first template group whose key equals the block type, ignoring case; a
                // block type with no group adds no mappings.
                var blockGroup = blockGroups.FirstOrDefault(x => x.Key.Equals(blockType, StringComparison.InvariantCultureIgnoreCase));
                if (blockGroup != null)
                {
                    Globals.ThisAddIn.Application.StatusBar = "Getting variables from block " + blkName + "(" + blockType + ")";
                    IDictionary<string, VariableMapping> mappings = GetBlockMappings(blk, blockGroup.ToArray());
                    lock (_mappingsLock)
                    {
                        // Builds a new dictionary from the old entries plus this block's; a path
                        // already present would make ToDictionary throw.
                        this._mappings = _mappings.Concat(mappings).ToDictionary(x => x.Key, x => x.Value);
                    }
                }
            });

            // Runs only after Parallel.ForEach has finished every block, so the selector receives
            // the full set of paths.
            variableSelector1.SelectedVariablePaths = this._mappings.Values.Select(x => x.VariablePath).ToArray();

            // Setting Excel's StatusBar to false hands the status bar back to Excel's default
            // text.
            Globals.ThisAddIn.Application.StatusBar = false;

            AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.CheckErrors();
        }

        /// <summary>
        /// A blank path is ignored. Otherwise the tag is written to the stored mapping for that
        /// path, if one exists. When that path is also the mapping currently shown, the tag is
        /// written to it and to the TagName box too.
        /// </summary>
        internal void UpdateTag(string variablePath, string tag)
        {
            if (string.IsNullOrWhiteSpace(variablePath))
            {
                return;
            }
            if (_mappings.ContainsKey(variablePath))
            {
                _mappings[variablePath].Tag = tag;
            }
            if (_mapping != null && _mapping.VariablePath == variablePath)
            {
                _mapping.Tag = tag; TagName.Text = tag;
            }
        }

        /// <summary>
        /// Passes the selection straight to the variable selector.
        /// </summary>
        public void SelectVariable(string path)
        {
            variableSelector1.SelectVariable(path);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on an explicit dispose, not from a
            // finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
