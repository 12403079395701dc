/*
 * Works with the simulation held by AMApp: it trims stored results by run number, and finds
 * flowsheet variables by path to set their values, read their units or hand them back. Each
 * path-based method catches any exception and returns false or null instead of throwing. The calls
 * go through dynamic, so member names are checked only at run time.
 */
using System;

using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace PriraRix
{
 public partial class AUHelper
{       
      
  public  void DeleteSnapShots()
    {
      

            int index = 0;
            dynamic results, result;

            results = AMApp.Simulation.Results;
            // Refresh first so that ResultCount and GetResult see the current results.
            results.Refresh();

            for (int i = 0; i < results.ResultCount; i++)
            {
                result = results.GetResult(i);
                // A result is kept only if its run number is above every run number kept before
                // it; for example, run numbers 1, 3, 2 keep 1 and 3 and delete 2.
                if (result.RunNumber > index)
                {
                    index = (int)result.RunNumber;
                    result = results.GetResult(i);
                }
                else
                {
                    results.Delete(result);
                }
            }
        }
              
   public bool SetValue(string path, object value, string units)
        {
            try
            {
                dynamic variable = AMApp.Simulation.Flowsheet.Resolve(path);

                if (!string.IsNullOrWhiteSpace(units))
                {
                    // When units are given, Value is indexed by that units string; otherwise the
                    // value is assigned directly.
                    variable.Value[units] = value;
                }
                else
                {
                    variable.Value = value;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

   public bool GetUnits(string path, out string units)
        {
            try
            {
                dynamic variable = AMApp.Simulation.Flowsheet.Resolve(path);
                units = variable.Units;
                return true;
            }
            catch (Exception)
            {
                // An out parameter must be assigned before returning, so failure yields an empty
                // string.
                units = string.Empty;
                return false;
            }
        }

 public dynamic Resolve(string path)
        {
            try
            {
                return AMApp.Simulation.Flowsheet.Resolve(path);
            }
            catch (Exception)
            {
                return null;
            }
        }
       
     }
}
