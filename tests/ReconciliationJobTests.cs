/*
 * Tests the reconciliation sheet through its task pane and ribbon buttons, each inside a fresh
 * session that the using block disposes. A shared helper loads the sheet and adds the boiler's
 * fuel and steam flows. The three jobs then check, in turn, that the pane writes rows and the
 * weight method, that refresh reads values and bounds back from the simulator, and that a run
 * estimates the measured variable. Cells are addressed by sheet name and A1 reference.
 */
using System.Linq;
using System.Windows.Forms;
using PriraRix.Controls;
using Xunit;

namespace PriraRix.Tests
{
    public class ReconciliationJobTests
    {
        /// <summary>
        /// Name of the worksheet that every cell read and write in this class addresses.
        /// </summary>
        private const string Recon = "Reconciliation";

        /// <summary>Loads the sheet and adds the boiler's fuel and steam flows through its pane.</summary>
        private static void LoadVariables()
        {
            Session.Click(Session.Ribbon.LoadReconciliation);
            Ui.Run(() =>
            {
                // Both paths belong to block Boiler1, so the jobs expect them on rows 3 and 4,
                // under the header rows.
                Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Boiler1.FuelFlow", "Boiler1.SteamFlow" });
                Session.InPane<Button>("AddVariables").PerformClick();
            });
        }

        [Fact]
        public void Job14_LoadReconciliation_PaneAddsVariablesAndSetsTheWeightMethod()
        {
            using (new Session())
            {
                LoadVariables();
                // Rows start at 3: column A holds the block, B the variable and D its current
                // value, which is 10 for the fuel flow before any change.
                Assert.Equal("Boiler1", Session.Cell(Recon, "A3"));
                Assert.Equal("FuelFlow", Session.Cell(Recon, "B3"));
                Assert.Equal(10.0, Session.Cell(Recon, "D3"));
                Assert.Equal("SteamFlow", Session.Cell(Recon, "B4"));
                Ui.Run(() => Session.InPane<ListBox>("BlockList").SelectedItem = "Boiler1");
                // The variable list is filled for the selected block, and status and tier-count
                // variables are expected to be left out of it.
                var offered = Ui.Run(() => Session.InPane<ListBox>("VariableList").Items.Cast<string>().ToArray());
                Assert.DoesNotContain("OperationalStatus", offered);
                Assert.DoesNotContain("nTiers", offered);
                Ui.Run(() => Session.InPane<RadioButton>("Variance").Checked = true);
                // Choosing a method writes its name both to G2 and to the sheet object's
                // WeightMethod, so each read is checked.
                Assert.Equal("Variance", Session.Cell(Recon, "G2"));
                Assert.Equal("Variance", Ui.Run(() => Session.Sheets.ReconciliationSheet.WeightMethod));
                Ui.Run(() => Session.InPane<RadioButton>("Confidence").Checked = true);
                // A weight typed on an existing row must survive a later add, so adding rows must
                // not rewrite rows that are already there.
                Session.Type(Recon, "G3", "HIGH");
                Ui.Run(() =>
                {
                    Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Boiler1.SteamTemp" });
                    Session.InPane<Button>("AddVariables").PerformClick();
                });
                Assert.Equal("HIGH", Session.Cell(Recon, "G3"));
            }
        }

        [Fact]
        public void Job15_GetReconValues_ReadsValuesUnitsBoundsAndSpec()
        {
            using (new Session())
            {
                LoadVariables();
                // The user's measurement in F and weight in G are entered before the refresh,
                // which must keep them while it reloads everything else.
                Session.Type(Recon, "F3", 11);
                Session.Type(Recon, "G3", 2);
                // The simulator's value is changed behind the sheet, so D3 can only show 12.5 if
                // the refresh reads it back.
                Ui.Run(() => Session.Helper.SetValue("Boiler1.FuelFlow", 12.5, null));
                Session.Click(Session.Ribbon.RefreshReconciliation);
                Assert.Equal("Boiler fuel flow", Session.Cell(Recon, "C3"));
                Assert.Equal(12.5, Session.Cell(Recon, "D3"));
                Assert.Equal(11.0, Session.Cell(Recon, "F3"));
                Assert.Equal(2.0, Session.Cell(Recon, "G3"));
                Assert.Equal(0.0, Session.Cell(Recon, "J3"));
                Assert.Equal("tonne/hr", Session.Cell(Recon, "E3"));
                Assert.Equal("Fixed", Session.Cell(Recon, "I3"));
                Assert.Equal(50.0, Session.Cell(Recon, "K3"));
            }
        }

        [Fact]
        public void Job16_Reconcile_EstimatesTheFixedVariableFromItsMeasurement()
        {
            using (new Session())
            {
                LoadVariables();
                Session.Type(Recon, "F3", 12);
                Session.Type(Recon, "G3", 1);
                // Y in H marks the fuel row as measured, so the run estimates it from 12 in F3
                // with a weight of 1.
                Session.Type(Recon, "H3", "Y");
                // Empty bounds, on the measured row and on the unmeasured one, leave the simulator's own.
                Session.Type(Recon, "J3", null);
                Session.Type(Recon, "K4", null);
                Session.Click(Session.Ribbon.RunReconciliation);
                Assert.Contains("Estimation Completed.  Status: Solution Convergence", Dialogs.Shown);
                // After the run, the simulator's fuel flow equals the measurement. The asserted
                // numbers fit steam at nine times fuel: 12 gives 108 here, and 16 gives 144 below.
                Assert.Equal(12.0, Ui.Run(() => (double)Session.Helper.Resolve("Boiler1.FuelFlow").Value));
                Assert.Equal(108.0, (double)Session.Cell(Recon, "D4"), 6);
                // A new fuel value and a fresh simulation show that the estimate reached the model
                // itself and not only the sheet.
                Ui.Run(() => Session.Helper.SetValue("Boiler1.FuelFlow", 16.0, null));
                Assert.True(Ui.Run(() => Session.Macro.RunSimulation()));
                Assert.Equal(144.0, Ui.Run(() => (double)Session.Helper.Resolve("Boiler1.SteamFlow").Value), 6);
            }
        }
    }
}
