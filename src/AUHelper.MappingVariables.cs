/*
 * Collects the variable names a caller can map, either for the whole flowsheet or for one named
 * block, by querying the simulation's flowsheet through late-bound dynamic calls. For a block,
 * names come back relative to that block, with string sets removed and two contract variable
 * families added. Any failure yields null instead of an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace PriraRix
{
    public partial class AUHelper
    {
        /// <summary>
        /// Returns null for a blank name and also when any call inside the try throws, so callers
        /// must treat null as "no list" rather than as an empty array.
        /// </summary>
        public string[] LoadMappingVariables(string blockName)
        {
            if (string.IsNullOrWhiteSpace(blockName))
            {
                return null;
            }
            try
            {
                // The literal name Flowsheet selects the whole-flowsheet listing, where paths are
                // kept exactly as GetPath returns them, without trimming.
                if (blockName == "Flowsheet")
                {
                    var variablePaths = new List<string>();
                    dynamic variables = AMApp.Simulation.flowsheet.FindMatchingVariables("*");
                    // Filter out the stringsets ActiveTasks and ComponentList
                    foreach (dynamic variable in variables)
                    {
                        bool include = true;
                        string variablePath = variable.GetPath;
                        // Two named paths are dropped by name, and any other variable whose
                        // Typename is StringSet is skipped below.
                        if ((variablePath == "ActiveTasks" || variablePath == "ComponentList"))
                        {
                            include = false;
                        }
                        if (include)
                        {
                            if (variable.Typename != "StringSet")
                            {
                                variablePaths.Add(variablePath);
                            }
                        }
                    }
                    return variablePaths.ToArray();
                }
                else
                {
                    dynamic flowsheet = AMApp.Simulation.flowsheet;
                    dynamic block = flowsheet.Resolve(blockName);
                    dynamic blockVariables = block.FindMatchingVariables("~", "free fixed", "", true, true, true, false);
                    // Each full name is cut after the block name plus one separator character, so
                    // block B1 with B1.Temp gives Temp; a shorter name throws and ends in null
                    // through the catch.
                    var allNames = Array.ConvertAll((object[])flowsheet.GetVariableNames(blockVariables), new Converter<object, string>(s => s.ToString().Substring(blockName.Length + 1))).AsEnumerable();
                    dynamic blockStringSets = block.FindMatchingVariables("~", "free fixed", "stringset", true, true, true, false);
                    var allStringSets = Array.ConvertAll((object[])flowsheet.GetVariableNames(blockStringSets), new Converter<object, string>(s => s.ToString().Substring(blockName.Length + 1))).AsEnumerable();
                    // Except also drops repeated names, because it returns distinct elements.
                    allNames = allNames.Except(allStringSets);
                    dynamic derivedVariables = block.FindMatchingVariables("~ContractFlow(*)");
                    // Count is checked before converting, so no matches adds nothing; Union
                    // appends only names not already present.
                    if (derivedVariables.Count > 0)
                    {
                        var allDerived = Array.ConvertAll((object[])flowsheet.GetVariableNames(derivedVariables), new Converter<object, string>(s => s.ToString().Substring(blockName.Length + 1))).AsEnumerable();
                        allNames = allNames.Union(allDerived);
                    }
                    // The same variable is reused for the cost family, merged in the same way as
                    // the flow family.
                    derivedVariables = block.FindMatchingVariables("~ContractCost(*)");
                    if (derivedVariables.Count > 0)
                    {
                        var allDerived = Array.ConvertAll((object[])flowsheet.GetVariableNames(derivedVariables), new Converter<object, string>(s => s.ToString().Substring(blockName.Length + 1))).AsEnumerable();
                        allNames = allNames.Union(allDerived);
                    }
                    return allNames.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
