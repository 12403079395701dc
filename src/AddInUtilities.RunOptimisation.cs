/*
 * Runs one optimisation pass from Excel against the simulation application reached through
 * AUActiveWorkbook.ActiveAUHelper.AMApp. It first pushes input data, either through the
 * optimiser's CreateOptInput when IsOnline is set or from the workbook sheets to the database when
 * it is not. It then solves one or more periods through the optimiser's OptControl object and
 * writes the results back to the flowsheet and the workbook. Screen updating is turned off at the
 * start, and each exit path turns it back on. IsOnline is read at three points and is reset once
 * the run ends.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.Mime;
using System.Runtime.InteropServices;

namespace PriraRix
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class AddInUtilities : IAddInUtilities
    {
        /// <summary>
        /// start and end are stored on the sheets at once, but the loop reads them only when the
        /// flowsheet's run mode is MultiRun; in any other mode a single pass with period 1 is made.
        /// </summary>
        public void RunOptimisation(int start, int end)
        {
            // Every early return below calls ExcelUtility.EnableUpdate itself, and the catch path
            // falls through to the call at the end, so no exit leaves updating turned off.
            ExcelUtility.DisableUpdate();
            try
            {
                //AUOptimiser refrence
                AUActiveWorkbook.ActiveAUSheets.StartPeriod = start;
                AUActiveWorkbook.ActiveAUSheets.EndPeriod = end;
                // The optimiser is fetched by name from the application and held as dynamic, so
                // its members resolve only at run time; a missing member throws into the outer
                // catch, which shows the message.
                dynamic optimiser = AUActiveWorkbook.ActiveAUHelper.AMApp["AUOptimiser.Oleinterface"];

                if (IsOnline)
                {
                    Globals.ThisAddIn.Application.StatusBar = "Transferring profiles to database...";
                    // Online, the optimiser builds its own input and none of the workbook sheets
                    // are sent.
                    optimiser.CreateOptInput(0);
                }
                else
                {
                    // Offline, the helper is refreshed before the sheets are checked and their
                    // data is sent to the database.
                    AUActiveWorkbook.ActiveAUHelper.Refresh();

                    // If either the availability sheet or the demand sheet exists, SendData is
                    // called for both. The demand sheet is sent only if the availability send
                    // returned true.
                    if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.Name)||
                        ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.DemandSheet.Name))
                    {
                        Globals.ThisAddIn.Application.StatusBar = "Updating profiles in database...";
                        // A false result from SendData stops the whole run before anything is
                        // committed or optimised.
                        if(!AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.SendData()||
                        !AUActiveWorkbook.ActiveAUSheets.DemandSheet.SendData())
                        {
                            ExcelUtility.EnableUpdate();
                            return;
                        }
                    }

                    if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.Name))
                    {
                        Globals.ThisAddIn.Application.StatusBar = "Updating tariff in database...";
                        if (!AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.SendData())
                        {
                            ExcelUtility.EnableUpdate();
                            return;
                        }
                    }

                    // Data is committed only when all three sheets exist. With only the tariff
                    // sheet present, its data is sent but not committed here.
                    if(ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.Name)&&
                       ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.DemandSheet.Name)&&
                       ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.Name))

                        AUActiveWorkbook.ActiveDatabaseManager.CommitData();
                }

                Globals.ThisAddIn.Application.StatusBar = "Processing flowsheet configuration...";
                // The simulation links sheet is added and prepared before the flowsheet's PreOpt
                // library script runs.
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.AddSheet(true);
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.BeforeOptimise();

                AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.InvokeLibraryScript("Utilities", "PreOpt");

                #region prepare for opt


                // The helper run and the snapshot clean-up come before the optimiser reads data
                // (offline only) and processes its input.
                AUActiveWorkbook.ActiveAUHelper.Run();
                AUActiveWorkbook.ActiveAUHelper.DeleteSnapShots();

                if (!IsOnline)
                {
                    optimiser.GetData();
                }
                optimiser.ProcessInput();

                #endregion Optimization loop

                var errorMessage = AUActiveWorkbook.ActiveAUHelper.GetLastError();
                // "None" is the helper's value for no error; any other text is printed, and the
                // method stops before any period is solved.
                if (errorMessage != "None")
                {
                    OnPrintMsg(errorMessage);
                    Globals.ThisAddIn.Application.StatusBar = false;
                    ExcelUtility.EnableUpdate();
                    return;
                }

                var startPeriod = 1;
                int endPeriod = 1;
                // Only "MultiRun" and "Simultaneous" set flag 10; any other run mode leaves it
                // untouched and still gets one pass with period 1. Flag 1 is set to "Cost" in
                // every mode.
                string runMode = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.flowsheet.Global.MultiPeriodRunMode.Value;
                if (runMode.Equals("MultiRun"))
                {
                    AUActiveWorkbook.ActiveDatabaseManager.SetOptFlag(10, "MultiRun");
                    startPeriod = AUActiveWorkbook.ActiveAUSheets.StartPeriod;
                    endPeriod = AUActiveWorkbook.ActiveAUSheets.EndPeriod;
                }
                else if (runMode.Equals("Simultaneous"))
                {
                    AUActiveWorkbook.ActiveDatabaseManager.SetOptFlag(10, "Simult");
                }
                AUActiveWorkbook.ActiveDatabaseManager.SetOptFlag(1, "Cost");

                // The OptControl object is kept in the class field, and every matrix, solve and
                // post-process call in the loop goes through it.
                _optControl = optimiser.OptControl;

                int messageStart;
                int messageEnd;
                // In MultiRun the loop covers StartPeriod to EndPeriod inclusive, one matrix and
                // solve per period; start 3 and end 5 gives periods 3, 4 and 5. In every other
                // mode it runs once, with period fixed at 1. If start is greater than end, the body
                // never runs but the post-optimisation steps below still do.
                for (int period = startPeriod; period <= endPeriod; period++)
                {
                    if (runMode.Equals("MultiRun"))
                    {
                        Globals.ThisAddIn.Application.StatusBar = String.Format("Optimizing period number {0}", period);
                        // In MultiRun, the database is told which period the following matrix and
                        // solve are for.
                        AUActiveWorkbook.ActiveDatabaseManager.SetPeriodToRun(period);
                    }

                    Globals.ThisAddIn.Application.StatusBar = "Generating Optimization Matrix...";
                    // The logger's message counts taken before and after each step bound the
                    // messages that step added, and those messages are printed.
                    messageStart = AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageCount;
                    _optControl.GenerateMatrix();
                    messageEnd = AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageCount;
                    OnPrintMsg(AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageText(messageStart, messageEnd));
                    // messageStart is moved up after each report so that the next report holds only
                    // the logger messages added since then, with no message printed twice within a
                    // period.
                    messageStart = messageEnd;


                    if (_optControl.GetState() != "OK")
                    {
                        ShowErrorMsg("Failure during matrix generation");
                        ExcelUtility.EnableUpdate();
                        return;
                    }

                    #region optimization solution

                    // Solver settings are applied again before every solve, once per period.
                    SetOptSettings();
                    Globals.ThisAddIn.Application.StatusBar = "Optimizing...";

                    _optControl.Optimise();

                    messageEnd = AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageCount;
                    OnPrintMsg(AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageText(messageStart, messageEnd));
                    messageStart = messageEnd;

                    if (_optControl.GetState() != "OK")
                    {
                        ShowErrorMsg("Optimization Failure");
                        ExcelUtility.EnableUpdate();
                        return;
                    }
                    // The status is read only after GetState reports OK. Codes 4 and 6 are the
                    // only ones that carry on; they show no message, and every other code shows
                    // one below.
                    int stateCode = _optControl.GetOptStatus();
                    messageEnd = AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageCount;
                    OnPrintMsg(AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageText(messageStart, messageEnd));
                    messageStart = messageEnd;

                    if (stateCode == 0)
                    {
                        ShowErrorMsg("Problem has not been loaded");
                    }
                    else if (stateCode == 1)
                    {
                        ShowErrorMsg("Optimization Failure");
                    }
                    else if (stateCode == 2)
                    {
                        ShowErrorMsg("Optimization Failure");
                    }
                    else if (stateCode == 3)
                    {
                        ShowErrorMsg("Optimization Incomplete");
                    }
                    else if (stateCode == 4)
                    {
                    }
                    else if (stateCode == 5)
                    {
                        ShowErrorMsg("No solution found");
                    }
                    else if (stateCode == 6)
                    {
                    }
                    else if (stateCode == 102)
                    {
                        ShowErrorMsg("Infeasible Problem: Use Presolve Error Check to identify error");
                    }
                    else
                    {
                        ShowErrorMsg("Optimization Failure");
                    }

                    // Any code other than 4 or 6 runs PostProcess and then returns, which skips
                    // the remaining periods and all post-optimisation steps. For example, with
                    // start 3 and end 5, code 5 in period 4 shows "No solution found", period 5
                    // never runs, and the flowsheet is not updated.
                    if (stateCode == 4 ||
                        stateCode == 6)
                    {
                        _optControl.UpdateOptResults();

                        if (_optControl.GetState() != "OK")
                        {
                            ShowErrorMsg("Failure during post processing");
                            ExcelUtility.EnableUpdate();
                            return;
                        }

                        if (AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Flowsheet.Global.CalcMarginalCosts.Value == 1)
                        {
                            Globals.ThisAddIn.Application.StatusBar = "Calculating marginal costs";
                            // CurrPeriod is set to 0 first and is replaced by the loop's period
                            // only in MultiRun. A single run therefore ranges with CurrPeriod 0.
                            _optControl.SetDashICV("CurrPeriod", 0);
                            if (runMode == "MultiRun")
                            {
                                _optControl.SetDashICV("CurrPeriod", period);
                            }
                            _optControl.SetDashICV("RangeType", 0);
                            // Ranging runs only when the flowsheet's CalcMarginalCosts value is 1,
                            // and only after results have been updated without error.
                            _optControl.RunRanging();


                            messageEnd = AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageCount;
                            OnPrintMsg(AUActiveWorkbook.ActiveAUHelper.AMApp.OutputLogger.MessageText(messageStart, messageEnd));
                            messageStart = messageEnd;
                        }

                        _optControl.PostProcess();
                    }
                    else
                    {
                        _optControl.PostProcess();
                        ExcelUtility.EnableUpdate();
                        return;
                    }
                }
                #endregion
                #region Post optimization

                // These steps run once after the whole loop, not once per period.
                AUActiveWorkbook.ActiveAUHelper.AMApp.ActiveDocument.flowsheet.Invoke("PostOpt");
                Globals.ThisAddIn.Application.StatusBar = "Updating Flowsheet...";
                optimiser.UpdateFlowsheet(1);

                // A helper error at this point clears the status bar and returns without printing
                // the error text. The Excel sheets are then left without the new results.
                if (AUActiveWorkbook.ActiveAUHelper.GetLastError() != "None")
                {
                    
                    Globals.ThisAddIn.Application.StatusBar = false;
                    ExcelUtility.EnableUpdate();
                    return;
                }

                AUActiveWorkbook.ActiveAUHelper.AMApp.ActiveDocument.flowsheet.Invoke("PostUpdate");
                try
                {
                    // A failing simulation run is tried once more. An exception from the second
                    // attempt reaches the outer catch, and its message is shown.
                    AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Run(true);
                }catch(Exception)
                {
                    AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation.Run(true);
                }
                Globals.ThisAddIn.Application.StatusBar = "Updating Excel...";
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.Refresh();
                AUActiveWorkbook.ActiveAUSheets.SimulationLinksSheet.FlowsheetUpdate();

                // Offline, the input and result sheets are refreshed from the run. Online, only
                // the online model results sheet is filled.
                if (!IsOnline)
                {
                    AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.Refresh();
                    AUActiveWorkbook.ActiveAUSheets.DemandSheet.Refresh();
                    AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.Refresh();
                    AUActiveWorkbook.ActiveAUSheets.MPResultsSheet.Refresh();
                    // A results pane already shown lists the blocks of the new results.
                    if (AUActiveWorkbook.ActiveMPResultsPane.Visible)
                        (AUActiveWorkbook.ActiveMPResultsPane.Control as IRefresh).RefreshData();
                    AUActiveWorkbook.ActiveAUSheets.OptimizationSummarySheet.PopulateSheet();
                }
                else
                {
                    AUActiveWorkbook.ActiveAUSheets.OnlineModelResultsSheet.PopulateSheet();
                }
                OnPrintMsg("Optimization Complete");
                // Setting the status bar to false hands it back to Excel's own text.
                Globals.ThisAddIn.Application.StatusBar = false;
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are shown as a message, and the run is not thrown on to the caller.
                ShowErrorMsg(ex.Message);
            }
            finally
            {
                // Every run, complete or not, leaves the next call offline unless the flag is set again.
                IsOnline = false;
            }
            // This point is reached after a completed run and after a caught exception. Early
            // returns have already re-enabled updating before leaving.
            ExcelUtility.EnableUpdate();
        }
    }
}
