/*
 * Holds one tag's plant data: its name, description and units, a current value and quality, and
 * arrays of values and qualities, with Display orders 1 to 7. Two rows count as equal when their
 * tag names match, ignoring case under the invariant culture.
 */
using PriraRix.Utility;
using System;
using System.Windows.Forms;

namespace PriraRix
{
    class PlantDataModel : IEquatable<PlantDataModel>
    {
        public long OrderNumber { get; set; }

        [Display(Name = "Tag Name", Order = 1)]
        public string TagName { get; set; }

        [Display(Name = "Description", Order = 2)]
        public string TagDescription { get; set; }

        [Display(Name = "Units", Order = 3)]
        public string Units { get; set; }

        [Display(Name = "Value", Order = 4)]
        public object CurrentValue { get; set; }

        [Display(Name = "Quality", Order = 5)]
        public object CurrentQuality { get; set; }

        /// <summary>
        /// Shares the display name "Value" with CurrentValue, as Quality shares "Quality" with
        /// CurrentQuality. Only Order, IsArray and CheckFormula set them apart.
        /// </summary>
        [Display(Name = "Value", Order = 6, IsArray = true, CheckFormula = true)]
        public object[] Value { get; set; }

        [Display(Name = "Quality", Order = 7, IsArray = true, CheckFormula = true)]
        public object[] Quality { get; set; }
        public bool Equals(PlantDataModel other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return TagName.Equals(other.TagName, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return TagName?.GetHashCode() ?? 0;
        }
    }
}
