/*
 * Drives the automation object's macro calls against a live session. The tests run simulation and
 * optimisation, set and read demand-profile values in the user's units, write optimiser flags and
 * settings, fill the Costs and MP Results sheets, and save edited sheets to the databases. Each
 * test checks the effect either through model values or by querying the session's data contexts.
 */
using System.Linq;
using Xunit;

namespace PriraRix.Tests
{
    /// <summary>The calls workbook macros make through the add-in's automation object.</summary>
    public class MacroJobTests
    {
        /// <summary>
        /// Reads a model value by path and casts it to double, so it suits only numeric variables.
        /// </summary>
        private static double Value(string path) => Ui.Run(() => (double)Session.Helper.Resolve(path).Value);

        [Fact]
        public void Job36_Runs_SimulateOptimiseAndLoadAPeriod()
        {
            using (var session = new Session(false))
            {
                // Called before the case is opened below, OnlineOptimize must throw.
                Assert.ThrowsAny<System.Exception>(() => Ui.Run(() => Session.Macro.OnlineOptimize()));
                Dialogs.File(session.Case);
                Session.Click(Session.Ribbon.OpenCase);
                Assert.False(Ui.Run(() => Session.Macro.RunReconciliation()));
                // Fuel flow is set to 20 before simulating, and SteamFlow must then come out as
                // 180 to six decimal places.
                Ui.Run(() => Session.Helper.SetValue("Boiler1.FuelFlow", 20.0, null));
                Assert.True(Ui.Run(() => Session.Macro.RunSimulation()));
                Assert.Equal(180.0, Value("Boiler1.SteamFlow"), 6);
                // Optimising periods 1 to 3 and loading period 3 into the flowsheet gives a demand
                // of 60. After OnlineOptimize and a period-3 profile of 50 to 50 tonnes/hr, the
                // same steps must give 50.
                Ui.Run(() => Session.Macro.RunOptimisation(1, 3));
                Ui.Run(() => Session.Macro.UpdateFlowsheet(3));
                Assert.Equal(60.0, Value("Site.SteamDemand"));
                Ui.Run(() => Session.Macro.OnlineOptimize());
                Ui.Run(() => Session.Macro.SetDemandProfileValue("Site.SteamDemand", 3, "tonnes/hr", 50, 50));
                Ui.Run(() => Session.Macro.RunOptimisation(1, 3));
                Ui.Run(() => Session.Macro.UpdateFlowsheet(3));
                Assert.Equal(50.0, Value("Site.SteamDemand"));
            }
        }

        [Fact]
        public void Job37_ProfileConstraints_AreSetInUserUnitsAndReadFromResults()
        {
            using (new Session())
            {
                // Limits are given in kg/hr but stored in tonnes, so the 50000 kg/hr maximum is
                // read back as DemandMax 50 in row D1, order 2.
                Ui.Run(() => Session.Macro.SetDemandProfileValue("Site.SteamDemand", 2, "kg/hr", 40000, 50000));
                var db = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                Assert.Equal(50.0, Ui.Run(() => db.tblDemandProfileValues.Where(x => x.DemandProfileVarId == "Site.SteamDemand.D1" && x.OrderNumber == 2).Select(x => x.DemandMax).ToList().Single()));
                Ui.Run(() => Session.Macro.RunOptimisation(1, 3));
                // Read back in kg/hr after optimisation, the period-2 demand equals its 50000
                // maximum to six places.
                Assert.Equal(50000.0, Ui.Run(() => Session.Macro.GetDemandProfileValue("Site.SteamDemand", 2, "kg/hr")), 6);
                Assert.Equal(9999.0, Ui.Run(() => Session.Macro.GetAvailabilityProfileValue("Boiler1.Nothing", 1, "tonnes/hr")));
            }
        }

        [Fact]
        public void Job38_OptimiserSettings_AreWrittenAndRead()
        {
            using (var session = new Session())
            {
                // Flag 10 and period 2 are set, and SetOptSettings runs before the database is
                // read. The flag number is then stored as the text "10" and PeriodToRun as the
                // number 2.
                Ui.Run(() => Session.Macro.SetOptFlag(10, "MultiRun"));
                Ui.Run(() => Session.Macro.SetPeriodToRun(2));
                Ui.Run(() => Session.Macro.SetOptSettings());
                var db = Ui.Run(() => Session.Databases.InterfaceDataContext);
                Assert.Equal("MultiRun", Ui.Run(() => db.OptFlags.Where(x => x.FlagNumber == "10").Select(x => x.FlagID).ToList().Single()));
                Assert.Equal(2.0, Ui.Run(() => db.SpecialSettings.Where(x => x.Param == "PeriodToRun").Select(x => x.Value).ToList().Single()));
                Assert.Equal(3, Ui.Run(() => Session.Macro.GetNumPeriods()));
                // Optimising periods 1 to 3, the count GetNumPeriods gave, leaves one SteamDemand
                // result per period.
                Ui.Run(() => Session.Macro.RunOptimisation(1, 3));
                Assert.Equal(3, Ui.Run(() => db.OptResults.Count(r => r.PortName == "SteamDemand")));
                string profile = null, tariff = null, demand = null, face = null;
                // All four locations come back through out parameters, but only the tariff path is
                // checked, to end in the session folder's tariff.db.
                Ui.Run(() => Session.Macro.GetDatabaseLocation(out profile, out tariff, out demand, out face));
                Assert.EndsWith(System.IO.Path.Combine(session.Folder, "tariff.db"), tariff);
            }
        }

        [Fact]
        public void Job39_CostsAndMPSheets_AreAddedAndFilled()
        {
            using (new Session())
            {
                // CostsUpdate must list tier Gas.T2 on Costs, and MPUpdate must put the "Block
                // Name" header in A2 of MP Results.
                Ui.Run(() => Session.Macro.CostsUpdate());
                Assert.Contains("Gas.T2", Session.Texts("Costs"));
                Ui.Run(() => Session.Macro.MPUpdate());
                Assert.Equal("Block Name", Session.Cell("MP Results", "A2"));
            }
        }

        [Fact]
        public void Job40_SaveToDatabases_StoresTheProfileAndTariffSheets()
        {
            using (new Session())
            {
                // Loading the editors creates the Demand and Energy Cost Summary sheets typed into
                // below. The save macros then carry K4's 52 into the D1 order-2 DemandMax and R4's
                // 6 into tier Gas.T1's VariableCost.
                Session.Click(Session.Ribbon.LoadOptimizationEditors);
                Session.Type("Demand", "K4", 52);
                Session.Type("Energy Cost Summary", "R4", 6);
                Ui.Run(() => Session.Macro.SaveProfilesInDatabase());
                Ui.Run(() => Session.Macro.SaveTariffInDatabase());
                var profiles = Ui.Run(() => Session.Databases.ProfileDataDataContext);
                Assert.Equal(52.0, Ui.Run(() => profiles.tblDemandProfileValues.Where(x => x.DemandProfileVarId == "Site.SteamDemand.D1" && x.OrderNumber == 2).Select(x => x.DemandMax).ToList().Single()));
                var tariff = Ui.Run(() => Session.Databases.TariffDataDataContext);
                Assert.Equal(6.0, Ui.Run(() => tariff.Tiers.Where(x => x.TierID == "Gas.T1").Select(x => x.VariableCost).ToList().Single()));
            }
        }
    }
}
