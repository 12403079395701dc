/*
 * Provides the add-in's public calls for running a simulation, reading and writing profile
 * constraints and saving sheet data to the database, all through the active workbook's sheets,
 * helper and database manager. A simulation pushes the link and model input sheets out, runs the
 * helper, and then refreshes both sheets from the results. Profile reads take the optimised flow
 * from OptResults, while profile writes update the min and max of a profile row and submit at
 * once. Status bar text reports each stage.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using PriraRix.LinqToSQL.Interface;
using PriraRix.LinqToSQL.ProfileData;

namespace PriraRix
{
    public partial class AddInUtilities : IAddInUtilities
    {
        /// <summary>
        /// The links sheet is added only when neither it nor the model input summary sheet is in
        /// the workbook. Both sheets then send their data.
        /// </summary>
        private void SendSimLinkSheets()
        {
            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Name) && 
                !ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Name))
            {
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddSheet(false);
            }

            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.SendData();
            AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.SendData();
        }

        private void RefreshSimLinkSheets()
        {
            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Refresh();
            AUActiveWorkbook.ActiveAUSheets.ModelInputSummarySheet.Refresh();
        }

        /// <summary>
        /// Returns false when the helper reports errors or when any step throws. The sheets are
        /// refreshed only after a successful run.
        /// </summary>
        public bool RunSimulation()
        {
            try
            {
                SendSimLinkSheets();

                Globals.ThisAddIn.Application.StatusBar = "Running simulation...";

                // Refreshing only after success keeps the sheets from loading results of a failed
                // run.
                if (AUActiveWorkbook.ActiveAUHelper.Run())
                {
                    Globals.ThisAddIn.Application.StatusBar = "Simulation completed. Updating results...";

                    RefreshSimLinkSheets();

                    Globals.ThisAddIn.Application.StatusBar = "Simulation completed without error";
                }
                else
                {
                    Globals.ThisAddIn.Application.StatusBar = "Simulation completed with errors";
                    return false;
                }
            }
            catch (Exception)
            {
                // The exception is swallowed, so the status bar keeps whichever message was set
                // last.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits the ID at its last dot, so "Unit1.A.Steam" gives block "Unit1.A" and port
        /// "Steam". An ID with no dot gives pos -1, which makes Substring throw. The result is the
        /// optimised flow for that block, port and period, converted with the port's internal units
        /// from AvailabilitySheet.
        /// </summary>
        private double GetProfileConstraint(string profileID, int periodID, string units)
        {
            var pos = profileID.LastIndexOf(".", StringComparison.Ordinal);
            var blockName = profileID.Substring(0, pos);
            var portName = profileID.Substring(pos + 1);

            DatabaseManager dbManager = AUActiveWorkbook.ActiveDatabaseManager;

            var item = dbManager.InterfaceDataContext.OptResults.FirstOrDefault(x => x.BlockName == blockName && x.PortID == portName && x.TimePeriod == periodID);

            if (item == null)
            {
                Globals.ThisAddIn.Application.StatusBar = "Profile defined is not exist in OptResults table";
                // When no row matches, 9999 is returned and the status bar reports it.
                return 9999;
            }

            var value = item.Flow.Value;

            value = dbManager.Convert(units, AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnits(portName), value);

            return value;
        }

        /// <summary>
        /// Takes min and max in the caller's units and converts both, passing the two unit
        /// arguments in the reverse order from GetProfileConstraint.
        /// </summary>
        private void SetProfileConstraint(string profileID, int periodID, string units, double min, double max, ConstraintTypes type)
        {
            var pos = profileID.LastIndexOf(".", StringComparison.Ordinal);
            var blockName = profileID.Substring(0, pos);
            var portName = profileID.Substring(pos + 1);

            DatabaseManager dbManager = AUActiveWorkbook.ActiveDatabaseManager;

            min = dbManager.Convert(AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnits(portName), units, min);
            max = dbManager.Convert(AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.GetInternalUnits(portName), units, max);

            ProfileDataDataContext profileContext = dbManager.ProfileDataDataContext;
            if (type == ConstraintTypes.Availability)
            {
                // The row key is the profile ID plus ".A1" for availability or ".D1" for demand,
                // along with the period as OrderNumber. First throws when no row matches.
                var item = profileContext.tblAvailabilityProfileValues.Where(x => x.AvailabilityVarId == profileID + ".A1" && x.OrderNumber == periodID).First();
                item.AvailabilityMin = min;
                item.AvailabilityMax = max;
            }
            else if (type == ConstraintTypes.Demand)
            {
                var item = profileContext.tblDemandProfileValues.Where(x => x.DemandProfileVarId == profileID + ".D1" && x.OrderNumber == periodID).First();
                item.DemandMin = min;
                item.DemandMax = max;
            }

            // Submits even when the type is neither availability nor demand, in which case nothing
            // has changed.
            profileContext.SubmitChanges();
        }

        /// <summary>
        /// Availability and demand reads share GetProfileConstraint, so both return the same
        /// OptResults flow for a given ID and period.
        /// </summary>
        public double GetAvailabilityProfileValue(string profileID, int periodID, string units)
        {
            return GetProfileConstraint(profileID, periodID, units);
        }

        public void SetAvailabilityProfileValue(string profileID, int periodID, string units, double min, double max)
        {
            SetProfileConstraint(profileID, periodID, units, min, max, ConstraintTypes.Availability);
        }

        public double GetDemandProfileValue(string profileID, int periodID, string units)
        {
            return GetProfileConstraint(profileID, periodID, units);
        }

        public void SetDemandProfileValue(string profileID, int periodID, string units, double min, double max)
        {
            SetProfileConstraint(profileID, periodID, units, min, max, ConstraintTypes.Demand);
        }

        public void SetOptFlag(int id, string flag)
        {
            AUActiveWorkbook.ActiveDatabaseManager.SetOptFlag(id, flag);
        }

        public void SetPeriodToRun(int periodNum)
        {
            AUActiveWorkbook.ActiveDatabaseManager.SetPeriodToRun(periodNum);
        }

        /// <summary>
        /// Runs the helper for one period and then refreshes the link sheets from its output before
        /// the links sheet applies its flowsheet update.
        /// </summary>
        public void UpdateFlowsheet(int period)
        {
            Globals.ThisAddIn.Application.Cursor = XlMousePointer.xlWait;
            Globals.ThisAddIn.Application.StatusBar = "Simulating Flowsheet...";

            AUActiveWorkbook.ActiveAUHelper.UpdateFlowsheet(period);

            Globals.ThisAddIn.Application.StatusBar = "Updating Flowsheet...";

            RefreshSimLinkSheets();

            AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.FlowsheetUpdate();

            Globals.ThisAddIn.Application.Cursor = XlMousePointer.xlDefault;
            // Setting StatusBar to false hands the status bar back to Excel's own messages.
            Globals.ThisAddIn.Application.StatusBar = false;
        }

        public void SendValues()
        {
            SendSimLinkSheets();
        }

        /// <summary>
        /// Sends availability profiles first, then demand profiles.
        /// </summary>
        public void SaveProfilesInDatabase()
        {
            Globals.ThisAddIn.Application.StatusBar = "Update profiles in database...";
            AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.SendData();
            AUActiveWorkbook.ActiveAUSheets.DemandSheet.SendData();
            Globals.ThisAddIn.Application.StatusBar = "Ready";
        }

        public void SaveTariffInDatabase()
        {
            Globals.ThisAddIn.Application.StatusBar = "Update tariff in database...";
            AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.SendData();
            Globals.ThisAddIn.Application.StatusBar = "Ready";
        }

        public void OnlineOptimize()
        {
            // IsOnline is set as the run starts so RunOptimisation can see online mode; it covers
            // periods 1 to GetNumPeriods(), read first, as it throws when no case is open.
            int end = GetNumPeriods();
            IsOnline = true;
            Globals.ThisAddIn.AddInUtilities.RunOptimisation(1, end);
        }
    }
}
