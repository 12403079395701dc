/*
 * Drives the optimisation ribbon workflow end to end inside a live Session. Each test registers
 * answers for the modal dialogs a ribbon click will raise, clicks the button, then checks the
 * databases, sheet cells and task panes. A dialog answer must be registered with Dialogs.Answer
 * before the Session.Click that shows the dialog. Office objects, panes and data contexts are
 * reached inside Ui.Run, while Session.Cell and Session.Type are called directly. Optimize and
 * Periods wrap the two dialog-driven steps, and several tests chain steps so later checks read
 * what earlier clicks stored.
 */
using System.Linq;
using System.Windows.Forms;
using PriraRix.Controls;
using Xunit;

namespace PriraRix.Tests
{
    public class OptimizationJobTests
    {
        /// <summary>Waits for the optimisation message window to finish, keeps its messages and closes it.</summary>
        internal static string[] Optimize(Microsoft.Office.Tools.Ribbon.RibbonButton button)
        {
            // Stays null if no finished message window is met, so the split below then gives an
            // empty array instead of throwing.
            string messages = null;
            Dialogs.Answer(form =>
            {
                // Returns false for any other form and for the message window while IsRunning is
                // true, so the messages are read only after the run has ended.
                if (!(form is Forms.OptMessageMosel window) || window.IsRunning) return false;
                var close = Dialogs.All(form).OfType<Button>().First(b => b.Name == "CloseButton");
                // The text is taken before the close click, while the window and its Messages
                // control are still open.
                messages = Dialogs.All(form).First(c => c.Name == "Messages").Text;
                close.PerformClick();
                return true;
            });
            // The click starts the run, and the handler above is already registered to meet the
            // window it opens.
            Session.Click(button);
            // Splitting on both CR and LF with RemoveEmptyEntries gives one entry per line; for
            // example "A\r\n\r\nB" becomes {"A", "B"}.
            return (messages ?? string.Empty).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void Job09_SpecifyPeriods_SavesThePeriodsToTheDatabases()
        {
            using (new Session())
            {
                // Sets the period count to 4 and row 3, column 3 to 6; GetPeriodLength(4) is then
                // expected to be 6, so grid row index 3 is period 4.
                Dialogs.Answer(form =>
                {
                    var view = Dialogs.All(form).OfType<DataGridView>().First();
                    Dialogs.All(form).OfType<NumericUpDown>().First().Value = 4;
                    view.Rows[3].Cells[3].Value = "6";
                    Dialogs.All(form).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return true;
                });
                Session.Click(Session.Ribbon.SetPeriods);
                // Count, length and stored rows are checked separately, so the save must reach
                // both the period settings and the tblPeriods table.
                Assert.Equal(4, Ui.Run(() => Session.Databases.GetNumPeriods()));
                Assert.Equal(6.0, Ui.Run(() => Session.Databases.GetPeriodLength(4)));
                Assert.Equal(4, Ui.Run(() => Session.Databases.ProfileDataDataContext.tblPeriods.Count()));
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                // The editors are loaded after the save, so the Availability sheet is expected to
                // have a fourth period heading at R2.
                Assert.Equal("Period 4", Session.Cell("Availability", "R2"));
                Assert.Equal(200.0, Session.Cell("Availability", "S4"));
                Assert.Equal(5.0, Session.Cell("Energy Cost Summary", "U4"));
                // A second save, then the dialog opened again lists what was saved last.
                Periods(form => Dialogs.All(form).OfType<DataGridView>().First().Rows[3].Cells[3].Value = "2");
                // The dialog callback returns only a bool, so the grid value leaves it through
                // this captured variable; this second call only reads and presses OK.
                object shown = null;
                Periods(form => shown = Dialogs.All(form).OfType<DataGridView>().First().Rows[3].Cells[3].Value);
                // The reopened grid holds the double 2.0, not the string "2" typed by the first
                // call.
                Assert.Equal(2.0, shown);
                Assert.Equal(2.0, Ui.Run(() => Session.Databases.GetPeriodLength(4)));
            }
        }

        /// <summary>
        /// Reads period 2's length from the demand database with raw SQL; Single throws unless
        /// exactly one row has PeriodNo 2.
        /// </summary>
        internal static double SecondPeriodLength() =>
            Ui.Run(() => Session.Databases.DemandDataDataContext.ExecuteQuery<double>("SELECT PeriodLength FROM Period WHERE PeriodNo = 2").Single());

        /// <summary>Sets the Specify Periods dialog up as given and presses OK.</summary>
        internal static void Periods(System.Action<Form> setUp)
        {
            Dialogs.Answer(form =>
            {
                // The caller's setUp runs first and OK is pressed after, so setUp only edits
                // controls and must not close the form itself.
                setUp(form);
                Dialogs.All(form).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                return true;
            });
            Session.Click(Session.Ribbon.SetPeriods);
        }

        [Fact]
        public void Job10_LoadEditors_AddsTheProfileAndCostSheetsWithTheirPanes()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Assert.Equal("Boiler1", Session.Cell("Availability", "A4"));
                Assert.Equal("Site", Session.Cell("Demand", "A4"));
                Assert.Equal("Gas", Session.Cell("Energy Cost Summary", "A4"));
                // Selecting a cell on the Availability sheet is expected to make its profile pane
                // the active, visible task pane.
                Ui.Run(() => Session.Sheet("Availability").Range["A4"].Select());
                Assert.Equal("Availability Profile Definition", Ui.Run(() => Globals.ThisAddIn.ActiveCustomTaskPane.Title));
                Assert.True(Ui.Run(() => Globals.ThisAddIn.ActiveCustomTaskPane.Visible));
                // Selection, edit and Apply share one Ui.Run, so InPane finds the contract pane
                // opened by this selection; the first tier's MaxRate is changed through the grid's
                // bound list and J4 must show 33 afterwards.
                Ui.Run(() =>
                {
                    Session.Sheet("Energy Cost Summary").Range["A4"].Select();
                    ((System.Collections.Generic.IList<LinqToSQL.TariffData.Tier>)Session.InPane<DataGridView>("Tiers").DataSource)[0].MaxRate = 33;
                    Session.InPane<Button>("Apply").PerformClick();
                });
                Assert.Equal(33.0, Session.Cell("Energy Cost Summary", "J4"));
            }
        }

