/*
 * Runs the online-model ribbon jobs end to end in a live session. These cover mapping variables to
 * tags in the Variable-Tag Mapping pane, importing the tag dictionary, loading plant data, setting
 * up and testing the online model, showing its report, exporting, and starting the online program.
 * The shared helpers build state in the order the setup needs: MapFuelFlow fills the dictionary,
 * the import turns it into All Tags and Variables, Load Plant Data lists tags on Plant Data, and
 * Setup Online Model builds Inputs to Model and Reconciliation. AllTags and Session.Type write
 * cells as a user would, and WriteWorkbook makes a minimal .xlsx for an import to be given through
 * the file dialog.
 */
using System.Linq;
using System.Windows.Forms;
using PriraRix.Controls;
using Xunit;

namespace PriraRix.Tests
{
    public class OnlineJobTests
    {
        /// <summary>
        /// Name of the tag dictionary sheet, used both as the sheet name WriteWorkbook writes and
        /// for reading the sheet's cells.
        /// </summary>
        private const string Dictionary = "Tag Dictionary Data";

        /// <summary>Maps the boiler's fuel flow to a tag, weighted 1, in the Variable-Tag Mapping pane and adds it to the dictionary.</summary>
        internal static void MapFuelFlow()
        {
            // The pane is opened first because the controls below are looked up in it.
            // AddVariables then writes one dictionary row, which Job18 finds with the path in A2,
            // the tag in C2 and A3 empty.
            Session.Click(Session.Ribbon.LoadTagDictionary);
            Ui.Run(() =>
            {
                Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Boiler1.FuelFlow" });
                Session.InPane<TextBox>("TagName").Text = "B1_FUEL";
                Session.InPane<TextBox>("SWTFactor").Text = "1";
                Session.InPane<Button>("AddVariables").PerformClick();
            });
        }

        /// <summary>
        /// Maps the fuel flow, imports the dictionary, loads the plant data, types the tag's current
        /// value (the stand-in leaves the sheet's formulas uncalculated) and sets the online model up.
        /// </summary>
        private static void SetupOnlineModel()
        {
            // Order matters here. The dictionary must be imported before Load Plant Data can list
            // its tags, and the plant row must hold a value and status before setup reads them.
            // Job22 later finds the 12 typed in D3 on Inputs to Model and Reconciliation.
            MapFuelFlow();
            Session.Click(Session.Ribbon.ImportTagDictionary);
            Session.Click(Session.Ribbon.LoadPlantData);
            Session.Type("Plant Data", "D3", 12);
            Session.Type("Plant Data", "E3", "Good");
            Session.Click(Session.Ribbon.SetupOnlineModel);
        }

        /// <summary>Writes a one-sheet .xlsx workbook whose cells hold the given rows as text.</summary>
        private static void WriteWorkbook(string path, string sheet, params string[][] rows)
        {
            // Maps a zero-based column to one letter, so 0 gives A and 2 gives C; only the first
            // 26 columns have a letter.
            string Column(int i) => ((char)('A' + i)).ToString();
            // Each value is an inline string, so no shared-strings part is needed. Rows are
            // numbered from 1, so the first value of the first row lands in A1.
            // SecurityElement.Escape turns <, >, &, and quotes into entities so cell text cannot
            // break the XML.
            var data = string.Concat(rows.Select((row, r) => $"<row r=\"{r + 1}\">" + string.Concat(row.Select((v, c) =>
                $"<c r=\"{Column(c)}{r + 1}\" t=\"inlineStr\"><is><t>{System.Security.SecurityElement.Escape(v)}</t></is></c>")) + "</row>"));
            // Five parts tie the package together: the content types, the package's link to the
            // workbook, the workbook naming its single sheet, the workbook's link to sheet1, and
            // the sheet data.
            var parts = new System.Collections.Generic.Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = $"<?xml version=\"1.0\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"{sheet}\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = $"<?xml version=\"1.0\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>{data}</sheetData></worksheet>",
            };
            // File.Create replaces any existing file, and the zip's directory is written when the
            // archive is disposed, so the file is complete only after the using block ends.
            using (var zip = new System.IO.Compression.ZipArchive(System.IO.File.Create(path), System.IO.Compression.ZipArchiveMode.Create))
            {
                foreach (var part in parts)
                {
                    // In Create mode only one entry stream may be open at a time, so each writer
                    // is disposed, flushing its part, before the next entry is created.
                    using (var writer = new System.IO.StreamWriter(zip.CreateEntry(part.Key).Open())) writer.Write(part.Value);
                }
            }
        }

