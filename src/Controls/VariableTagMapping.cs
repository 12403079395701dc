/*
 * Edits the tag settings for each selected model variable and keeps them in a case-insensitive
 * dictionary from variable path to mapping. On load and in RefreshData, the tag dictionary sheet's
 * rows are turned into mappings in parallel. Rows whose units are not in the mapping's unit list
 * get marked in the sheet, and the selector is then filled with the collected paths. Selector
 * events add and remove paths; a change of selection builds that path's mapping on demand, makes
 * it the current mapping and fills the fields from it. Field handlers write each edit back into
 * the current mapping, and SetTagGroupState enables fields by whether a tag name is set and which
 * boxes are checked.
 */
namespace PriraRix.Controls
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using PriraRix.Forms;
    using System.Drawing;

    public partial class VariableTagMapping : UserControl, IRefresh
    {
        /// <summary>
        /// Keys are variable paths compared case-insensitively, so "A.B" and "a.b" share one entry.
        /// A null value marks a path that the selector added but whose mapping GetVariableMapping
        /// has not built yet.
        /// </summary>
        private IDictionary<string, VariableMapping> _mappings = new ConcurrentDictionary<string, VariableMapping>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Assigned only in the Load handler, so RefreshData must not run before the control has
        /// loaded.
        /// </summary>
        private AUHelper _au;
        /// <summary>
        /// The mapping shown in the fields; the change handlers write every edit into it, so it
        /// must be set before they run.
        /// </summary>
        private VariableMapping _mapping;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private VariableSelector variableSelector1;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel7;
        private CheckBox IsTVTagAdded;
        private CheckBox IsRVTagAdded;
        private CheckBox IsOVTagAdded;
        private TextBox DefaultWeightValue;
        private Label label7;
        private Label label4;
        private Label label2;
        private TextBox WeightingFormula;
        private Label label6;
        private Label label1;
        private Label label3;
        private TextBox VariablePath;
        private TextBox TagDescription;
        private CheckBox IsVTagAdded;
        private CheckBox IsManualTagAdded;
        private CheckBox IsSWTFactorAdded;
        private TextBox TagName;
        private Label label8;
        private TableLayoutPanel tableLayoutPanel2;
        private Button AutoSelectVars;
        private Button AddVariables;
        private Panel panel1;
        private CheckBox IsAVTagAdded;
        private CheckBox IsDWTAdded;
        private TextBox SWTFactor;
        private PopupTextBox ValidationFormula;
        private CheckBox IsDCSTagAdded;
        private TextBox DCSTagName;
        private Label label9;
        private Panel panel2;
        private Label label5;
        private ComboBox TagUnits;
        private CheckBox IsODTagAdded;
        private Panel panel3;
        private TextBox ManualValueText;
        private ComboBox ManualValues;

        public VariableTagMapping()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_COMPOSITED makes Windows paint the control and its children in one
                // double-buffered pass, which cuts flicker when many fields change at once.
                var result = base.CreateParams;
                result.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED
                return result;
            }
        }

        public void RefreshData()
        {
            // Block list is reassigned in case the model changed since the last load.
            variableSelector1.Blocks = _au.Blocks;

            var tagDictionarySheet = AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet;
            var tagDictionary = tagDictionarySheet.ToList<TagDictionaryDataModel>();

            // Nothing is reloaded when the sheet's rows name just the selected variables. The
            // sheet is then treated as already loaded.
            if (tagDictionary == null || tagDictionary.Count == 0 || tagDictionary.Count == variableSelector1.SelectedVariablePaths.Count() && tagDictionary.All(x => variableSelector1.SelectedVariablePaths.Contains(x.VariablePath, StringComparer.InvariantCultureIgnoreCase)))
            {
                return;
            }

            // Row failures are collected rather than thrown, so one bad row does not stop the
            // others from loading.
            ConcurrentQueue<Exception> exceptions = new ConcurrentQueue<Exception>();

            // The rows are processed in parallel, so the mapping dictionary must stay concurrent.
            // The sheet's data start at row 2, so list index ind is sheet row ind + 2.
            Parallel.ForEach(tagDictionary, (tag, pls, ind) =>
            {
                try
                {
                    // Rows without a variable path are skipped and neither stored nor reported.
                    if (string.IsNullOrEmpty(tag.VariablePath))
                    {
                        return;
                    }

                    var mapping = new VariableMapping(tag);
                    // A mapping is flagged when its unit list is null, empty or lacks the row's
                    // units (compared case-insensitively). It is still stored, so the user can
                    // pick valid units later.
                    if (mapping.UnitsList == null || mapping.UnitsList.Length == 0 || !mapping.UnitsList.Contains(tag.TagUnits, StringComparer.OrdinalIgnoreCase))
                    {
                        // Column 4 is column D. For the first list item, ind is 0, so the note
                        // goes to D2 and the same cell gets the "Errors" style.
                        tagDictionarySheet.Sheet.Cells[ind + 2, 4] = "Update this field.";
                        tagDictionarySheet.Sheet.Range["D" + (ind + 2).ToString()].Style = "Errors";
                    }
                    // Indexer assignment, not Add, so a repeated path in the sheet, or one already
                    // loaded, is overwritten by the last row processed instead of throwing.
                    _mappings[tag.VariablePath] = mapping;
                }
                catch (Exception ex)
                {
                    // The original message is kept, and the sheet row and the row's text go into
                    // the inner exception.
                    exceptions.Enqueue(new Exception(ex.Message, new Exception(string.Format("Row: {0}{1}Details: {2}", ind + 2, Environment.NewLine, tag.ToString()))));
                }
            });

            // The selector is filled from every mapping collected so far. These include mappings
            // from earlier loads and from manual selections, whose mapping may not be built yet.
            variableSelector1.SelectedVariablePaths = _mappings.Keys.ToArray();

            if (exceptions.Count > 0)
            {
                // A fixed message is shown once, however many rows failed; the collected
                // exceptions themselves are not displayed.
                MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file.", ExcelUtility.MessageBoxTitle);
            }
        }

        void VariableTagsMappings_Load(object sender, EventArgs e)
        {
            // Options are set on VariableMapping before any mapping is built below, since mappings
            // are created from here on.
            VariableMapping.Options = AUActiveWorkbook.ActiveOptionsDlg;

            // No variable is shown yet, so TagName and VariablePath are empty and this disables
            // every tag field.
            SetTagGroupState();

            _au = AUActiveWorkbook.ActiveAUHelper;

            variableSelector1.Blocks = _au.Blocks;
            variableSelector1.LoadVariables = _au.LoadMappingVariables;
            // The handlers are attached before SelectedVariablePaths is assigned below.
            variableSelector1.SelectedVariablePathAdded += VariableSelector1_SelectedVariablePathAdded;
            variableSelector1.SelectedVariablePathRemoved += VariableSelector1_SelectedVariablePathRemoved;
            variableSelector1.SelectedVariablePathChanged += VariableSelector1_SelectedVariablePathChanged;
            
            var tagDictionarySheet = AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet;
            var tagDictionary = tagDictionarySheet.ToList<TagDictionaryDataModel>();

            if (tagDictionary == null || tagDictionary.Count == 0)
            {
                return;
            }

            ConcurrentQueue<Exception> exceptions = new ConcurrentQueue<Exception>();
            
            Parallel.ForEach(tagDictionary, (tag, pls, ind) =>
            {
                try
                {
                    if (string.IsNullOrEmpty(tag.VariablePath))
                    {
                        return;
                    }

                    var mapping = new VariableMapping(tag);
                    if (mapping.UnitsList == null || mapping.UnitsList.Length == 0 || !mapping.UnitsList.Contains(tag.TagUnits, StringComparer.OrdinalIgnoreCase))
                    {
                        tagDictionarySheet.Sheet.Cells[ind + 2, 4] = "Update this field.";
                        tagDictionarySheet.Sheet.Range["D" + (ind + 2).ToString()].Style = "Errors";
                    }
                    _mappings[tag.VariablePath] = mapping;
                }
                catch (Exception ex)
                {
                    exceptions.Enqueue(new Exception(ex.Message, new Exception(string.Format("Row: {0}{1}Details: {2}", ind + 2, Environment.NewLine, tag.ToString()))));
                }
            });

            // Paths come from the stored mappings here, whereas RefreshData takes the dictionary
            // keys.
            variableSelector1.SelectedVariablePaths = _mappings.Values.Select(x => x.VariablePath).ToArray();

            if (exceptions.Count > 0)
            {
                MessageBox.Show("The variables highlighted do not exist in current Aspen Utilities file.", ExcelUtility.MessageBoxTitle);
            }
        }

        void VariableSelector1_SelectedVariablePathRemoved(string path)
        {
            // Removing drops any edits made to that path's mapping.
            _mappings.Remove(path);
        }

        void VariableSelector1_SelectedVariablePathAdded(string path)
        {
            // IDictionary.Add throws if the key is already present (case-insensitively), so each
            // path must reach this handler only once. The null value defers building the mapping
            // until the path is selected.
            _mappings.Add(path, null);
        }

        void VariableSelector1_SelectedVariablePathChanged(string path)
        {
            // Builds and stores the mapping on first selection. It returns an unstored empty
            // mapping when the path is blank.
            var mapping = GetVariableMapping(path);
            // Any change handler that runs while the fields below are filled writes into _mapping,
            // so it is switched to the new mapping first.
            _mapping = mapping;

            VariablePath.Text = mapping.VariablePath;
            // Bold marks a variable whose mapping reports IsInput.
            VariablePath.Font = new Font(VariablePath.Font, mapping.IsInput ? FontStyle.Bold : FontStyle.Regular);
            TagDescription.Text = mapping.Description;
            TagName.Text = mapping.Tag;

            // Called after TagName and VariablePath are filled, because it decides enablement from
            // their text.
            SetTagGroupState();

            TagUnits.BeginUpdate();
            TagUnits.Items.Clear();
            // The list is rebuilt for each variable. If the stored units are not among the items,
            // SelectedItem stays empty.
            if (mapping.UnitsList != null) TagUnits.Items.AddRange(mapping.UnitsList);
            TagUnits.SelectedItem = mapping.TagUnits;
            TagUnits.EndUpdate();

            IsDCSTagAdded.Checked = mapping.IsDCSTagAdded;
            DCSTagName.Text = mapping.DCSTag;

            IsAVTagAdded.Checked = mapping.IsAVTagAdded;

            IsVTagAdded.Checked = mapping.IsVVTagAdded;
            ValidationFormula.Text = mapping.VVTagFormula;

            IsManualTagAdded.Checked = mapping.IsManualTagAdded;

            // The variable's base type chooses the manual-value editor: a text box, a drop-down of
            // valid values, or neither for other types.
            var resolvedObject = AUActiveWorkbook.ActiveAUHelper.Resolve(path);
            var baseType = (string)resolvedObject.BaseTypeName;

            // Both editors are hidden and the list cleared first, so nothing from the previous
            // variable stays visible.
            ManualValueText.Visible = false;
            ManualValues.Visible = false;
            ManualValues.Items.Clear();
            ManualValues.Text = string.Empty;
            if(baseType == "RealVariable" || baseType == "RealParameter" || baseType == "IntegerParameter")
            {
                // Numeric base types get a right-aligned text box; a null manual value shows as an
                // empty box.
                ManualValueText.TextAlign = HorizontalAlignment.Right;
                ManualValueText.Visible = true;
                ManualValueText.Text = (mapping.ManualValue ?? string.Empty).ToString();
            }
            else if(baseType == "StringParameter" || baseType == "LogicalParameter" || baseType == "ComponentListName")
            {
                var count = (int)resolvedObject.ValidValues.Count;
                if(count > 0)
                {
                    ManualValues.Visible = true;

                    // The valid-values collection is indexed from 1, so the loop runs from 1 to
                    // count inclusive.
                    for(int i = 1; i <= count; i++)
                    {
                        ManualValues.Items.Add(resolvedObject.ValidValues.Items(i));
                    }

                    if(mapping.ManualValue != null)
                    {
                        foreach (var item in ManualValues.Items)
                        {
                            // The stored value is matched by its string form, ignoring case. When
                            // nothing matches, no item is selected.
                            if (item.ToString().Equals(mapping.ManualValue.ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                ManualValues.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A string, logical or component-list type without valid values falls back to
                    // a free, left-aligned text box.
                    ManualValueText.TextAlign = HorizontalAlignment.Left;
                    ManualValueText.Visible = true;
                    ManualValueText.Text = (mapping.ManualValue ?? string.Empty).ToString();
                }
            }

            IsSWTFactorAdded.Checked = mapping.IsSWGTFactorAdded;
            SWTFactor.Text = mapping.SWGTFactor.ToString();

            IsDWTAdded.Checked = mapping.IsDWGTTagAdded;
            WeightingFormula.Text = mapping.DWGTTagFormula;
            DefaultWeightValue.Text = mapping.DWGTTagDefaultValue.ToString();

            IsRVTagAdded.Checked = mapping.IsRVTagAdded;
            IsTVTagAdded.Checked = mapping.IsTVTagAdded;
            IsOVTagAdded.Checked = mapping.IsOVTagAdded;
            IsODTagAdded.Checked = mapping.IsODTagAdded;
        }

        VariableMapping GetVariableMapping(string path)
        {
            // Blank paths get a fresh mapping that is not stored, so edits to it are kept nowhere.
            if (string.IsNullOrWhiteSpace(path))
            {
                return new VariableMapping();
            }

            // Throws if the path was never added to the dictionary, so callers must only pass
            // paths known from loading or from the Added event.
            var mapping = _mappings[path];
            if (mapping == null)
            {
                mapping = new VariableMapping(path);
                _mappings[path] = mapping;
            }

            return mapping;
        }
        
        void SetTagGroupState()
        {
            // A field counts as available once a tag name exists, not merely when a variable is
            // selected; only TagName itself depends on the path.
            var isVariableSelected = !string.IsNullOrEmpty(TagName.Text);
            TagName.Enabled = !string.IsNullOrEmpty(VariablePath.Text);
            TagDescription.Enabled = isVariableSelected;
            TagUnits.Enabled = isVariableSelected;

            IsDCSTagAdded.Enabled = isVariableSelected;

            // DCS tag name and AV box need the DCS box to be checked as well.
            DCSTagName.Enabled = isVariableSelected && IsDCSTagAdded.Checked;

            IsAVTagAdded.Enabled = isVariableSelected && IsDCSTagAdded.Checked;

            IsVTagAdded.Enabled = isVariableSelected;
            IsManualTagAdded.Enabled = isVariableSelected;

            ManualValueText.Enabled = isVariableSelected && IsManualTagAdded.Checked;
            ManualValues.Enabled = isVariableSelected && IsManualTagAdded.Checked;
            
            ValidationFormula.Enabled = isVariableSelected && IsVTagAdded.Checked;

            // Both weighting groups need a VV or manual tag. Each group's own fields also need its
            // box to be checked and enabled.
            IsSWTFactorAdded.Enabled = isVariableSelected && (IsVTagAdded.Checked || IsManualTagAdded.Checked);
            SWTFactor.Enabled = isVariableSelected && IsSWTFactorAdded.Checked && IsSWTFactorAdded.Enabled;

            IsDWTAdded.Enabled = isVariableSelected && (IsVTagAdded.Checked || IsManualTagAdded.Checked);
            WeightingFormula.Enabled = DefaultWeightValue.Enabled = isVariableSelected && IsDWTAdded.Checked && IsDWTAdded.Enabled;

            IsRVTagAdded.Enabled = isVariableSelected;
            IsTVTagAdded.Enabled = isVariableSelected;
            IsOVTagAdded.Enabled = isVariableSelected;
            // OD needs the OV box and at least one of RV, TV or VV to be checked.
            IsODTagAdded.Enabled = isVariableSelected && (IsRVTagAdded.Checked || IsTVTagAdded.Checked || IsVTagAdded.Checked) && IsOVTagAdded.Checked;
        }

        private void TagDescription_TextChanged(object sender, EventArgs e)
        {
            _mapping.Description = TagDescription.Text;
        }

        private void TagName_TextChanged(object sender, EventArgs e)
        {
            var options = AUActiveWorkbook.ActiveOptionsDlg;
            // Room for the tag is 254 minus the prefix and the longest suffix. For example, a
            // 3-character prefix and a longest suffix of 5 allow 246 characters, and typing a
            // 247th reverts the box.
            if (TagName.Text.Length > (254 - options.TagPrefix.Length - (new[] { options.DCSSuffix.Length, options.AUAVSuffix.Length, options.AUMISuffix.Length,
                                                                              options.AUVVSuffix.Length, options.WGTDSuffix.Length, options.WGTVSuffix.Length,
                                                                              options.AURVSuffix.Length, options.AUOVSuffix.Length, options.AUTVSuffix.Length,
                                                                              options.AUODSuffix.Length }.Max())))
            {
                // Reverting to the stored tag raises this handler again with text that already
                // passed. Putting the caret at the end keeps typing in place.
                TagName.Text = _mapping.Tag;
                TagName.SelectionStart = TagName.Text.Length;
                System.Windows.Forms.MessageBox.Show("The tag name(include prefix and suffix) is longer than maximum allowable length: 254.", ExcelUtility.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Text holding any character outside the allowed set is reverted silently, with no
            // message.
            if (!Regex.IsMatch(TagName.Text, @"^[a-z0-9\s$+-.,:_\\/%()~]*$", RegexOptions.IgnoreCase))
            {
                TagName.Text = _mapping.Tag;
                TagName.SelectionStart = TagName.Text.Length;
                return;
            }

            // The mapping stores the trimmed text, while the box keeps what was typed.
            _mapping.Tag = TagName.Text.Trim();
            SetTagGroupState();

            // These boxes are re-read from the mapping so they show the values it returns for the
            // new tag.
            ValidationFormula.Text = _mapping.VVTagFormula;
            WeightingFormula.Text = _mapping.DWGTTagFormula;
            DCSTagName.Text = _mapping.DCSTag;
        }

        private void TagUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared list or units not in it select nothing, which keeps the stored units.
            if (TagUnits.SelectedItem != null)
                _mapping.TagUnits = TagUnits.SelectedItem.ToString();
        }

        private void TagUnits_TextChanged(object sender, EventArgs e)
        {
            // Text that matches no item leaves the index at -1, so typed text is replaced by the
            // stored units. In effect only list items can be chosen.
            if (TagUnits.SelectedIndex == -1)
            {
                TagUnits.Text = _mapping.TagUnits;
                TagUnits.SelectionStart = TagUnits.Text.Length;
            }
        }

        void IsDCSTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsDCSTagAdded = IsDCSTagAdded.Checked;

            // DCS and manual tags exclude each other, so checking DCS clears the manual box.
            if(IsDCSTagAdded.Checked)
            {
                IsManualTagAdded.Checked = false;
            }

            DCSTagName.Text = _mapping.DCSTag;

            ValidationFormula.Text = _mapping.VVTagFormula;

            // Only the DCS-dependent fields are re-enabled here, rather than all groups through
            // SetTagGroupState.
            IsAVTagAdded.Enabled = IsDCSTagAdded.Enabled && IsDCSTagAdded.Checked;
            
            DCSTagName.Enabled = IsDCSTagAdded.Enabled && IsDCSTagAdded.Checked;
        }

        private void DCSTagName_TextChanged(object sender, EventArgs e)
        {
            // Writes happen only while the box has focus. This keeps the assignments made
            // elsewhere in this class, while another control has focus, from overwriting the
            // mapping's DCS tag.
            if (DCSTagName.Focused)
            {
                _mapping.DCSTag = DCSTagName.Text;
                ValidationFormula.Text = _mapping.VVTagFormula;
            }
        }

        private void IsAVTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsAVTagAdded = IsAVTagAdded.Checked;
            // The validation formula is shown again after the AV flag changes, as read back from
            // the mapping.
            ValidationFormula.Text = _mapping.VVTagFormula;
        }

        private void IsVTagAdded_CheckedChanged(object sender, EventArgs e)
        {
            _mapping.IsVVTagAdded = IsVTagAdded.Checked;

            // VV and manual tags exclude each other, so checking VV clears the manual box.
            if (IsVTagAdded.Checked)
            {
                IsManualTagAdded.Checked = false;
            }
            
            ValidationFormula.Enabled = !string.IsNullOrWhiteSpace(TagName.Text) && IsVTagAdded.Checked;

            // The SWT and DWT groups share the same rule: a tag name plus a VV or manual tag.
            IsSWTFactorAdded.Enabled = IsDWTAdded.Enabled = !string.IsNullOrWhiteSpace(TagName.Text) && (IsVTagAdded.Checked || IsManualTagAdded.Checked);
            SWTFactor.Enabled = IsSWTFactorAdded.Enabled && IsSWTFactorAdded.Checked;
            WeightingFormula.Enabled = DefaultWeightValue.Enabled = IsDWTAdded.Enabled && IsDWTAdded.Checked;

            // OD is re-evaluated because VV is one of the boxes that allows it, along with RV and
            // TV, and it also needs OV to be checked and enabled.
            IsODTagAdded.Enabled = (IsRVTagAdded.Checked || IsTVTagAdded.Checked || IsVTagAdded.Checked) && IsOVTagAdded.Enabled && IsOVTagAdded.Checked;
        }
    }
}
