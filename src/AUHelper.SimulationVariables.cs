/*
 * Builds the list of variable paths offered for a named block. For "Flowsheet", it filters every
 * match on the whole flowsheet by path and type name. For any other name, it resolves that block
 * and subtracts the block's string-set variables from its free and fixed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PriraRix
{
    public partial class AUHelper
    {
        /// <summary>
        /// Returns null instead of throwing when any step fails, so callers must check for null.
        /// </summary>
        public string[] LoadSimulationVariables(string blockName)
        {
            string[] results;

            try
            {
                if(blockName=="Flowsheet")
                {
                    //Get all variables from flowsheet which are not string sets and exclude two named variables
                    var sims = new List<string>();
                    var simVariables = AMApp.Simulation.flowsheet.FindMatchingVariables("*");
                    foreach (var variable in simVariables)
                    {
                        string varPath = variable.GetPath;
                        // The comparisons are exact and case-sensitive, so other spellings of
                        // these two paths or of StringSet are kept.
                        if(varPath != "ActiveTasks" && varPath != "ComponentList" && variable.Typename!="StringSet") 
                        {
                            sims.Add(varPath);
                        }
                    }
                    results = sims.ToArray();
                }
                else
                {
                    //Get all free and fixed variables of the block and remove those which are string sets
                    var block = AMApp.Simulation.flowsheet.Resolve(blockName);
                    // Each returned name starts with the block name and one separator character,
                    // which Substring removes, so for block B1 the name B1.T becomes T.
                    string[] blockVariables = Array.ConvertAll((object[])AMApp.Simulation.flowsheet.GetVariableNames(block.FindMatchingVariables("~", "free fixed", "", true, true, true, false)), s => s.ToString().Substring(blockName.Length+1));
                    string[] stringSetVariables = Array.ConvertAll((object[])AMApp.Simulation.flowsheet.GetVariableNames(block.FindMatchingVariables("~", "free fixed", "stringset", true, true, true, false)), s => s.ToString().Substring(blockName.Length+1));

                    // Except also drops duplicate names and keeps the first-seen order of the
                    // remaining variables.
                    results = blockVariables.Except(stringSetVariables).ToArray();
                } 
            }
            catch (Exception)
            {
                results = null;
            }

            return results;
        }
    }
}
