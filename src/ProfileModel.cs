/*
 * Holds one profile row for a block and port: legend, area, units, and arrays of min, max, value
 * and shadow price, with Display orders 1 to 9. Equality and hashing use only the block and port
 * names, ignoring case. In a HashSet, two rows for the same block and port therefore count as one,
 * whatever else they hold.
 */
using PriraRix.Utility;
using System;
using System.Windows.Forms;

namespace PriraRix
{
    class ProfileModel : IEquatable<ProfileModel>
    {
        public int OrderNumber { get; set; }

        [Display(Name = "Block Name", Order = 1)]
        public string BlockName { get; set; }

        [Display(Name = "Port Name", Order = 2)]
        public string PortName { get; set; }

        [Display(Name = "Legend", Order = 3)]
        public string Legend { get; set; }

        [Display(Name = "Area", Order = 4)]
        public string Area { get; set; }

        [Display(Name = "Units", Order = 5)]
        public string Units { get; set; }

        [Display(Name = "Min", Order = 6, IsArray = true, CheckFormula = true)]
        public object[] Min { get; set; }

        [Display(Name = "Max", Order = 7, IsArray = true, CheckFormula = true)]
        public object[] Max { get; set; }

        /// <summary>
        /// Typed object[] like Min and Max, but without CheckFormula. ShadowPrice, by contrast, is
        /// a nullable double array.
        /// </summary>
        [Display(Name = "Value", Order = 8, IsArray = true)]
        public object[] Value { get; set; }

        [Display(Name = "Shadow Price", Order = 9, IsArray = true)]
        public double?[] ShadowPrice { get; set; }

        public bool Equals(ProfileModel other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Both names must match. For example, block "B1" with port "in" equals block "b1" with
            // port "IN", but not block "B1" with port "out".
            return BlockName.Equals(other.BlockName, StringComparison.InvariantCultureIgnoreCase)
                && PortName.Equals(other.PortName, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Hashed ignoring case, as Equals compares.
            return (BlockName?.ToUpperInvariant(), PortName?.ToUpperInvariant()).GetHashCode();
        }
    }
}
