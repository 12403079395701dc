using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PriraRix
{
    /// <summary>
    /// Helper to return information from an Aspen simulation
    /// </summary>
    public partial class AUHelper
    {
        /// <summary>
        /// Reset profile values to defaults before running the simulation
        /// </summary>        
        public void ResetOnlineProfiles()
        {
            // Each block is reset on its own thread, so the three properties of one block are
            // written in order but blocks finish in no fixed order.
            Parallel.ForEach<string>(Blocks, block =>
            {
                dynamic prop;
                // A block that lacks a property resolves to null and is skipped, so blocks without
                // profile inputs are left untouched.
                prop = Resolve(block + ".OptInputFlag"); if (prop != null) prop.Value = false;
                prop = Resolve(block + ".nAvailabilities"); if (prop != null) prop.Value = 0;
                prop = Resolve(block + ".nTiers"); if (prop != null) prop.Value = 0;
            });
        }
        
        /// <summary>
        /// Retrieves the list of block names in the selected unit
        /// </summary>
        public string[] GetBlockNames(dynamic blk = null)
        {
            if (!IsValid)
                return null;
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            if (blk == null)
                blk = AMApp.Simulation.Flowsheet;
            // Hierarchies are expanded recursively, so only leaf blocks are listed, never the
            // hierarchy itself.
            foreach (dynamic i in blk.Blocks)
                if (i.IsKindOf("Hierarchy"))
                    names.AddRange(this.GetBlockNames(i));
                else
                    names.Add(i.GetPath);
            // Streams are added to the same list, so the result mixes block and stream paths.
            foreach (dynamic p in blk.streams)
                names.Add(p.GetPath);
            return names.ToArray();
        }
    }
}
