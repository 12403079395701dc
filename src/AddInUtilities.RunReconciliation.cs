/*
 * Runs a reconciliation from Excel. RunReconciliation checks that the reconciliation sheet exists,
 * then calls PreRecon, AddExperiment and RunRecon in turn on the simulation object held by the
 * active workbook helper. PreRecon runs a steady-state simulation and the PreRecon library script
 * first, and the status bar and cursor report the result.
 */
namespace PriraRix
{
    using System;
    using Microsoft.Office.Interop.Excel;
    using System.Windows.Forms;

    using Dif = System.Collections.Generic.IDictionary<string, string>;
    using Rif = System.Collections.Generic.IReadOnlyDictionary<string, string>;

    using ADif = System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>;
    using ARif = System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IList<string>>;

    using IList2D = System.Collections.Generic.IList<System.Collections.Generic.IList<string>>;
    using List2D = System.Collections.Generic.List<System.Collections.Generic.List<string>>;
    using Lst = System.Collections.Generic.IList<string>;
    using IList = System.Collections.Generic.IList<object>;

    public partial class AddInUtilities : IAddInUtilities
    {
        public bool RunReconciliation()
        {
            bool success = false;
            // This returns before the wait cursor is set, so a missing sheet leaves the cursor and
            // status bar as they were.
            if (!ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Name))
                return false;
            Globals.ThisAddIn.Application.Cursor = XlMousePointer.xlWait;
            dynamic sim = AUActiveWorkbook.ActiveAUHelper.AMApp.Simulation;

            try
            {
                // The && chain stops at the first false: AddExperiment runs only if PreRecon
                // returned true, and RunRecon only if both did.
                if (PreRecon(sim) && (AddExperiment(sim) && RunRecon(sim)))
                    success = true;
            }
            finally
            {
                // This also runs when a step throws. Success is then still false, so the error
                // message shows and the cursor is restored before the exception propagates.
                if (success)
                    Globals.ThisAddIn.Application.StatusBar = "Estimation Completed without error";
                else
                    Globals.ThisAddIn.Application.StatusBar = "Estimation Completed with error";
                Globals.ThisAddIn.Application.Cursor = XlMousePointer.xlDefault;
            }
            return success;
        }

        private bool PreRecon(dynamic sim)
        {
            // In any other state the simulation is not run and PreRecon returns true, so the later
            // steps still go ahead.
            if (sim.State == "Ready" || sim.State == "Paused")
            {
                Globals.ThisAddIn.Application.StatusBar = "Running Simulation...";
                sim.runmode = "Steady State";
                SendSimLinkSheets();
                try
                {
                    // Exceptions from Run are discarded, so convergence is judged only by
                    // sim.Successful below.
                    sim.Run(true);
                }
                catch (Exception ex) { }

                if (sim.Successful == false)
                {
                    Globals.ThisAddIn.Application.StatusBar = "Simulation Not Converged";
                    return false;
                }
                Globals.ThisAddIn.AddInUtilities.RefreshSimLinkSheets();
                sim.flowsheet.InvokeLibraryScript("Utilities", "PreRecon");
                Globals.ThisAddIn.Application.StatusBar = "Simulation Run Finished...";
            }
            return true;
        }
    }
}
