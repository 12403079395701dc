/*
 * Drives the add-in end to end through its ribbon buttons, task pane controls and worksheet cells,
 * then checks simulator values, cell contents and the recorded dialog texts. Each test opens its
 * own Session in a using block, and every read or write of add-in, pane or workbook state goes
 * through Ui.Run. Most tests first call LoadLinks, which fills row 3 of the link sheet with inputs
 * in columns B to E and outputs from column H.
 */
using System.Windows.Forms;
using PriraRix.Controls;
using Xunit;

namespace PriraRix.Tests
{
    public class SimulationJobTests
    {
        /// <summary>
        /// The assertions read row 3 of this sheet, so the name must match the sheet that
        /// LoadSimLinks fills.
        /// </summary>
        private const string Links = "Simulation Links";

        /// <summary>Loads the Simulation Links sheet and adds a boiler input and a stream output through its pane.</summary>
        private static void LoadLinks()
        {
            Session.Click(Session.Ribbon.LoadSimLinks);
            Ui.Run(() =>
            {
                // Each dotted path is split into block and variable. Boiler1.FuelFlow lands in
                // B3/C3 as an input and S1.F lands in H3/I3 as an output.
                Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Boiler1.FuelFlow", "S1.F" });
                Session.InPane<Button>("AddVariables").PerformClick();
            });
        }

        /// <summary>
        /// Reads the simulator's value directly rather than from the sheet; the unboxing cast
        /// throws if Value is not a double.
        /// </summary>
        private static double Value(string path) => Ui.Run(() => (double)Session.Helper.Resolve(path).Value);