        [Fact]
        public void Job19_ImportFromTagDictionary_ImportsAChosenWorkbookAndBuildsAllTagsAndVariables()
        {
            using (var session = new Session())
            {
                var book = System.IO.Path.Combine(session.Folder, "Dictionary.xlsx");
                // The first row holds the dictionary's own headers, taken from the sheet model so
                // the columns line up. The second row is one mapping for Boiler1.FuelFlow with tag
                // B1_FUEL.
                WriteWorkbook(book, Dictionary,
                    Ui.Run(() => Session.Sheets.TagDictionarySheet.GetVectorHeaders<TagDictionaryDataModel>()),
                    new[] { "Boiler1.FuelFlow", "Boiler fuel flow", "B1_FUEL", "tonne/hr", "B1_FUEL.PV", "B1_FUEL.AV", "B1_FUEL.VV", "[B1_FUEL.AV]", "", "", "B1_FUEL.RV", "1" });
                // This workbook is offered to the file dialog that Import Tag Dictionary opens
                // next.
                Dialogs.File(book);
                Session.Click(Session.Ribbon.ImportTagDictionary);
                Assert.Equal("Boiler1.FuelFlow", Session.Cell(Dictionary, "A2"));
                // The import copies the row into the dictionary sheet, then builds and activates
                // All Tags and Variables with the B1_FUEL tags.
                Assert.Equal("All Tags and Variables", Ui.Run(() => (string)Session.App.ActiveSheet.Name));
                Assert.Contains(Session.Texts("All Tags and Variables"), t => t.StartsWith("B1_FUEL"));
                // A merge import over rows whose tags have no dot: the variable's own and another one.
                Session.Type("All Tags and Variables", "D3", "B1PV");
                Session.Type("All Tags and Variables", "D4", "B1FUEL");
                // With IsCleared unchecked, the second import keeps the typed rows: B1PV stays and
                // B1_FUEL.VV is added back.
                Ui.Run(() => Session.Ribbon.IsCleared.Checked = false);
                Session.Click(Session.Ribbon.ImportTagDictionary);
                Assert.Contains("B1PV", Session.Texts("All Tags and Variables"));
                Assert.Contains("B1_FUEL.VV", Session.Texts("All Tags and Variables"));
            }
        }

        [Fact]
        public void Job21_LoadPlantData_ListsTheDcsTags()
        {
            using (new Session())
            {
                MapFuelFlow();
                // These rows are typed after the import so they sit on the built sheet. Columns A,
                // D, F, G and H hold the variable, tag, tag type, physical type and units.
                Session.Click(Session.Ribbon.ImportTagDictionary);
                // A tag shorter than the suffixes, and a DCS tag on an availability the model does not have.
                AllTags(6, "Boiler1.SteamFlow", null, null, "AB", null, "Formula", "MassFlow", "tonne/hr");
                AllTags(7, "Boiler1.AvailabilityMax(9)", null, null, "B1AV.PV", null, "DCS", "MassFlow", "tonne/hr");
                Session.Click(Session.Ribbon.LoadPlantData);
                Assert.Equal("Plant Data", Ui.Run(() => (string)Session.App.ActiveSheet.Name));
                Assert.Contains(Session.Texts("Plant Data"), t => t.StartsWith("B1_FUEL"));
                // Plant Data must list B1AV.PV as well as the B1_FUEL tags, so a DCS tag is listed
                // whatever its variable.
                Assert.Contains("B1AV.PV", Session.Texts("Plant Data"));
            }
        }

        /// <summary>Types a row of the All Tags and Variables sheet from column A on, as a user does; null cells are left alone.</summary>
        private static void AllTags(int row, params object[] cells)
        {
            // Column letters come from the index, so cells[0] goes to A and cells[3] to D; for row
            // 6 that is A6 and D6, and only columns A to Z are reachable.
            for (int c = 0; c < cells.Length; c++)
            {
                if (cells[c] != null) Session.Type("All Tags and Variables", ((char)('A' + c)).ToString() + row, cells[c]);
            }
        }

