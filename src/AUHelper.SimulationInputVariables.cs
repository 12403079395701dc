using System;
using System.Collections.Generic;
using System.Linq;

namespace PriraRix
{
  // class for any Aspen Plus interaction via AspenUtility DLL
  public partial class AUHelper
  {
    /// <summary>
    /// Returns null on any failure, so callers must check for null rather than an empty array.
    /// </summary>
    public string[] LoadSimulationInputVariables(string blockName)
    {
      string[] vars = null;
      try
      {
        dynamic variables;
        if (blockName == "Flowsheet")
        {
          List<string> finalVars = new List<string>();
          // do the following for ALL blocks
          // get list of matching variable paths
          variables = AMApp.Simulation.flowsheet.FindMatchingVariables("*");
          foreach (dynamic v in variables) 
          {
            string path = v.GetPath;
            // These two paths are skipped even when they are parameters or fixed.
            if (path == "ActiveTasks" || path == "ComponentList")
              continue;
            if (v.Typename != "StringSet") // skip these 
            {
              // keep parameters and fixed variables, skip the rest
              var isParameter = v.isparameter;
              // Only parameters or variables whose Spec is "Fixed" are kept; free and calculated
              // ones are dropped.
              if (!(isParameter || v.Spec == "Fixed"))
                continue;
              finalVars.Add(path);
            }
          }
          vars = finalVars.ToArray();
          
        }
        else
        {
          // get variables that are fixed within the block
          dynamic block = AMApp.Simulation.flowsheet.Resolve(blockName);
          // get all variables
          variables = block.FindMatchingVariables("~", "fixed", "", true, true, true, false);
          // GetVariableNames returns full paths prefixed with the block name and a separator;
          // Substring(blockName.Length + 1) strips both, so "B1.T" becomes "T". Paths shorter than
          // that would throw and end in the catch.
          string[] allvars = Array.ConvertAll((object[])AMApp.Simulation.flowsheet.GetVariableNames(variables), s => s.ToString().Substring(blockName.Length + 1));
          // now get set variables
          variables = block.FindMatchingVariables("~", "fixed", "stringset", true, true, true, false);
          string[] setvars = Array.ConvertAll((object[])AMApp.Simulation.flowsheet.GetVariableNames(variables), s => s.ToString().Substring(blockName.Length + 1));

          // remove the stringset variables from the all variables
          vars = allvars.Except(setvars).ToArray();
        }
      }
      catch (Exception)
      {
        vars = null;
      }
      return vars;
    }
  }
}
