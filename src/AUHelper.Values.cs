/*
 * Reads flowsheet variables by path through AMApp.Simulation.Flowsheet.Resolve. It can return a
 * value with its units, a value read under a given units key, or the value together with its
 * description, units, spec and bounds. Each method catches every exception, so a failed lookup
 * gives nulls or false instead of throwing.
 */
using System;

namespace PriraRix
{
    public partial class AUHelper
    {
        public (object, string) ResolveVariable(string path)
        {
            try
            {
                var v = AMApp.Simulation.Flowsheet.Resolve(path);
                string units = String.Empty;
                try
                {
                    // Units are read in their own try block, so a variable whose Units access
                    // throws still returns its value, with empty units.
                    units = v.Units;
                }
                catch (Exception ex)
                {
                }

                return (v.Value, units);
            }
            catch (Exception ex)
            {
                // A failing resolve or value read gives (null, null).
                return (null, null);
            }
        }

        public bool GetValue(string path, string units, out object value)
        {
            try
            {
                var v = AMApp.Simulation.Flowsheet.Resolve(path);
                // Null or empty units take Value as is; otherwise Value is indexed by the units
                // string.
                if (String.IsNullOrEmpty(units))
                {
                    value = v.Value;
                }
                else
                {
                    value = v.Value[units];
                }
                return true;
            }
            catch (Exception ex)
            {
                value = null;
                return false;
            }
        }

        public bool GetValue(string path, out object value,
            out string description, out string units, out string spec, out object lower, out object upper)
        {
            try
            {
                var v = AMApp.Simulation.Flowsheet.Resolve(path);
                // The value is read under the "CurrentUnits" key, unlike the two-argument
                // overload, which uses the caller's units.
                value = v.Value["CurrentUnits"];
                spec = v.Spec;
                description = v.Description;
                units = v.Units;
                lower = v.Lower;
                upper = v.Upper;
                return true;
            }
            catch (Exception ex)
            {
                // On failure the string outputs become empty and the object outputs null, so
                // callers never get null strings.
                value = null;
                spec = String.Empty;
                description = String.Empty;
                units = String.Empty;
                lower = null;
                upper = null;
                return false;
            }
        }
    }
}