        [Fact]
        public void Job22_SetupOnlineModel_BuildsTheInputSheetsAndOnlineReconciliation()
        {
            using (new Session())
            {
                SetupOnlineModel();
                // Setup ends on Reconciliation, whose first row shows the variable's name without
                // its block in B3 and the typed plant value 12 in F3.
                Assert.Equal("Reconciliation", Ui.Run(() => (string)Session.App.ActiveSheet.Name));
                Assert.Contains("12", Session.Texts("Inputs to Model"));
                Assert.Equal("FuelFlow", Session.Cell("Reconciliation", "B3"));
                Assert.Equal(12.0, Session.Cell("Reconciliation", "F3"));
                // A formula Excel cannot evaluate gives a Bad input.
                Session.Type("All Tags and Variables", "I4", "[B1_FUEL.AV]/0");
                Session.Click(Session.Ribbon.SetupOnlineModel);
                // U3 and V3 of the first input row hold the input's value and status, here -9999
                // and Bad.
                Assert.Equal(new object[] { -9999.0, "Bad" }, new[] { "U3", "V3" }.Select(a => Session.Cell("Inputs to Model", a)));
                // A DCS tag named as another one's average tag is logged; a Bad text-sourced input takes its default.
                Session.Type("All Tags and Variables", "I4", "[B1_FUEL.AV]");
                Session.Type("All Tags and Variables", "M4", "ASC");
                Session.Type("All Tags and Variables", "X4", 5);
                AllTags(6, null, null, null, "B1_FUEL.AV", "Average", "DCS", "MassFlow", "tonne/hr");
                Session.Click(Session.Ribbon.LoadPlantData);
                Session.Type("Plant Data", "E3", "Bad");
                Session.Click(Session.Ribbon.SetupOnlineModel);
                Assert.Contains("Duplicate tag B1_FUEL.AV found in All Tags and Variables worksheet.", Session.Texts("Errors & Warnings"));
                // The bad input is replaced by the default typed in X4, so Inputs to Model shows
                // Overridden in X3 and 5 in Y3.
                Assert.Equal(new object[] { "Overridden", 5.0 }, new[] { "X3", "Y3" }.Select(a => Session.Cell("Inputs to Model", a)));
            }
        }

        [Fact]
        public void Job23_TestOnlineModel_ReconcilesThenOptimisesOnline()
        {
            using (new Session())
            {
                SetupOnlineModel();
                // Optimize is shared with OptimizationJobTests and returns the messages shown; the
                // last one must report completion.
                var messages = OptimizationJobTests.Optimize(Session.Ribbon.TestOnlineModel);
                Assert.Equal("Optimization Complete", messages.Last());
            }
        }