        [Fact]
        public void Job02_CloseCase_ClosesTheCaseAndDisablesTheRibbon()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.CloseCase);
                Assert.False(Ui.Run(() => Session.Helper.IsValid));
                // The OR makes the assertion fail if either button is still enabled.
                Assert.False(Ui.Run(() => Session.Ribbon.CloseCase.Enabled || Session.Ribbon.RunSimulation.Enabled));
            }
        }

        [Fact]
        public void Job03_Visible_ShowsAndHidesTheSimulator()
        {
            using (new Session())
            {
                Session.Click(Session.Ribbon.Visible);
                Assert.True(Ui.Run(() => Session.Helper.Visible));
                // The same button toggles, so the second click hides what the first showed.
                Session.Click(Session.Ribbon.Visible);
                Assert.False(Ui.Run(() => Session.Helper.Visible));
            }
        }

        [Fact]
        public void Job04_RefreshData_ReadsTheSimulatorIntoTheLinkSheet()
        {
            using (new Session())
            {
                LoadLinks();
                Ui.Run(() => Session.Helper.SetValue("S1.F", 123.0, null));
                // A grid report sheet: properties named in row 5, objects from row 7 on.
                Ui.Run(() =>
                {
                    ExcelUtility.AddSheet("Steam Demands", false);
                    Session.Sheet("Steam Demands").Range["D5"].Value = "SteamDemand";
                    Session.Sheet("Steam Demands").Range["A7"].Value = "Site";
                    Session.Sheet("Steam Demands").Range["B7"].Value = "Flowsheet";
                });
                // One click refreshes both the link sheet and the added grid sheet.
                Session.Click(Session.Ribbon.RefreshAll);
                Assert.Equal(123.0, Session.Cell(Links, "J3"));
                Assert.Equal(30.0, Session.Cell("Steam Demands", "D7"));
                // A refresh that fails leaves screen updating and calculation switched back on.
                Ui.Run(() => Session.Sheet(Links).Range["K3"].Value = "furlong/hr");
                // ThrowsAny accepts any exception type raised by the unrecognised unit.
                Assert.ThrowsAny<System.Exception>(() => Session.Click(Session.Ribbon.RefreshAll));
                Assert.True(Ui.Run(() => Session.App.ScreenUpdating));
                Assert.Equal(Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationAutomatic, Ui.Run(() => Session.App.Calculation));
            }
        }

        [Fact]
        public void Job05_LoadSimulationLinks_PaneAddsInputsAndOutputs()
        {
            using (new Session())
            {
                LoadLinks();
                Assert.Equal("Load Simulation Variables", Ui.Run(() => Globals.ThisAddIn.ActiveCustomTaskPane.Title));
                Assert.Equal("Boiler1", Session.Cell(Links, "B3"));
                Assert.Equal("FuelFlow", Session.Cell(Links, "C3"));
                // D3 and E3 hold the input's value and unit as filled in when the variable is
                // added.
                Assert.Equal(10.0, Session.Cell(Links, "D3"));
                Assert.Equal("tonne/hr", Session.Cell(Links, "E3"));
                Assert.Equal("S1", Session.Cell(Links, "H3"));
                Assert.Equal("F", Session.Cell(Links, "I3"));
                // A Flowsheet variable, once selected, is no longer offered when the filter changes.
                Ui.Run(() =>
                {
                    Session.InPane<ListBox>("BlockList").SelectedItem = "Flowsheet";
                    Session.InPane<ListBox>("VariableList").SelectedItem = "TotalCost";
                    Session.InPane<Button>("AddSelected").PerformClick();
                    Session.InPane<TextBox>("VariableFilter").Text = "T";
                });
                Assert.Empty(Ui.Run(() => Session.InPane<ListBox>("VariableList").Items));
            }
        }

        [Fact]
        public void Job06_SendValues_WritesInputsAndMarksOutOfBoundValues()
        {
            using (new Session())
            {
                LoadLinks();
                // Example: 2 in kg/hr is converted before sending, and 2 kg/hr = 0.002 tonne/hr,
                // which Value reads back compared to nine decimal places.
                Session.Type(Links, "D3", 2);
                Session.Type(Links, "E3", "kg/hr");
                Session.Click(Session.Ribbon.SendSimLinks);
                Assert.Equal(0.002, Value("Boiler1.FuelFlow"), 9);
                // The plural spelling is accepted, and 2 is sent unchanged.
                Session.Type(Links, "E3", "tonnes/hr");
                Session.Type(Links, "D3", 2);
                Session.Click(Session.Ribbon.SendSimLinks);
                Assert.Equal(2.0, Value("Boiler1.FuelFlow"), 9);

                Session.Type(Links, "E3", "tonne/hr");
                // An out-of-range input is not sent, so the simulator keeps 2.0. The cell's
                // interior colour index becomes 36 and the warning text is recorded in
                // Dialogs.Shown.
                Session.Type(Links, "D3", 80);
                Session.Click(Session.Ribbon.SendSimLinks);
                Assert.Equal(2.0, Value("Boiler1.FuelFlow"), 9);
                Assert.Equal(36, Ui.Run(() => (int)Session.Sheet(Links).Range["D3"].Interior.ColorIndex));
                Assert.Contains("The variables highlighted are out of range in current Aspen Utilities file.", Dialogs.Shown);
            }
        }

        [Fact]
        public void Job07_GetSimulationValues_ReadsCurrentValues()
        {
            using (new Session())
            {
                LoadLinks();
                // Unlike Job04, the value is set with an explicit unit before the refresh reads it
                // into J3.
                Ui.Run(() => Session.Helper.SetValue("S1.F", 55.0, "tonne/hr"));
                Session.Click(Session.Ribbon.RefreshSimLinks);
                Assert.Equal(55.0, Session.Cell(Links, "J3"));
            }
        }

        [Fact]
        public void Job08_Simulate_SendsRunsAndReadsResults()
        {
            using (new Session())
            {
                LoadLinks();
                Session.Type(Links, "D3", 20);
                // One click sends D3, runs the simulator and reads J3 back, compared to six
                // decimal places.
                Session.Click(Session.Ribbon.RunSimulation);
                Assert.Equal(180.0, (double)Session.Cell(Links, "J3"), 6);
                Assert.Contains("Simulation Complete", Dialogs.Shown);
            }
        }
    }
}
