/*
 * Holds one row of an energy cost summary for a contract, block, port and tier. Fourteen
 * properties carry a Display attribute with a name and an order from 1 to 14. The cost inputs Min,
 * Max and FixedCost, and the VarCost and TotalCost arrays, are typed object and flagged
 * CheckFormula. Flow is a nullable double array with no such flag. The ordering number, tier
 * count, buy or sell code, disabled flag and peak settings have no Display attribute.
 */
using PriraRix.Utility;

namespace PriraRix
{
    class EnergyCostSummaryModel
    {
        public int OrderNumber { get; set; }

        [Display(Name = "Contract Name", Order = 1)]
        public string ContractName { get; set; }

        [Display(Name = "Block Name", Order = 2)]
        public string BlockName { get; set; }

        [Display(Name = "Port Name", Order = 3)]
        public string PortName { get; set; }

        [Display(Name = "Utility Type", Order = 4)]
        public string UtilityType { get; set; }

        /// <summary>
        /// Nullable, so a row may have no buy or sell code at all.
        /// </summary>
        public int? BuyOrSell { get; set; }

        public int TierCount { get; set; }

        [Display(Name = "Tier Name", Order = 5)]
        public string TierName { get; set; }

        [Display(Name = "Legend", Order = 6)]
        public string Legend { get; set; }

        [Display(Name = "Priority", Order = 7)]
        public int? Priority { get; set; }

        [Display(Name = "Units", Order = 8)]
        public string Units { get; set; }

        [Display(Name = "Min", Order = 9, CheckFormula = true)]
        public object Min { get; set; }

        [Display(Name = "Max", Order = 10, CheckFormula = true)]
        public object Max { get; set; }

        [Display(Name = "Fixed Cost", Order = 11, CheckFormula = true)]
        public object FixedCost { get; set; }

        /// <summary>
        /// Typed object rather than a number, so each element may hold a value of any type, as Min,
        /// Max, FixedCost and TotalCost may.
        /// </summary>
        [Display(Name = "Var. Cost", Order = 12, IsArray = true, CheckFormula = true)]
        public object[] VarCost { get; set; }

        [Display(Name = "Flow", Order = 13, IsArray = true)]
        public double?[] Flow { get; set; }

        [Display(Name = "Total Cost", Order = 14, IsArray = true, CheckFormula = true)]
        public object[] TotalCost { get; set; }

        public bool Disabled { get; set; }

        public bool DoPeak { get; set; }

        public double? PeakValue { get; set; }

        public double? PeakPrice { get; set; }
    }
}
