/*
 * Reads a simulation variable's reconciliation details and copies the simulation's block and
 * stream names into Flowsheet and Model objects. GetReconciliationValue reports failure through
 * its return value rather than throwing, while LoadFlowsheet recurses into hierarchy blocks to
 * build nested flowsheets.
 */
using System;

namespace PriraRix
{
    public partial class AUHelper
    {
        public bool GetReconciliationValue(string name, bool isAdded, out object value, out string description, out string units, out string spec, out dynamic lower, out dynamic upper)
        {
            try
            {
                dynamic rv = AMApp.Simulation.Flowsheet.Resolve(name);
                spec = rv.Spec;
                // A Fixed variable that has been added takes the first predicted value from the
                // DataRecon estimation; any other variable uses its value in current units.
                if (spec == "Fixed" & isAdded)
                {
                    var values = AMApp.Simulation.GetEstimationPredictedValues("DataRecon", name);
                    value = values[0];
                }
                else
                {
                    value = rv.Value["CurrentUnits"];
                }
                description = rv.Description;
                units = rv.Units;
                lower = rv.Lower;
                upper = rv.Upper;
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a name that does not resolve, clears every out value and
                // returns false.
                value = null;
                spec = string.Empty;
                description = string.Empty;
                units = string.Empty;
                lower = null;
                upper = null;
                return false;
            }

        }

        public Flowsheet LoadFlowsheet(dynamic flowsheet = null)
        {
            if (!IsValid)
            {
                return null;
            }
            if (flowsheet == null)
            {
                flowsheet = AMApp.Simulation.Flowsheet;
            }
            var root = new Flowsheet();
            foreach (var block in flowsheet.Blocks)
            {
                var model = new Model()
                {
                    Name = block.Name
                };
                if (block.IsKindOf("Hierarchy"))
                {
                    // Recursing with the block itself as the source gives each hierarchy its own
                    // nested Flowsheet.
                    model.SubFlowsheet = LoadFlowsheet(block);
                }
                root.Blocks.Add(model);
            }
            foreach (var stream in flowsheet.streams)
            {
                root.Streams.Add(new Model()
                {
                    Name = stream.Name
                });
            }
            return root;
        }
    }
}
