/*
 * Keeps an Excel worksheet of process tags and model variables, with one row per variable or per
 * tag not attached to a variable, and feeds several other sheets from it. Rows arrive in one of
 * two ways. They come from the tag dictionary sheet, converted in parallel and then either rebuilt
 * or merged. Or they come from an AOL .mdf database read through SQL Server, where each variable
 * is joined to its source, target, RTO and weight tags and the leftover tags get rows of their
 * own. ProcessTags then fills the DCS tags, reconciled output, optimized output and
 * inputs-to-model sheets from these rows. ExportTagsAndVariables checks the rows and writes
 * Variables.txt and Tags.txt. Dropdown validation is added per row after an AOL import, and later
 * for one cell at a time when a single filled cell is selected.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using PriraRix.Forms;
using PriraRix.LinqToSQL.TariffData;
using Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    internal class AllTagsAndVariablesSheet : AUSheet, ISheet
    {
        /// <summary>
        /// Expression-bodied, so each read goes back to the active workbook and picks up whatever
        /// options dialog is current at that moment.
        /// </summary>
        private MeasurementSettings options => AUActiveWorkbook.ActiveOptionsDlg;

        public AllTagsAndVariablesSheet() : base("All Tags and Variables", 3)
        {
        }

        /// <summary>
        /// Row 1 gets four coloured group banners over D–Q, R–X, Y–AD and AE–AJ. Row 2 gets one
        /// header per TagAndVariableModel property, written as a single array, so the number of
        /// headers sets how many columns are styled.
        /// </summary>
        protected override void FormatHeader()
        {
            string[] headers = this.GetVectorHeaders<TagAndVariableModel>();
            Sheet.Range["D1"].Value = "Input or unmapped Tag";
            Sheet.Range["R1"].Value = "Input or unmapped Tag Validation";
            Sheet.Range["Y1"].Value = "Reconciliation Output Tag";
            Sheet.Range["AE1"].Value = "Optimisation Output Tag";
            Sheet.Rows[2].RowHeight = 35;
            Sheet.Range["A2"].Resize[1, headers.Length].Value2 = headers;

            Sheet.Range["D1:Q1"].Interior.Color = System.Drawing.Color.LightCoral;
            Sheet.Range["R1:X1"].Interior.Color = System.Drawing.Color.LightYellow;
            Sheet.Range["Y1:AD1"].Interior.Color = System.Drawing.Color.LightPink;
            Sheet.Range["AE1:AJ1"].Interior.Color = System.Drawing.Color.LightSalmon;

            Range header2Range = Sheet.Range["A2"].Resize[1, headers.Length];
            header2Range.Font.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            header2Range.Font.Size = 13;
            header2Range.Interior.Color = System.Drawing.Color.FromArgb(230, 137, 13);
            header2Range.VerticalAlignment = XlVAlign.xlVAlignCenter;
            header2Range.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            header2Range.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            header2Range.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            header2Range.BorderAround2(Weight: XlBorderWeight.xlThin, ColorIndex: XlColorIndex.xlColorIndexAutomatic);


            // FreezePanes freezes above and to the left of the active cell, so selecting E3 first
            // keeps rows 1–2 and columns A–D in view while scrolling.
            Sheet.Range["E3"].Select();
            Globals.ThisAddIn.Application.ActiveWindow.FreezePanes = true;

            Sheet.UsedRange.Columns.AutoFit();
        }

        /// <summary>
        /// Column widths are fitted to the data first and column C is hidden afterwards, so its
        /// content still counts toward the autofit before it disappears from view.
        /// </summary>
        internal override void FormatBody()
        {

            Sheet.UsedRange.Columns.AutoFit();
            dynamic column = Sheet.Columns["C:C"];
            column.EntireColumn.Hidden = true;
            Sheet.Activate();
        }

        /// <summary>
        /// Rows are matched to the sequence by position, starting at StartRow, so the caller must
        /// pass the rows in the same order they were written to the sheet. Each group of columns
        /// gets dropdowns only when its own tag is set. For example, a row with only an RV tag gets
        /// lists in AA, AB and AD and nothing in F–W.
        /// </summary>
        private void AddDropDowns(IEnumerable<TagAndVariableModel> tagAndVariables)
        {
            if (tagAndVariables == null || tagAndVariables.Count() == 0)
                return;
            int idx = StartRow;

            foreach (var tv in tagAndVariables)
            {
                // One units list formula per row, chosen by the row's physical type, is shared by
                // the input units (H), reconciled units (AA) and optimised units (AG) columns.
                var uoms = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsListFormula(tv.PhysicalType);

                #region input or unmapped tag
                if (!string.IsNullOrEmpty(tv.TagName))
                {
                    // The tag type choices are the names GetTagTypeName produces, minus SSD and
                    // Signal.
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("F{0}", idx)], new[] { "DCS", "Formula", "Local GUI", "Manual", "Average" });
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("H{0}", idx)], uoms);
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("K{0}", idx)], new[] { "Yes", "No" });
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("M{0}", idx)], new[] { "DBVL", "ASC" });
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("V{0}", idx)], new[] { "Yes", "No" });
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("W{0}", idx)], new[] { "Yes", "No" });
                }
                #endregion

                #region Reconciliation Output Tag
                if (!string.IsNullOrEmpty(tv.RVTag))
                {
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("AA{0}", idx)], uoms);
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("AB{0}", idx)], new[] { "Yes", "No" });
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("AD{0}", idx)], new[] { "DBVL", "ASC" });
                }
                #endregion

                #region Optimisation Output Tag
                if (!string.IsNullOrEmpty(tv.OVTag))
                {
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("AG{0}", idx)], uoms);
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("AH{0}", idx)], new[] { "Yes", "No" });
                    ExcelUtility.AddDropDownList(Sheet.Range[string.Format("AJ{0}", idx)], new[] { "DBVL", "ASC" });
                }
                #endregion

                idx++;
            }
        }

        /// <summary>
        /// With isCleared true the sheet is rebuilt from the tag dictionary. With false, dictionary
        /// rows are merged into the rows already on the sheet, matched by variable name. A missing
        /// sheet is created. An existing one has ShowAllData called on it before anything is read.
        /// </summary>
        public void ImportTagsFromTagDictionary(bool isCleared = true)
        {
            if (Sheet == null)
            {
                AddSheet(true);
            }
            else
            {
                ExcelUtility.ShowAllData(Sheet);
            }
            if (isCleared)
            {
                Clear(false);
            }
            // A null result from the dictionary sheet ends the import after any clearing has
            // already happened, so a cleared sheet can be left empty.
            IEnumerable<TagDictionaryDataModel> tagDictionaries = AUActiveWorkbook.ActiveAUSheets.TagDictionarySheet.ToList<TagDictionaryDataModel>();
            if (tagDictionaries == null)
            {
                return;
            }
            // blankCount counts every blank row seen, not only consecutive ones, and the row that
            // pushes it past MaxBlankLines is cut along with everything after it. With
            // MaxBlankLines = 2 and rows data, blank, data, blank, blank, the fifth row makes
            // blankCount 3 and count stops at 4. Blank rows inside the window are kept and passed
            // on to conversion.
            int blankCount = 0, count = 0;
            foreach (var data in tagDictionaries)
            {
                if (string.IsNullOrEmpty(data.VariablePath) && string.IsNullOrEmpty(data.DCSTag) && string.IsNullOrEmpty(data.ValidatedTag))
                {
                    blankCount++;
                }
                if (blankCount > options.MaxBlankLines)
                {
                    break;
                }
                count++;
            }
            tagDictionaries = tagDictionaries.Take(count);
            // These static values are set once before any conversion runs, so every parallel
            // worker below reads the same options, tiers and contracts. ToArray pulls each table
            // into memory a single time.
            TagDictionaryDataModel.Options = AUActiveWorkbook.ActiveOptionsDlg;
            var context = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            TagDictionaryDataModel.Tiers = context.Tiers.ToArray();
            TagDictionaryDataModel.Contracts = context.tblContracts.ToArray();

            if (isCleared)
            {
                // Each dictionary row can yield several models, and workers finish in any order.
                // idx is the row's position in the dictionary, and OrderBy is stable. Models from
                // one row are enqueued by a single worker, one after another. So the final list
                // follows dictionary order, and models from the same row keep their relative
                // order.
                ConcurrentQueue<TagAndVariableModel> tagAndVariables = new ConcurrentQueue<TagAndVariableModel>();
                Parallel.ForEach(tagDictionaries, (tagDictionaryData, state, idx) =>
                {
                    foreach (var tagAndVariable in tagDictionaryData.ToTagAndVariableModels())
                    {
                        tagAndVariable.OrderNumber = idx;
                        tagAndVariables.Enqueue(tagAndVariable);
                    }
                });
                this.Update(tagAndVariables.OrderBy(x => x.OrderNumber));
            }
            else
            {
                // query is a separate list used only for lookups, while currentTagAndVariables is
                // changed under the lock. Lookups therefore see the sheet as it was before the
                // merge began.
                var currentTagAndVariables = this.ToList<TagAndVariableModel>() ?? new List<TagAndVariableModel>();
                var query = currentTagAndVariables.ToList();
                // New variables are numbered after the existing rows. With 40 rows on the sheet, a
                // new variable at dictionary index 5 gets OrderNumber 45.
                int existingCount = query.Count;
                Parallel.ForEach(tagDictionaries, (tagDictionaryData, state, idx) =>
                {
                    // Lookup is case-insensitive on VariableName against VariablePath, and only
                    // the first matching sheet row is used.
                    var index = query.FindIndex(x => !string.IsNullOrWhiteSpace(x.VariableName) && x.VariableName.Equals(tagDictionaryData.VariablePath, StringComparison.InvariantCultureIgnoreCase));
                    if (index == -1)
                    {
                        // List<T> is not safe for concurrent writes, so every Add and Remove on
                        // currentTagAndVariables happens inside this lock. The return ends only
                        // this dictionary row's iteration.
                        lock (this)
                        {
                            foreach (var tagAndVariable in tagDictionaryData.ToTagAndVariableModels())
                            {
                                tagAndVariable.OrderNumber = existingCount + idx;
                                currentTagAndVariables.Add(tagAndVariable);
                            }
                            return;
                        }
                    }
                    var matchedRow = query.ElementAt(index);
                    // The first non-empty tag among input, RV, OV and weight is taken as the base
                    // name for grouping. If none is set, tag stays empty.
                    string tag = string.Empty;
                    if (!string.IsNullOrWhiteSpace(matchedRow.TagName))
                    {
                        tag = matchedRow.TagName;
                    }
                    else if (!string.IsNullOrWhiteSpace(matchedRow.RVTag))
                    {
                        tag = matchedRow.RVTag;
                    }
                    else if (!string.IsNullOrWhiteSpace(matchedRow.OVTag))
                    {
                        tag = matchedRow.OVTag;
                    }
                    else if (!string.IsNullOrWhiteSpace(matchedRow.WeightTag))
                    {
                        tag = matchedRow.WeightTag;
                    }
                    // This strips the last dotted segment, so "FIC101.PV" becomes "FIC101"; a tag
                    // with no '.' is its own prefix. Existing rows whose input tag shares that
                    // prefix are replaced together with the variable row.
                    tag = tag.Contains(".") ? tag.Substring(0, tag.LastIndexOf(".")) : tag;
                    // A row is replaced if its variable name matches, or if its input tag reduces
                    // to the same prefix. For example, with base tag FIC101.PV, an existing
                    // unmapped row FIC101.SP is removed too.
                    var replacedRows = query.Where(x => (!string.IsNullOrWhiteSpace(x.VariableName) && x.VariableName.Equals(tagDictionaryData.VariablePath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!string.IsNullOrWhiteSpace(x.TagName) && (x.TagName.Contains(".") ? x.TagName.Substring(0, x.TagName.LastIndexOf(".")) : x.TagName).Equals(tag, StringComparison.InvariantCultureIgnoreCase))).ToArray();
                    lock (this)
                    {
                        foreach (var tv in tagDictionaryData.ToTagAndVariableModels())
                        {
                            // The carried-over match uses exact, case-sensitive equality on both
                            // VariableName and TagName, which is stricter than the
                            // case-insensitive lookup above. So a case difference finds the row to
                            // replace but copies none of its values.
                            var replacedRow = replacedRows.FirstOrDefault(x => x.VariableName == tv.VariableName && x.TagName == tv.TagName);
                            if (replacedRow != null)
                            {
                                // Only these six values survive the re-import. Every other field
                                // of the new model comes from the dictionary row.
                                tv.LowerLimit = replacedRow.LowerLimit;
                                tv.UpperLimit = replacedRow.UpperLimit;
                                tv.ClampLower = replacedRow.ClampLower;
                                tv.ClampUpper = replacedRow.ClampUpper;
                                tv.DefaultVariableValue = replacedRow.DefaultVariableValue;
                                tv.AveragingPeriod = replacedRow.AveragingPeriod;
                            }
                            // An updated row takes the dictionary index, not existingCount + idx, so
                            // after sorting it moves toward its dictionary position instead of
                            // staying where it sat on the sheet.
                            tv.OrderNumber = idx;
                            currentTagAndVariables.Add(tv);
                        }
                        // Removal happens after the new models are added. A row already removed by
                        // another iteration is not found again, and List.Remove just returns
                        // false.
                        foreach (var replacedRow in replacedRows)
                        {
                            currentTagAndVariables.Remove(replacedRow);
                        }
                    }
                });
                this.Update(currentTagAndVariables.OrderBy(x => x.OrderNumber));
            }

            // Unlike the AOL import, no dropdowns are added here. Cells in these rows only get
            // validation through SheetSelectionChange.
            FormatBody();
        }

        /// <summary>
        /// Nothing changes if the file dialog is cancelled. Imported rows are appended after any
        /// rows still on the sheet, with no matching against them, and the same combined sequence
        /// drives the sheet write and the dropdowns.
        /// </summary>
        public void ImportTagsFromAOL(bool isCleared = true)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                ValidateNames = false,
                Multiselect = false,
                Filter = "AOL Project Configuration Database(*.mdf)|*.mdf",
                RestoreDirectory = true
            };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            if (Sheet == null)
            {
                AddSheet(true);
            }
            if (isCleared)
            {
                Clear(false);
            }
            var models = this.ToList<TagAndVariableModel>();
            if (models == null)
            {
                models = new List<TagAndVariableModel>();
            }
            string path = openFileDialog.FileName;
            // If the database is not attached yet, GetTables attaches the file through the
            // connection string and it is detached again at the end. A database that was already
            // attached stays attached.
            bool isExisted = this.IsDatabaseExisted(path);
            var tables = this.GetTables(path, isExisted);
            // Concat is lazy, and Count, Update and AddDropDowns each enumerate it.
            // GetAllTagsAndVariables has already returned a list, so re-enumerating does not query
            // the database again.
            var query = models.Concat(this.GetAllTagsAndVariables(tables.tags, tables.variables, tables.units, tables.unitsTypes));
            if (query.Count() > 0)
            {
                this.Update(query);
                // AddDropDowns receives the same sequence that Update wrote, so its row counter
                // lines up with the rows written from StartRow.
                this.AddDropDowns(query);
                this.FormatBody();
            }
            if (!isExisted)
            {
                this.DetachDatabase(path);
            }
        }

        /// <summary>
        /// Connects to master on AOLHelper.DataSource with Windows authentication and looks for a
        /// sysdatabases row whose name equals the full file path. ExecuteScalar gives null when no
        /// row exists, so any row at all means the database is attached.
        /// </summary>
        private bool IsDatabaseExisted(string path)
        {
            bool isExisted = false;
            SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
            sqlConnectionStringBuilder["Data Source"] = AOLHelper.DataSource;
            sqlConnectionStringBuilder["Database"] = "master";
            sqlConnectionStringBuilder["Integrated Security"] = true;
            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(sqlConnectionStringBuilder.ToString()))
            {
                sqlConnection.Open();
                var command = new System.Data.SqlClient.SqlCommand("SELECT * FROM master.dbo.sysdatabases where name = @name", sqlConnection);
                command.Parameters.AddWithValue("@name", path);
                isExisted = command.ExecuteScalar() != null;
            }
            return isExisted;
        }

        /// <summary>
        /// First forces the database into single-user mode with immediate rollback, which drops
        /// other connections, then calls sp_detach_db. Any exception from connecting or running the
        /// command is caught and discarded, so the import that called this still completes.
        /// </summary>
        private void DetachDatabase(string path)
        {
            try
            {
                SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
                sqlConnectionStringBuilder["Data Source"] = AOLHelper.DataSource;
                sqlConnectionStringBuilder["Database"] = "master";
                sqlConnectionStringBuilder["Integrated Security"] = true;
                using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(sqlConnectionStringBuilder.ToString()))
                {
                    sqlConnection.Open();
                    // An identifier in ALTER DATABASE cannot be passed as a parameter, so the path
                    // is written as a double-quoted identifier with embedded quotes doubled.
                    // sp_detach_db takes the same path as a real parameter.
                    var command = new System.Data.SqlClient.SqlCommand("alter database \"" +
                        path.Replace("\"", "\"\"") + "\" Set single_user With rollback immediate;" +
                        "exec sp_detach_db @dbname",
                    sqlConnection);
                    command.Parameters.AddWithValue("@dbname", path);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Uses Initial Catalog for an attached database and AttachDBFileName otherwise. All four
        /// tables are read whole into memory over one connection, and the connection is closed
        /// before the lookups run. Tags come back ordered by TagType, which sets the order of the
        /// leftover-tag rows built later.
        /// </summary>
        private (System.Data.DataTable tags, System.Data.DataTable variables, System.Data.DataTable units, System.Data.DataTable unitsTypes) GetTables(string path, bool isExisted = false)
        {
            SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
            sqlConnectionStringBuilder["Data Source"] = AOLHelper.DataSource;
            if (isExisted)
            {
                sqlConnectionStringBuilder["Initial Catalog"] = path;
            }
            else
            {
                sqlConnectionStringBuilder["AttachDBFileName"] = path;
            }
            sqlConnectionStringBuilder["Integrated Security"] = true;
            System.Data.DataTable tagsTable = new System.Data.DataTable();
            System.Data.DataTable variablesTable = new System.Data.DataTable();
            System.Data.DataTable unitsTable = new System.Data.DataTable();
            System.Data.DataTable unitsTypesTable = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(sqlConnectionStringBuilder.ToString()))
            {
                sqlConnection.Open();
                // Tags of type 7 are excluded at load time, so a variable's source, target, RTO
                // or weight tag of type 7 finds no row and is left blank.
                System.Data.SqlClient.SqlDataAdapter tagsAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * from Tags where TagType != 7 order by TagType", sqlConnection);
                tagsAdapter.Fill(tagsTable);
                System.Data.SqlClient.SqlDataAdapter variablesAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * from Variables", sqlConnection);
                variablesAdapter.Fill(variablesTable);
                System.Data.SqlClient.SqlDataAdapter unitsAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * from Units", sqlConnection);
                unitsAdapter.Fill(unitsTable);
                System.Data.SqlClient.SqlDataAdapter unitsTypesAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * from UnitsTypes", sqlConnection);
                unitsTypesAdapter.Fill(unitsTypesTable);
            }
            return (tagsTable, variablesTable, unitsTable, unitsTypesTable);
        }

        /// <summary>
        /// DataTable.Select with the filter "UID = id" returns matching rows, and the first one
        /// supplies Name. The result is null, not empty, when no row matches or the filter throws,
        /// so callers can chain a fallback with ??.
        /// </summary>
        private string GetUnitsName(System.Data.DataTable units, int id)
        {
            try
            {
                System.Data.DataRow unitRow = units.Select(string.Format("UID = {0}", id)).FirstOrDefault();
                if (unitRow != null)
                {
                    return unitRow["Name"].ToString();
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Maps AOL tag type codes to the names used in column F, for example 3 gives "Formula". An
        /// unknown code gives an empty string rather than null. Tags of type 7 are dropped by the
        /// tags query, so "Signal" is not produced for rows read through GetTables.
        /// </summary>
        private string GetTagTypeName(short id)
        {
            Dictionary<short, string> pairs = new Dictionary<short, string>
            {
                { 1, "DCS" },
                { 2, "Manual" },
                { 3, "Formula" },
                { 4, "Local GUI" },
                { 5, "Average" },
                { 6, "SSD" },
                { 7, "Signal" }
            };
            if (pairs.TryGetValue(id, out string value))
            {
                return value;
            }
            return String.Empty;
        }

        /// <summary>
        /// Looks up TagName by TID the same way GetUnitsName looks up units. A TID with no row
        /// gives null, which ConvertFormula interpolates as empty brackets "[]".
        /// </summary>
        private string GetTagName(System.Data.DataTable tags, int id)
        {
            try
            {
                System.Data.DataRow tagRow = tags.Select(string.Format("TID = {0}", id)).FirstOrDefault();
                if (tagRow != null)
                {
                    return tagRow["TagName"].ToString();
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Same lookup pattern as GetUnitsName, keyed on the UnitsTypes ID column. It returns null
        /// when nothing matches.
        /// </summary>
        private string GetUnitsTypeName(System.Data.DataTable unitsTypes, int id)
        {
            try
            {
                System.Data.DataRow unitsTypeRow = unitsTypes.Select(string.Format("ID = {0}", id)).FirstOrDefault();
                if (unitsTypeRow != null)
                {
                    return unitsTypeRow["Name"].ToString();
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Rewrites each bracketed numeric tag ID as the bracketed tag name by repeatedly consuming
        /// the text up to the next ']'. With 12 mapping to FI100 and 15 to FI200, "[12]*2+[15]"
        /// first appends "" and "[FI100]" and leaves "*2+[15]". It then appends "*2+" and "[FI200]"
        /// and leaves "". Finally it appends the empty remainder, giving "[FI100]*2+[FI200]".
        /// Bracket content that is not an integer throws, which ends the whole AOL import.
        /// </summary>
        private string ConvertFormula(System.Data.DataTable tags, string formula)
        {
            string convertedFormula = string.Empty;
            int tagStart, tagEnd;
            while (true)
            {
                tagStart = formula.IndexOf('[');
                if (tagStart < 0)
                    break;
                convertedFormula += formula.Substring(0, tagStart);
                tagEnd = formula.IndexOf(']');

                var isInt = int.TryParse(formula.Substring(tagStart + 1, tagEnd - tagStart - 1), out int id);
                if (isInt)
                {
                    convertedFormula += $"[{GetTagName(tags, id)}]";
                }
                else
                {
                    throw new Exception("Invalid Tag ID");
                }
                formula = formula.Substring(tagEnd + 1);
            }
            convertedFormula += formula;
            return convertedFormula;
        }

        /// <summary>
        /// Works in two passes. First, one row per variable, filled from its source tag, then its
        /// target (RV), RTO (OV) and weight tags. Second, one row for each tag whose TID was not
        /// recorded in ids. Source, average, target and RTO tags are recorded. Weight tags are not,
        /// so a weight tag also gets its own row in the second pass.
        /// </summary>
        private IList<TagAndVariableModel> GetAllTagsAndVariables(System.Data.DataTable tags, System.Data.DataTable variables, System.Data.DataTable units, System.Data.DataTable unitsTypes)
        {
            List<TagAndVariableModel> tagAndVariables = new List<TagAndVariableModel>();
            IList<int> ids = new List<int>();

            for (int i = 0; i < variables.Rows.Count; i++)
            {
                var variableRow = variables.Rows[i];

                TagAndVariableModel data = new TagAndVariableModel();
                // The two prefixes are removed wherever they occur and each "_dq_" becomes a
                // double quote. For example, "Root.Blocks.FIC101.PV" becomes "FIC101.PV".
                data.VariableName = variableRow["Name"].ToString().Replace("Root.Blocks.", "").Replace("Root.Flowsheet Vars.", "").Replace("_dq_", "\"");
                data.AUUnits = variableRow["UnitsInModel"].ToString();
                data.AOLUnits = GetUnitsName(units, (int)variableRow["VariableUnits"]);
                var tagID = (int)variableRow["SourceTag"];
                // A source tag counts only if its ID is positive and a row with that TID exists in
                // the loaded tags table.
                if (tagID > 0 && tags.Select(string.Format("TID = {0}", tagID)).Any())
                {
                    ids.Add(tagID);
                    var tagRow = tags.Select(string.Format("TID = {0}", tagID)).FirstOrDefault();
                    data.TagName = tagRow["TagName"].ToString();
                    data.Description = tagRow["Description"].ToString();
                    data.TagType = GetTagTypeName((short)tagRow["TagType"]);
                    data.PhysicalType = GetUnitsTypeName(unitsTypes, (int)tagRow["UnitType"]);
                    data.Units = GetUnitsName(units, (int)tagRow["SourceUnits"]);
                    data.Formula = ConvertFormula(tags, (string)tagRow["Formula"]);
                    object manualInput = tagRow["ManualInputValue"];
                    // A manual value of -9999 is left unset, as is any value not stored as a
                    // double.
                    if (manualInput is double)
                    {
                        double manual = (double)manualInput;
                        if (manual != -9999)
                        {
                            data.ManualInput = manual;
                        }
                    }
                    data.OutputtoIMS = (int)tagRow["OutPutToIMD"] == 1 ? "Yes" : "No";
                    data.CIMIODevice = tagRow["CIMIODevice"].ToString();
                    data.CIMIOSource = tagRow["CIMIOSource"].ToString();
                    object testValue = tagRow["TestValue"];
                    if (testValue is double)
                    {
                        double testNumber = (double)testValue;
                        if (testNumber != -9999)
                        {
                            data.TestValue = testNumber;
                            // A test status is only written together with a test value, so a row
                            // with no test value has no status either.
                            data.TestStatus = (short)tagRow["TestValueStatus"] == 1 ? "Good" : "Bad";
                        }
                    }
                    // tagID is reused for the average tag. Its ID is recorded in ids even when no
                    // such row exists, in which case GetTagName gives a null AVTag.
                    tagID = (int)tagRow["AverageTag"];
                    if (tagID > 0)
                    {
                        ids.Add(tagID);
                        data.AVTag = GetTagName(tags, tagID);
                        data.AveragingPeriod = (double?)(int?)tagRow["AveragePeriod"];
                    }
                    // AveragePeriod is unboxed as an integer and the weights as single-precision
                    // floats, then each is widened to double for the model.
                    data.GoodWeight = (double?)(float?)tagRow["WeightGood"];
                    data.BadWeight = (double?)(float?)tagRow["WeightBad"];
                    data.LowerLimit = (double?)tagRow["LowLimit"];
                    data.UpperLimit = (double?)tagRow["UpperLimit"];
                    data.ClampUpper = (short)tagRow["UpperLimitClampFlag"] == 1 ? "Yes" : "No";
                    data.ClampLower = (short)tagRow["LowLimitClampFlag"] == 1 ? "Yes" : "No";
                    // The variable's default value is read only when a source tag exists, because
                    // this code sits inside the source-tag block. A value of -1E+20 is left unset.
                    object defaultValue = variableRow["DefaultValue"];
                    if (defaultValue is double)
                    {
                        double value = (double)defaultValue;
                        if (value != -1E+20)
                        {
                            data.DefaultVariableValue = value;
                        }
                    }

                }

                #region RV tag
                tagID = (int)variableRow["TargetTag"];
                if (tagID > 0 && tags.Select(string.Format("TID = {0}", tagID)).Any())
                {
                    ids.Add(tagID);
                    var linkedTagRow = tags.Select(string.Format("TID = {0}", tagID)).FirstOrDefault();
                    // The physical type falls back in order: source tag, then target tag, then RTO
                    // tag. Each later tag fills it only while it is still null.
                    data.PhysicalType = data.PhysicalType ?? GetUnitsTypeName(unitsTypes, (int)linkedTagRow["UnitType"]);
                    data.RVTag = linkedTagRow["TagName"].ToString();
                    data.RVTagDescription = linkedTagRow["Description"].ToString();
                    data.RVTagUnits = GetUnitsName(units, (int)linkedTagRow["SourceUnits"]);
                    data.RVOutputtoIMS = (int)linkedTagRow["OutPutToIMD"] == 1 ? "Yes" : "No";
                    data.RVCIMIODevice = linkedTagRow["CIMIODevice"].ToString();
                    data.RVCIMIOSource = linkedTagRow["CIMIOSource"].ToString();
                }
                #endregion

                #region OV tag
                tagID = (int)variableRow["RTOResultsValue"];
                if (tagID > 0 && tags.Select(string.Format("TID = {0}", tagID)).Any())
                {
                    ids.Add(tagID);
                    var linkedTagRow = tags.Select(string.Format("TID = {0}", tagID)).FirstOrDefault();
                    data.PhysicalType = data.PhysicalType ?? GetUnitsTypeName(unitsTypes, (int)linkedTagRow["UnitType"]);
                    data.OVTag = linkedTagRow["TagName"].ToString();
                    data.OVTagDescription = linkedTagRow["Description"].ToString();
                    data.OVTagUnits = GetUnitsName(units, (int)linkedTagRow["SourceUnits"]);
                    data.OVOutputtoIMS = (int)linkedTagRow["OutPutToIMD"] == 1 ? "Yes" : "No";
                    data.OVCIMIODevice = linkedTagRow["CIMIODevice"].ToString();
                    data.OVCIMIOSource = linkedTagRow["CIMIOSource"].ToString();
                }
                #endregion

                #region Weight tag
                // For the weight tag only the name is recorded. Its ID is not added to ids.
                tagID = (int)variableRow["WeightTag"];
                if (tagID > 0 && tags.Select(string.Format("TID = {0}", tagID)).Any())
                {
                    var linkedTagRow = tags.Select(string.Format("TID = {0}", tagID)).FirstOrDefault();
                    data.WeightTag = linkedTagRow["TagName"].ToString();
                }
                #endregion

                tagAndVariables.Add(data);
            }
            // The first pass has already added the IDs of attached tags, so only tags not yet seen
            // become standalone rows with no variable name. Adding the average tag's ID here only
            // excludes rows that come later in the table.
            for (int i = 0; i < tags.Rows.Count; i++)
            {
                var tagRow = tags.Rows[i];
                if (!ids.Contains((int)tagRow["TID"]))
                {
                    ids.Add((int)tagRow["TID"]);
                    TagAndVariableModel data = new TagAndVariableModel();
                    data.TagName = tagRow["TagName"].ToString();
                    data.Description = tagRow["Description"].ToString();
                    data.TagType = GetTagTypeName((short)tagRow["TagType"]);
                    data.PhysicalType = GetUnitsTypeName(unitsTypes, (int)tagRow["UnitType"]);
                    data.Units = GetUnitsName(units, (int)tagRow["SourceUnits"]);
                    data.Formula = ConvertFormula(tags, (string)tagRow["Formula"]);
                    object manualInput = tagRow["ManualInputValue"];
                    if (manualInput is double)
                    {
                        double manual = (double)manualInput;
                        if (manual != -9999)
                        {
                            data.ManualInput = manual;
                        }
                    }
                    data.OutputtoIMS = (int)tagRow["OutPutToIMD"] == 1 ? "Yes" : "No";
                    data.CIMIODevice = tagRow["CIMIODevice"].ToString();
                    data.CIMIOSource = tagRow["CIMIOSource"].ToString();
                    object testValue = tagRow["TestValue"];
                    if (testValue is double)
                    {
                        double testNumber = (double)testValue;
                        if (testNumber != -9999)
                        {
                            data.TestValue = testNumber;
                            data.TestStatus = (short)tagRow["TestValueStatus"] == 1 ? "Good" : "Bad";
                        }
                    }
                    var tagID = (int)tagRow["AverageTag"];
                    if (tagID > 0)
                    {
                        ids.Add(tagID);
                        data.AVTag = GetTagName(tags, tagID);
                        data.AveragingPeriod = (double?)(int?)tagRow["AveragePeriod"];
                    }
                    data.GoodWeight = (double?)(float?)tagRow["WeightGood"];
                    data.BadWeight = (double?)(float?)tagRow["WeightBad"];
                    data.LowerLimit = (double?)tagRow["LowLimit"];
                    data.UpperLimit = (double?)tagRow["UpperLimit"];
                    data.ClampUpper = (short)tagRow["UpperLimitClampFlag"] == 1 ? "Yes" : "No";
                    data.ClampLower = (short)tagRow["LowLimitClampFlag"] == 1 ? "Yes" : "No";
                    tagAndVariables.Add(data);
                }
            }

            return tagAndVariables;
        }

        /// <summary>
        /// Reads the rows and writes four sheets in turn. DCS tags get their current values from
        /// the plant data sheet. Then the reconciled outputs and the optimized outputs are written.
        /// Last, the Formula and Manual input tags go to the inputs-to-model sheet after weight and
        /// formula checks.
        /// </summary>
        public void ProcessTags()
        {
            if (Sheet == null)
            {
                AddSheet(true);
            }
            var tagAndVariables = this.ToList<TagAndVariableModel>();
            if (tagAndVariables == null)
            {
                return;
            }
            // Only rows whose type is exactly "DCS" are used. Duplicates are collapsed by exact,
            // case-sensitive TagName, keeping the first model for each name.
            var dcsTags = tagAndVariables.Where(x => x.TagType != null && x.TagType == "DCS").Select(x => x.ToDCSTagModel()).GroupBy(x => x.TagName).Select(x => x.First()).ToList();
            var plantDatas = AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.ToList<PlantDataModel>();
            // When the plant data sheet gives nothing, the DCS tags are still written, with no
            // value or status set here.
            if (plantDatas != null && plantDatas.Count > 0)
            {
                foreach (var dcs in dcsTags)
                {
                    var found = plantDatas.Where(x => !string.IsNullOrWhiteSpace(x.TagName) && x.TagName.Equals(dcs.TagName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (found != null)
                    {
                        // For DBVL sources the plant value must convert to a number. If it does
                        // not, the tag gets -9999, a Bad status and a logged error. A CIMIOSource
                        // other than DBVL or ASC leaves a found tag's value and status untouched.
                        if (dcs.CIMIOSource == "DBVL")
                        {
                            try
                            {
                                dcs.Value = Convert.ToDouble(found.CurrentValue);
                                dcs.Status = (string)found.CurrentQuality;
                                continue;
                            }
                            catch (Exception ex)
                            {
                                dcs.Value = -9999;
                                dcs.Status = Status.Bad.Description();
                                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Value of DCS tag {dcs.TagName} in {AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.Name} worksheet is not a number.");
                            }
                        }
                        else if (dcs.CIMIOSource == "ASC")
                        {
                            // ASC values are copied as given. A blank value is stored as an empty
                            // string with Bad status and an error is logged.
                            if (!string.IsNullOrWhiteSpace(found.CurrentValue?.ToString()))
                            {
                                dcs.Value = found.CurrentValue;
                                dcs.Status = (string)found.CurrentQuality;
                            }
                            else
                            {
                                dcs.Value = string.Empty;
                                dcs.Status = Status.Bad.Description();
                                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Value of DCS tag {dcs.TagName} in {AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.Name} worksheet is blank.");
                            }
                        }
                    }
                    else
                    {
                        // A DCS tag missing from plant data is logged as a warning rather than an
                        // error, but it still gets -9999 and Bad.
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogWarning($"DCS tag {dcs.TagName} is not found in {AUActiveWorkbook.ActiveAUSheets.PlantDataSheet.Name} worksheet.");
                        dcs.Value = -9999;
                        dcs.Status = Status.Bad.Description();
                    }
                }
            }
            AUActiveWorkbook.ActiveAUSheets.DCSTagsSheet.Update(dcsTags);
            // Both output sequences are lazy, and they are enumerated again below to collect the
            // output tag names, so the converters run once more there.
            var reconciledOutputTags = tagAndVariables.Where(x => !string.IsNullOrWhiteSpace(x.RVTag)).Select(x => x.ToReconciledOutputModel());
            AUActiveWorkbook.ActiveAUSheets.ReconciledOutputSheet.Update(reconciledOutputTags);
            var optimizedOutputTags = tagAndVariables.Select(x => x.ToOptimizedOutputModel()).Where(x => x != null);
            AUActiveWorkbook.ActiveAUSheets.OptimizedOutputSheet.Update(optimizedOutputTags);

            var outputTags = reconciledOutputTags.Concat(optimizedOutputTags).Select(x => x.TagName);
            // An input tag needs a non-blank name, a name not ending in the AUODSuffix option, and
            // a type of exactly Formula or Manual.
            var inputTags = tagAndVariables.Where(x => !string.IsNullOrWhiteSpace(x.TagName) && !x.TagName.EndsWith(this.options.AUODSuffix) && x.TagType != null && (x.TagType == "Formula" || x.TagType == "Manual"));
            foreach (var tag in inputTags)
            {
                // Only tags without a weight tag are checked, and GoodWeight must be present and
                // not negative. The reported cell assumes list order equals sheet order, so with
                // StartRow 3 the fifth row (index 4) is reported as R7. The message is only
                // logged, and the row still goes on to the inputs sheet.
                if (string.IsNullOrWhiteSpace(tag.WeightTag))
                {
                    if (tag.GoodWeight.HasValue && !(tag.GoodWeight.Value < 0))
                        continue;
                    AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Please check good weight value(R{this.StartRow + tagAndVariables.IndexOf(tag)}) of {tag.TagName} in {this.Name} worksheet. It should be a number greater than or equal to zero.");
                }
            }

            // A formula tag is dropped when any bracketed name in its formula matches an output
            // tag name, ignoring case. The break means at most one message per formula tag. Each
            // dropped tag adds another lazy filter by TagName, and all of them are applied when
            // inputToModelTags is enumerated. So every row with that tag name is removed.
            foreach (var formulaTag in inputTags.Where(x => x.TagType == "Formula" && !string.IsNullOrWhiteSpace(x.Formula)))
            {

                // The lookbehind and lookahead capture the text between each '[' and the nearest
                // following ']', without the brackets. So "[FI100]+[FI200]" yields FI100 and
                // FI200.
                foreach (Match match in Regex.Matches(formulaTag.Formula, @"(?<=\[).+?(?=\])"))
                {
                    string key = match.Value;

                    if (outputTags.Contains(key, StringComparer.InvariantCultureIgnoreCase))
                    {
                        string info = $"Formula tag [{formulaTag.TagName}] is not added to Inputs to Model worksheet since its formula {formulaTag.Formula} contains a output tag [{key}].";
                        AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogInformation(info);
                        inputTags = inputTags.Where(x => x.TagName != formulaTag.TagName);
                        break;
                    }
                }
            }
            var inputToModelTags = inputTags.Select(x => x.ToInputTagModel());
            AUActiveWorkbook.ActiveAUSheets.InputsToModelSheet.Update(inputToModelTags);
        }

        /// <summary>
        /// If the sheet does not exist yet it is created and nothing is exported. Otherwise the
        /// user picks a folder, the rows are checked, and Variables.txt is written before Tags.txt.
        /// </summary>
        public void ExportTagsAndVariables()
        {
            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.Name))
            {
                this.AddSheet(true);
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The settings sheet is ensured before reading cell B30 (row 30, column 2). When
                // that cell is empty, the major version of this assembly is used as the format
                // version.
                AUActiveWorkbook.ActiveAUSheets.SettingsSheet.AddSheet(true);
                int version = Assembly.GetExecutingAssembly().GetName().Version.Major;
                int v = (int)(AUActiveWorkbook.ActiveAUSheets.SettingsSheet.Sheet.Cells[30, 2].Value ?? version);
                var path = folderBrowserDialog.SelectedPath;
                var tags = AUActiveWorkbook.ActiveAUSheets.AllTagsAndVariablesSheet.ToList<TagAndVariableModel>();
                // The export is aborted if any tag lacks units or a type, or any variable name
                // repeats, so neither file is written in a half-valid state.
                if (!this.CheckTagsAndVariables(tags))
                    return;
                // Variables whose conversion returns null are left out of the file.
                var exportedVariables = tags.Select(x => x.ToExportedVariableModel()).Where(x => x != null);
                this.ExportVariables(Path.Combine(path, "Variables.txt"), exportedVariables, v);
                // The inputs-to-model rows are stored in a static field before the tag conversion
                // runs below. Tags are then deduplicated by Name, keeping the first one.
                TagAndVariableModel.InputTagModels = AUActiveWorkbook.ActiveAUSheets.InputsToModelSheet.ToList<InputTagModel>();
                var exportedTags = tags.SelectMany(x => x.ToExportedTagModels()).GroupBy(x => x.Name).Select(x => x.First());
                this.ExportTags(Path.Combine(path, "Tags.txt"), exportedTags, v);
            }
        }

        /// <summary>
        /// Runs three checks in order: tags without units, tags without a type, and repeated
        /// variable names. It logs one error per offending tag, or per repeated name, and returns
        /// false at the first check that finds anything, so later checks are not reported in that
        /// run.
        /// </summary>
        private bool CheckTagsAndVariables(IList<TagAndVariableModel> models)
        {
            var wrongTVs = models.Where(x => !string.IsNullOrWhiteSpace(x.TagName) && string.IsNullOrWhiteSpace(x.Units));
            foreach (var tv in wrongTVs)
            {
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Tag units of tag {tv.TagName} is empty.");
            }
            if (wrongTVs.Count() > 0)
                return false;
            var untypedTVs = models.Where(x => !string.IsNullOrWhiteSpace(x.TagName) && string.IsNullOrWhiteSpace(x.TagType));
            foreach (var tv in untypedTVs)
            {
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"Tag type of tag {tv.TagName} is empty.");
            }
            if (untypedTVs.Count() > 0)
                return false;
            // Duplicate names are grouped by exact, case-sensitive string, so "FIC101" and
            // "fic101" are not counted as a repeat.
            var duplicates = models.Select(x => x.VariableName).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x).GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.First());
            foreach (var v in duplicates)
            {
                AUActiveWorkbook.ActiveAUSheets.ErrorAndWarningsSheet.LogError($"More than one row contains variable {v} in the worksheet.\nPlease remove duplicate variables.");
            }
            if (duplicates.Count() > 0)
                return false;
            return true;
        }

        /// <summary>
        /// Writes a header line such as "Version=36.0\tDelimiter=;\tCulture=en-US", then a blank
        /// line, the table name, the column headers and one semicolon-joined line per variable.
        /// Declining to replace an existing file skips only this file, and the tags export still
        /// runs.
        /// </summary>
        private void ExportVariables(string path, IEnumerable<ExportedVariableModel> variables, int version)
        {
            if (File.Exists(path))
            {
                if (DialogResult.Cancel == MessageBox.Show("Variables.txt already exists.\nDo you want to replace it?", "Export Variables", MessageBoxButtons.OKCancel))
                    return;
            }
            using (StreamWriter outputFile = new StreamWriter(path))
            {
                outputFile.WriteLine($"Version={version}.0\tDelimiter=;\tCulture=en-US");
                outputFile.WriteLine();
                outputFile.WriteLine("Table-Variables");
                var headers = this.GetVectorHeaders<ExportedVariableModel>();
                // For version 36 or lower, the WeightTag column is headed StartPosition and double
                // quotes in variable names are doubled. The doubling changes the model objects
                // themselves.
                if (version <= 36)
                {
                    headers = headers.Select(x => x.Replace("WeightTag", "StartPosition")).ToArray();
                }
                outputFile.WriteLine(string.Join(";", headers));
                foreach (var variable in variables)
                {
                    if (version <= 36)
                    {
                        variable.VariableName = variable.VariableName.Replace("\"", "\"\"");
                    }
                    outputFile.WriteLine(string.Join(";", AUSheetExtension.ToArray(variable).Select(o =>
                    {
                        // Doubles are formatted with the invariant culture to match the declared
                        // en-US culture, so 1.5 stays "1.5" on a machine that uses a decimal
                        // comma. A null value becomes an empty field, because string.Join treats
                        // null as empty.
                        if (o is double d)
                            return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        else
                            return o?.ToString();
                    })));
                }
            }
        }

        /// <summary>
        /// Same file layout as ExportVariables, for the tags table, and a cancelled replace skips
        /// only Tags.txt.
        /// </summary>
        private void ExportTags(string path, IEnumerable<ExportedTagModel> tags, int version)
        {
            if (File.Exists(path))
            {
                if (DialogResult.Cancel == MessageBox.Show("Tags.txt already exists.\nDo you want to replace it?", "Export Tags", MessageBoxButtons.OKCancel))
                    return;
            }
            using (StreamWriter outputFile = new StreamWriter(path))
            {
                outputFile.WriteLine($"Version={version}.0\tDelimiter=;\tCulture=en-US");
                outputFile.WriteLine();
                outputFile.WriteLine("Table-Tags");
                var headers = this.GetVectorHeaders<ExportedTagModel>();
                outputFile.WriteLine(string.Join(";", headers));
                foreach (var tag in tags)
                {
                    if (version <= 36)
                    {
                        // For version 36 or lower, OutputToIMS is turned from a number into text
                        // (1 becomes Yes, anything else No), and quotes in descriptions and
                        // formulas are doubled on the tag objects themselves.
                        tag.OutputToIMS = (int)tag.OutputToIMS == 1 ? "Yes" : "No";
                        tag.Description = tag.Description?.Replace("\"", "\"\"");
                        tag.Formula = tag.Formula?.Replace("\"", "\"\"");
                    }
                    outputFile.WriteLine(string.Join(";", AUSheetExtension.ToArray(tag).Select(o =>
                    {
                        if (o is double d)
                            return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        else
                            return o?.ToString();
                    })));
                }
            }
        }

        /// <summary>
        /// Adds validation to one selected cell on demand. It acts only on a single non-empty cell
        /// at or above LastRow, and only when that cell has no validation yet.
        /// </summary>
        private void AddDropDownList(Range Target)
        {
            if (Target.Rows.Count > 1 || Target.Columns.Count > 1)
            {
                return;
            }
            Range cell = Target.Cells[1, 1];
            var v = cell.Value;
            if (v == null)
            {
                return;
            }
            int col = cell.Column;
            int row = cell.Row;
            if (row > LastRow)
                return;
            try
            {
                // Reading Validation.Type on a cell with no validation raises a COM exception. The
                // catch block is therefore the branch that runs when validation is missing, and a
                // cell that already has validation is left alone.
                var type = cell.Validation.Type;
            }
            catch (Exception ex)
            {
                // The column numbers match the letters used in AddDropDowns: 6 = F; 8, 27 and 33 =
                // H, AA and AG; 11, 28 and 34 = K, AB and AH; 13, 30 and 36 = M, AD and AJ; 22 and
                // 23 = V and W.
                if (col == 6)
                {
                    ExcelUtility.AddDropDownList(cell, new[] { "DCS", "Formula", "Local GUI", "Manual", "Average" });
                }
                else if (col == 8 || col == 27 || col == 33)
                {
                    // The units list is chosen from the physical type in column G of the same row,
                    // read when the cell is selected.
                    dynamic uoms = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsListFormula(Sheet.Range[string.Format("G{0}", row)].Value);
                    ExcelUtility.AddDropDownList(cell, uoms);
                }
                else if (col == 11 || col == 28 || col == 34)
                {
                    ExcelUtility.AddDropDownList(cell, new[] { "Yes", "No" });
                }
                else if (col == 13 || col == 30 || col == 36)
                {
                    ExcelUtility.AddDropDownList(cell, new[] { "DBVL", "ASC" });
                }
                else if (col == 22 || col == 23)
                {
                    ExcelUtility.AddDropDownList(cell, new[] { "Yes", "No" });
                }
            }
        }

        /// <summary>
        /// Every selection on the sheet goes through AddDropDownList, which ignores multi-cell and
        /// empty selections.
        /// </summary>
        public void SheetSelectionChange(Range Target)
        {
            this.AddDropDownList(Target);
        }

        /// <summary>
        /// Edits on this sheet trigger no handling.
        /// </summary>
        public void SheetChange(Range Target)
        {
        }
    }
}
