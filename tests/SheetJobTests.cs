/*
 * Tests editing the workbook's editor sheets and the session life cycle. Each job opens a session,
 * loads the sheets from the ribbon and makes changes the way a user would: typed cells, pasted
 * ranges, inserted and deleted rows, context-menu commands and pane buttons. It then reads the
 * profile and tariff databases, the cells and the shown dialogs back. The later jobs check saving
 * and closing the workbook, and the task panes that follow the selection and the active window.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PriraRix.Controls;
using Xunit;

namespace PriraRix.Tests
{
    public class SheetJobTests
    {
        [Fact]
        public void Job28_EditProfileSheets_StoresLegendAndAreaEdits()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                // Edits to the legend column C and the area column D on an availability row are
                // written to the profile database.
                Session.Type("Availability", "C4", "Boiler steam");
                Session.Type("Availability", "D4", "Boiler house");
                Session.Type("Availability", "A4", "Renamed");
                var db = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                Assert.Equal("Boiler steam", Ui.Run(() => db.tblEquipmentProperties.Where(x => x.ID == "Boiler1.Steam").Select(x => x.Legend).ToList().Single()));
                // A new area name creates a row in the areas table.
                Assert.Equal(1, Ui.Run(() => db.tblAreas.Count(x => x.AreaName == "Boiler house")));
                Assert.Equal("Boiler1", Session.Cell("Availability", "A4"));
                // Editing a block name is refused, with a message, and the cell goes back to its
                // old value.
                Assert.Contains("Block Name change is not allowed.", Dialogs.Shown);
                // Block and port pasted over with the values they hold are no change.
                Ui.Run(() =>
                {
                    Dialogs.Shown.Clear();
                    var cells = Session.Sheet("Availability").Range["A5:C5"];
                    cells.Select();
                    // A paste that rewrites block and port with their current values is not
                    // treated as a rename, while the changed legend is still stored.
                    Session.App.UserEdit(cells, new object[,] { { "Turbines.Turbine1", "Power", "Turbine power" } });
                });
                Assert.Equal("Turbine power", Ui.Run(() => db.tblEquipmentProperties.Where(x => x.ID == "Turbines.Turbine1.Power").Select(x => x.Legend).ToList().Single()));
                Assert.DoesNotContain("Block Name change is not allowed.", Dialogs.Shown);
                Ui.Run(() =>
                {
                    Session.Sheet("Demand").Range["A4"].Select();
                    Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "GasSupply.Fuel" });
                    Session.InPane<Button>("Apply").PerformClick();
                });
                Assert.Equal("GasSupply", Session.Cell("Demand", "A6"));
                // Every unit offered by the units cell's drop-down must be accepted and stored on
                // the equipment's row in turn.
                foreach (var unit in Ui.Run(() => (string)Session.Sheet("Demand").Range["E6"].Validation.Formula1).Split(','))
                {
                    Session.Type("Demand", "E6", unit);
                    Assert.Equal(unit, Ui.Run(() => db.tblEquipmentProperties.Where(x => x.ID == "GasSupply.Fuel").Select(x => x.UnitsId).ToList().Single()));
                }
                // A pasted profile row with no area keeps its legend and units.
                Ui.Run(() =>
                {
                    var rows = Session.Sheet("Availability").Range["6:6"];
                    rows.Select();
                    // The row is pasted with no area (D is null), and its legend must still be
                    // stored.
                    rows.Value2 = new object[,] { { "Grid", "Power", "Grid import cap", null, "kW", 0, 3500 } };
                });
                Assert.Equal("Grid import cap", Ui.Run(() => db.tblEquipmentProperties.Where(x => x.ID == "Grid.Power").Select(x => x.Legend).ToList().Single()));
                // Every availability row deleted: the profiles go without an error.
                Ui.Run(() =>
                {
                    Dialogs.Shown.Clear();
                    var rows = Session.Sheet("Availability").Range["4:6"];
                    rows.Select();
                    // All three availability rows are deleted together, which must remove every
                    // availability map without showing a dialog.
                    rows.Delete();
                });
                Assert.Empty(Dialogs.Shown);
                Assert.Equal(0, Ui.Run(() => db.tblAvailVarMaps.Count()));
            }
        }

        [Fact]
        public void Job29_EditEnergyCostSummary_StoresTierEdits()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                // E4 starts as Gas.T1. A priority of 3 is typed, then the tier ID is changed, and
                // both are checked further down.
                Assert.Equal("Gas.T1", Session.Cell("Energy Cost Summary", "E4"));
                Session.Type("Energy Cost Summary", "G4", 3);
                Session.Type("Energy Cost Summary", "E4", "Gas.Base");
                var db = Ui.Run(() => Session.Databases.TariffDataDataContext);
                // A priority typed into an empty cell, and a contract's cells pasted over with the values they hold.
                Ui.Run(() =>
                {
                    // G5 is emptied with events off, so the change handler doesn't react, and the
                    // next typed value goes into an empty cell.
                    Session.App.EnableEvents = false;
                    Session.Sheet("Energy Cost Summary").Range["G5"].Value = null;
                    Session.App.EnableEvents = true;
                });
                Session.Type("Energy Cost Summary", "G5", 4);
                Assert.Equal(4, Ui.Run(() => db.Tiers.Where(x => x.TierID == "Gas.T2").Select(x => x.Priority).ToList().Single()));
                Ui.Run(() =>
                {
                    var cells = Session.Sheet("Energy Cost Summary").Range["A6:F6"];
                    cells.Select();
                    // The pasted block, port and tier cells hold their current values, so only F,
                    // which is stored as PeriodSetID, counts as an edit, and no "change is not
                    // allowed" message may appear.
                    Session.App.UserEdit(cells, new object[,] { { "Elec", "Grid", "Power", "Elec", "Elec.T1", "Power tier one" } });
                });
                Assert.Equal("Power tier one", Ui.Run(() => db.Tiers.Where(x => x.TierID == "Elec.T1").Select(x => x.PeriodSetID).ToList().Single()));
                Assert.DoesNotContain(Dialogs.Shown, m => m.EndsWith("change is not allowed."));
                Session.Type("Energy Cost Summary", "F7", null);
                // Clearing F7 stores null for that tier.
                Assert.Null(Ui.Run(() => db.Tiers.Where(x => x.TierID == "Elec.T2").Select(x => x.PeriodSetID).ToList().Single()));
                Assert.Equal(3, Ui.Run(() => db.Tiers.Where(x => x.TierID == "Gas.Base").Select(x => x.Priority).ToList().Single()));
                // Renaming the tier ID moves its row: Gas.Base keeps the priority of 3 and Gas.T1
                // no longer exists.
                Assert.Equal(0, Ui.Run(() => db.Tiers.Count(x => x.TierID == "Gas.T1")));
                Session.Type("Energy Cost Summary", "E6", null);
                // A cleared tier ID is refused with a message, and the old ID is written back.
                Assert.Contains("The Tier ID is empty.", Dialogs.Shown);
                Assert.Equal("Elec.T1", Session.Cell("Energy Cost Summary", "E6"));
                Session.Type("Energy Cost Summary", "H4", "MWh");
                OptimizationJobTests.Optimize(Session.Ribbon.OfflineOptimize);
                // After a units change on the first row and an optimisation, Gas.T2's variable
                // cost is expected to be 8.
                Assert.Equal(8.0, Ui.Run(() => db.Tiers.Where(x => x.TierID == "Gas.T2").Select(x => x.VariableCost).ToList().Single()).Value, 6);
                Ui.Run(() =>
                {
                    var rows = Session.Sheet("Energy Cost Summary").Range["7:7"];
                    rows.Select();
                    rows.Insert();
                });
                // Inserting a row inside the Elec block adds a tier, so Elec ends up with three.
                Assert.Equal(3, Ui.Run(() => db.Tiers.Count(x => x.UtilityRef == "Elec")));
                // The OK click is queued before Set Periods opens its dialog.
                Dialogs.Click("OK");
                Session.Click(Session.Ribbon.SetPeriods);
                Assert.Equal("Total", Session.Cell("Energy Cost Summary", "M9"));
                Ui.Run(() =>
                {
                    var rows = Session.Sheet("Energy Cost Summary").Range["10:10"];
                    rows.Select();
                    // A full row pasted below the table creates a new tier, with F stored as its
                    // PeriodSetID.
                    rows.Value2 = new object[,] { { "Steam", "Boiler1", "Steam", "Steam", "Steam.LP", "Low pressure header", 1, "tonne", 0, 20 } };
                });
                Assert.Equal("Low pressure header", Ui.Run(() => db.Tiers.Where(x => x.TierID == "Steam.LP").Select(x => x.PeriodSetID).ToList().Single()));
                // A pasted tier with no priority and no upper bound keeps the defaults.
                Ui.Run(() =>
                {
                    // The row after the sheet's used range is picked, so the paste lands below
                    // every existing row.
                    var rows = Session.Sheet("Energy Cost Summary").Range[(Session.Sheet("Energy Cost Summary").UsedRange.Rows.Count + 1) + ":" + (Session.Sheet("Energy Cost Summary").UsedRange.Rows.Count + 1)];
                    rows.Select();
                    // Priority is null and the upper bound column is left out, so the defaults
                    // apply: a MaxRate of 99999 and a priority of 1.
                    rows.Value2 = new object[,] { { "Water", "Boiler1", "Steam", "Steam", "Water.T1", "Water", null, "tonne", 0 } };
                });
                Assert.Equal(99999.0, Ui.Run(() => db.Tiers.Where(x => x.TierID == "Water.T1").Select(x => x.MaxRate).ToList().Single()));
                Assert.Equal(1, Ui.Run(() => db.Tiers.Where(x => x.TierID == "Water.T1").Select(x => x.Priority).ToList().Single()));
                // Units changed where numbers are written with a decimal comma: the charge formula keeps decimal points.
                Ui.Run(() =>
                {
                    var gas = db.tblContracts.ToList().Single(x => x.UtilityRef == "Gas");
                    gas.DoPeak = 1;
                    gas.PeakPrice = 0.5;
                    gas.OldPeak = 2.25;
                    db.SubmitChanges();
                    // A peak price is set so that the charge formula holds decimal numbers, and
                    // then the culture is switched to one that writes a decimal comma.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                });
                try
                {
                    Session.Type("Energy Cost Summary", "H4", "GJ");
                }
                finally
                {
                    // The culture is restored even if the typed change throws, so the steps that
                    // follow are not run with a decimal comma.
                    Ui.Run(() => System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture);
                }
                var charge = Ui.Run(() => (string)Session.Sheet("Energy Cost Summary").Range["N4"].FormulaR1C1);
                // The number after '>' in the charge formula must use a point and not a comma.
                Assert.Matches(@">\d+\.\d", charge);
                Assert.DoesNotMatch(@">\d+,\d", charge);
            }
        }

        [Fact]
        public void Job30_MPResults_PeriodLoadsTheFlowsheetAndUnitsConvertTheRow()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Session.Click(Session.Ribbon.GetOptimizationResults);
                // The block list is only checked after an optimisation, when it must include the
                // Site block.
                OptimizationJobTests.Optimize(Session.Ribbon.OfflineOptimize);
                Assert.Contains("Site", Ui.Run(() => Session.InPane<ListBox>("BlockList").Items.Cast<string>().ToArray()));
                Session.Click(Session.Ribbon.GetOptimizationResults);
                Ui.Run(() =>
                {
                    Session.Sheet("MP Results").Range["A4"].Select();
                    Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Site.SteamDemand" });
                    Session.InPane<Button>("AddVariables").PerformClick();
                });
                // Typing 2 into E3 selects a period and loads it into the flowsheet, which sets
                // the steam demand to 45.
                Session.Type("MP Results", "E3", 2);
                Assert.Equal(45.0, Ui.Run(() => (double)Session.Helper.Resolve("Site.SteamDemand").Value));
                Ui.Run(() => Session.Sheet("MP Results").Range["D4"].Select());
                Session.Type("MP Results", "D4", "kg/hr");
                // Changing the row's units to kg/hr converts the values shown in F4.
                Assert.Equal(30000.0, (double)Session.Cell("MP Results", "F4"), 6);
                // A change that fails leaves the workbook's events on.
                Assert.ThrowsAny<System.Exception>(() => Ui.Run(() => Session.Sheet("MP Results").Range["E3"].Value = "x"));
                Assert.True(Ui.Run(() => Session.App.EnableEvents));
            }
        }

        [Fact]
        public void Job31_TagSheets_SelectionAndTagEditsReachTheMappingPane()
        {
            using (new Session())
            {
                OnlineJobTests.MapFuelFlow();
                Ui.Run(() => Session.Sheet("Tag Dictionary Data").Range["A2"].Select());
                // Selecting a row on the tag sheet fills the mapping pane's path and tag name
                // boxes.
                Assert.Equal("Boiler1.FuelFlow", Ui.Run(() => Session.InPane<TextBox>("VariablePath").Text));
                Session.Type("Tag Dictionary Data", "C2", "B1_GAS");
                Assert.Equal("B1_GAS", Ui.Run(() => Session.InPane<TextBox>("TagName").Text));
                Session.Type("Tag Dictionary Data", "C2", 101.0);
                // A numeric tag typed into the cell reaches the pane as text without a fraction:
                // 101.0 shows as "101".
                Assert.Equal("101", Ui.Run(() => Session.InPane<TextBox>("TagName").Text));
                Session.Type("Tag Dictionary Data", "C2", "B1_GAS");
                Session.Click(Session.Ribbon.ImportTagDictionary);
                Ui.Run(() => Session.Sheet("All Tags and Variables").Range["F4"].Select());
                // The source column's drop-down lists the allowed sources in this fixed order.
                Assert.Equal("DCS,Formula,Local GUI,Manual,Average", Ui.Run(() => (string)Session.Sheet("All Tags and Variables").Range["F4"].Validation.Formula1));
            }
        }

        [Fact]
        public void Job32_RenameArea_RenamesItInTheDatabaseAndBothSheets()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Assert.Equal("Utilities", Session.Cell("Availability", "D4"));
                // "Utilities" is given to a Demand row as well, so the rename must reach both
                // sheets.
                Session.Type("Demand", "D5", "Utilities");
                Ui.Run(() =>
                {
                    var cell = Session.Sheet("Availability").Range["D4"];
                    cell.Select();
                    Session.App.RightClick(cell);
                });
                var popup = Ui.Run(() => (CommandBarPopup)Session.App.CommandBars["Cell"].Controls["Area"]);
                // Right-clicking an area cell shows the Area menu with Rename enabled.
                Assert.True(Ui.Run(() => popup.Visible && popup.Controls["Rename Area"].Enabled));
                Dialogs.Answer(form =>
                {
                    // The handler answers only the rename form and returns false for any other
                    // dialog.
                    if (!(form is Forms.RenameArea)) return false;
                    Dialogs.All(form).OfType<TextBox>().Single().Text = "Steam raising";
                    Dialogs.All(form).OfType<Button>().First(b => b.Name == "_ok").PerformClick();
                    return true;
                });
                Ui.Run(() => ((CommandBarButton)popup.Controls["Rename Area"]).Execute());
                Assert.Equal("Steam raising", Session.Cell("Availability", "D4"));
                var db = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                Assert.Equal(0, Ui.Run(() => db.tblAreas.Count(x => x.AreaName == "Utilities")));
                Assert.Equal(1, Ui.Run(() => db.tblAreas.Count(x => x.AreaName == "Steam raising")));
                Assert.Equal("Steam raising", Session.Cell("Demand", "D5"));
                // The rename changes the existing area row rather than adding one, so the total
                // stays at 2.
                Assert.Equal(2, Ui.Run(() => db.tblAreas.Count()));
            }
        }

        [Fact]
        public void Job33_SaveWorkbook_SavesProfilesAndOffersToSaveTheCase()
        {
            using (var session = new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Session.Type("Demand", "K4", 50);
                Ui.Run(() => Session.Helper.SetValue("Boiler1.FuelFlow", 11.0, null));
                // Yes is queued for the prompt that the save shows.
                Dialogs.Result(DialogResult.Yes);
                Ui.Run(() => session.Book.Save());
                // Saving the workbook asks whether the case should also be saved.
                Assert.Contains("Do you want to save changes to Sample.auf?", Dialogs.Shown);
                var db = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                // K4 is stored as DemandMax for the second order number of the demand profile.
                Assert.Equal(50.0, Ui.Run(() => db.tblDemandProfileValues.Where(x => x.DemandProfileVarId == "Site.SteamDemand.D1" && x.OrderNumber == 2).Select(x => x.DemandMax).ToList().Single()));
                // The saved case file holds the changed fuel flow as a pipe-separated variable
                // line.
                Assert.Contains("Variable|Boiler1.FuelFlow|11|", File.ReadAllText(session.Case));
            }
        }

        [Fact]
        public void Job34_CloseWorkbook_ClosesTheCase()
        {
            using (var session = new Session())
            {
                Ui.Run(() => session.Book.Save());
                var helper = Session.Helper;
                Ui.Run(() => session.Book.Close());
                // Closing the workbook makes the helper taken before the close invalid, whether or
                // not the workbook was saved first.
                Assert.False(Ui.Run(() => helper.IsValid));
            }
            using (var session = new Session())
            {
                var helper = Session.Helper;
                Ui.Run(() => session.Book.Close());
                Assert.False(Ui.Run(() => helper.IsValid));
            }
        }

        [Fact]
        public void Job35_PanesFollowColumnASelectionAndEachWindowKeepsItsState()
        {
            using (var first = new Session())
            {
                Session.Click(Session.Ribbon.LoadSimLinks);
                var pane = Ui.Run(() => AUActiveWorkbook.ActiveSimulationPane);
                Ui.Run(() => Session.Sheet("Simulation Links").Range["C5"].Select());
                // The simulation pane is hidden when a cell outside column A is selected and shown
                // when column A is selected.
                Assert.False(Ui.Run(() => pane.Visible));
                Ui.Run(() => Session.Sheet("Simulation Links").Range["A5"].Select());
                Assert.True(Ui.Run(() => pane.Visible));
                using (new Session(openCase: false))
                {
                    // A second workbook without a case disables Close Case, and activating the
                    // first workbook brings back its enabled button and valid helper.
                    Assert.False(Ui.Run(() => Session.Ribbon.CloseCase.Enabled));
                    Ui.Run(() => first.Book.Activate());
                    Assert.True(Ui.Run(() => Session.Ribbon.CloseCase.Enabled && Session.Helper.IsValid));
                }
            }
        }
    }
}