        [Fact]
        public void Job23_TestOnlineModel_TakesTagsOnTheOnlineProfileVariables()
        {
            using (new Session())
            {
                // The Setup answer is given before the click, for the dialog that Setup Online
                // Profiles shows.
                Dialogs.Click("Setup");
                Session.Click(Session.Ribbon.SetupOnlineProfiles);
                Session.Click(Session.Ribbon.LoadTagDictionary);
                Ui.Run(() =>
                {
                    // Each path gets the upper-cased block name plus _MAX as its tag, so
                    // Boiler1.AvailabilityMax(1) gives BOILER1_MAX and Grid.TierMax(1) gives
                    // GRID_MAX. AddVariables is clicked once, after both paths are selected.
                    foreach (var path in new[] { "Boiler1.AvailabilityMax(1)", "Grid.TierMax(1)" })
                    {
                        Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { path });
                        Session.InPane<TextBox>("TagName").Text = path.Split('.')[0].ToUpperInvariant() + "_MAX";
                        Session.InPane<TextBox>("SWTFactor").Text = "1";
                    }
                    Session.InPane<Button>("AddVariables").PerformClick();
                });
                // The second dictionary row is given the unit MW.
                Assert.Equal("MW", Session.Cell(Dictionary, "D3"));
                Session.Click(Session.Ribbon.ImportTagDictionary);
                Session.Click(Session.Ribbon.LoadPlantData);
                // Plant Data rows 3 and 4 both get value 1 and status Good, so both mapped tags
                // have a good input.
                foreach (var row in new[] { "3", "4" })
                {
                    Session.Type("Plant Data", "D" + row, 1);
                    Session.Type("Plant Data", "E" + row, "Good");
                }
                Session.Click(Session.Ribbon.SetupOnlineModel);
                Assert.Equal("Optimization Complete", OptimizationJobTests.Optimize(Session.Ribbon.TestOnlineModel).Last());
                // After the online run, Grid.ContractFlow for tier Elec.T1 must be 1 to six
                // places, matching the value typed for both tags.
                Assert.Equal(1.0, Ui.Run(() => (double)Session.Helper.Resolve("Grid.ContractFlow(\"Elec.T1\")").Value), 6);
            }
        }

        [Fact]
        public void Job24_ShowOnlineReport_AsksForATestFirstThenShowsTheResults()
        {
            using (new Session())
            {
                // Before any test, the report only asks for one. After the OnlineOptimize macro it
                // opens Online Model Results, and after a full setup and test that sheet lists
                // FuelFlow.
                Session.Click(Session.Ribbon.ShowOnlineReport);
                Assert.Contains("Please test online model first.", Dialogs.Shown);
                Ui.Run(() => Session.Macro.OnlineOptimize());
                Session.Click(Session.Ribbon.ShowOnlineReport);
                Assert.Equal("Online Model Results", Ui.Run(() => (string)Session.App.ActiveSheet.Name));
                SetupOnlineModel();
                Assert.Equal("Optimization Complete", OptimizationJobTests.Optimize(Session.Ribbon.TestOnlineModel).Last());
                Session.Click(Session.Ribbon.ShowOnlineReport);
                Assert.Contains("FuelFlow", Session.Texts("Online Model Results"));
                // The reconciled, optimized and saving cost totals, each over its own pair of columns.
                var total = Ui.Run(() => Session.Sheet("Online Model Results").Range["A:A"].Find("Total").Row);
                Assert.Equal(new[] { true, false, true, false, true }, new[] { 10, 11, 12, 13, 14 }.Select(c => Ui.Run(() => (bool)Session.Sheet("Online Model Results").Cells[total, c].HasFormula)));
            }
        }

        [Fact]
        public void Job18_LoadTagDictionary_MappingPaneAddsOneRowAVariable()
        {
            using (new Session())
            {
                MapFuelFlow();
                Assert.Equal("Variable-Tag Mapping", Ui.Run(() => Globals.ThisAddIn.ActiveCustomTaskPane.Title));
                // One mapped variable gives exactly one dictionary row, so A2 and C2 are filled
                // and A3 stays empty.
                Assert.Equal("Boiler1.FuelFlow", Session.Cell(Dictionary, "A2"));
                Assert.Equal("B1_FUEL", Session.Cell(Dictionary, "C2"));
                Assert.Null(Session.Cell(Dictionary, "A3"));
                // Refresh Data loads a row that names another variable, also when the counts match,
                // and after variables were added in the pane but not shown.
                Session.Type(Dictionary, "A2", "Site.PowerDemand");
                // Refresh Data reads the edited A2 back into the pane, so Site.PowerDemand becomes
                // a selected path.
                Session.Click(Session.Ribbon.RefreshAll);
                Assert.Contains("Site.PowerDemand", Ui.Run(() => Session.InPane<VariableSelector>("variableSelector1").SelectedVariablePaths));
                // After A2 changes again and another refresh, Site.SteamDemand, added through the
                // pane just before, must still be selected.
                Ui.Run(() => Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Boiler1.SteamFlow", "Site.SteamDemand" }));
                Session.Type(Dictionary, "A2", "Turbines.Turbine1.SteamIn");
                Session.Click(Session.Ribbon.RefreshAll);
                Assert.Contains("Site.SteamDemand", Ui.Run(() => Session.InPane<VariableSelector>("variableSelector1").SelectedVariablePaths));
            }
        }
    
        /// <summary>
        /// Returns the value boxed, as the model holds it, so the asserts below also check its
        /// type: 1 must be an int and 1.0 a double.
        /// </summary>
        private static object Value(string path) => Ui.Run(() => (object)Session.Helper.Resolve(path).Value);

        [Fact]
        public void Job17_SetupOnlineProfiles_WritesProfilesAndTariffsIntoTheModel()
        {
            using (new Session())
            {
                Dialogs.Click("Setup");
                // Setup Online Profiles writes the input flag into the model, along with one
                // boiler availability with its ID and maximum and two gas tiers, the second being
                // Gas.T2 at variable cost 8.
                Session.Click(Session.Ribbon.SetupOnlineProfiles);
                Assert.Contains("Online profiles are set up.", Dialogs.Shown);
                Assert.Equal(true, Value("Site.OptInputFlag"));
                Assert.Equal(1, Value("Boiler1.nAvailabilities"));
                Assert.Equal("Boiler1.Steam.A1", Value("Boiler1.AvailabilityID(1)"));
                Assert.Equal(1.0, Value("Boiler1.AvailabilityMax(1)"));
                Assert.Equal(2, Value("GasSupply.nTiers"));
                Assert.Equal("Gas.T2", Value("GasSupply.TierID(2)"));
                Assert.Equal(8.0, Value("GasSupply.TierVarCost(2)"));
            }
        }

        [Fact]
        public void Job25_MeasurementSettings_DialogWritesTheSettingsSheet()
        {
            using (new Session())
            {
                // The handler answers only a MeasurementSettings form and returns false for any
                // other. It types SITE_ as the tag prefix and closes the form with OK.
                Dialogs.Answer(form =>
                {
                    if (!(form is Forms.MeasurementSettings)) return false;
                    Dialogs.All(form).OfType<TextBox>().First(t => t.Name == "TagPrefixText").Text = "SITE_";
                    form.DialogResult = DialogResult.OK;
                    return true;
                });
                // The settings sheet names a power unit the list does not offer: no unit is selected.
                Ui.Run(() =>
                {
                    // The settings sheet is created first so that B26 can hold a unit missing from
                    // the dialog's list; after OK, the dialog writes the sheet and leaves B26
                    // empty.
                    Session.Sheets.SettingsSheet.AddSheet(true);
                    Session.Sheet("Settings").Range["B26"].Value = "furlongs";
                });
                // Clicking the group's dialog launcher opens the settings form that the handler
                // above answers.
                Ui.Run(() => Session.Ribbon.GrpOnlineModelSetup.PerformDialogLauncherClick());
                Assert.Contains("SITE_", Session.Texts("Settings"));
                Assert.Equal("SITE_", Ui.Run(() => AUActiveWorkbook.ActiveOptionsDlg.TagPrefix));
                Assert.Null(Session.Cell("Settings", "B26"));
            }
        }

        [Fact]
        public void Job26_Export_WritesTagsAndVariablesFiles()
        {
            using (var session = new Session())
            {
                SetupOnlineModel();
                // The export folder is given before each Export click, and Variables.txt and
                // Tags.txt are read from it.
                Dialogs.Folder(session.Folder);
                Session.Click(Session.Ribbon.Export);
                var variables = System.IO.File.ReadAllText(System.IO.Path.Combine(session.Folder, "Variables.txt"));
                var tags = System.IO.File.ReadAllText(System.IO.Path.Combine(session.Folder, "Tags.txt"));
                Assert.Contains("Boiler1.FuelFlow", variables);
                Assert.Contains("B1_FUEL.VV", tags);
                // Blank Output to IMS cells export as No, and a manual input that is no number as unset.
                foreach (var cell in new[] { "K3", "AB4", "AH4" }) Session.Type("All Tags and Variables", cell, null);
                Session.Type("All Tags and Variables", "J3", "abc");
                Dialogs.Folder(session.Folder);
                Session.Click(Session.Ribbon.Export);
                tags = System.IO.File.ReadAllText(System.IO.Path.Combine(session.Folder, "Tags.txt"));
                Assert.Contains("B1_FUEL.RV;", tags);
                Assert.Contains("B1_FUEL.PV;Boiler fuel flow;1;MassFlow;tonne/hr;tonne/hr;;-9999;", tags);
                // A tag with no type is listed as an error and nothing is exported.
                System.IO.File.Delete(System.IO.Path.Combine(session.Folder, "Tags.txt"));
                // Clearing F5 leaves the B1_FUEL.OD row without a tag type.
                Session.Type("All Tags and Variables", "F5", null);
                Dialogs.Folder(session.Folder);
                Session.Click(Session.Ribbon.Export);
                Assert.Contains("Tag type of tag B1_FUEL.OD is empty.", Session.Texts("Errors & Warnings"));
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(session.Folder, "Tags.txt")));
            }
        }

        [Fact]
        public void Job27_StartOnlineProgram_RunsTheInstalledProgram()
        {
            // The online program is installed once by running it under mono with --install and
            // waiting for it to end, so the ribbon button is enabled when the session starts.
            var bin = System.IO.Path.GetDirectoryName(typeof(Session).Assembly.Location);
            System.Diagnostics.Process.Start("mono", "\"" + System.IO.Path.Combine(bin, "AspenOnLine.exe") + "\" --install").WaitForExit();
            using (new Session())
            {
                Assert.True(Ui.Run(() => Session.Ribbon.AspenOnLine.Enabled));
                Session.Click(Session.Ribbon.AspenOnLine);
                // Polls /proc up to 100 times, 100 ms apart (about ten seconds), for a process
                // whose command line names the program but not --install, which leaves out the
                // installer run. A process that ends between listing and reading throws
                // IOException and is skipped.
                int pid = 0;
                for (int i = 0; i < 100 && pid == 0; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    pid = System.IO.Directory.GetDirectories("/proc").Select(d => System.IO.Path.GetFileName(d)).Where(n => n.All(char.IsDigit))
                        .Where(n => { try { var c = System.IO.File.ReadAllText("/proc/" + n + "/cmdline"); return c.Contains("AspenOnLine.exe") && !c.Contains("--install"); } catch (System.IO.IOException) { return false; } })
                        .Select(int.Parse).FirstOrDefault();
                }
                Assert.NotEqual(0, pid);
                // The started program is killed so that it does not outlive the test.
                System.Diagnostics.Process.GetProcessById(pid).Kill();
            }
        }
    
        [Fact]
        public void MappingPane_AutoSelectMapsEachBlockFromTheTemplate()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadTagDictionary);
                Ui.Run(() =>
                {
                    // AutoSelectVars selects variables from the block template and AddVariables
                    // writes them, five rows in all.
                    Session.InPane<Button>("AutoSelectVars").PerformClick();
                    Session.InPane<Button>("AddVariables").PerformClick();
                });
                var rows = Ui.Run(() => Session.Sheets.TagDictionarySheet.ToList<TagDictionaryDataModel>());
                // Tags are the block name plus a suffix, so Boiler1 gives Boiler1_FUEL and
                // Boiler1_STAT; the drive's shaft work takes Feed_Pump in both its tag and its
                // description.
                Assert.Equal("Boiler1_FUEL", rows.Single(r => r.VariablePath == "Boiler1.FuelFlow").Tag);
                Assert.Equal("Boiler1_STAT", rows.Single(r => r.VariablePath == "Boiler1.OperationalStatus").Tag);
                Assert.Equal("Feed_Pump_SW", rows.Single(r => r.VariablePath == "Drives.Shaftwork(1)").Tag);
                Assert.Equal("Feed_Pump shaft work", rows.Single(r => r.VariablePath == "Drives.Shaftwork(1)").Description);
                Assert.Equal(5, rows.Count);
            }
        }
    
        [Fact]
        public void MappingPane_LoadsExistingRowsAndFlagsUnitsItCannotOffer()
        {
            using (var session = new Session(false))
            {
                // The case gets an indexed binary variable on a block that is neither a drive nor a pump list.
                System.IO.File.AppendAllText(session.Case, "Variable|Boiler1.BVvalue(\"BV1\")|1||||||Boiler binary|IntegerParameter|\n");
                Dialogs.File(session.Case);
                Session.Click(Session.Ribbon.OpenCase);
                var book = System.IO.Path.Combine(session.Folder, "Dictionary.xlsx");
                // The workbook has three rows: FuelFlow with tonne/hr, SteamFlow with furlong/hr,
                // and the binary variable with no unit and a formula in column H.
                WriteWorkbook(book, Dictionary,
                    Ui.Run(() => Session.Sheets.TagDictionarySheet.GetVectorHeaders<TagDictionaryDataModel>()),
                    new[] { "Boiler1.FuelFlow", "Boiler fuel flow", "B1_FUEL", "tonne/hr" },
                    new[] { "Boiler1.SteamFlow", "Boiler steam flow", "B1_STEAM", "furlong/hr" },
                    new[] { "Boiler1.BVvalue(\"BV1\")", "Boiler binary", "B1_BV", "", "", "", "", "[B1_BV.PV]" });
                Dialogs.File(book);
                Session.Click(Session.Ribbon.ImportTagDictionary);
                Session.Click(Session.Ribbon.LoadTagDictionary);
                // After the import, loading the pane selects every row's variable; the paths are
                // sorted here only for comparison.
                Assert.Equal(new[] { "Boiler1.BVvalue(\"BV1\")", "Boiler1.FuelFlow", "Boiler1.SteamFlow" }, Ui.Run(() => Session.InPane<VariableSelector>("variableSelector1").SelectedVariablePaths.OrderBy(p => p).ToArray()));
                Assert.Equal("tonne/hr", Session.Cell(Dictionary, "D2"));
                // D2 keeps tonne/hr, while D3, which held furlong/hr, is replaced by "Update this
                // field.".
                Assert.Equal("Update this field.", Session.Cell(Dictionary, "D3"));
            }
        }
    }
}
