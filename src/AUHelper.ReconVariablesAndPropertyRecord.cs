/*
 * Lists reconciliation variable names, either for the whole flowsheet or for one path resolved
 * inside it, and reads a property record through the "AUOptimiser.Oleinterface" object into
 * parallel arrays. Both methods work through AMApp, and their results are plain arrays for
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Office.Tools.Ribbon;

namespace PriraRix
{
    public partial class AUHelper
    {
        #region Load Recon Variable

        /// <summary>
        /// Load all available Recon Variables
        /// path == Flowsheet: returns Flowsheet variables
        /// path != Flowsheet: returns stream variable
        /// </summary>
        public string[] LoadReconVariables(string path)
        {
            try
            {
                if (path == "Flowsheet")
                {
                    List<string> flowsheetReconVar = new List<string>();

                    dynamic vars = AMApp.Simulation.flowsheet.FindMatchingVariables("*");
                    foreach (var var in vars)
                    {
                        string variableName = var.GetPath;

                        // Leaves out the variables named ActiveTasks and ComponentList, and any
                        // variable whose type name is StringSet.
                        if (variableName != "ActiveTasks" && variableName != "ComponentList" && var.Typename != "StringSet")
                        {
                            flowsheetReconVar.Add(variableName);
                        }
                    }

                    return flowsheetReconVar.ToArray();
                }
                else
                {
                    dynamic vars = AMApp.Simulation.flowsheet.Resolve(path).FindMatchingVariables("~", "", "", false, true, true, false);

                    // Names come back with the path in front, so Substring drops the path plus one
                    // separator character. For example, path "S1" turns "S1.F" into "F". Names
                    // starting with any of the four Opt prefixes are then filtered out.
                    return Array.ConvertAll((object[])AMApp.Simulation.flowsheet.GetVariableNames(vars), s => s.ToString().Substring(path.Length + 1)).
                        Where(s => !s.StartsWith("OptBalCoeff") && !s.StartsWith("OptCoeff") && !s.StartsWith("OptM") && !s.StartsWith("OptConst")).ToArray();
                }
            }
            catch (Exception)
            {
                // Any failure in either branch gives null rather than an empty array, so callers
                // must check for null.
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Used to get all the information from the PropertyRecord
        /// </summary>
        public (string[] Blocks, string[] Ports, string[] Expressions, string[] Labels, double[] ValueMins,
                double[] ValueMaxs, string[] Legends, string[] ValueTypes, string[] UnitsIds) GetPropertyRecordInfo()
        {
            int numEquipment = AMApp["AUOptimiser.Oleinterface"].GetNumEquipment();
            string[] eqData = new string[numEquipment];
            // The equipment count sets the size of eqData, which is passed by ref. The port count
            // returned here sets the size of every per-port array below.
            int NumPortsList = AMApp["AUOptimiser.Oleinterface"].GetNumPortsInBlock(ref eqData);
            string[] name = new string[numEquipment];
            string[] model = new string[numEquipment];
            string[] phase = new string[NumPortsList];
            string[] basis = new string[NumPortsList];
            string[] lowLimit = new string[NumPortsList];
            string[] uppLimit = new string[NumPortsList];
            double[] LowerLimit = new double[NumPortsList];
            double[] UpperLimit = new double[NumPortsList];
            string[] scale = new string[NumPortsList];
            string[] variables = new string[NumPortsList];
            string[] variableValue = new string[NumPortsList];

            AMApp["AUOptimiser.Oleinterface"].GetPropertyRecordInfo(ref name, ref model, ref phase, ref basis, ref lowLimit,
                ref uppLimit, ref LowerLimit, ref UpperLimit, ref scale, ref variables, ref variableValue);

            // Tuple slots are filled by position: name goes to Blocks, model to Ports, phase to
            // Expressions, basis to Labels, LowerLimit to ValueMins, UpperLimit to ValueMaxs,
            // scale to Legends, variables to ValueTypes and variableValue to UnitsIds.
            return (name, model, phase, basis, LowerLimit, UpperLimit, scale, variables, variableValue);
        }
    }
}
