/*
 * Runs a reconciliation on a dynamic simulation object in estimation mode, writes each estimated
 * variable's predicted value back into that variable, then refreshes the reconciliation and linked
 * sheets. Two helpers turn a confidence entry into a number and read a variable's plain Value
 * after a temporary assignment.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace PriraRix
{
    public partial class AddInUtilities: IAddInUtilities
    {       
        /// <summary>
        /// Returns false on any exception or when the simulation reports failure. Status bar text
        /// is appended to, not replaced.
        /// </summary>
        private bool RunRecon(dynamic sim)
        {
            try
            {             
                sim.runmode = "Estimation";
                Globals.ThisAddIn.Application.StatusBar = Globals.ThisAddIn.Application.StatusBar + " Running Simulation.....";
                sim.Run(true);                
                
                object estimationVariables = sim.EstimatedVariables;
                foreach (dynamic var in (System.Collections.IEnumerable)estimationVariables)
                {
                    // Only the first predicted value for the "DataRecon" set is used.
                    dynamic estimatedValues = sim.GetEstimationPredictedValues("DataRecon", var.Name);
                    var.Value["CurrentUnits"] = estimatedValues[0];
                }
                sim.flowsheet.InvokeLibraryScript("Utilities", "PostRecon"); 
                while (sim.State == "Running");
                if (sim.Successful)
                {
                    Globals.ThisAddIn.Application.StatusBar = Globals.ThisAddIn.Application.StatusBar + " Get Values......";
                    AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Refresh();
                    RefreshSimLinkSheets();
                    return true;
                }
                else
                {
                    MessageBox.Show("Simulation Failed", ExcelUtility.MessageBoxTitle);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Once the estimation is done, runs are steady-state runs again.
                sim.runmode = "Steady State";
            }
        }

        /// <summary>
        /// Labels map case-insensitively to 1, 3, 5, 7 and 9. Other text is parsed as a number, so
        /// "2.5" gives 2.5 and unparsable text gives null. A null value throws at the first Equals
        /// call.
        /// </summary>
        private double? GetConfidenceValue(string value)
        {
            if (value.Equals("VERY LOW", StringComparison.InvariantCultureIgnoreCase))
                return 1;

            if (value.Equals("LOW", StringComparison.InvariantCultureIgnoreCase))
                return 3;

            if (value.Equals("MEDIUM", StringComparison.InvariantCultureIgnoreCase))
                return 5;

            if (value.Equals("HIGH", StringComparison.InvariantCultureIgnoreCase))
                return 7;

            if (value.Equals("VERY HIGH", StringComparison.InvariantCultureIgnoreCase))
                return 9;

            double result = default(double);
            if (double.TryParse(value, out result))
                return result;

            return null;
        }

        /// <summary>
        /// Assigns curValue through the "CurrentUnits" index and reads the plain Value back. The
        /// original value is then restored, so the variable ends unchanged.
        /// </summary>
        private double GetBaseValue(dynamic var, double curValue)
        {
            double value = var.Value;
            var.Value["CurrentUnits"] = curValue;
            double baseValue = var.Value;
            var.Value =  value;
            return baseValue;
        }
    }
}
