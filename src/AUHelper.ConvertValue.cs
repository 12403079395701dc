/*
 * Converts a value between units by writing it into a simulation flowsheet property found by path
 * and reading it back in the target units, then restoring the property's stored value. The
 * conversion depends on the property's list of valid units, and the stored value is put back in a
 * finally block whenever it was read. A read-only property also turns the simulation's numeric
 * estimation run state into a readable message.
 */
using System;
using System.Linq;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    public partial class AUHelper
    {

        //*************************************//
        //****HELPER FUNCTIONS FOR SOLVER*******//

        /// <summary>
        /// Convert a value from one unit to another
        /// </summary>
        /// <param name="path">Path over which to perform the conversion</param>
        /// <param name="fromUnits">From units</param>
        /// <param name="toUnits">To units</param>
        /// <param name="fromValue">Value to convert</param>
        /// <param name="toValue">Result value</param>
        /// <returns>True if the value could be converted</returns>
        public bool ConvertValue(string path, string fromUnits, string toUnits, object fromValue, out object toValue)
        {
            // Both unit names are lowercased, and the valid units are lowercased below, so unit
            // matching ignores case.
            fromUnits = fromUnits.ToLower();
            toUnits = toUnits.ToLower();

            bool success = false;
            toValue = null;

            dynamic engValue = null;

            dynamic propInfo = null;
            try
            {
                // Equal units set the result early, but the path is still resolved and later
                // branches may overwrite the result; if the units are not in the valid list,
                // success stays true from here. An exception from Resolve is not caught and
                // propagates after the finally block.
                if (fromUnits.Equals(toUnits))
                {
                    toValue = fromValue;
                    success = true;
                }
                
                propInfo = AMApp.Simulation.Flowsheet.Resolve(path);

                // The engine's current value is kept so that the temporary write used for the
                // conversion can be undone.
                engValue = propInfo.Value;
                
                //Get units
                dynamic valUnits = propInfo.ValidValues["units"];                

                // The units collection is indexed from 1, so with a count of 3, items 1 to 3 fill
                // validUnits[0] to validUnits[2].
                int count = (int)valUnits.Count;
                if (count > 0)
                {
                    string[] validUnits = new string[count];
                    for (int i = 0; i < count; i++)
                    {
                        validUnits[i] = ((string)valUnits[i + 1]).ToLower();
                    }

                    if (fromValue != null)
                    {
                        //First convert from given value to engine stored value
                        if (validUnits.Contains(fromUnits) && validUnits.Contains(toUnits))
                        {
                            // The engine does the conversion: the value is assigned in the source
                            // units and read back in the target units, then the original value is
                            // restored.
                            propInfo.Value[fromUnits] = fromValue;
                            toValue = propInfo.Value[toUnits];
                            propInfo.Value = engValue;
                            success = true;
                        }
                    }
                }
                else if (string.IsNullOrWhiteSpace(fromUnits) && string.IsNullOrWhiteSpace(toUnits))
                {
                    toValue = fromValue;
                    propInfo.Value = engValue;
                    success = true;
                }
            }
            finally
            {
                // This restores the original value on every path, including after an exception,
                // but only if it was read before the failure.
                if (propInfo != null && engValue != null)
                {
                    propInfo.Value = engValue;
                }
            }
            return success;
        }

        /// <summary>
        /// Returns the estimation state        
        /// </summary>
        public string EstimationState
        {
            get
            {
                string result = "Unknown";
                // Codes 0 to 8 and 255 each map to a fixed message; any other code gives
                // "Unknown".
                int reportedStatus = AMApp.Application.Simulation.EstimationRunState;
                if (reportedStatus == 0)
                {
                    result = "Still running";
                }
                else if (reportedStatus == 1)
                {
                    result = "Solution Convergence";
                }
                else if (reportedStatus == 2)
                {
                    result = "Relative Function Convergence";
                }
                else if (reportedStatus == 3)
                {
                    result = "Solution and Relative Function Convergence";
                }
                else if (reportedStatus == 4)
                {
                    result = "Absolute Function Convergence";
                }
                else if (reportedStatus == 5)
                {
                    result = "Singular Convergence";
                }
                else if (reportedStatus == 6)
                {
                    result = "False Convergence";
                }
                else if (reportedStatus == 7)
                {
                    result = "Exceeded maximum  number of iterations";
                }
                else if (reportedStatus == 8)
                {
                    result = "Non specific error condition  (see Simulation Messages window)";
                }
                else if (reportedStatus == 255)
                {
                    result = "Not run";
                }
                else
                {
                    result = "Unknown";
                }

                return result;
            }
        }

    }    
}