        [Fact]
        public void Job12_Optimize_RunsTheOptimiserAndWritesResultsBack()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                // Marks the second tier of the contract on row 7 as time-dependent before any
                // values are typed into that row.
                Ui.Run(() =>
                {
                    Session.Sheet("Energy Cost Summary").Range["A7"].Select();
                    ((System.Collections.Generic.IList<LinqToSQL.TariffData.Tier>)Session.InPane<DataGridView>("Tiers").DataSource)[1].TimeDependant = 1;
                    Session.InPane<Button>("Apply").PerformClick();
                });
                // These cost inputs and the 4500 kW demand in G5 are the inputs the expected flows
                // and costs below depend on.
                Session.Type("Energy Cost Summary", "L7", 200);
                Session.Type("Energy Cost Summary", "K7", 20);
                Session.Type("Energy Cost Summary", "J6", 3);
                Session.Type("Demand", "E5", "kW");
                Session.Type("Demand", "G5", 4500);
                var messages = Optimize(Session.Ribbon.OfflineOptimize);
                Assert.Contains("Optimal solution found", messages);
                // ToList runs the query before Single, so exactly one period 1 flow for port
                // Elec.T2 must be stored.
                var tier2 = Ui.Run(() => Session.Databases.InterfaceDataContext.OptResults.Where(r => r.TimePeriod == 1 && r.PortName == "Elec.T2").Select(r => r.Flow).ToList().Single());
                Assert.Equal(1.5, tier2.Value, 6);
                // The contract cost is read through Session.Helper.Resolve with the port name
                // quoted inside the expression, compared to 6 decimal places.
                Assert.Equal(300.0, Ui.Run(() => (double)Session.Helper.Resolve("Grid.ContractCost(\"Elec.T2\")").Value), 6);
                Assert.Equal("Optimization Complete", messages.Last());
                Assert.Equal(45.0, Ui.Run(() => Session.Databases.InterfaceDataContext.OptResults.Where(r => r.TimePeriod == 2 && r.PortName == "SteamDemand").Select(r => r.Flow).ToList().Single()));
                // Pressing Apply again with no edits must leave K7 at the 20 typed before the run.
                Ui.Run(() =>
                {
                    Session.Sheet("Energy Cost Summary").Range["A7"].Select();
                    Session.InPane<Button>("Apply").PerformClick();
                });
                Assert.Equal(20.0, Session.Cell("Energy Cost Summary", "K7"));
            }
        }

        [Fact]
        public void Job11_LoadMPResults_PaneAddsPortsWithTheirResultsPerPeriod()
        {
            using (new Session())
            {
                // Clicked once before any run and again after one, so the later checks see the
                // pane with results present.
                Session.Click(Session.Ribbon.GetOptimizationResults);
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Optimize(Session.Ribbon.OfflineOptimize);
                Session.Click(Session.Ribbon.GetOptimizationResults);
                // The Site block must be offered in BlockList before its variable can be added
                // below.
                Assert.Contains("Site", Ui.Run(() => Session.InPane<ListBox>("BlockList").Items.Cast<string>().ToArray()));
                Ui.Run(() =>
                {
                    Session.Sheet("MP Results").Range["A4"].Select();
                    Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Site.SteamDemand" });
                    Session.InPane<Button>("AddVariables").PerformClick();
                });
                // Row 4 is expected to name the block in A and hold per-period SteamDemand values
                // in F and H.
                Assert.Equal("Site", Session.Cell("MP Results", "A4"));
                Assert.Equal(30.0, Session.Cell("MP Results", "F4"));
                Assert.Equal(60.0, Session.Cell("MP Results", "H4"));
            }
        }

        [Fact]
        public void Job13_ShowReport_AsksForARunFirstThenShowsTheSummary()
        {
            using (new Session())
            {
                // With no run yet, the click is expected only to show a message that Dialogs.Shown
                // records.
                Session.Click(Session.Ribbon.ShowReport);
                Assert.Contains("Please run optimization first.", Dialogs.Shown);
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Optimize(Session.Ribbon.OfflineOptimize);
                Session.Click(Session.Ribbon.ShowReport);
                Assert.Equal("Optimization Summary", Ui.Run(() => (string)Session.App.ActiveSheet.Name));
                // Select yields cells in the order of the address array, so the expected values
                // match A8, A15, E15 and F15 in turn.
                Assert.Equal(new object[] { "Power tier 1", "Boiler1 Steam", 90.0, 1.0 }, new[] { "A8", "A15", "E15", "F15" }.Select(a => Session.Cell("Optimization Summary", a)));
                // Inserting a row at 5 makes room for a second gas entry, typed into E5 just after
                // E4 is set.
                Ui.Run(() =>
                {
                    var rows = Session.Sheet("Energy Cost Summary").Range["5:5"];
                    rows.Select();
                    rows.Insert();
                });
                Session.Type("Energy Cost Summary", "E4", "Gas.Firm");
                Session.Type("Energy Cost Summary", "E5", "Gas.Swing");
                Assert.Equal("Optimization Complete", Optimize(Session.Ribbon.OfflineOptimize).Last());
                // After the rerun the summary's layout is expected to shift, with the tier label
                // now at A9 instead of A8.
                Assert.Equal(new object[] { 0.0, 0.0, 0.0, "Power tier 1" }, new[] { "D6", "D8", "E8", "A9" }.Select(a => Session.Cell("Optimization Summary", a)));
            }
        }
    
        [Fact]
        public void ContractPane_FollowsTheSheetAndStoresTierEdits()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Ui.Run(() => Session.Sheet("Energy Cost Summary").Range["A4"].Select());
                Assert.Equal("Contract Definition", Ui.Run(() => Globals.ThisAddIn.ActiveCustomTaskPane.Title));
                Assert.Equal("Gas", Ui.Run(() => Session.InPane<ComboBox>("Contracts").SelectedItem));
                Ui.Run(() =>
                {
                    var tiers = Session.InPane<DataGridView>("Tiers");
                    Assert.Equal(2, tiers.Rows.Count);
                    // TierID is expected to refuse editing, so BeginEdit returns false there,
                    // while VariableCost accepts an edit.
                    tiers.CurrentCell = tiers.Rows[0].Cells["TierID"];
                    Assert.False(tiers.BeginEdit(true));
                    tiers.CurrentCell = tiers.Rows[0].Cells["VariableCost"];
                    Assert.True(tiers.BeginEdit(true));
                    tiers.EditingControl.Text = "7";
                    // EndEdit commits the typed text to the bound row before Apply stores it, so
                    // tier Gas.T1 must then hold 7.
                    tiers.EndEdit();
                    Session.InPane<Button>("Apply").PerformClick();
                });
                // The data context is fetched once inside Ui.Run and reused for the query below.
                var db = Ui.Run(() => Session.Databases.TariffDataDataContext);
                Assert.Equal(7.0, Ui.Run(() => db.Tiers.Where(x => x.TierID == "Gas.T1").Select(x => x.VariableCost).ToList().Single()));
            }
        }
    
        [Fact]
        public void ProfilePane_AddsAndRemovesProfilesInTheDatabaseAndTheSheet()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Ui.Run(() =>
                {
                    Session.Sheet("Availability").Range["A4"].Select();
                    var selector = Session.InPane<VariableSelector>("variableSelector1");
                    // One Apply both adds GasSupply.Fuel and removes Boiler1.Steam, so both
                    // changes must land together.
                    selector.AddVariablePaths(new[] { "GasSupply.Fuel" });
                    selector.RemoveVariables(new[] { "Boiler1.Steam" });
                    Session.InPane<Button>("Apply").PerformClick();
                });
                var db = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                // Sorting after ToList happens in memory, so the comparison does not depend on
                // database row order.
                Assert.Equal(new[] { "GasSupply.Fuel", "Turbines.Turbine1.Power" }, Ui.Run(() => db.tblAvailVarMaps.Select(x => x.EquipmentPropId).ToList().OrderBy(x => x).ToArray()));
                Assert.Equal("Gas Fuel", Ui.Run(() => db.tblEquipmentProperties.Where(x => x.ID == "GasSupply.Fuel").Select(x => x.Legend).ToList().Single()));
                // The sheet must reflect the same change: the new block appears and the removed
                // one is gone.
                Assert.Contains("GasSupply", Session.Texts("Availability"));
                Assert.DoesNotContain("Boiler1", Session.Texts("Availability"));
            }
        }
    }
}
