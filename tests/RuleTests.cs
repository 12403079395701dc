/*
 * Tests the rules, branches and error paths that the job tests depend on. They cover unit
 * conversion and listing, period counts and lengths, reading sheet rows and spotting duplicates,
 * the workbook utility calls, status descriptions, per-method weights, tag import errors, export
 * files, failed optimisations, areas, case opening and the mapping pane's text boxes. Most tests
 * open a session and drive the add-in only through ribbon clicks, typed cells and pane controls,
 * then read the databases, cells or shown dialogs back. A few call protected control methods
 * through reflection, because no public member raises those events.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;

namespace PriraRix.Tests
{
    /// <summary>The rules, branches and error paths the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void Units_ConvertWithFactorsAndOffsetsAndListByQuantity()
        {
            using (new Session())
            {
                Ui.Run(() =>
                {
                    var dm = Session.Databases;
                    // The first argument is the target unit and the second the source: 2 tonne/hr
                    // gives 2000 kg/hr, and 100 C gives 212 F, so the offset is applied as well as
                    // the factor.
                    Assert.Equal(2000.0, dm.Convert("kg/hr", "tonne/hr", 2), 6);
                    Assert.Equal(212.0, dm.Convert("F", "C", 100), 4);
                    Assert.Equal(100.0, dm.Convert("C", "F", 212), 4);
                    // Both spellings of the tonne unit must map to the same quantity type as
                    // kg/hr, while a power unit must not.
                    Assert.Equal(dm.GetUnitsType("kg/hr"), dm.GetUnitsType("tonnes/hr"));
                    Assert.NotEqual(dm.GetUnitsType("kg/hr"), dm.GetUnitsType("MW"));
                    // Units are listed for each quantity in alphabetical order. An unknown
                    // quantity gives null rather than an empty array.
                    Assert.Equal(new[] { "kg/hr", "lb/hr", "tonne/hr", "tonnes/hr" }, Session.Sheets.UOMSheet.GetAUUnitsList("MassFlow"));
                    Assert.Null(Session.Sheets.UOMSheet.GetAUUnitsList("NoSuchQuantity"));
                    Assert.Equal(new[] { "$" }, Session.Sheets.UOMSheet.GetAUUnitsList("Fiscal"));
                    // A null quantity falls back to a single unitless entry.
                    Assert.Equal(new[] { "Unitless" }, Session.Sheets.UOMSheet.GetAOLUnitsList(null));
                    // A unit that doesn't belong to the quantity makes the conversion throw
                    // instead of returning a value.
                    Assert.Throws<System.ArgumentException>(() => Session.Sheets.UOMSheet.Convert("MassFlow", "tonne/hr", "furlong", 1.0));
                });
            }
        }

        [Fact]
        public void Periods_CountAndLengthComeFromTheDatabases()
        {
            using (new Session())
            {
                // The seeded case has 3 periods, so an index past them, such as 9, gives a length
                // of 0 rather than an error.
                Assert.Equal(3, Ui.Run(() => Session.Databases.GetNumPeriods()));
                Assert.Equal(12.0, Ui.Run(() => Session.Databases.GetPeriodLength(2)));
                Assert.Equal(0.0, Ui.Run(() => Session.Databases.GetPeriodLength(9)));
                // 12 periods, the second of 30 minutes, then 10: the half hour is read back and kept,
                // and a time-dependent tier keeps its prices for periods up to 10.
                Ui.Run(() => Session.Databases.TariffDataDataContext.ExecuteCommand("UPDATE Tiers SET TimeDependant = 1 WHERE TierID = 'Elec.T2'"));
                OptimizationJobTests.Periods(form =>
                {
                    // The dialog is set to 12 periods measured in minutes, and the second row's
                    // length is set to 30, which the later read gives back as 0.5.
                    Dialogs.All(form).OfType<NumericUpDown>().First().Value = 12;
                    Dialogs.All(form).OfType<ComboBox>().First().SelectedItem = "Minute";
                    Dialogs.All(form).OfType<DataGridView>().First().Rows[1].Cells[3].Value = "30";
                });
                Assert.Equal(0.5, OptimizationJobTests.SecondPeriodLength());
                // Cutting the count to 10 must not reset the second period's length, so it is read
                // again below.
                OptimizationJobTests.Periods(form => Dialogs.All(form).OfType<NumericUpDown>().First().Value = 10);
                Assert.Equal(10, Ui.Run(() => Session.Databases.GetNumPeriods()));
                Assert.Equal(0.5, OptimizationJobTests.SecondPeriodLength());
                // The expected IDs are 4 to 10, the periods added beyond the original three. They
                // are compared after string ordering, which puts "10" before "4".
                Assert.Equal(new[] { "10", "4", "5", "6", "7", "8", "9" }, Ui.Run(() => Session.Databases.TariffDataDataContext.ProfileValues.Where(x => x.TierID == "Elec.T2").Select(x => x.PeriodID).ToList().OrderBy(x => x).ToArray()));
            }
        }

        [Fact]
        public void SheetRows_AreReadBackAndDuplicatesAreNotAddedTwice()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadReconciliation);
                var model = new ReconciliationModel { ModelName = "Boiler1", VariableName = "FuelFlow", Value = 10, Units = "tonne/hr" };
                Ui.Run(() => Session.Sheets.ReconciliationSheet.AddVariables(new[] { model }));
                // The same block and variable in other letter case count as a duplicate, so the
                // sheet keeps a single row.
                Ui.Run(() => Session.Sheets.ReconciliationSheet.AddVariables(new[] { new ReconciliationModel { ModelName = "boiler1", VariableName = "fuelflow" } }));
                var rows = Ui.Run(() => Session.Sheets.ReconciliationSheet.ToList<ReconciliationModel>());
                Assert.Single(rows);
                Assert.Equal(10.0, rows[0].Value);
                // A row added without a Measured value reads back as Y, and the header in A2 shows
                // that the data starts below row 2.
                Assert.Equal("Y", rows[0].Measured);
                Assert.Equal("Model", Session.Cell("Reconciliation", "A2"));
                // Profile models that differ only in letter case are equal and hash alike, so the
                // set keeps one.
                Assert.Single(new System.Collections.Generic.HashSet<ProfileModel> { new ProfileModel { BlockName = "Boiler1", PortName = "Steam" }, new ProfileModel { BlockName = "BOILER1", PortName = "steam" } });
                // A whole number read into a nullable int property.
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                // The second summary row's priority is a whole number in the cell, and it must
                // convert into the nullable int property as 2.
                Assert.Equal(2, Ui.Run(() => Session.Sheets.EnergyCostSummarySheet.ToList<EnergyCostSummaryModel>())[1].Priority);
            }
        }

        [Fact]
        public void ExcelUtility_SheetChecksAddingAndEditMode()
        {
            using (new Session())
            {
                Ui.Run(() =>
                {
                    // Adding a sheet makes it the active sheet and returns true. Adding the same
                    // name again returns false and adds nothing.
                    Assert.True(ExcelUtility.AddSheet("Extra", true));
                    Assert.Equal("Extra", (string)Session.App.ActiveSheet.Name);
                    Assert.False(ExcelUtility.AddSheet("Extra", true));
                    Assert.True(ExcelUtility.IsSheetExist("Extra"));
                    Assert.False(ExcelUtility.IsSheetExist("Missing"));
                    // A null list must not throw when the drop-down is added.
                    ExcelUtility.AddDropDownList(Session.Sheet("Extra").Range["A1"], (string[])null);
                    Assert.False(ExcelUtility.IsCellInEditMode());
                    // Edit mode is reset at the end of the block so that later calls in the
                    // session do not see it still on.
                    Session.App.CellEditMode = true;
                    Assert.True(ExcelUtility.IsCellInEditMode());
                    Session.App.CellEditMode = false;
                });
            }
        }

        [Fact]
        public void Status_DescriptionsNameTheStatusesTheInputSheetWrites()
        {
            Assert.Equal("Bad", Status.Bad.Description());
            Assert.Equal("Good", Helper.Description(Status.Good));
            // Status descriptions can differ from the enum names, as "Above UL" and "Clamped LL"
            // show, and both the extension and the static form are checked.
            Assert.Equal("Above UL", Status.AboveUL.Description());
            Assert.Equal("Clamped LL", Status.ClampedLL.Description());
        }

        [Fact]
        public void Reconciliation_WeightMethodsKeepTheirOwnWeights()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadReconciliation);
                Ui.Run(() => Session.Sheets.ReconciliationSheet.AddVariables(new[] { new ReconciliationModel { ModelName = "Boiler1", VariableName = "FuelFlow", Value = 10 } }));
                // A weight of 5 is typed under the starting method before switching. The checks
                // below show that the starting method is Relative.
                Session.Type("Reconciliation", "G3", 5);
                Ui.Run(() => Session.InPane<RadioButton>("Variance").Checked = true);
                // Switching to Variance moves the Relative weight from G3 into P3 and clears G3
                // for the new method.
                Assert.Equal(5.0, Session.Cell("Reconciliation", "P3"));
                Assert.Null(Session.Cell("Reconciliation", "G3"));
                Session.Type("Reconciliation", "G3", 7);
                Ui.Run(() => Session.InPane<RadioButton>("Relative").Checked = true);
                // Switching back to Relative restores 5 from P3 into G3 and keeps the Variance
                // weight of 7 in N3. Each method therefore has its own column, P for Relative and
                // N for Variance.
                Assert.Equal(5.0, Session.Cell("Reconciliation", "G3"));
                Assert.Equal(7.0, Session.Cell("Reconciliation", "N3"));
            }
        }

        [Fact]
        public void TagDictionary_RowWithAnUnknownVariableIsReported()
        {
            using (new Session())
            {
                OnlineJobTests.MapFuelFlow();
                // A second row is added whose path names a variable that the block doesn't have.
                Session.Type("Tag Dictionary Data", "A3", "Boiler1.NoSuchVariable");
                Session.Type("Tag Dictionary Data", "C3", "B1_NONE");
                Session.Click(Session.Ribbon.ImportTagDictionary);
                // The bad row is reported on the error sheet, while the valid fuel-flow tag is
                // still imported.
                Assert.Contains("Boiler1.NoSuchVariable is not a valid variable.", Session.Texts("Errors & Warnings"));
                Assert.Contains(Session.Texts("All Tags and Variables"), t => t.StartsWith("B1_FUEL"));
            }
        }

        [Fact]
        public void Export_WritesVersionHeaderAndSemicolonSeparatedRows()
        {
            using (var session = new Session())
            {
                OnlineJobTests.MapFuelFlow();
                Session.Click(Session.Ribbon.ImportTagDictionary);
                Dialogs.Folder(session.Folder);
                Session.Click(Session.Ribbon.Export);
                var lines = File.ReadAllLines(Path.Combine(session.Folder, "Variables.txt"));
                // The first line holds tab-separated settings for version, delimiter and culture,
                // and the table name is on the third line.
                Assert.Equal("Version=38.0\tDelimiter=;\tCulture=en-US", lines[0]);
                Assert.Equal("Table-Variables", lines[2]);
                // Variable rows carry the full root-qualified path and use ';' as the separator.
                Assert.StartsWith("Root.Blocks.Boiler1.FuelFlow;", lines.Single(l => l.Contains("FuelFlow")));
                Dialogs.Folder(session.Folder);
                // The second export is cancelled. A marker file written beforehand must stay
                // untouched, so a cancelled export writes nothing.
                Dialogs.Result(DialogResult.Cancel);
                File.WriteAllText(Path.Combine(session.Folder, "Variables.txt"), "kept");
                Session.Click(Session.Ribbon.Export);
                Assert.Equal("kept", File.ReadAllText(Path.Combine(session.Folder, "Variables.txt")));
            }
        }

        [Fact]
        public void Optimisation_WithoutPeriodsReportsNoSolution()
        {
            using (new Session())
            {
                // With every period deleted there is nothing to optimise, and the run must report
                // that no solution was found instead of completing.
                Ui.Run(() => Session.Databases.TariffDataDataContext.ExecuteCommand("DELETE FROM Periods"));
                var messages = OptimizationJobTests.Optimize(Session.Ribbon.OfflineOptimize);
                Assert.Contains("No solution found", messages);
                Assert.DoesNotContain("Optimization Complete", messages);
            }
        }

        [Fact]
        public void Optimisation_RunsWithTheDefaultModelerAndReportsAFailedRun()
        {
            using (new Session())
            {
                // The run below must still complete with this registry key removed.
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\BelneLia\Aspen Utilities\38.0\Dash");
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Assert.Equal("Optimization Complete", OptimizationJobTests.Optimize(Session.Ribbon.OfflineOptimize).Last());
                Ui.Run(() =>
                {
                    // Events are turned off so that the sheet's change handler doesn't react while
                    // the cell is cleared directly, and then turned back on.
                    Session.App.EnableEvents = false;
                    Session.Sheet("Availability").Range["E4"].Value = null;
                    Session.App.EnableEvents = true;
                });
                var messages = OptimizationJobTests.Optimize(Session.Ribbon.OfflineOptimize);
                // The emptied availability cell makes the next run fail, and its last message must
                // also be shown on the status bar.
                Assert.NotEqual("Optimization Complete", messages.Last());
                Assert.Equal(messages.Last(), Ui.Run(() => (string)Session.App.StatusBar));
            }
        }

        [Fact]
        public void Areas_DeleteClearsThemFromTheDatabaseAndBothSheets()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Ui.Run(() =>
                {
                    var cell = Session.Sheet("Demand").Range["D4"];
                    cell.Select();
                    Session.App.RightClick(cell);
                    // The Area menu on the cell context menu is found by caption after the
                    // right-click.
                    var popup = (CommandBarPopup)Session.App.CommandBars["Cell"].Controls["Area"];
                    ((CommandBarButton)popup.Controls["Delete Area"]).Execute();
                });
                var db = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                // The "Process" area is removed from the areas table, its equipment's area is set
                // to null, and the Demand cell is cleared.
                Assert.Equal(0, Ui.Run(() => db.tblAreas.Count(x => x.AreaName == "Process")));
                Assert.Null(Ui.Run(() => db.tblEquipmentProperties.Where(x => x.ID == "Site.SteamDemand").Select(x => x.AreaName).ToList().Single()));
                Assert.Null(Session.Cell("Demand", "D4"));
                Ui.Run(() =>
                {
                    var cell = Session.Sheet("Demand").Range["C4"];
                    cell.Select();
                    Session.App.RightClick(cell);
                });
                // A right-click outside the area column hides the Area menu.
                Assert.False(Ui.Run(() => Session.App.CommandBars["Cell"].Controls["Area"].Visible));
            }
        }

        [Fact]
        public void RenameArea_OffersOkOnlyWithAName()
        {
            Ui.Run(() =>
            {
                using (var form = new Forms.RenameArea("Utilities"))
                {
                    var ok = Dialogs.All(form).OfType<Button>().First(b => b.Name == "_ok");
                    // OK is enabled while the box holds the starting name, and a name of only
                    // spaces disables it.
                    Assert.True(ok.Enabled);
                    Dialogs.All(form).OfType<TextBox>().Single().Text = "  ";
                    Assert.False(ok.Enabled);
                }
            });
        }

        [Fact]
        public void OpenCase_CancelledOrBrokenLeavesTheRibbonClosed()
        {
            using (var session = new Session(openCase: false))
            {
                // The open dialog is cancelled first, so no case is loaded.
                Dialogs.Result(DialogResult.Cancel);
                Session.Click(Session.Ribbon.OpenCase);
                // Neither a cancelled open nor a failed one may leave a valid case or enable Close
                // Case.
                Assert.False(Ui.Run(() => Session.Helper.IsValid || Session.Ribbon.CloseCase.Enabled));
                // A line the case reader doesn't recognise makes the open fail with a message
                // naming the file.
                File.WriteAllText(Path.Combine(session.Folder, "Broken.auf"), "Nonsense|line\n");
                Dialogs.File(Path.Combine(session.Folder, "Broken.auf"));
                Session.Click(Session.Ribbon.OpenCase);
                Assert.Contains(Dialogs.Shown, m => m.StartsWith("The case " + Path.Combine(session.Folder, "Broken.auf") + " could not be opened: Unknown case line"));
                Assert.False(Ui.Run(() => Session.Helper.IsValid || Session.Ribbon.CloseCase.Enabled));
            }
        }

        [Fact]
        public void MappingPane_RefusesTagNamesWithOtherCharacters()
        {
            using (new Session())
            {
                OnlineJobTests.MapFuelFlow();
                Ui.Run(() => Session.Sheet("Tag Dictionary Data").Range["A2"].Select());
                // A character that isn't allowed in a tag name is replaced with an underscore when
                // the box is set.
                Ui.Run(() => Session.InPane<TextBox>("TagName").Text = "B1*FUEL");
                Assert.Equal("B1_FUEL", Ui.Run(() => Session.InPane<TextBox>("TagName").Text));
            }
        }

        [Fact]
        public void MappingPane_FormulaPickListReplacesTheTypedFilter()
        {
            using (new Session())
            {
                OnlineJobTests.MapFuelFlow();
                Ui.Run(() => Session.Sheet("Tag Dictionary Data").Range["A2"].Select());
                var text = Ui.Run(() =>
                {
                    var box = Session.InPane<Controls.PopupTextBox>("ValidationFormula");
                    // These handlers are protected, so reflection is used to raise the focus, key
                    // and text events as typing would.
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    box.Text = string.Empty;
                    typeof(Control).GetMethod("OnEnter", flags).Invoke(box, new object[] { System.EventArgs.Empty });
                    // '[' opens the list; the '[' and filter letters are typed, then an entry is picked.
                    typeof(TextBox).GetMethod("OnKeyPress", flags).Invoke(box, new object[] { new KeyPressEventArgs('[') });
                    box.Text = "[B1_FUEL.A";
                    // The caret is put after the typed filter, where typing would leave it.
                    box.SelectionStart = box.Text.Length;
                    typeof(TextBox).GetMethod("OnTextChanged", flags).Invoke(box, new object[] { System.EventArgs.Empty });
                    // The popup list is a private field and is read here so that an entry can be
                    // chosen.
                    var list = (ListBox)typeof(Controls.PopupTextBox).GetField("_list", flags).GetValue(box);
                    list.SelectedItem = "B1_FUEL.AV";
                    typeof(Controls.PopupTextBox).GetMethod("list_DoubleClick", flags).Invoke(box, new object[] { null, System.EventArgs.Empty });
                    return box.Text;
                });
                // Picking the entry replaces the '[' and the typed filter with the full bracketed
                // tag, rather than adding it after them.
                Assert.Equal("[B1_FUEL.AV]", text);
            }
        }
    }
}
