namespace PriraRix
{
    /// <summary>
    /// No member is 0, so a default value of this type matches none of these names.
    /// </summary>
    internal enum TagTypes : byte
    {
        DCS = 1,
        Manual = 2,
        Formula = 3,
        LocalGUI = 4,
        Average = 5,
        // The code the online program's tag list names "SSD" (see AllTagsAndVariablesSheet.GetTagTypeName).
        ReconciledValue = 6,
    }
}
