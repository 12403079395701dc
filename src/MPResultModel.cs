/*
 * Holds one result row for a block and port: its legend, units, a nullable current value and a
 * nullable series of values, tagged with Display orders 1 to 6.
 */
using PriraRix.Utility;

namespace PriraRix
{
    class MPResultModel
    {
        [Display(Name = "Block Name", Order = 1)]
        public string BlockName { get; set; }

        [Display(Name = "Port Name", Order = 2)]
        public string PortName { get; set; }

        [Display(Name = "Legend", Order = 3)]
        public string Legend { get; set; }

        [Display(Name = "Units", Order = 4)]
        public string Units { get; set; }

        [Display(Name = "Current Value", Order = 5)]
        public double? CurrentValue { get; set; }

        [Display(Name = "Values", Order = 6, IsArray = true)]
        public double?[] Values { get; set; }
    }
}
