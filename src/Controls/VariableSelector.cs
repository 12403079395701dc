/*
 * A user control for picking variables in three lists: blocks, the variables of the chosen block,
 * and the chosen variable paths. Setting Blocks fills and filters the block list, and selecting a
 * block calls the LoadVariables delegate to fetch that block's variable names. Adding moves names
 * out of the variable list into _selectedVarPaths as "block.name" and raises
 * SelectedVariablePathAdded; removing reverses this and raises SelectedVariablePathRemoved. Each
 * list shows only entries matching its wildcard filter box. Batch moves set _isBusy so
 * SelectedVariablePathChanged fires once at the end rather than once for each selection change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PriraRix.Controls
{
    public partial class VariableSelector : UserControl, IRefresh
    {
        /// <summary>
        /// Backs SelectedVariablePathsVisisble; VariableList_DoubleClick adds variables only while
        /// this is true.
        /// </summary>
        private bool selectedVariablePathsVisible = true;
        private bool selectedVariableListSorted = true;

        /// <summary>
        /// Master list of chosen paths; SelectedVariableList holds only the entries that pass
        /// SelectedVariableFilter, so a filtered-out path stays chosen while hidden.
        /// </summary>
        private IList<string> _selectedVarPaths = new List<string>();

        public VariableSelector() => InitializeComponent();

        /// <summary>
        /// Empty string when no block is selected; callers build paths from it, so a path may then
        /// begin with a bare ".".
        /// </summary>
        public string SelectedBlock => (BlockList.SelectedItem ?? string.Empty).ToString();

        public string[] SelectedVariables => VariableList.SelectedItems.Cast<string>().ToArray();

        public string[] Blocks
        {
            // Returns a fresh array, or null until a value has been assigned.
            get => _blocks?.ToArray();
            set
            {
                // Copies the input, so later changes to the caller's array leave the list
                // untouched; FilterBlock then rebuilds the list and selects its first block.
                _blocks = value == null ? null : new List<string>(value);
                FilterBlock();
                BlockList.TopIndex = 0;
            }
        }

        public bool SelectedVariablePathsVisisble
        {
            get => selectedVariablePathsVisible;
            set
            {
                selectedVariablePathsVisible = value;
                // Column 2 is sized in absolute pixels in the designer while the others are
                // percentages, so 50 here means a 50-pixel button column; hiding sets the button
                // and selected-path columns to 0 and splits the rest 50/50.
                if (value)
                {
                    tableLayoutPanel1.ColumnStyles[0].Width = 30;
                    tableLayoutPanel1.ColumnStyles[1].Width = 30;
                    tableLayoutPanel1.ColumnStyles[2].Width = 50;
                    tableLayoutPanel1.ColumnStyles[3].Width = 40;
                }
                else
                {
                    tableLayoutPanel1.ColumnStyles[0].Width = 50;
                    tableLayoutPanel1.ColumnStyles[1].Width = 50;
                    tableLayoutPanel1.ColumnStyles[2].Width = 0;
                    tableLayoutPanel1.ColumnStyles[3].Width = 0;
                }
            }
        }

        public bool SelectedVariableListSorted
        {
            get => selectedVariableListSorted;
            set
            {
                selectedVariableListSorted = value;
                SelectedVariableList.Sorted = value;
            }
        }

        public string[] SelectedVariablePaths
        {
            // Returns only the paths currently shown, meaning those passing the selected-variable
            // filter, not the whole master list.
            get => SelectedVariableList.Items.Cast<string>().ToArray();
            set
            {
                if (value != null)
                {
                    // Replaces the master list and rebuilds its filtered view, then drops from
                    // VariableList every name already chosen.
                    _selectedVarPaths = new List<string>(value);
                    FilterSelectedVariable();
                    VariableList.BeginUpdate();
                    // Iterates over a copy because items are removed inside the loop.
                    foreach (var item in VariableList.Items.Cast<string>().ToArray())
                    {
                        var s = string.Join(".", SelectedBlock, item);
                        // Compares ignoring case: with block "B1", item "T" is removed if value
                        // contains "b1.t".
                        if (value.Where(x => x.Equals(s, StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                            VariableList.Items.Remove(item);
                    }
                    VariableList.EndUpdate();
                }
            }
        }

        #region Events

        public event Action<string> SelectedVariablePathChanged;
        public event Action<string> SelectedVariablePathAdded;
        public event Action<string> SelectedVariablePathRemoved;

        #endregion

        public void SelectVariable(string path)
        {
            // The list is multi-select, so the old selection is cleared first; otherwise the given
            // path would be selected alongside it.
            SelectedVariableList.ClearSelected();
            SelectedVariableList.SelectedItem = path;
        }

        private string blockHeader;
        /// <summary>
        /// The getter returns null until assigned, even though the label shows its designer text;
        /// the label is written only when the value changes.
        /// </summary>
        public string BlockHeaderText
        {
            get => blockHeader;
            set
            {
                if (blockHeader != value)
                {
                    blockHeader = value;
                    BlockHeader.Text = value;
                }
            }
        }

        private string variablesHeader;
        public string VariablesHeaderText
        {
            get => variablesHeader;
            set
            {
                if (variablesHeader != value)
                {
                    variablesHeader = value;
                    VariablesHeader.Text = value;
                }
            }
        }

        private string selectedVariableHeader;
        public string SelectedVariableHeaderText
        {
            get => selectedVariableHeader;
            set
            {
                if (selectedVariableHeader != value)
                {
                    selectedVariableHeader = value;
                    SelectedVariablesHeader.Text = value;
                }
            }
        }

        /// <summary>
        /// Public field behind LoadVariables; assigning the field directly skips the reload that
        /// the property setter performs.
        /// </summary>
        public Func<string, string[]> loadVariables;
        public Func<string, string[]> LoadVariables
        {
            get => loadVariables;
            set
            {
                // A new loader reloads the current block's variables at once.
                if (loadVariables != value)
                {
                    loadVariables = value;
                    BlockList_SelectedIndexChanged(null, null);
                }
            }
        }

        #region UI logic

        /// <summary>
        /// Also called with null arguments from the LoadVariables setter and RefreshData; the
        /// loader receives SelectedBlock, which may be an empty string.
        /// </summary>
        private void BlockList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LoadVariables != null)
            {
                var item = SelectedBlock;
                var vars = LoadVariables.Invoke(item);
                _variables = new List<string>(vars);
                FilterVariable();
            }
        }

        /// <summary>
        /// True while a batch add or remove runs, so SelectedVariableList_SelectedIndexChanged does
        /// not raise SelectedVariablePathChanged for each intermediate selection.
        /// </summary>
        private bool _isBusy = false;

        private IList<string> _blocks;
        private IList<string> _variables;

        private void AddAll_Click(object sender, EventArgs e) => 
            AddVariables(VariableList.Items.Cast<string>().ToArray());

        private void AddSelected_Click(object sender, EventArgs e) =>
            AddVariables(VariableList.SelectedItems.Cast<string>().ToArray());

        private void VariableList_DoubleClick(object sender, EventArgs e)
        {
            if(SelectedVariablePathsVisisble)
                AddVariables(VariableList.SelectedItems.Cast<string>().ToArray());
        }
        /// <summary>
        /// Builds each path from the current block: in block "Pump1", item "Flow" becomes
        /// "Pump1.Flow", while in block "Flowsheet" it stays "Flow". Every path enters the master
        /// list and raises the added event, but only those passing the selected filter appear in
        /// the list.
        /// </summary>
        private void AddVariables(string[] vars)
        {
            _isBusy = true;
            VariableList.BeginUpdate();
            SelectedVariableList.BeginUpdate();
            SelectedVariableList.ClearSelected();
            foreach (var item in vars)
            {
                VariableList.Items.Remove(item);
                var path = SelectedBlock == "Flowsheet" ? item : string.Join(".", SelectedBlock, item);
                _selectedVarPaths.Add(path);
                
                SelectedVariablePathAdded?.Invoke(path);

                if (IsMatched(path, SelectedVariableFilter.Text))
                {
                    SelectedVariableList.Items.Add(path);
                    SelectedVariableList.SelectedItem = path;
                }
            }
            VariableList.EndUpdate();
            SelectedVariableList.EndUpdate();
            // Button states are recomputed once after the batch from the final item counts.
            AddAll.Enabled = VariableList.Items.Count > 0;
            RemoveSelected.Enabled = RemoveAll.Enabled = SelectedVariableList.Items.Count > 0;
            _isBusy = false;
            // Raised once with the final selection, or an empty string if none, after _isBusy is
            // cleared.
            SelectedVariablePathChanged?.Invoke((SelectedVariableList.SelectedItem ?? string.Empty).ToString());
        }

        /// <summary>
        /// Each path must contain a dot, because it is split at the last one: "Pump1.Out.T" gives
        /// block "Pump1.Out" and name "T". The name leaves VariableList only when that block is the
        /// one currently shown.
        /// </summary>
        public void AddVariablePaths(string[] paths)
        {
            _isBusy = true;
            VariableList.BeginUpdate();
            SelectedVariableList.BeginUpdate();
            SelectedVariableList.ClearSelected();
            foreach (var path in paths)
            {
                var i = path.LastIndexOf(".");
                var blk = path.Substring(0, i);
                var var = path.Substring(i + 1);
                if (SelectedBlock == blk)
                    VariableList.Items.Remove(var);
                _selectedVarPaths.Add(path);

                SelectedVariablePathAdded?.Invoke(path);

                if (IsMatched(path, SelectedVariableFilter.Text))
                {
                    SelectedVariableList.Items.Add(path);
                    SelectedVariableList.SelectedItem = path;
                }
            }
            VariableList.EndUpdate();
            SelectedVariableList.EndUpdate();
            AddAll.Enabled = VariableList.Items.Count > 0;
            RemoveSelected.Enabled = RemoveAll.Enabled = SelectedVariableList.Items.Count > 0;
            _isBusy = false;
            SelectedVariablePathChanged?.Invoke((SelectedVariableList.SelectedItem ?? string.Empty).ToString());
        }

        private void RemoveSelected_Click(object sender, EventArgs e) =>
            RemoveVariables(SelectedVariableList.SelectedItems.Cast<string>().ToArray());

        private void RemoveAll_Click(object sender, EventArgs e) =>
            RemoveVariables(SelectedVariableList.Items.Cast<string>().ToArray());

        private void SelectedVariableList_DoubleClick(object sender, EventArgs e) =>
            RemoveVariables(SelectedVariableList.SelectedItems.Cast<string>().ToArray());
      
        /// <summary>
        /// For a path in the current block the bare name goes back into VariableList, if it passes
        /// the variable filter: in block "Pump1", "Pump1.Flow" restores "Flow". Paths from other
        /// blocks are only dropped from the selection.
        /// </summary>
        public void RemoveVariables(string[] paths)
        {
            _isBusy = true;
            VariableList.BeginUpdate();
            SelectedVariableList.BeginUpdate();
            VariableList.ClearSelected();
            foreach (var item in paths)
            {
                SelectedVariableList.Items.Remove(item);
                _selectedVarPaths.Remove(item);

                SelectedVariablePathRemoved?.Invoke(item);

                if (item.StartsWith(SelectedBlock + "."))
                {
                    var s = item.Substring(SelectedBlock.Length + 1);
                    if (IsMatched(s, VariableFilter.Text))
                    {
                        VariableList.Items.Add(s);
                        VariableList.SelectedItem = s;
                    }
                }
            }
            VariableList.EndUpdate();
            SelectedVariableList.EndUpdate();
            AddAll.Enabled = VariableList.Items.Count > 0;
            RemoveAll.Enabled = SelectedVariableList.Items.Count > 0;
            _isBusy = false;
            SelectedVariablePathChanged?.Invoke((SelectedVariableList.SelectedItem ?? string.Empty).ToString());
        }

        /// <summary>
        /// Wildcard match ignoring case over the whole string. A pattern without * or ? matches as
        /// a substring, so "flow" becomes "*flow*", and an empty filter matches everything. *
        /// becomes ".*" and ? becomes ".?", so "P?mp*" matches both "Pump1" and "Pmp". Parentheses
        /// are escaped, while other characters act as regex syntax, so "." matches any character. A
        /// pattern the regex engine rejects counts as no match.
        /// </summary>
        private bool IsMatched(string s, string p)
        {
            if (!p.Contains("*") && !p.Contains("?"))
                p = "*" + p + "*";
            p = p.Replace("*", ".*").Replace("?", ".?");
            p = p.Replace("(", @"[(]");
            p = p.Replace(")", @"[)]");

            try
            {
                if (Regex.IsMatch(s, "^" + p + "$", RegexOptions.IgnoreCase))
                    return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        private void VariableFilter_TextChanged(object sender, EventArgs e) => FilterVariable();

        private void SelectedVariableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes null when nothing is selected, whereas the batch methods pass an empty
            // string.
            RemoveSelected.Enabled = SelectedVariableList.SelectedIndex >= 0;
            if (!_isBusy)
                SelectedVariablePathChanged?.Invoke(SelectedVariableList.SelectedItem as string);
        }

        private void VariableList_SelectedIndexChanged(object sender, EventArgs e) => 
            AddSelected.Enabled = VariableList.SelectedIndex >= 0;

        private void SelectedVariableList_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected paths, the same as the "<" button.
            if (e.KeyCode == Keys.Delete)
                RemoveVariables(SelectedVariableList.SelectedItems.Cast<string>().ToArray());
        }
        private void FilterVariable()
        {
            VariableList.BeginUpdate();
            VariableList.Items.Clear();
            // Skips variables whose path (bare for the "Flowsheet" block, as AddVariables stores
            // it) is already selected, so a variable never appears in both lists. Before a
            // variable loader has run there are no variables.
            foreach (var item in _variables ?? new List<string>())
                if (IsMatched(item, VariableFilter.Text) && !_selectedVarPaths.Contains(SelectedBlock == "Flowsheet" ? item : string.Join(".", SelectedBlock, item)))
                    VariableList.Items.Add(item);
            VariableList.EndUpdate();
            // Selects the first visible variable and enables both add buttons only if the list is
            // not empty.
            VariableList.SelectedIndex = VariableList.Items.Count > 0 ? 0 : -1;
            AddSelected.Enabled = AddAll.Enabled = VariableList.Items.Count > 0;
        }

        /// <summary>
        /// Rebuilds the visible selected list from the master list using the current filter, then
        /// selects the first entry.
        /// </summary>
        private void FilterSelectedVariable()
        {
            SelectedVariableList.BeginUpdate();
            SelectedVariableList.Items.Clear();
            foreach (var item in _selectedVarPaths)
                if (IsMatched(item, SelectedVariableFilter.Text))
                    SelectedVariableList.Items.Add(item);
            SelectedVariableList.EndUpdate();
            SelectedVariableList.SelectedIndex = SelectedVariableList.Items.Count > 0 ? 0 : -1;
            RemoveSelected.Enabled = RemoveAll.Enabled = SelectedVariableList.Items.Count > 0;
        }
        private void SelectedVariableFilter_TextChanged(object sender, EventArgs e) => FilterSelectedVariable();
        private void BlockFilter_TextChanged(object sender, EventArgs e) => FilterBlock();
        private void FilterBlock()
        {
            // Does nothing until Blocks has been assigned.
            if (_blocks == null)
                return;
            // VariableList is emptied first so it never keeps the names of a block that is no
            // longer shown; when a block is selected, BlockList_SelectedIndexChanged reloads the
            // list.
            VariableList.Items.Clear();
            BlockList.BeginUpdate();
            BlockList.Items.Clear();
            foreach (var item in _blocks)
                if (IsMatched(item, BlockFilter.Text))
                    BlockList.Items.Add(item);
            BlockList.EndUpdate();
            BlockList.SelectedIndex = BlockList.Items.Count > 0 ? 0 : -1;
        }

        #endregion

        /// <summary>
        /// Reloads the current block's variables through the loader; the chosen paths are left as
        /// they are.
        /// </summary>
        public void RefreshData()
        {
            BlockList_SelectedIndexChanged(null, null);
        }
    }
}
