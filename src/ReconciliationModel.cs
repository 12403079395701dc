namespace PriraRix
{
    /// <summary>
    /// One row of the Reconciliation sheet, columns A to P. Two rows are the same variable when
    /// model and variable name match, so adding a variable twice keeps one row.
    /// </summary>
    class ReconciliationModel
    {
        [Display(Name = "Model", Order = 1)]
        public string ModelName { get; set; }

        [Display(Name = "Variable", Order = 2)]
        public string VariableName { get; set; }

        [Display(Name = "Description", Order = 3)]
        public string Description { get; set; }

        [Display(Name = "Value", Order = 4)]
        public double? Value { get; set; }

        [Display(Name = "Units", Order = 5)]
        public string Units { get; set; }

        [Display(Name = "Measurement", Order = 6)]
        public object Estimate { get; set; }

        [Display(Name = "Weight", Order = 7)]
        public object WeightValue { get; set; }

        /// <summary>
        /// "Y" puts the row's measurement into the estimation; rows start measured.
        /// </summary>
        [Display(Name = "Measured", Order = 8)]
        public string Measured { get; set; } = "Y";

        [Display(Name = "Spec", Order = 9)]
        public string Spec { get; set; }

        [Display(Name = "Lower", Order = 10)]
        public double? Lower { get; set; }

        [Display(Name = "Upper", Order = 11)]
        public double? Upper { get; set; }

        [Display(Name = "Abs. Error", Order = 12)]
        public double? AbsoluteError { get; set; }

        [Display(Name = "Rel. Error", Order = 13)]
        public double? RelativeError { get; set; }

        [Display(Name = "Relative", Order = 14)]
        public object RelativeWeight { get; set; }

        [Display(Name = "Variance", Order = 15)]
        public object VarianceWeight { get; set; }

        [Display(Name = "Confidence", Order = 16)]
        public object ConfidenceWeight { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ReconciliationModel other &&
                   string.Equals(ModelName, other.ModelName, System.StringComparison.InvariantCultureIgnoreCase) &&
                   string.Equals(VariableName, other.VariableName, System.StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return (ModelName?.ToLowerInvariant() + "|" + VariableName?.ToLowerInvariant()).GetHashCode();
        }
    }
}
